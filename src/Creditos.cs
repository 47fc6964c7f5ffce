/*
 * Shows the credits screen. Each configured button slides from its start rectangle to its end
 * rectangle through an iTween value tween, and the title text and image switch between English and
 * Portuguese. Clicking the first button replays a short bounce and asks the shared loading screen
 * to go to the menu scene.
 */
using UnityEngine;

public class Creditos : MonoBehaviour
{
	public GUIText titulo;
	public GUITexture imagem;
	public Texture2D creditosEN;
	public Texture2D creditosPT;

	[System.Serializable]
	public class CustomBotao
	{
		[System.NonSerialized]public GameObject obj;
		public string name="default";
		public float tempo=1;
		public float delay=0;
		public iTween.EaseType easeType=iTween.EaseType.easeInBounce;
		public Rect inicialRect=new Rect(0,0,52,52);
		public Rect finalRect=new Rect(0,0,52,52);
		public Rect currentRect;
		public GUIStyle style;
		public AudioClip sfx;
	}
	public CustomBotao[] botao;

	private loading telaLoading;
		
	void Awake()
	{
		telaLoading = (loading) GameObject.Find("[LOADING]").GetComponent(typeof(loading));

		for(int i=0;i<botao.Length;i++)
		{
			botao[i].obj = new GameObject("GUI_"+i);
			// The onupdate method name is built from the index, so each button needs a matching
			// UpdateGUI_ method on this component.
			iTween.ValueTo (botao[i].obj, iTween.Hash ("from", botao[i].inicialRect, "to",botao[i].finalRect, "delay",botao[i].delay, "time",botao[i].tempo, "easetype",botao[i].easeType, "onupdate","UpdateGUI_"+i, "onupdatetarget",gameObject));
		}

		// Without a title the language switch is skipped, so imagem keeps its editor texture.
		if(titulo == null) return;
		//alterar lingua
		if(DadosIngame.lingua == 0)//english
		{
			titulo.text = "Credits";
			imagem.texture = creditosEN;
		}
		else
		{
			titulo.text = "Créditos";
			imagem.texture = creditosPT;
		}
	}

	void UpdateGUI_0(Rect rectUpdated){
		botao[0].currentRect=rectUpdated;
	}

	void animButton(int id,Rect offset,iTween.EaseType type,float tempo,string cena)
	{
		// Clicks are ignored while the loading screen has buttons locked.
		if(!telaLoading.botoesLiberados) return;

		audio.PlayOneShot(botao[id].sfx);

		// Example: a finalRect of (10,10,52,52) with offset (80,0,-10,-10) restarts at
		// (90,10,42,42) and eases back.
		iTween.ValueTo (botao[id].obj, iTween.Hash ("from",new Rect(botao[id].finalRect.x+offset.x,botao[id].finalRect.y+offset.y,botao[id].finalRect.width+offset.width,botao[id].finalRect.height+offset.height), "to",botao[id].finalRect, "time",tempo, "easetype",type, "onupdate","UpdateGUI_"+id, "onupdatetarget",gameObject));

		if(cena!="")
		{
			telaLoading.callLoading(cena);
		}
	}

	void OnGUI()
	{
		if(GUI.Button(botao[0].currentRect,"",botao[0].style)){
			animButton(0,new Rect(80,0,-10,-10),iTween.EaseType.easeOutBack,1,"menu");
		}

	}

}
