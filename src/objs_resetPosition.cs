/*
 * After a collision with any tagged object, counts past 15 seconds, then restores the position and
 * rotation saved at Start and clears the flag.
 */
using UnityEngine;

public class objs_resetPosition : MonoBehaviour {

	public Vector3 realPosition;
	public Quaternion realRotation;
	public float timeReset;
	public bool colidiu;
	
	void Start () {

		new WaitForSeconds(1f);
		realPosition = transform.position;
		realRotation = transform.rotation;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(colidiu) {

			timeReset += 1*Time.deltaTime;
		}
		else {
			timeReset = 0;
		}

		if(timeReset > 15) {

			transform.rotation = realRotation;
			transform.position = realPosition;
			colidiu = false;
		}

	}

	void OnCollisionEnter(Collision col) {
		if(col.transform.tag != "Untagged")
			colidiu=true;


	}



}
