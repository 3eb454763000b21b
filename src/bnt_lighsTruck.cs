/*
 * Relays UI input to the lights_Truck component on the object tagged Truck. Each frame it looks up
 * the truck and the object named Slider_SETA if they are not yet found, then copies the slider
 * position into the two indicator flags. HeadLights and piscaLights flip their flags each time
 * they are called.
 */
using UnityEngine;

public class bnt_lighsTruck : MonoBehaviour {
	
	
	private Transform LightsTransform; 
	
	private Transform indicators;
	
	// Update is called once per frame
	void Update () {
	
	
	
		if(!LightsTransform)
			LightsTransform = GameObject.FindGameObjectWithTag("Truck").transform;
	
		if(!indicators)
			indicators = GameObject.Find("Slider_SETA").transform;
		
		
		TruckIndicators();
	} 
	
	public void HeadLights() {
		LightsTransform.GetComponent<lights_Truck>().headLightsState =!LightsTransform.GetComponent<lights_Truck>().headLightsState;

	}
	


	public void TruckIndicators() {

		// Slider value 2 sets both indicators, 1 clears both, and 0 sets only the right one; any
		// other value leaves the flags as they are.
		if(indicators.GetComponent<UnityEngine.UI.Slider>().value==2) {
			LightsTransform.GetComponent<lights_Truck>().indicatorLeftState = true;
			LightsTransform.GetComponent<lights_Truck>().indicatorRightState = true;
		}
		else if(indicators.GetComponent<UnityEngine.UI.Slider>().value==1) {
			LightsTransform.GetComponent<lights_Truck>().indicatorLeftState = false;
			LightsTransform.GetComponent<lights_Truck>().indicatorRightState = false;
		}
		else if(indicators.GetComponent<UnityEngine.UI.Slider>().value==0) {
			LightsTransform.GetComponent<lights_Truck>().indicatorLeftState = false;
			LightsTransform.GetComponent<lights_Truck>().indicatorRightState = true;
		}
		
	}

	public void piscaLights() {
		
		LightsTransform.GetComponent<lights_Truck>().piscaIndicator =!LightsTransform.GetComponent<lights_Truck>().piscaIndicator;
		
	}
	
}
