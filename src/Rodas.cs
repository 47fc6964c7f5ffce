using UnityEngine;

public class Rodas : MonoBehaviour {
	/// <summary>
	/// Not read by any script.
	/// </summary>
	private float velocidade = 700;
}
