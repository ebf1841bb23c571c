using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Plays the host: starts the app, runs the frames and feeds in what the players and the Android
/// activity do, one command at a time.
/// </summary>
public class Igrac
{
	readonly string jezikTelefona;
	readonly Queue<string> odgovori = new Queue<string>();

	/// <summary>
	/// A new start of the app: a fresh engine and fresh static state of the scripts, with the settings
	/// read from the file, then scene 0.
	/// </summary>
	public Igrac(string jezikTelefona, string datotekaPodesavanja)
	{
		this.jezikTelefona = jezikTelefona;
		foreach (Type tip in typeof(Komunikacija).Assembly.GetTypes())
		{
			foreach (FieldInfo polje in tip.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
			{
				polje.SetValue(null, polje.FieldType.IsValueType ? Activator.CreateInstance(polje.FieldType) : null);
			}
			if (tip.TypeInitializer != null)
			{
				tip.TypeInitializer.Invoke(null, null);
			}
		}
		Domacin.Resetuj(datotekaPodesavanja);
		MobileAds.OcistiOglase();
		Scene.Registruj();
		Domacin.NaPozivAktivnosti = OdgovorAktivnosti;
		Domacin.UcitajScenu(0);
	}

	/// <summary>
	/// The activity answers Unity's start with the phone's language, after the frame, as
	/// UnitySendMessage does.
	/// </summary>
	void OdgovorAktivnosti(string metod, object[] argumenti)
	{
		if (metod == "UpaljenUnity")
		{
			odgovori.Enqueue(jezikTelefona);
		}
	}

	public void Frejm()
	{
		Domacin.Frejm();
		while (odgovori.Count > 0)
		{
			Domacin.PosaljiPoruku("Komunikacija", "PodesiJezikIzEklipsa", odgovori.Dequeue());
		}
	}

	public void Cekaj(float sekunde)
	{
		int frejmova = (int)Math.Ceiling(sekunde / Domacin.Korak - 0.001);
		for (int i = 0; i < frejmova && !Domacin.Ugasen; i++)
		{
			Frejm();
		}
	}

	/// <summary>
	/// Runs one command line; false when the command is not known.
	/// </summary>
	public bool Izvrsi(string red)
	{
		string[] d = red.Trim().Split(new char[] { ' ' }, 2);
		string ostatak = d.Length > 1 ? d[1].Trim() : null;
		switch (d[0])
		{
			case "tap":
				Tap(Delovi(ostatak, ' ', 1).Where(ime => ime.Length > 0).ToArray());
				break;
			case "drag":
				string[] p = Delovi(ostatak, ' ', 2);
				Drag(p[0], float.Parse(p[1], CultureInfo.InvariantCulture));
				break;
			case "key":
				Input.PustiTaster((KeyCode)Enum.Parse(typeof(KeyCode), ostatak));
				Frejm();
				break;
			case "wait":
				Cekaj(float.Parse(ostatak, CultureInfo.InvariantCulture));
				break;
			case "host":
				string[] h = Delovi(ostatak, ' ', 1, 2);
				Domacin.PosaljiPoruku("Komunikacija", h[0], h.Length > 1 ? h[1] : string.Empty);
				Frejm();
				break;
			case "pause":
			case "resume":
				Domacin.Pauza(d[0] == "pause");
				Frejm();
				break;
			case "look":
				Domacin.Izlaz.Write(Look());
				break;
			case "ad":
				Oglas(Delovi(ostatak, '|', 4));
				break;
			default:
				return false;
		}
		return true;
	}

	/// <summary>
	/// A command's arguments split at znak, at most najvise parts; fewer than najmanje is an error of
	/// the line.
	/// </summary>
	static string[] Delovi(string ostatak, char znak, int najmanje, int najvise = int.MaxValue)
	{
		string[] delovi = ostatak == null ? new string[0] : ostatak.Split(new char[] { znak }, najvise);
		if (delovi.Length < najmanje)
		{
			throw new ArgumentException("premalo argumenata: " + ostatak);
		}
		return delovi;
	}

	/// <summary>
	/// ad headline|call to action|body|WxH[|icon WxH]: the ad service's next ad.
	/// </summary>
	void Oglas(string[] delovi)
	{
		Texture2D ikona = Tekstura(delovi.Length > 4 ? delovi[4] : "100x100");
		MobileAds.DodajOglas(delovi[0], delovi[1], delovi[2], ikona, Tekstura(delovi[3]));
	}

	static Texture2D Tekstura(string velicina)
	{
		string[] wh = velicina.Split('x');
		return wh.Length == 2 ? new Texture2D(int.Parse(wh[0]), int.Parse(wh[1])) : null;
	}

	/// <summary>
	/// Press and release on the named colliders, one finger each, at once.
	/// </summary>
	public void Tap(params string[] imena)
	{
		Vector2[] tacke = imena.Select(ime => Tacka(ime, out _)).ToArray();
		Input.PostaviUlaz(tacke.Select((t, i) => new Touch(i, t, TouchPhase.Began)).ToArray());
		Frejm();
		Input.PostaviUlaz(tacke.Select((t, i) => new Touch(i, t, TouchPhase.Ended)).ToArray());
		Frejm();
		Frejm();
	}

	/// <summary>
	/// A finger down on the collider, moved dx world units in steps of at most 0.3, lifted.
	/// </summary>
	public void Drag(string ime, float dx)
	{
		Camera kamera;
		Vector2 pocetak = Tacka(ime, out kamera);
		float piksela = Screen.height / (2 * kamera.orthographicSize);
		int koraka = Math.Max(1, (int)Math.Ceiling(Math.Abs(dx) / 0.3f));
		Input.PostaviUlaz(new Touch(0, pocetak, TouchPhase.Began));
		Frejm();
		Vector2 tacka = pocetak;
		for (int k = 1; k <= koraka; k++)
		{
			tacka = new Vector2(pocetak.x + dx * k / koraka * piksela, pocetak.y);
			Input.PostaviUlaz(new Touch(0, tacka, TouchPhase.Moved));
			Frejm();
		}
		Input.PostaviUlaz(new Touch(0, tacka, TouchPhase.Ended));
		Frejm();
	}

	/// <summary>
	/// The screen point of an active collider, through the first camera that sees it, the main one
	/// first.
	/// </summary>
	static Vector2 Tacka(string ime, out Camera kamera)
	{
		GameObject g = GameObject.Find(ime);
		BoxCollider kolajder = g == null ? null : g.GetComponent<BoxCollider>();
		if (kolajder == null)
		{
			throw new ArgumentException("nema dugmeta " + ime + " na ekranu");
		}
		Vector3 centar = g.transform.position + kolajder.center;
		List<Camera> kamere = Domacin.AktivniObjekti().Select(o => o.GetComponent<Camera>()).Where(c => c != null).ToList();
		kamere.Remove(Camera.main);
		kamere.Insert(0, Camera.main);
		foreach (Camera c in kamere)
		{
			Vector3 p = c.WorldToScreenPoint(centar);
			if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
			{
				kamera = c;
				return new Vector2(p.x, p.y);
			}
		}
		throw new ArgumentException(ime + " nije ni u jednoj kameri");
	}

	/// <summary>
	/// What the screen shows: the active objects with their texts, playing clips and sounds.
	/// </summary>
	public static string Look()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat(CultureInfo.InvariantCulture, "scena {0}, vreme {1:F2} s, timeScale {2}, glasnoca {3}\n", Domacin.Scena, Time.time, Time.timeScale, AudioListener.volume);
		foreach (GameObject g in Domacin.AktivniObjekti().Where(o => o.transform.parent == null))
		{
			Opisi(g.transform, 0, sb);
		}
		return sb.ToString();
	}

	/// <summary>
	/// Inside some camera's view, give or take a unit: hands scrolled off the carousel are left out.
	/// </summary>
	static bool Vidljiv(Vector3 polozaj)
	{
		foreach (GameObject g in Domacin.AktivniObjekti())
		{
			Camera c = g.GetComponent<Camera>();
			if (c != null && Math.Abs(polozaj.x - c.transform.position.x) <= c.orthographicSize * Screen.width / Screen.height + 1)
			{
				return true;
			}
		}
		return false;
	}

	static void Opisi(Transform t, int dubina, StringBuilder sb)
	{
		AudioSource zvuk = t.GetComponent<AudioSource>();
		if (!t.gameObject.activeSelf || (zvuk != null && !zvuk.isPlaying))
		{
			return;
		}
		if (Vidljiv(t.position))
		{
			Red(t, dubina, sb);
		}
		for (int i = 0; i < t.childCount; i++)
		{
			Opisi(t.GetChild(i), dubina + 1, sb);
		}
	}

	/// <summary>
	/// One object's line: its name, button, text, playing clips, sorting order and sound.
	/// </summary>
	static void Red(Transform t, int dubina, StringBuilder sb)
	{
		AudioSource zvuk = t.GetComponent<AudioSource>();
		sb.Append(new string(' ', 2 * dubina)).Append(t.name);
		if (t.GetComponent<BoxCollider>() != null && t.GetComponent<BoxCollider>().enabled)
		{
			sb.Append(" [dugme]");
		}
		string tekst = t.GetComponent<TextMesh>() != null ? t.GetComponent<TextMesh>().text : t.GetComponent<UnityEngine.UI.Text>() != null ? t.GetComponent<UnityEngine.UI.Text>().text : t.GetComponent<GUIText>() != null ? t.GetComponent<GUIText>().text : null;
		if (!string.IsNullOrEmpty(tekst))
		{
			sb.Append(" \"").Append(tekst.Replace("\n", "\\n")).Append('"');
		}
		if (t.GetComponent<Animation>() != null && t.GetComponent<Animation>().Pusteni.Any())
		{
			sb.Append(" anim: ").Append(string.Join(", ", t.GetComponent<Animation>().Pusteni));
		}
		if (t.GetComponent<Renderer>() != null && t.GetComponent<Renderer>().sortingOrder != 0)
		{
			sb.Append(" red ").Append(t.GetComponent<Renderer>().sortingOrder);
		}
		if (zvuk != null)
		{
			sb.Append(" svira");
		}
		sb.Append('\n');
	}
}
