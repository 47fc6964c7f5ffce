// Stand-in for Unity's UnityEngine (the host engine, not rebuilt): objects, components and the scene graph,
// with only the members the game's scripts and the iTween replacement call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nome;
		internal bool destruido;

		public virtual string name { get { return nome; } set { nome = value; } }

		// Unity's "fake null": a destroyed object equals null and is false as a bool.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destruido; }
		public static bool operator ==(Object a, Object b) { return (!a || !b) ? (!a && !b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && !this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.destruir.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) { if (obj) obj.Matar(); }
		internal virtual void Matar() { destruido = true; }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
			g.transform.root.gameObject.persistente = true;
		}

		public static Object FindObjectOfType(Type t)
		{
			foreach (Component c in Engine.componentes.ToArray())
				if (c.vivo && t.IsInstanceOfType(c)) return c;
			return null;
		}

		public static Object Instantiate(Object original)
		{
			// In both Instantiate overloads only a GameObject can be cloned here. A component
			// passed as original throws an invalid cast, whereas Unity clones the component's
			// object and returns the copy of that component.
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// Copies the object with its children, tag and components (field values copied, references
		// inside the copied hierarchy pointed at the copies), as "<name>(Clone)", into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var mapa = new Dictionary<Object, Object>();
			GameObject copia = ((GameObject)original).Copiar(mapa);
			copia.name = original.name + "(Clone)";
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			foreach (Object o in mapa.Values)
			{
				if (!(o is Component)) continue;
				for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object v = f.GetValue(o) as Object;
						if (!ReferenceEquals(v, null) && mapa.ContainsKey(v)) f.SetValue(o, mapa[v]);
					}
			}
			return copia;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> componentes = new List<Component>();
		internal bool prefab, persistente;
		Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objetos.Add(this);
			_transform = (Transform)AddComponent(typeof(Transform));
		}

		internal bool vivo { get { return !destruido && !transform.root.gameObject.prefab; } }

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public Component GetComponent(Type t)
		{
			foreach (Component c in componentes)
				if (c && t.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component[] GetComponents(Type t)
		{
			return componentes.FindAll(c => c && t.IsInstanceOfType(c)).ToArray();
		}

		public Component GetComponentInChildren(Type t)
		{
			Component c = GetComponent(t);
			for (int i = 0; !c && i < transform.childCount; i++)
				c = transform.GetChild(i).gameObject.GetComponentInChildren(t);
			return c;
		}

		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (!GetComponent(r.tipo)) AddComponent(r.tipo);
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			componentes.Add(c);
			Engine.componentes.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in componentes.ToArray())
				if (c is MonoBehaviour && c) Engine.Chamar(c, methodName, value);
		}

		/// <summary>
		/// Only an exact match on the whole name is found here, whereas Unity also takes a name
		/// containing slashes as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objetos.ToArray())
				if (g.vivo && g.name == name) return g;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] l = FindGameObjectsWithTag(tag);
			return l.Length > 0 ? l[0] : null;
		}

		/// <summary>
		/// An undefined tag gives an empty array here, and FindGameObjectWithTag gives null, unlike
		/// Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objetos.FindAll(g => g.vivo && g.tag == tag).ToArray();
		}

		internal override void Matar()
		{
			base.Matar();
			foreach (Transform f in transform.filhos.ToArray()) f.gameObject.Matar();
			foreach (Component c in componentes.ToArray()) c.Matar();
		}

		internal GameObject Copiar(Dictionary<Object, Object> mapa)
		{
			var c = new GameObject(name);
			c.tag = tag;
			mapa[this] = c;
			mapa[transform] = c.transform;
			c.transform.localPosition = transform.localPosition;
			c.transform.localRotation = transform.localRotation;
			c.transform.localScale = transform.localScale;
			foreach (Component k in componentes)
			{
				if (k is Transform || !k) continue;
				Component n = k.Clonar();
				n.go = c;
				n.acordado = n.iniciado = false;
				if (n is Renderer) ((Renderer)n).material = new Material { color = ((Renderer)k).material.color };
				c.componentes.Add(n);
				Engine.componentes.Add(n);
				mapa[k] = n;
			}
			foreach (Transform f in transform.filhos.ToArray())
			{
				Transform nf = f.gameObject.Copiar(mapa).transform;
				nf.parent = c.transform;
				nf.localPosition = f.localPosition;
				nf.localRotation = f.localRotation;
			}
			return c;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool acordado, iniciado;

		internal Component Clonar() { return (Component)MemberwiseClone(); }
		internal bool vivo { get { return !destruido && go.vivo; } }

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		/// <summary>
		/// Only the getter is overridden, so setting a component's name stores it on the component
		/// and leaves its object's name unchanged, while Unity renames the GameObject.
		/// </summary>
		public override string name { get { return go.name; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public Camera camera { get { return go.camera; } }
		public Collider collider { get { return go.collider; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }

		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }

		internal override void Matar()
		{
			base.Matar();
			go.componentes.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;
	}

	public class Transform : Component
	{
		Transform pai;
		internal List<Transform> filhos = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// The world position here ignores the parents' localScale, which Unity applies, so
			// under a scaled parent these positions differ from Unity's.
			get { return pai == null ? localPosition : pai.position + pai.rotation * localPosition; }
			set { localPosition = pai == null ? value : Quaternion.Inverse(pai.rotation) * (value - pai.position); }
		}

		public Quaternion rotation
		{
			get { return pai == null ? localRotation : pai.rotation * localRotation; }
			set { localRotation = pai == null ? value : Quaternion.Inverse(pai.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get { return pai; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (pai != null) pai.filhos.Remove(this);
				pai = value;
				if (pai != null) pai.filhos.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return pai == null ? this : pai.root; } }
		public int childCount { get { return filhos.Count; } }
		public Transform GetChild(int i) { return filhos[i]; }
		public Transform FindChild(string name) { return filhos.Find(f => f.name == name); }

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		/// <summary>
		/// relativeTo is ignored and the turn is always about world axes, as Unity does only for
		/// Space.World; with Space.Self Unity turns about the object's own axes.
		/// </summary>
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			rotation = q * rotation;
		}

		internal override void Matar()
		{
			base.Matar();
			if (pai != null) pai.filhos.Remove(this);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type tipo;
		public RequireComponent(Type requiredComponent) { tipo = requiredComponent; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
