using UnityEngine;

/// <summary>
/// A trigger zone that opens the truck shop menu. TrocarCaminhao spawns the chosen truck at
/// caminhaoLocal.
/// </summary>
public class MenuSelecionarCaminhao : MonoBehaviour {
		
    public          GameObject[]            Caminhoes;										// Array de caminhoes.. 
    public          Transform               caminhaoAtual; 
    public          Transform               caminhaoLocal; 
    public          Transform               Menu_Loja; 
	
	
	public void Update()
	{
		// Pegar o transform do caminhao atual.
		if (!caminhaoAtual) { caminhaoAtual = GameObject.FindGameObjectWithTag("Truck").transform; }
	}
	
	/// Trocar caminhao do jogo..  
    public void TrocarCaminhao(int CaminhaoSelecionado)
    {
        // If caminhaoAtual was unset, the call only looks it up and the old truck is not
        // destroyed. The new one is spawned either way.
        if (!caminhaoAtual) { caminhaoAtual = GameObject.FindGameObjectWithTag("Truck").transform; }
		
		// destroia o caminhao anterior..
        else { Destroy(caminhaoAtual.gameObject); }
		
		// Gera o caminhao na posicao selecionada.
        Instantiate(Caminhoes[CaminhaoSelecionado], caminhaoLocal.position, caminhaoLocal.rotation);
        Menu_Loja.gameObject.SetActive(false);
    }
	
	// trigger no caminhao e ativa o menu de trocar caminhao.
	void OnTriggerEnter(Collider CaminhaoJogo)
	{
		// Any collider opens the menu, because there is no tag check.
		Menu_Loja.gameObject.SetActive(true);		
	}
	
	void OnTriggerExit(Collider CaminhaoJogo)
	{
		Menu_Loja.gameObject.SetActive(false);		
	}
	
}
