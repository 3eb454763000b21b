/*
 * Ends a delivery. While an object tagged Carga stays in this trigger, a bar fills over ten
 * seconds and a rewards menu then shows fare, damages, fines, deductions and total, the last two
 * counting up each frame. When the drive button reports pressed, the total is added to the money,
 * the truck joint moves to Null_Carga, the cargo is destroyed and frete_script is marked free.
 */
using UnityEngine;

public class rewards_JOBSYSTEM : MonoBehaviour {
	
	public bool alreadyLocal;

	public Transform menuRewards;

	public UnityEngine.UI.Text txtFreteMenuRewards;
	public UnityEngine.UI.Text txtDanosMenuRewards;
	public UnityEngine.UI.Text txtMultasMenuRewards;
	public UnityEngine.UI.Text txtDescontosMenuRewards;
	public UnityEngine.UI.Text txtTotalMenuRewards;

	public UnityEngine.UI.Image[] barraFizalizeJob;
	public float WaitFinalizeJob;

	public _dinheiroBehavour DinheiroJogo;

	public bntDirigiPressed bntDrivePressed;

	public frete_script fs;

	public frete_Empresa fe;


	public Transform cargaNullGame;
	public Transform truckGame;

	public Transform cargaGame;


	public bool countTime;

	public float timeHide;




	public float valorFreteMenuRewards;
	public float valorDanosMenuRewards;
	public float valorMultasMenuRewards;
	public float valorDescontosMenuRewards;
	public float valorTotalMenuRewards;

	
	// Use this for initialization
	void Start () {



	
		barraFizalizeJob[0].gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {


		if(countTime) {

			timeHide +=1* Time.deltaTime;

			// Three seconds after the payout the final marker is hidden; past five seconds the
			// timer stops and resets.
			if(timeHide > 3) 
				fe.positionFreteFinal.transform.active = false;


		}

		if(timeHide > 5) {

			countTime = false;
			timeHide = 0;

		}

		if(alreadyLocal) {

			WaitFinalizeJob +=1* Time.deltaTime;
			
			barraFizalizeJob[1].GetComponent<RectTransform>().sizeDelta = new Vector2(0,39);
			barraFizalizeJob[0].gameObject.active = true;
			

			// Width grows 50 per second, reaching about 500 at ten seconds.
			barraFizalizeJob[1].GetComponent<RectTransform>().sizeDelta += new Vector2(WaitFinalizeJob*50,0);
		

			
			if(WaitFinalizeJob >= 10) {

				menuRewards.gameObject.active = true;

				// Deductions rise 25 per frame, then snap to damages plus fines; damages 60 and
				// fines 40 give 25, 50, 75, 100.
				if(valorDescontosMenuRewards < (valorDanosMenuRewards + valorMultasMenuRewards))

				   valorDescontosMenuRewards +=25;
				else
					valorDescontosMenuRewards = (valorDanosMenuRewards + valorMultasMenuRewards);


				// Total climbs 85 per frame and is set to fare minus deductions once it reaches or
				// passes it.
				if(valorTotalMenuRewards < valorFreteMenuRewards-valorDescontosMenuRewards)
				    valorTotalMenuRewards +=85;
				else
					valorTotalMenuRewards = (valorFreteMenuRewards-valorDescontosMenuRewards);


				txtDanosMenuRewards.text = "Danos: " + valorDanosMenuRewards.ToString();
				txtDescontosMenuRewards.text = "Total de descontos: " + valorDescontosMenuRewards.ToString();
				txtFreteMenuRewards.text = "Valor frete: " + valorFreteMenuRewards.ToString();
				txtMultasMenuRewards.text = "Multas : " + valorMultasMenuRewards.ToString();
				txtTotalMenuRewards.text = "Total : " + valorTotalMenuRewards.ToString();




			}

		}
		else {
			menuRewards.gameObject.active = false;
			WaitFinalizeJob=0;
			barraFizalizeJob[0].gameObject.active = false;
		}
	
		if(bntDrivePressed.isPressed) {


		
		    bntDirigirLivre();

		}else
			return;
	}

	public void bntDirigirLivre() {

		
		countTime = true;

		if(DinheiroJogo) {
			// Pays whatever total the menu has reached at this moment.
			DinheiroJogo.dinheiro += valorTotalMenuRewards;



			if(!truckGame)
				truckGame = GameObject.FindGameObjectWithTag("Truck").transform;

			if(!cargaNullGame)
				cargaNullGame = GameObject.Find("Null_Carga").transform;

			if(truckGame && cargaNullGame) {

				truckGame.GetComponent<ConfigurableJoint>().connectedBody = cargaNullGame.rigidbody;

				if(!cargaGame)
					cargaGame = GameObject.FindGameObjectWithTag("Carga").transform;

				   if(cargaGame) {
					fs.Frete_NameState = "DISPONIVEL";
					fs.Frete_State = false;	
					bntDrivePressed.isPressed = false;

					Destroy(cargaGame.gameObject);
				   }



			}
				alreadyLocal = false;
				bntDrivePressed.isPressed = false;


		}else
		if(!DinheiroJogo) {

			return;
		}

	}

	void OnTriggerEnter(Collider other) {



		if(other.transform.tag=="Carga") {
			alreadyLocal = true;
			
			
		}
		
		
	}
	void OnTriggerExit(Collider other) {
		if(other.transform.tag=="Carga") {
			alreadyLocal = false;
		}
	}
}
