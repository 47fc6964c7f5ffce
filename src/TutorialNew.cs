/*
 * Runs a tutorial screen of horizontal slides with animated GUI buttons. Awake starts one iTween
 * value tween per button that moves its rectangle from inicialRect to finalRect, and each step is
 * reported through UpdateGUI_ plus the index, which stores currentRect for OnGUI to draw. OnGUI
 * moves between slides by swipe or by the next and previous buttons, and the first button opens
 * the level selection scene through the loading screen.
 */
using System;
using UnityEngine;

public class TutorialNew : MonoBehaviour
{
	[Serializable]
	public class CustomBotao
	{
		public GUIStyle style;

		public string name = "default";

		[NonSerialized]
		public GameObject obj;

		public float delay;

		public float tempo = 1f;

		public iTween.EaseType easeType = iTween.EaseType.easeInBounce;

		public AudioClip sfx;

		public Rect inicialRect = new Rect(0f, 0f, 52f, 52f);

		public Rect finalRect = new Rect(0f, 0f, 52f, 52f);

		public Rect currentRect;
	}

	public GameObject slides;

	private Vector2 mousePos1;

	public float slideAtual;

	public CustomBotao[] botao;

	private loading telaLoading;

	private float vectorAnimX;

	public float minSwipeDistance = 80f;

	private void Awake()
	{
		telaLoading = (loading)GameObject.Find("[LOADING]").GetComponent(typeof(loading));
		for (int i = 0; i < botao.Length; i++)
		{
			botao[i].obj = new GameObject("GUI_" + i);
			// The onupdate name is built from the index, so every button index needs a matching
			// UpdateGUI_ method on this object; the ones below cover 0 to 3.
			iTween.ValueTo(botao[i].obj, iTween.Hash("from", botao[i].inicialRect, "to", botao[i].finalRect, "delay", botao[i].delay, "time", botao[i].tempo, "easetype", botao[i].easeType, "onupdate", "UpdateGUI_" + i, "onupdatetarget", base.gameObject));
		}
		if (DadosIngame.lingua == 0)
		{
			botao[1].style.name = "PLAY";
		}
		else
		{
			botao[1].style.name = "JOGAR";
		}
	}

	private void UpdateGUI_0(Rect rectUpdated)
	{
		botao[0].currentRect = rectUpdated;
	}

	private void UpdateGUI_1(Rect rectUpdated)
	{
		botao[1].currentRect = rectUpdated;
	}

	private void UpdateGUI_2(Rect rectUpdated)
	{
		botao[2].currentRect = rectUpdated;
	}

	private void UpdateGUI_3(Rect rectUpdated)
	{
		botao[3].currentRect = rectUpdated;
	}

	private void animButton(int id, Rect offset, iTween.EaseType type, float tempo, string cena)
	{
		// Ignored until the loading screen frees the buttons. The button jumps to finalRect plus
		// offset and eases back, e.g. offset (80, 0, -10, -10) starts it 80 pixels right and 10
		// smaller; a non-empty scene name also starts loading.
		if (telaLoading.botoesLiberados)
		{
			base.audio.PlayOneShot(botao[id].sfx);
			iTween.ValueTo(botao[id].obj, iTween.Hash("from", new Rect(botao[id].finalRect.x + offset.x, botao[id].finalRect.y + offset.y, botao[id].finalRect.width + offset.width, botao[id].finalRect.height + offset.height), "to", botao[id].finalRect, "time", tempo, "easetype", type, "onupdate", "UpdateGUI_" + id, "onupdatetarget", base.gameObject));
			if (cena != string.Empty)
			{
				telaLoading.callLoading(cena);
			}
		}
	}

	private void OnGUI()
	{
		if (Input.GetMouseButtonDown(0))
		{
			mousePos1 = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0))
		{
			// A release more than minSwipeDistance from the press counts as a swipe: ending left
			// of the start advances, otherwise goes back, kept between 0 and the last child of
			// slides.
			if (Vector2.Distance(mousePos1, Input.mousePosition) > minSwipeDistance)
			{
				if (mousePos1.x > Input.mousePosition.x)
				{
					if (slideAtual < slides.transform.childCount - 1)
					{
						slideAtual += 1f;
						// Slides sit one unit apart, so slide n is shown by moving the container
						// to x = -n.
						iTween.MoveTo(slides, iTween.Hash("position", new Vector3(-slideAtual, 0f, 0f), "time", 2, "easetype", iTween.EaseType.easeOutBack));
					}
				}
				else if (slideAtual > 0f)
				{
					slideAtual -= 1f;
					iTween.MoveTo(slides, iTween.Hash("position", new Vector3(-slideAtual, 0f, 0f), "time", 2, "easetype", iTween.EaseType.easeOutBack));
				}
			}
			mousePos1 = Input.mousePosition;
		}
		if (GUI.Button(botao[0].currentRect, string.Empty, botao[0].style))
		{
			animButton(0, new Rect(80f, 0f, -10f, -10f), iTween.EaseType.easeOutBack, 1f, "selecaoFases");
		}
		if (slideAtual < slides.transform.childCount - 1 && GUI.Button(new Rect(botao[2].currentRect.x + vectorAnimX, botao[2].currentRect.y, botao[2].currentRect.width, botao[2].currentRect.height), botao[2].style.name, botao[2].style))
		{
			slideAtual += 1f;
			iTween.MoveTo(slides, iTween.Hash("position", new Vector3(-slideAtual, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInBounce));
			animButton(2, new Rect(80f, 0f, -10f, -10f), iTween.EaseType.easeOutBack, 1f, string.Empty);
		}
		if (slideAtual > 0f && GUI.Button(new Rect(botao[3].currentRect.x + vectorAnimX, botao[3].currentRect.y, botao[3].currentRect.width, botao[3].currentRect.height), botao[3].style.name, botao[3].style))
		{
			slideAtual -= 1f;
			iTween.MoveTo(slides, iTween.Hash("position", new Vector3(-slideAtual, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInBounce));
			animButton(3, new Rect(80f, 0f, -10f, -10f), iTween.EaseType.easeOutBack, 1f, string.Empty);
		}
		// Makes the next and previous buttons sway up to 5 pixels left and right.
		vectorAnimX = Mathf.Cos(Time.time * 10f) * 5f;
	}
}
