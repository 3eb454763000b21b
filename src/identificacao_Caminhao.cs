/*
 * Holds the truck's mode, which frete_script compares with ARTICULADO or NAO ARTICULADO.
 */
using UnityEngine;

public class identificacao_Caminhao : MonoBehaviour {

	public string ModoCaminhao;

}
