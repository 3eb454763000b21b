using UnityEngine;

public class bnt_Horn : MonoBehaviour {
	
	
	private Transform truckHorn; 
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		if(!truckHorn)
			truckHorn = GameObject.FindGameObjectWithTag("Truck").transform;
		
		
	} 
	
	public void HornSound() {
		// Toggle: one press starts the horn and the next stops it. horn_Truck must be on this same
		// object.
		GetComponent<horn_Truck>().bntHornPress =!GetComponent<horn_Truck>().bntHornPress;
		
	}
	
}
