using UnityEngine;


public class Pause_Jogo : MonoBehaviour {

    /// Pausar o jogo..  

    public Transform Menu_Float;

	/// esconder o menu pausa no comeco.
	void Start () 
	{ Menu_Float.gameObject.SetActive(false);}

	/// <summary>
	/// Toggles timeScale between 0 and 1. Any value below 1 counts as paused and resumes to 1. The
	/// menu is shown only when timeScale ends at 0.
	/// </summary>
	public void MenuPause()
    {
        // se o jogo estiver pausado. Resetar
        if (Time.timeScale < 1f) { Time.timeScale = 1f; }

        // caso nao, pausar..
        else if (Time.timeScale > 0f) { Time.timeScale = 0f; }


        // se estiver pausado, mostrar o menu pausa. Caso nao, escondelo.
        if (Time.timeScale == 0f) { Menu_Float.gameObject.SetActive(true); }

        else { Menu_Float.gameObject.SetActive(false); }
    }


}
