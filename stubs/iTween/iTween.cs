// Replacement for the iTween tween library (outside code that no registry serves), written from its calls
// in the game's scripts. Each tween is an iTween component on its target, advanced in Update by
// Time.deltaTime and destroyed when done. Value tweens on one object run side by side; a new move, rotate
// or scale tween stops the running one of the same kind on that object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeOutSine, easeOutCirc, easeOutBack, easeInBounce }
	public enum LoopType { none, pingPong }

	string tipo;
	Hashtable args;
	float tempo = 1, atraso, decorrido;
	EaseType ease;
	LoopType loop;
	bool iniciado;
	object de, para;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Criar(target, "value", args); }
	public static void MoveTo(GameObject target, Hashtable args) { Criar(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Criar(target, "rotate", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Criar(target, "scale", args); }

	static void Criar(GameObject alvo, string tipo, Hashtable args)
	{
		if (tipo != "value")
			foreach (iTween velho in alvo.GetComponents(typeof(iTween)))
				if (velho.tipo == tipo)
				{
					velho.enabled = false;
					Destroy(velho);
				}
		var t = (iTween)alvo.AddComponent(typeof(iTween));
		t.tipo = tipo;
		t.args = args;
		if (tipo == "value")
		{
			t.de = Numero(args["from"]) ?? args["from"];
			t.para = Numero(args["to"]) ?? args["to"];
		}
		if (args.Contains("time")) t.tempo = (float)Numero(args["time"]);
		if (args.Contains("speed")) t.tempo = Math.Abs((float)t.para - (float)t.de) / (float)Numero(args["speed"]);
		if (args.Contains("delay")) t.atraso = (float)Numero(args["delay"]);
		// With no easetype the ease stays linear here, whereas iTween defaults to easeOutExpo, a
		// curve this enum lacks.
		if (args.Contains("easetype")) t.ease = (EaseType)args["easetype"];
		if (args.Contains("looptype")) t.loop = (LoopType)args["looptype"];
	}

	static object Numero(object o) { return o is int || o is float || o is double ? (object)Convert.ToSingle(o) : null; }

	void Iniciar()
	{
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		if (tipo == "move")
		{
			de = local ? transform.localPosition : transform.position;
			object p = args["position"];
			para = p is Transform ? ((Transform)p).position : (Vector3)p;
		}
		if (tipo == "rotate")
		{
			Vector3 e = (local ? transform.localRotation : transform.rotation).eulerAngles, f = e;
			if (args.Contains("x")) f.x = e.x + Mathf.Repeat((float)Numero(args["x"]) - e.x + 180, 360) - 180;
			if (args.Contains("y")) f.y = e.y + Mathf.Repeat((float)Numero(args["y"]) - e.y + 180, 360) - 180;
			if (args.Contains("z")) f.z = e.z + Mathf.Repeat((float)Numero(args["z"]) - e.z + 180, 360) - 180;
			de = e;
			para = f;
		}
		if (tipo == "scale")
		{
			de = transform.localScale;
			para = (Vector3)args["scale"];
		}
	}

	void Update()
	{
		decorrido += Time.deltaTime;
		if (decorrido < atraso) return;
		if (!iniciado)
		{
			iniciado = true;
			Iniciar();
		}
		float t = tempo <= 0 ? 1 : Mathf.Clamp01((decorrido - atraso) / tempo);
		Aplicar(Curva(ease, t));
		if (t < 1) return;
		if (loop == LoopType.pingPong)
		{
			object x = de;
			de = para;
			para = x;
			decorrido = atraso;
			return;
		}
		if (args.Contains("oncomplete"))
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		Destroy(this);
	}

	void Aplicar(float e)
	{
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		if (tipo == "value")
		{
			object v;
			if (de is Rect)
			{
				Rect a = (Rect)de, b = (Rect)para;
				v = new Rect(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.width + (b.width - a.width) * e, a.height + (b.height - a.height) * e);
			}
			else v = (float)de + ((float)para - (float)de) * e;
			if (args.Contains("onupdate"))
				((args["onupdatetarget"] as GameObject) ?? gameObject).SendMessage((string)args["onupdate"], v);
			return;
		}
		Vector3 p = (Vector3)de + ((Vector3)para - (Vector3)de) * e;
		if (tipo == "move" && local) transform.localPosition = p;
		else if (tipo == "move") transform.position = p;
		else if (tipo == "rotate" && local) transform.localRotation = Quaternion.Euler(p.x, p.y, p.z);
		else if (tipo == "rotate") transform.rotation = Quaternion.Euler(p.x, p.y, p.z);
		else transform.localScale = p;
	}

	static float Curva(EaseType tipo, float t)
	{
		switch (tipo)
		{
		case EaseType.easeInSine: return 1 - Mathf.Cos(t * (float)Math.PI / 2);
		case EaseType.easeOutSine: return Mathf.Sin(t * (float)Math.PI / 2);
		case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
		case EaseType.easeOutBack: return (t - 1) * (t - 1) * (2.70158f * (t - 1) + 1.70158f) + 1;
		case EaseType.easeInBounce: return 1 - Quicar(1 - t);
		default: return t;
		}
	}

	static float Quicar(float t)
	{
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	/// <summary>
	/// The color argument is ignored and the texture is left unfilled, whereas iTween fills the
	/// texture it returns with that color.
	/// </summary>
	public static Texture2D CameraTexture(Color color) { return new Texture2D(Screen.width, Screen.height); }

	// A screen-sized GUITexture showing the texture, fully transparent.
	public static GameObject CameraFadeAdd(Texture2D texture)
	{
		var g = new GameObject("iTween Camera Fade");
		var gt = (GUITexture)g.AddComponent(typeof(GUITexture));
		gt.texture = texture;
		gt.color = new Color(0.5f, 0.5f, 0.5f, 0);
		return g;
	}

	// Called every frame: moves the fade's alpha toward alpha at a rate that covers the full range in time seconds.
	public static void FadeUpdate(GameObject target, float alpha, float time)
	{
		GUITexture gt = target.guiTexture;
		Color c = gt.color;
		float passo = time <= 0 ? 1 : Time.deltaTime / time;
		c.a = Math.Abs(alpha - c.a) <= passo ? alpha : c.a + Math.Sign(alpha - c.a) * passo;
		gt.color = c;
	}
}
