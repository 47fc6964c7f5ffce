/*
 * Runs the main menu. It creates a persistent background-music object once, slides buttons indexed
 * 0 to 10 into place with iTween, localizes labels and popup backgrounds, and handles clicks in
 * OnGUI. Two flags, profilePopup and blogPopup, switch the screen between the clickable main
 * buttons and a modal state. In that state the main buttons are drawn as plain labels under a
 * popup that offers buttons 9 and 10. Every click goes through animButton, which is blocked while
 * the loading object holds input and which starts scene loads.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	[System.Serializable]
	[RequireComponent (typeof (AudioSource))]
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
	public GUIText titulo;
	public Texture2D bgBlog_EN;
	public Texture2D bgBlog_PT;
	public Texture2D bgProfile_EN;
	public Texture2D bgProfile_PT;
	public CustomBotao[] botao;

	private bool profilePopup;
	private bool blogPopup;
	private loading telaLoading;

	public GameObject BGM;

	void Awake()
	{
		//criar bgm
		if(!GameObject.Find("[BGM-forever]"))
		{
			GameObject _BGM = (GameObject) Instantiate(BGM);
			_BGM.name = "[BGM-forever]";
			DontDestroyOnLoad(_BGM);
		}

		telaLoading = (loading) GameObject.Find("[LOADING]").GetComponent(typeof(loading));

		for(int i=0;i<botao.Length;i++)
		{
			botao[i].obj = new GameObject("GUI_"+i);
			// Each button object gets a distinct z of 10 plus its index; for example, index 3 sits
			// at z 13.
			botao[i].obj.transform.position = new Vector3(0,0,(i*1)+10);
			// The onupdate target is this component, and each index has a matching UpdateGUI_
			// method below.
			iTween.ValueTo (botao[i].obj, iTween.Hash ("from", botao[i].inicialRect, "to",botao[i].finalRect, "delay",botao[i].delay, "time",botao[i].tempo, "easetype",botao[i].easeType, "onupdate","UpdateGUI_"+i, "onupdatetarget",gameObject));
		}

		//alterar lingua
		if(DadosIngame.lingua == 0)//english
		{
			titulo.text = "Profile";
			botao[1].name = "PLAY";
			botao[2].name = "CREDITS";
			botao[3].name = "BLOG";
			botao[9].name = "YES";
			botao[10].name = "NO"; 
			botao[7].style.normal.background = bgProfile_EN;
			botao[8].style.normal.background = bgBlog_EN;
		}
		else//portugues
		{
			titulo.text = "Perfil";
			botao[1].name = "JOGAR";
			botao[2].name = "CRÉDITOS";
			botao[3].name = "BLOG";
			botao[9].name = "SIM";
			botao[10].name = "NÃO";
			botao[7].style.normal.background = bgProfile_PT;
			botao[8].style.normal.background = bgBlog_PT;
		}
	}
		
	/// <summary>
	/// Each UpdateGUI_ receives the tweened rectangle every frame and stores it as one button's
	/// drawn rectangle.
	/// </summary>
	void UpdateGUI_0(Rect rectUpdated){
		botao[0].currentRect=rectUpdated;
	}

	void UpdateGUI_1(Rect rectUpdated){
		botao[1].currentRect=rectUpdated;
	}

	void UpdateGUI_2(Rect rectUpdated){
		botao[2].currentRect=rectUpdated;
	}

	void UpdateGUI_3(Rect rectUpdated){
		botao[3].currentRect=rectUpdated;
	}

	void UpdateGUI_4(Rect rectUpdated){
		botao[4].currentRect=rectUpdated;
	}

	void UpdateGUI_5(Rect rectUpdated){
		botao[5].currentRect=rectUpdated;
	}

	void UpdateGUI_6(Rect rectUpdated){
		botao[6].currentRect=rectUpdated;
	}

	void UpdateGUI_7(Rect rectUpdated){
		botao[7].currentRect=rectUpdated;
	}

	void UpdateGUI_8(Rect rectUpdated){
		botao[8].currentRect=rectUpdated;
	}

	void UpdateGUI_9(Rect rectUpdated){
		botao[9].currentRect=rectUpdated;
	}

	void UpdateGUI_10(Rect rectUpdated){
		botao[10].currentRect=rectUpdated;
	}

	/// <summary>
	/// The offset is added to finalRect to form the tween start, so the button jumps to that
	/// shifted rectangle and eases back; an empty cena means no scene change.
	/// </summary>
	void animButton(int id,Rect offset,iTween.EaseType type,float tempo,string cena="")
	{
		// Ignored until the loading overlay has faded out, and again once a scene load has begun.
		if(!telaLoading.botoesLiberados) return;

		audio.PlayOneShot(botao[id].sfx);

		iTween.ValueTo (botao[id].obj, iTween.Hash ("from",new Rect(botao[id].finalRect.x+offset.x,botao[id].finalRect.y+offset.y,botao[id].finalRect.width+offset.width,botao[id].finalRect.height+offset.height), "to",botao[id].finalRect, "time",tempo, "easetype",type, "onupdate","UpdateGUI_"+id, "onupdatetarget",gameObject));

		if(cena!="")
		{
			telaLoading.callLoading(cena);
		}
	}

	void OnGUI()
	{
		if( !profilePopup && !blogPopup )
		{
			if(GUI.Button(botao[0].currentRect,"",botao[0].style)){
				animButton(0,new Rect(-12,-12,20,20),iTween.EaseType.easeOutBack,1);
				profilePopup = true;
			}
			
			// A zero rectangle means the delayed slide-in has not produced a value yet, so the
			// button is neither drawn nor clickable.
			if(botao[1].currentRect != new Rect(0,0,0,0) && GUI.Button(botao[1].currentRect,botao[1].name,botao[1].style))
			{
				animButton(1,new Rect(100,-12,20,20),iTween.EaseType.easeOutBack,1,"selecaoFases");
			}
			
			if(botao[2].currentRect != new Rect(0,0,0,0) && GUI.Button(botao[2].currentRect,botao[2].name,botao[2].style)){
				animButton(2,new Rect(100,-12,20,20),iTween.EaseType.easeOutBack,1,"creditos");
			}
			
			if(botao[3].currentRect != new Rect(0,0,0,0) && GUI.Button(botao[3].currentRect,botao[3].name,botao[3].style)){
				animButton(3,new Rect(100,-12,20,20),iTween.EaseType.easeOutBack,1);
				blogPopup = true;
			}
			
			// Button 4 selects Portuguese (lingua 1) and reloads the menu so that Awake applies
			// the new texts.
			if(GUI.Button(botao[4].currentRect,"",botao[4].style))
			{
				DadosIngame.lingua = 1;
				animButton(4,new Rect(-10,-24,20,20),iTween.EaseType.easeOutBack,1,"menu");
			}
			
			//lingua EN
			if(GUI.Button(botao[5].currentRect,"",botao[5].style))
			{
				DadosIngame.lingua = 0;
				animButton(5,new Rect(-10,-24,20,20),iTween.EaseType.easeOutBack,1,"menu");
			}
			
			if(GUI.Button(botao[6].currentRect,"",botao[6].style))
			{
				animButton(6,new Rect(80,0,20,20),iTween.EaseType.easeOutBack,1);
			}
		}
		else
		{
			// While a popup is open, buttons 0 to 6 are drawn as inert labels, and only 1 to 3
			// show their text.
			for(int i=0;i<=6;i++)
			{
				if(i > 0 && i < 4)
				{
					GUI.Label(botao[i].currentRect,botao[i].name,botao[i].style);
				}
				else
				{
					GUI.Label(botao[i].currentRect,"",botao[i].style);
				}
			}
		}

		//profile popup
		//========================================================
		if(profilePopup)
		{
			GUI.Label(botao[7].currentRect,"",botao[7].style);
			//reset BD
			if(GUI.Button(botao[9].currentRect,botao[9].name,botao[9].style))
			{
				animButton(9,new Rect(-10,-24,20,20),iTween.EaseType.easeOutBack,1);
				PlayerPrefs.DeleteAll();
				profilePopup = false;
			}
			
			if(GUI.Button(botao[10].currentRect,botao[10].name,botao[10].style))
			{
				animButton(10,new Rect(-10,-24,20,20),iTween.EaseType.easeOutBack,1);
				profilePopup = false;
			}
		}
		//========================================================

		//blog popup
		//========================================================
		if(blogPopup)
		{
			GUI.Label(botao[8].currentRect,"",botao[8].style);
			// In the blog popup both buttons only close it.
			if(GUI.Button(botao[9].currentRect,botao[9].name,botao[9].style))
			{
				animButton(9,new Rect(-10,-24,20,20),iTween.EaseType.easeOutBack,1);
				blogPopup = false;
			}
			
			if(GUI.Button(botao[10].currentRect,botao[10].name,botao[10].style))
			{
				animButton(10,new Rect(-10,-24,20,20),iTween.EaseType.easeOutBack,1);
				blogPopup = false;
			}
		}
		//========================================================
	}
}
