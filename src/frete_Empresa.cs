using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// A company yard trigger. While the truck is inside, it runs a timed message sequence that depends
/// on fs.Frete_NameState.
/// </summary>
public class frete_Empresa : MonoBehaviour {

	public Text messageGetJob;												// pegar o texto na tela
	public float timeMessageInfo;											// mensagem de texto na tela - apagar/desativar
	
	public bool jobEntered;													// quando o jogador acionar o frete, ativar.

    public Transform FreteIcon;													// endereco do icone 
    public Transform positionFreteIcon;											// Ponto de referencia para saber aonde estara o icone do frete.
    public Transform positionFreteFinal;										// local do frete. (ele varia conforme a posicao (x,y, z).

    public frete_script fs;

	void Start () 
	{
        StartCoroutine(EsconderFreteFinal());
	}

    IEnumerator EsconderFreteFinal()
    {
        print(Time.time);
        // After 2 seconds the final freight point is hidden until a job is requested.
        yield return new WaitForSeconds(2);

        if (positionFreteFinal) { positionFreteFinal.gameObject.SetActive(false); }
    }

    // Update is called once per frame
    void Update () 
	{
		// se os freteEmpresas forem acionados, comecar o tempo.
		if (jobEntered)
		{
			// The timer runs only while jobEntered is true, and the else branch zeroes it. Leaving
			// the yard restarts the sequence.
			timeMessageInfo += Time.deltaTime;
            messageGetJob.gameObject.SetActive(true);

            // In OCUPADO this message stays until exit, because only the DISPONIVEL path clears
            // jobEntered.
            if (fs.Frete_NameState == "OCUPADO") { messageGetJob.text = "Para solicitar um serviço voce deve estar sem nenhum outro ativo!"; }
			else if (fs.Frete_NameState == "DISPONIVEL")
			{

                // exibir mensagem por 3 segundos.		
                if (timeMessageInfo < 3)
                { messageGetJob.text = "Para solicitar um serviço nessa empresa, aguarde alguns instantes"; }

                // 10 segundos.
                if (timeMessageInfo > 10 && timeMessageInfo < 15)
                {
                    // Between 3 and 10 seconds the waiting text stays unchanged. From 10 to 15
                    // seconds this block repeats every frame, moving the icon and showing the
                    // final point.
                    messageGetJob.text = "Serviço solicitado! Dirija-se ate o local demarcado dentro da empresa para carregar";
                    FreteIcon.position = positionFreteIcon.position;
                    FreteIcon.rotation = positionFreteIcon.rotation;

                    positionFreteFinal.gameObject.SetActive(true);
                }
	
				// 15 segundos. Parar e resetar tempo.
				if (timeMessageInfo > 15) 
				{ messageGetJob.text = string.Empty; messageGetJob.gameObject.SetActive(false); jobEntered = false; }
            }
        }

        // resetar caso nao esteja ativo..
        else { timeMessageInfo = 0; }		
	}

    public void FreteLocalFinal()
    { 



    }

	void OnTriggerEnter(Collider other) 
	{
		// Only colliders tagged Truck start the sequence. Once it ends at 15 seconds, the truck
		// must leave and re-enter to start it again.
		if (other.transform.tag == "Truck")
		{
			jobEntered = true;
		}
	}

	void OnTriggerExit(Collider other) 
	{
		// Exit hides the message, but the icon and the final point keep whatever state they
		// reached.
		if (other.transform.tag == "Truck")
		{ jobEntered = false; messageGetJob.gameObject.SetActive(false); }
	}

}
