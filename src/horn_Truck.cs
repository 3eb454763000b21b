using UnityEngine;

public class horn_Truck : MonoBehaviour {
	
	public  AudioClip[] HornList;
	
	public int atualHorn;
	
	
	public bool bntHornPress;
	
	
	
	// Update is called once per frame
	void Update () {


		// While pressed, the clip starts again each time it ends. On release, Stop cuts it.
		// atualHorn indexes HornList.
		if(bntHornPress) {
			if(!GetComponent<AudioSource>().isPlaying)
				GetComponent<AudioSource>().PlayOneShot(HornList[atualHorn]);
		}
		else
			GetComponent<AudioSource>().Stop();
	
	}
}
