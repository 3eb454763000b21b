using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows dinheiro plus a random offset from 0 to 3.55 as "R$: " text on the object named
/// dinheiro_Behaviour.
/// </summary>
public class _dinheiroBehavour : MonoBehaviour {

	public float dinheiro;														// dinheiro total que sera somado no final
	public float convDin;														// converter para sair valores aleatorios com .
	public float DinTotal;														// valor total
	public GameObject txtDinheiro;

	// Use this for initialization
	void Start ()
	{
		// valor aleatorios .
		convDin = Random.Range(0F, 3.55F);
		
		// atualiza o texto na tela
		if (!txtDinheiro) { txtDinheiro = GameObject.Find("dinheiro_Behaviour"); } 
		AtualizarDinheiro();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if (!txtDinheiro) { txtDinheiro = GameObject.Find("dinheiro_Behaviour"); } 
		else { DinTotal = dinheiro + convDin;  txtDinheiro.GetComponent<Text>().text = "R$: " + DinTotal; }
		
	}
	/// <summary>
	/// The offset is subtracted only if the text object was found. Since Update adds it back, 100
	/// stored with an offset of 1.2 becomes 98.8 and still shows 100.
	/// </summary>
	public void AtualizarDinheiro() { if (txtDinheiro) { dinheiro = dinheiro - convDin; } }
	
}
