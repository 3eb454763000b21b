using UnityEngine;

public class horn_Truck : MonoBehaviour {
	
	public  AudioClip[] HornList;
	
	public int atualHorn;
	
	
	public bool bntHornPress;
	
	
	
	// Update is called once per frame
	void Update () {


		// While pressed, a new copy of the clip starts each frame. On release, Stop cuts them all.
		// atualHorn indexes HornList.
		if(bntHornPress)
			GetComponent<AudioSource>().audio.PlayOneShot(HornList[atualHorn]);
		else
			GetComponent<AudioSource>().audio.Stop();
	
	}
}
