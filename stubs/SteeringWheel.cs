// Stand-in of the on-screen steering wheel control, not the control: the host turns it by setting angle.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
	public float angle;

	public float GetAngle() { return angle; }
}
