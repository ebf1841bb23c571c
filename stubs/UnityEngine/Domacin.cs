// Stand-in for the Unity engine's player loop. Not part of Unity's API: this is the host's side of
// the stand-in. The host registers a builder for each scene, loads one, feeds input and the Android
// activity's answers, and runs fixed frames on a simulated clock, so a run is repeatable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Domacin
	{
		public const float Korak = 1f / 60f;

		/// <summary>
		/// Builders of scenes 0, 1, 2: they create the scene's objects; Awake and OnEnable run after.
		/// </summary>
		public static readonly Dictionary<int, Action> Graditelji = new Dictionary<int, Action>();

		/// <summary>
		/// Called with the method name and arguments of every call made on the Android activity.
		/// </summary>
		public static Action<string, object[]> NaPozivAktivnosti;

		public static readonly List<string> PoziviAktivnosti = new List<string>();

		/// <summary>
		/// Exceptions thrown by the scripts; as in Unity, each is logged and the frame goes on.
		/// </summary>
		public static readonly List<Exception> Greske = new List<Exception>();
		public static TextWriter Izlaz = Console.Out;
		public static bool Ugasen { get; internal set; }
		public static int Scena { get; private set; }

		internal static bool gradi;
		internal static int zakazanaScena = -1;
		internal static double vreme, realnoVreme;
		internal static long frejm;
		internal static System.Random slucajni = new System.Random(7);

		static readonly List<GameObject> objekti = new List<GameObject>();
		static readonly List<Coroutine> korutine = new List<Coroutine>();
		static readonly List<Zakazano> zakazani = new List<Zakazano>();

		class Zakazano
		{
			public MonoBehaviour vlasnik;
			public string metod;
			public double rok;
			public long frejm;
		}

		/// <summary>
		/// Clears every object, wait, input and the clock; settings are read again from the file.
		/// </summary>
		public static void Resetuj(string datotekaPodesavanja)
		{
			foreach (GameObject g in objekti)
			{
				g.unisten = true;
			}
			objekti.Clear();
			korutine.Clear();
			zakazani.Clear();
			PoziviAktivnosti.Clear();
			Greske.Clear();
			zakazanaScena = -1;
			vreme = realnoVreme = 0;
			frejm = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Ugasen = false;
			slucajni = new System.Random(7);
			Input.Ocisti();
			PlayerPrefs.Ucitaj(datotekaPodesavanja);
		}

		public static void UcitajScenu(int scena)
		{
			zakazanaScena = -1;
			foreach (GameObject koren in objekti.Where(g => g.transform.parent == null && !g.sacuvan).ToList())
			{
				Unisti(koren);
			}
			int prvi = objekti.Count;
			Scena = scena;
			gradi = true;
			try
			{
				Graditelji[scena]();
			}
			finally
			{
				gradi = false;
			}
			foreach (GameObject koren in objekti.Skip(prvi).Where(g => g.transform.parent == null).ToList())
			{
				if (koren.activeInHierarchy)
				{
					Probudi(koren);
				}
			}
		}

		/// <summary>
		/// One frame: Start where due, Update, Invokes and coroutines whose time has come, clips and
		/// sounds, then a pending scene load.
		/// </summary>
		public static void Frejm()
		{
			frejm++;
			Time.deltaTime = Korak * Time.timeScale;
			vreme += Time.deltaTime;
			realnoVreme += Korak;
			bool novi = true;
			while (novi)
			{
				novi = false;
				foreach (Behaviour b in AktivnaPonasanja())
				{
					if (!b.startovan && b.ukljucen)
					{
						b.startovan = true;
						novi = true;
						Poruka(b, "Start");
					}
				}
			}
			foreach (Behaviour b in AktivnaPonasanja())
			{
				if (b.startovan && b.ukljucen)
				{
					Poruka(b, "Update");
				}
			}
			foreach (Zakazano z in zakazani.ToList())
			{
				if (zakazani.Contains(z) && z.frejm < frejm && vreme >= z.rok - 1e-6)
				{
					zakazani.Remove(z);
					Bezbedno(() => Pozovi(z.vlasnik, z.metod, new object[0]));
				}
			}
			foreach (Coroutine c in korutine.ToList())
			{
				if (korutine.Contains(c) && c.frejm < frejm && vreme >= c.cekaDo - 1e-6)
				{
					Nastavi(c);
				}
			}
			foreach (GameObject g in objekti.Where(o => o.activeInHierarchy).ToList())
			{
				foreach (Component k in g.komponente)
				{
					if (k is Animation)
					{
						((Animation)k).Napreduj(Time.deltaTime);
					}
					else if (k is AudioSource)
					{
						((AudioSource)k).Napreduj(Korak);
					}
				}
			}
			Input.Ocisti();
			if (zakazanaScena >= 0)
			{
				UcitajScenu(zakazanaScena);
			}
		}

		/// <summary>
		/// The app goes to the background (true) or comes back (false).
		/// </summary>
		public static void Pauza(bool pauza)
		{
			foreach (Behaviour b in AktivnaPonasanja())
			{
				if (b.ukljucen)
				{
					Poruka(b, "OnApplicationPause", pauza);
				}
			}
		}

		/// <summary>
		/// What UnitySendMessage does for the activity: a public one-string method run by name on the
		/// named object.
		/// </summary>
		public static void PosaljiPoruku(string objekat, string metod, string argument)
		{
			GameObject g = GameObject.Find(objekat);
			if (g == null)
			{
				Izlaz.WriteLine("UnitySendMessage: nema objekta " + objekat);
				return;
			}
			foreach (Component k in g.komponente.ToList())
			{
				MethodInfo m = k.GetType().GetMethod(metod, new Type[] { typeof(string) });
				if (m != null)
				{
					m.Invoke(k, new object[] { argument });
				}
			}
		}

		public static IEnumerable<GameObject> AktivniObjekti()
		{
			return objekti.Where(g => g.activeInHierarchy).ToList();
		}

		internal static void Registruj(GameObject g)
		{
			objekti.Add(g);
		}

		internal static GameObject Nadji(Func<GameObject, bool> uslov)
		{
			for (int i = objekti.Count - 1; i >= 0; i--)
			{
				if (objekti[i].activeInHierarchy && uslov(objekti[i]))
				{
					return objekti[i];
				}
			}
			return null;
		}

		internal static void Probudi(GameObject g)
		{
			foreach (Component k in g.komponente.ToList())
			{
				Probudi(k);
			}
			foreach (Transform dete in g.transform.deca.ToList())
			{
				if (dete.gameObject.activeInHierarchy)
				{
					Probudi(dete.gameObject);
				}
			}
		}

		internal static void Probudi(Component k)
		{
			if (k is Behaviour)
			{
				Osvezi((Behaviour)k);
			}
		}

		/// <summary>
		/// Brings a behaviour in line with its object: Awake once when first active, OnEnable when it
		/// becomes active and enabled, OnDisable when it stops being either.
		/// </summary>
		internal static void Osvezi(Behaviour b)
		{
			bool aktivan = b.gameObject.activeInHierarchy;
			if (aktivan && !b.probudjen)
			{
				b.probudjen = true;
				Poruka(b, "Awake");
			}
			aktivan = b.gameObject.activeInHierarchy && b.enabled;
			if (aktivan && !b.ukljucen)
			{
				b.ukljucen = true;
				Poruka(b, "OnEnable");
			}
			else if (!aktivan && b.ukljucen)
			{
				b.ukljucen = false;
				Poruka(b, "OnDisable");
			}
		}

		internal static void Uspavaj(GameObject g)
		{
			foreach (Component k in g.komponente.ToList())
			{
				Probudi(k);
			}
			foreach (Transform dete in g.transform.deca.ToList())
			{
				Uspavaj(dete.gameObject);
			}
			korutine.RemoveAll(c => !c.vlasnik.gameObject.activeInHierarchy);
		}

		static void Unisti(GameObject koren)
		{
			if (koren.activeInHierarchy)
			{
				koren.SetActive(false);
			}
			List<GameObject> stablo = new List<GameObject>();
			Sakupi(koren.transform, stablo);
			foreach (GameObject g in stablo)
			{
				g.unisten = true;
				objekti.Remove(g);
			}
			zakazani.RemoveAll(z => z.vlasnik.gameObject.unisten);
			korutine.RemoveAll(c => c.vlasnik.gameObject.unisten);
		}

		static void Sakupi(Transform t, List<GameObject> stablo)
		{
			stablo.Add(t.gameObject);
			foreach (Transform dete in t.deca)
			{
				Sakupi(dete, stablo);
			}
		}

		static List<Behaviour> AktivnaPonasanja()
		{
			return objekti.Where(g => g.activeInHierarchy).SelectMany(g => g.komponente.OfType<Behaviour>()).ToList();
		}

		internal static Coroutine PokreniKorutinu(MonoBehaviour vlasnik, IEnumerator rutina)
		{
			Coroutine c = new Coroutine { vlasnik = vlasnik, rutina = rutina };
			if (vlasnik.gameObject.activeInHierarchy)
			{
				korutine.Add(c);
				Nastavi(c);
			}
			return c;
		}

		static void Nastavi(Coroutine c)
		{
			bool dalje = false;
			Bezbedno(() => dalje = c.rutina.MoveNext());
			if (!dalje)
			{
				korutine.Remove(c);
				return;
			}
			WaitForSeconds cekanje = c.rutina.Current as WaitForSeconds;
			c.frejm = frejm;
			c.cekaDo = cekanje == null ? vreme : vreme + cekanje.sekunde;
		}

		internal static void Zakazi(MonoBehaviour vlasnik, string metod, float sekunde)
		{
			zakazani.Add(new Zakazano { vlasnik = vlasnik, metod = metod, rok = vreme + sekunde, frejm = frejm });
		}

		internal static void Otkazi(MonoBehaviour vlasnik, string metod)
		{
			zakazani.RemoveAll(z => z.vlasnik == vlasnik && z.metod == metod);
		}

		static void Poruka(Behaviour b, string metod, params object[] argumenti)
		{
			if (Metod(b.GetType(), metod, argumenti.Length) != null)
			{
				Bezbedno(() => Pozovi(b, metod, argumenti));
			}
		}

		static void Bezbedno(Action akcija)
		{
			try
			{
				akcija();
			}
			catch (Exception e)
			{
				Greske.Add(e);
				Izlaz.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		internal static object Pozovi(object meta, string metod, object[] argumenti)
		{
			MethodInfo m = Metod(meta.GetType(), metod, argumenti.Length);
			try
			{
				return m.Invoke(meta, argumenti);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		static MethodInfo Metod(Type tip, string ime, int brojArgumenata)
		{
			for (Type t = tip; t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == ime && m.GetParameters().Length == brojArgumenata)
					{
						return m;
					}
				}
			}
			return null;
		}
	}
}
