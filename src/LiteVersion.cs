/*
 * Removes its object in the full version; otherwise its OnGUI draws nothing.
 */
using UnityEngine;

public class LiteVersion : MonoBehaviour {
	
	public Rect areaBotao;
	
	void Awake ()
	{
		if (!DadosIngame.liteVersion) // FULL VERSION
			Destroy (gameObject);
	}

    void OnGUI ()
	{
		if (!DadosIngame.liteVersion) // FULL VERSION
			return;
	}
}
