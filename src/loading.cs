/*
 * Draws a full-screen loading image whose alpha iTween animates, and gates menu input through
 * botoesLiberados. On wake it fades the image out and then unlocks buttons. callLoading locks the
 * buttons, fades the image in over half a second and loads the named scene when the fade
 * completes.
 */
using UnityEngine;

public class loading : MonoBehaviour
{
	public Texture2D guiLoading;
	public Texture2D guiLoading_PT;

	private float alpha = 0;
	public bool botoesLiberados;
	public bool introLoading = true;

	void Awake()
	{
		if(DadosIngame.lingua == 1)
		{
			guiLoading = guiLoading_PT;
		}

		if(introLoading)
			fadeOutLoading();
		else
			botoesLiberados = true;
	}

	public void callLoading(string cena)
	{
		botoesLiberados = false;
		iTween.ValueTo(this.gameObject,iTween.Hash( "from",0f, "to",1f, "time",0.5f, "onupdate","Ialpha", "oncomplete","carregarCena", "oncompletetarget",this.gameObject, "oncompleteparams",cena));
	}

	public void fadeOutLoading()
	{
		alpha = 1;
		iTween.ValueTo(this.gameObject,iTween.Hash( "from",1f, "to",0f, "time",0.5f,"delay",0.1f, "onupdate","Ialpha", "oncomplete","liberarAcoes", "oncompletetarget",this.gameObject));
	}

	void Ialpha(float Talpha)
	{
		alpha = Talpha;
	}

	void OnGUI()
	{
		GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b , alpha);
		// A GUI.depth below the default 0 puts this overlay in front of other scripts' GUI.
		GUI.depth = -1;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),guiLoading, ScaleMode.StretchToFill, true);
	}

	void carregarCena(string cena)
	{
		Application.LoadLevel(cena);
	}

	void liberarAcoes()
	{
		botoesLiberados = true;
	}
}
