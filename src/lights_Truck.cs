using UnityEngine;

public class lights_Truck : MonoBehaviour {

	public bool headLightsState;
	public bool indicatorLeftState;
	public bool indicatorRightState;
	public bool piscaIndicator;

	public GameObject headLights;
	public GameObject indicatorLeft;
	public GameObject indicatorRight;

	// Update is called once per frame
	void Update () {

		// piscando: meio segundo aceso, meio segundo apagado.
		bool aceso = !piscaIndicator || Time.time % 1f < 0.5f;

		headLights.SetActive(headLightsState);
		indicatorLeft.SetActive(indicatorLeftState && aceso);
		indicatorRight.SetActive(indicatorRightState && aceso);
	}
}
