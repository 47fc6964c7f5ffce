using UnityEngine;

public class Rodas : MonoBehaviour {
	/// <summary>
	/// Unused by any shown code.
	/// </summary>
	private float velocidade = 700;
}
