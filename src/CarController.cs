using UnityEngine;

public class CarController : MonoBehaviour {

	public bool PC;						// controles do computador.
	public bool ANDROID;					// controles mobile.

}
