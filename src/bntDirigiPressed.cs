using UnityEngine;

public class bntDirigiPressed : MonoBehaviour {

	public bool isPressed;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Holds whatever state the caller passes. Nothing in this class resets it.
	/// </summary>
	public void pressedButton(bool pressed)
	{
		isPressed = pressed;
	}
}
