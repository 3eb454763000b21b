using UnityEngine;

/// <summary>
/// Plays impact and drag clips scaled by collision speed, and keeps active only the surface sound
/// object that matches the tag under WheelsTruck.
/// </summary>
public class CrashSound : MonoBehaviour {
	
	public AudioClip crashSoft, crashHard, crashSoftDraging, crashHardDraging; 		// sons a serem tocados.
	private AudioSource source;														// source
	
	public GameObject WheelsTruck; 													// pega o estado do terreno
	public GameObject GroundSound, AsphaltSound, WoodSound;							// pega o som conforme o chao detectado
	
	 float lowPitchRange = .75f;											// 0.75f som mais grosso. 1.0f som normal
     float highPitchRange = 1.5f;											// 1.5f som mais fino. 1.0f normal
	 float velToVol = 0.2f;													// fator da velocidade para o volume.
	 float velocityClipSplit = 10f;											// a velocidade alta sera tocado som mais alto e continuo.

	void Awake() 
	{
		// pegar dados..
		source = GetComponent<AudioSource>();
	}
	
	void Update ()
	{		
		// Detectar o som
		RaycastHit nextWheelHit; 
		// The ray goes 1 unit down from WheelsTruck. On a miss, or on a tag other than the three
		// below, the surface sound objects stay as they were.
		if (Physics.Raycast(WheelsTruck.transform.position,-WheelsTruck.transform.up, out nextWheelHit, 1f)) 
		{		
		if (nextWheelHit.transform.tag == "Ground") { GroundSound.active = true; AsphaltSound.active =false; WoodSound.active =false; }
		else if (nextWheelHit.transform.tag == "Concrete") { GroundSound.active = false; AsphaltSound.active = true; WoodSound.active =false; }
		else if (nextWheelHit.transform.tag == "Wood") { GroundSound.active = false; AsphaltSound.active = false; WoodSound.active =true; }
	
		}
	}
	
	// Tocar o som apartir do choque com o chao..
	void OnCollisionEnter( Collision coll )
	{
		// Pitch is random in the range 0.75 to 1.5, so repeated hits don't sound identical.
		source.pitch = Random.Range(lowPitchRange,highPitchRange);															// random no som grosso e fino conforme o tamanho dos buracos..

		// For example, 8 m/s gives 8 * 0.2 / 100 = 0.016 volume.
		float volume = coll.relativeVelocity.magnitude * velToVol/100;														// Velocidade pego como refencia para o volume.

		// Speeds below 10 use the soft clip. A speed of exactly 10 or more uses the hard clip.
		if ( coll.relativeVelocity.magnitude < velocityClipSplit ) 
		{			
			source.PlayOneShot( crashSoft, volume );																		// qualquer velocidade ira tocar no aspalto, chao, etc..
		}
		
		else
		{
			source.PlayOneShot( crashHard, volume );																		// velocidade acima de 10, ira tocar acima da metrificação.
		}
		
	}
	
	// Tocar o som enquanto estiver colidindo com o chao(como drag). exemplo: speed2 crash no aspalto
	void OnCollisionStay( Collision coll )
	{
		// OnCollisionStay fires every physics step while touching, so a drag clip starts only
		// when the source has nothing playing.
		if (source.isPlaying)
			return;
		
		// colizao
		source.pitch = Random.Range(lowPitchRange,highPitchRange);
		float volume = coll.relativeVelocity.magnitude * velToVol/100;
		
		if (coll.relativeVelocity.magnitude < velocityClipSplit) 
		{
			source.PlayOneShot( crashSoftDraging, volume );
		}
		else
		{
			source.PlayOneShot( crashHardDraging, volume );			
		}
				
	}	
}
