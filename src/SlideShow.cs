/*
 * Shows a pulsing skip button that loads a configured scene through the loading screen. An iTween
 * loop feeds alpha values into Ialpha, and OnGUI uses the latest value as the button's tint.
 */
using UnityEngine;

public class SlideShow : MonoBehaviour {
	
	public Rect botaoSkip;
	public string labelBotaoSkip;
	public GUIStyle estilo;
	public string loadCena;
	private float alphaNow;
	
	private loading telaLoading;
	private bool ativo = true;
	
	void Awake ()
	{
		telaLoading = (loading) GameObject.Find ("[LOADING]").GetComponent (typeof (loading));
	}
		
	void Start ()
	{
		// Ping-pongs the value between 0.5 and 3 every 0.8 s, calling Ialpha on each update.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0.5f, "to", 3, "onupdate", "Ialpha", "time", 0.8f, "easetype", iTween.EaseType.easeInSine, "looptype", iTween.LoopType.pingPong));
	}

	void Ialpha (float a)
	{
		alphaNow = a;
	}

    void OnGUI ()
	{
		GUI.color = new Color (0.5f, 0.5f, 0.5f, alphaNow);
		if (ativo)
		if (GUI.Button (botaoSkip, labelBotaoSkip, estilo))
		{
			// Cleared first so that repeated clicks during loading cannot start a second load.
			ativo = false;
			telaLoading.callLoading (loadCena);
		}
	}
}
