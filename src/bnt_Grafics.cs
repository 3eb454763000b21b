using UnityEngine;

public class bnt_Grafics : MonoBehaviour {
	
	void OnGUI()
	{
		// retrieve all quality level names
		string[] names = QualitySettings.names;
		
		// start a horizontal row
		GUILayout.BeginHorizontal();
		
		// for each quality level
		for (int i=0; i<names.Length; i++)
		{
			// create a button that reads the quality level name
			if (GUILayout.Button(names[i]))
				// if the button is clicked, apply that quality level
				QualitySettings.SetQualityLevel(i, true);
		}
		// end horizontal row
		GUILayout.EndHorizontal();
	}
}
