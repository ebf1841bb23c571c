// Stand-in for the Unity engine (UnityEngine): objects, components and the behaviour lifecycle, with
// only the members that the project's scripts call. It is not Unity; Domacin.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal bool unisten;

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (target is Component)
			{
				go = ((Component)target).gameObject;
			}
			go.transform.root.gameObject.sacuvan = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNula = ReferenceEquals(a, null) || a.unisten;
			bool bNula = ReferenceEquals(b, null) || b.unisten;
			if (aNula || bNula)
			{
				return aNula && bNula;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return this == (o as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Gives only the name here; Unity's ToString also adds the type in parentheses after it.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> komponente = new List<Component>();
		internal bool sacuvan;
		bool aktivan = true;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			komponente.Add(transform);
			Domacin.Registruj(this);
		}

		public bool activeSelf
		{
			get { return aktivan; }
		}

		public bool activeInHierarchy
		{
			get { return !unisten && aktivan && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T k = new T();
			k.gameObject = this;
			komponente.Add(k);
			if (activeInHierarchy && !Domacin.gradi)
			{
				Domacin.Probudi(k);
			}
			return k;
		}

		public T GetComponent<T>()
		{
			foreach (Component k in komponente)
			{
				if (k is T)
				{
					return (T)(object)k;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return komponente.Find(k => type.IsInstanceOfType(k));
		}

		public void SetActive(bool value)
		{
			if (aktivan == value || unisten)
			{
				return;
			}
			bool pre = activeInHierarchy;
			aktivan = value;
			if (Domacin.gradi)
			{
				return;
			}
			if (pre && !activeInHierarchy)
			{
				Domacin.Uspavaj(this);
			}
			else if (!pre && activeInHierarchy)
			{
				Domacin.Probudi(this);
			}
		}

		public static GameObject Find(string name)
		{
			return Domacin.Nadji(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Domacin.Nadji(g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		bool ukljucenaKomponenta = true;
		internal bool probudjen, startovan, ukljucen;

		public bool enabled
		{
			get { return ukljucenaKomponenta; }
			set
			{
				ukljucenaKomponenta = value;
				if (!Domacin.gradi)
				{
					Domacin.Osvezi(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Domacin.PokreniKorutinu(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object[] argumenti = value == null ? new object[0] : new object[] { value };
			return StartCoroutine((IEnumerator)Domacin.Pozovi(this, methodName, argumenti));
		}

		public void Invoke(string methodName, float time)
		{
			Domacin.Zakazi(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			Domacin.Otkazi(this, methodName);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour vlasnik;
		internal IEnumerator rutina;
		internal double cekaDo;
		internal long frejm;
	}

	public class WaitForSeconds
	{
		internal float sekunde;

		public WaitForSeconds(float seconds)
		{
			sekunde = seconds;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> deca = new List<Transform>();
		Transform roditelj;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Not linked to rotation here, so setting one leaves the other as it was; in Unity both
		/// are the same rotation.
		/// </summary>
		public Vector3 eulerAngles;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Setting the parent keeps localPosition here, so the world position moves with the new
		/// parent; Unity's parent setter keeps the world position instead.
		/// </summary>
		public Transform parent
		{
			get { return roditelj; }
			set
			{
				if (roditelj != null)
				{
					roditelj.deca.Remove(this);
				}
				roditelj = value;
				if (value != null)
				{
					value.deca.Add(this);
				}
			}
		}

		public Transform root
		{
			get { return roditelj == null ? this : roditelj.root; }
		}

		public int childCount
		{
			get { return deca.Count; }
		}

		public Transform GetChild(int index)
		{
			return deca[index];
		}

		/// <summary>
		/// Adds up local positions along the chain and ignores parent scale and rotation, unlike
		/// Unity: a child at x 1 under a parent at x 2 with scale 3 is at 3 here and at 5 in Unity.
		/// </summary>
		public Vector3 position
		{
			get { return roditelj == null ? localPosition : roditelj.position + localPosition; }
			set { localPosition = roditelj == null ? value : value - roditelj.position; }
		}

		public void Translate(float x, float y, float z)
		{
			localPosition = localPosition + new Vector3(x, y, z);
		}
	}
}
