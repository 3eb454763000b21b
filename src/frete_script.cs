/*
 * Runs the cargo pickup zone. While the truck waits inside the trigger, a progress bar fills over
 * five seconds, then the current truck and the LOCAL_FRETE point are stored and the pause menu
 * opens. A selection call then moves the truck to the start point and spawns the chosen cargo,
 * coupling it by ConfigurableJoint for an ARTICULADO truck or parenting it for a NAO ARTICULADO
 * one; cancelling undoes this. Frete_State and the saved FRETE_STATE string record whether a cargo
 * is in place ("OCUPADO") or free ("DISPONIVEL").
 */
using UnityEngine;

public class frete_script : MonoBehaviour {
	public int Frete_Random;

	public int FreteLocal_Selecionado;

	public GameObject[]  Frete_CargasArticuladas;
	public GameObject[]  Frete_CargasNaoArticuladas;

	public Transform CargAtual;

	public string Frete_NameState;

	public bool Frete_State;

	public Transform Local_FreteStart;
	public Transform Local_ChassiFrete;

	public Transform CaminhaoAtual;

	public Transform Local_CaminhaoFreteStart;

	public GameObject BNT_FRETE_OPEN;

	public GameObject Frete_Null;


	public float TempoEspera;

	public UnityEngine.UI.Image[] barraFrete;



	public Transform LocalInstCaminhao;

	public Pause_Jogo PauseObj;
	public GameObject ID_Truck;

	public int AuxFreteAtual;

	public bool freteSensor;


	// Use this for initialization
	void Start () {
		// Element 0 is the bar container, hidden until the truck waits in the zone; element 1 is
		// the fill whose width grows.
		barraFrete[0].gameObject.active = false;

	}
	
	// Update is called once per frame
	void Update () {


		if(!BNT_FRETE_OPEN) {
		   BNT_FRETE_OPEN = GameObject.Find("bnt_Frete");

		}

		if(!ID_Truck) {
		   ID_Truck = GameObject.FindGameObjectWithTag("Truck");
		}
		if(!Local_CaminhaoFreteStart) {

		   Local_CaminhaoFreteStart = GameObject.Find("Local_CaminhaoFreteStart").transform;
		    
		    
		}


		if(freteSensor) {

			TempoEspera +=1* Time.deltaTime;

			// The fill width is reset to zero and then set to TempoEspera*100 each frame, so after
			// 2.5 s it is 250 wide.
			barraFrete[1].GetComponent<RectTransform>().sizeDelta = new Vector2(0,39);
			barraFrete[0].gameObject.active = true;
			
			barraFrete[1].GetComponent<RectTransform>().sizeDelta += new Vector2(TempoEspera*100,0);



			// CaminhaoAtual is set only here, and both selection methods do nothing until it is
			// set.
			if(TempoEspera >= 5) {

				CaminhaoAtual = GameObject.FindGameObjectWithTag("Truck").transform;
				LocalInstCaminhao = GameObject.Find("LOCAL_FRETE").transform;
				PauseObj.MenuPause();

				freteSensor = false;

				barraFrete[0].gameObject.active = false;
				TempoEspera=0;
			}
		}

	}



	/// <summary>
	/// FreteSelecionado indexes the cargo array for the truck's mode; a mode other than the two
	/// strings does nothing.
	/// </summary>
	public void VerificarFrete(int FreteSelecionado) {

		FreteLocal_Selecionado = FreteSelecionado;

		if(ID_Truck.GetComponent<identificacao_Caminhao>().ModoCaminhao == "ARTICULADO") {
			
			
			SelecionarFreteArticulado();
		}else
			if(ID_Truck.GetComponent<identificacao_Caminhao>().ModoCaminhao == "NAO ARTICULADO") {
			
			
			SelecionarFreteNaoArticulado();
		}
	}

	public void VerificarFreteCancelar() {

		if(ID_Truck.GetComponent<identificacao_Caminhao>().ModoCaminhao == "ARTICULADO") {
			
			
			CancelarFreteArticulado();
		}else
			if(ID_Truck.GetComponent<identificacao_Caminhao>().ModoCaminhao == "NAO ARTICULADO") {
			
			
			CancelarFreteNaoArticulado();
		}	
	
	
	}


	public void SelecionarFreteArticulado() {
		// Runs only after the timer found a truck and while no cargo is held, so a repeated call
		// cannot spawn a second cargo.
		if(CaminhaoAtual && !(Frete_State)){

		CaminhaoAtual.position = Local_CaminhaoFreteStart.position;
		CaminhaoAtual.rotation = Local_CaminhaoFreteStart.rotation;

		GameObject cargaNova = Instantiate(Frete_CargasArticuladas[FreteLocal_Selecionado],Local_FreteStart.position,Local_FreteStart.rotation) as GameObject;

			Frete_State = true;

			// Takes the cargo just spawned: a cancelled one may still be waiting for its delayed
			// destroy.
			CargAtual = cargaNova.transform;
						
			new WaitForSeconds(1f);

			
			if(CargAtual) {
				CaminhaoAtual.GetComponent<ConfigurableJoint>().connectedBody = CargAtual.rigidbody;
			}


			Frete_NameState = "OCUPADO";
			PlayerPrefs.SetString("FRETE_STATE",Frete_NameState);
		}
	}

	public void SelecionarFreteNaoArticulado() {

		if(!Local_ChassiFrete) {

			Local_ChassiFrete = GameObject.Find("Local_ChassiFrete").transform;
		}


		if(CaminhaoAtual && !(Frete_State)){
		
			CaminhaoAtual.position = Local_CaminhaoFreteStart.position;
			CaminhaoAtual.rotation = Local_CaminhaoFreteStart.rotation;
			
			GameObject cargaNova = Instantiate(Frete_CargasNaoArticuladas[FreteLocal_Selecionado],Local_ChassiFrete.position,Local_ChassiFrete.rotation) as GameObject;
			
			Frete_State = true;
			

			CargAtual = cargaNova.transform;				
			new WaitForSeconds(1f);

			
			if(CargAtual) {

				// Parenting makes the cargo move with the truck; no joint is used for this mode.
				CargAtual.parent = CaminhaoAtual;
			}
			
			
			Frete_NameState = "OCUPADO";
			PlayerPrefs.SetString("FRETE_STATE",Frete_NameState);

		}


	}

	public void CancelarFreteArticulado() {



		// Pointing the joint at the Null_Carga body detaches the trailer.
		Frete_Null =  GameObject.Find("Null_Carga");

		Frete_NameState = "DISPONIVEL";
		
		PlayerPrefs.SetString("FRETE_STATE",Frete_NameState);
		Frete_State = false;


		if(CaminhaoAtual) {
			CaminhaoAtual.GetComponent<ConfigurableJoint>().connectedBody =Frete_Null.rigidbody;
		}

		// The cargo, if there is one, is removed after a one-second delay.
		if(CargAtual)
			Destroy(CargAtual.gameObject,1f);

	}
	public void CancelarFreteNaoArticulado() {
		
		
		
		Frete_Null =  GameObject.Find("Null_Carga");
		
		Frete_NameState = "DISPONIVEL";
		
		PlayerPrefs.SetString("FRETE_STATE",Frete_NameState);
		Frete_State = false;
	









			
		if(CargAtual)
			Destroy(CargAtual.gameObject,1f);
		
	}


	void OnTriggerEnter(Collider CaminhaoJogo) {




		// The timer starts only while the state is DISPONIVEL, so a truck holding cargo does not
		// reopen the menu.
		if(CaminhaoJogo.transform.tag == "Truck" && Frete_NameState == "DISPONIVEL") {
						freteSensor = true;




		}
		
		
	}
	void OnTriggerExit(Collider CaminhaoJogo) {
		if(CaminhaoJogo.transform.tag == "Truck") {
		   
			// Leaving the zone stops the count, resets it and hides the bar.
			freteSensor = false;
			TempoEspera = 0;
			barraFrete[0].gameObject.active = false;

			

		}
	}


}
