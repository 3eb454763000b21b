using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	/// <summary>
	/// Turns this transform from the keyboard axis, or from a SteeringWheel component's angle.
	/// </summary>
	public class SteerWheel : MonoBehaviour 
	{		
		public float rotationSpeed = 100; 
		public bool AndroidMode;									// Mecanica mobile ou nao.
		
		public  float rotation; 
		public static float AndroidRotation;	
		
		public Transform steeringWheelRot;
		public Transform cCtrl; 
		
		/// <summary>
		/// Static, so all instances share it and the last Awake sets it.
		/// </summary>
		public static Quaternion origRotation; 
		public string CenaAtualNome;

		void Awake()
		{ origRotation = transform.localRotation; } 

		/// <summary>
		/// The scene name is read every frame. steeringWheelRot is looked up by the name CameraExterna
		/// in scene "teste", and in scene "Cenario" with AndroidMode; it is cleared in any other case.
		/// </summary>
		void Update () 
		{
			
			// puxar a cena do jogo..
			CenaAtualNome = Application.loadedLevelName;
			
				// puxar variavel da cena teste (ou Cenario no modo mobile)
				if (CenaAtualNome == "teste" || (AndroidMode && CenaAtualNome == "Cenario")) 
				{ if (!steeringWheelRot) { steeringWheelRot = GameObject.Find("CameraExterna").transform; } }
			
				else { steeringWheelRot = null; }
				
				
					if (AndroidMode == false)
					{ 
						/// como 'eixo controle'..
						rotation = Input.GetAxis ("Horizontal") * rotationSpeed * Time.deltaTime; 
						transform.Rotate (0f,0f, -rotation);
						// Each frame this slerps by a deltaTime fraction back toward origRotation,
						// so the wheel recentres when input stops.
						transform.localRotation = Quaternion.Slerp(transform.localRotation, origRotation, Time.deltaTime); 
					}
				
					// setar rotation para mobile 
					else if (AndroidMode == true && CenaAtualNome == "Cenario")
					{
						rotation = steeringWheelRot.GetComponent<SteeringWheel>().GetAngle (); 
					}
				
				// pegar o valor rotacional do volante
				if (steeringWheelRot) 
				{ 
					// For example, an angle of 90 / 100 * 0.02 gives 0.018 degrees per frame,
					// around X.
					rotation = steeringWheelRot.GetComponent<SteeringWheel>().GetAngle () / rotationSpeed * Time.deltaTime;
					transform.Rotate (-rotation, 0f, 0f);
					transform.localRotation = Quaternion.Slerp(transform.localRotation, origRotation, Time.deltaTime); 
					
					
				}		
		}
		
	}

}
