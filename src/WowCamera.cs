using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// An orbit camera around target, raised by targetHeight. The angles come from CnControls axes, and
/// the distance comes from the mouse wheel or a Scrollbar.
/// </summary>
public class WowCamera : MonoBehaviour {
	
	public Transform target;
	
	public float   targetHeight = 1.7f;	
	public float   distance = 5.0f;
	public float   maxDistance = 20;
	public float   minDistance = .6f;
	public float   xSpeed = 250.0f;
	public float   ySpeed = 120.0f;
	public int     yMinLimit = -80;
	public int     yMaxLimit = 80;
	public int     zoomRate;	
	public float   rotationDampening = 3.0f;
	public float   zoomDampening;
	
	public float   x = 0.0f;
	public float   y = 0.0f;
	
	private float currentDistance;
	private float desiredDistance;
	private float correctedDistance;
	
	public bool     camFreeze;
	public GameObject ScrollZoom;
	private GameObject cCtrl;
    public GameObject bntCamLock;
	private bool bntListenerAdded;
	
	private RaycastHit collisionHit;
	
	// Use this for initialization
	void Start () {
		currentDistance = distance;
		desiredDistance = distance;
		correctedDistance = distance;
		
		// Make the rigid body not change rotation	
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	
	}
	
	void Update ()
	{
		// localiza o ponto de foco do jogador, pelo nome.
		if (!target) { target = GameObject.Find("CameraFocusPoint").transform; }

        // Travar/destravar a camera pelo teclado.
        if (Input.GetKeyDown(KeyCode.F2)) { FreezeCam(); }
			
			// pegar o botao de freeze(por mobile)
			if (!bntCamLock)
			{ bntCamLock = GameObject.Find("bnt_LockCamera"); bntListenerAdded = false; }
			
			// Adicionar funcao ao botao.
			if (bntCamLock && !bntListenerAdded)
			{ bntCamLock.GetComponent<Button>().onClick.AddListener(() => {FreezeCam();}); bntListenerAdded = true; }
			
			
	}
	
	/// Posicionar e rotacionar a camera em volta do alvo
	void LateUpdate () {
				
		// Retornar caso nao exista
		if (!target)
			return;
				
		// Localizar o caminhão..
		cCtrl = GameObject.FindGameObjectWithTag("Truck");
		ScrollZoom = GameObject.Find("ScrollZoom");
				
		if (!camFreeze)
		{
			// Somar os eixos caso a camera esteja ativa. Caso contrario, nao referenciar
			x += CnControls.CnInputManager.GetAxis("BTS X")  * xSpeed * 0.02f;
			// Whatever this does is overwritten by the rotation assigned at the end of LateUpdate.
			transform.Rotate(0, 720, 0);
			y -= CnControls.CnInputManager.GetAxis("BTS Y") * ySpeed * 0.02f;
		}				
				
					// mantenha a mesma rotação anterior, mudando rotacao no eixo y
					if (camFreeze)
					{
						float yTarget = target.eulerAngles.y;
						float yFollower = transform.eulerAngles.y;
	        
						// While frozen, yaw eases toward the target's heading at rotationDampening
						// * deltaTime per frame. Pitch still follows input.
						x = Mathf.LerpAngle(yFollower, yTarget, rotationDampening * Time.deltaTime);
						y -= CnControls.CnInputManager.GetAxis("BTS Y") * ySpeed * 0.02f;
					}
				
			y = ClampAngle(y, yMinLimit, yMaxLimit);			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
	
		if (cCtrl)
		{
			// The truck needs a CarController. PC takes precedence over ANDROID.
			if (cCtrl.GetComponent<CarController>().PC)
			{		
				// Alterar zoom da camera baseado no scroll do mouse
				distance = Mathf.Clamp(distance - Input.GetAxis ("Mouse ScrollWheel")  * Time.deltaTime * zoomRate * Mathf.Abs (desiredDistance), minDistance, maxDistance);
			}
					
				else if (cCtrl.GetComponent<CarController>().ANDROID)
				{ distance = Mathf.Clamp(ScrollZoom.GetComponent<Scrollbar>().value * maxDistance, minDistance, maxDistance); }
					
		}
		
			// Only desiredDistance places the camera, so it always stays within the limits.
			desiredDistance = Mathf.Clamp (distance, minDistance, maxDistance);
				
				
		// Calcular a posicao da camera
		Vector3 position = target.position + (rotation * Vector3.forward * desiredDistance - new Vector3(0,-targetHeight,0) ); 
		
		
		// Verificar se existe algo entre a camera e o jogador. Caso sim, alterar a posicao da camera
		// A 5-unit ray from the camera forward. On a hit, distance grows by 0.1 per frame up to
		// maxDistance.
		if (Physics.Raycast (transform.position,transform.forward, out collisionHit, 5.0f)) 
		{
			// Verificar se a camera esta proxima do seu jogador.
			if (collisionHit.transform && distance < maxDistance) 
			{ distance += 0.1f; }

			// se nao colidir, aproximar a camera.
			if (!collisionHit.transform)
			{ distance -= 0.1f; }	
		}
		
		currentDistance = distance;	
		
		
		if (currentDistance < 8)
		{ currentDistance = 8; }

		// Aplicar posicao e rotacao
		position = target.position - (rotation * Vector3.forward * desiredDistance + new Vector3(0,-targetHeight,0) ); 
		transform.position = position;
		transform.rotation = rotation;
	}


    public void FreezeCam()
    { 
        // Called by F2 and by the button. bntCamLock must exist when this runs.
        camFreeze = !camFreeze;
			
		//cor do botao -freeze
		 if (camFreeze) {  bntCamLock.GetComponent<Button>().image.color = Color.green; }
		 else { bntCamLock.GetComponent<Button>().image.color = Color.white; }

	}
		
	// calcular...
	private static float ClampAngle (float angle, float min, float max) {
		// Wraps only once: 400 becomes 40 and -370 becomes -10, then the result is clamped.
		if (angle < -360)
			angle += 360;
				
		if (angle > 360)
			angle -= 360;
				
		return Mathf.Clamp (angle, min, max); }
}
