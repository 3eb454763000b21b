// Stand-in of the CnControls on-screen joystick asset, not the asset: with no on-screen control
// touched, an axis is the engine's Input axis.
using UnityEngine;

namespace CnControls
{
	public static class CnInputManager
	{
		public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
	}
}
