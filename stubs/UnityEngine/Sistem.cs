// Stand-in for the Unity engine (UnityEngine): time, application, log, saved settings and resources,
// with only the members that the project's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;

		/// <summary>
		/// Scaled game time; waits and Invokes run on it.
		/// </summary>
		public static float time
		{
			get { return (float)Domacin.vreme; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)Domacin.realnoVreme; }
		}
	}

	public static class Application
	{
		/// <summary>
		/// The level loads at the end of the frame, as in Unity.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Domacin.zakazanaScena = index;
		}

		public static void Quit()
		{
			Domacin.Izlaz.WriteLine("Application.Quit");
			Domacin.Ugasen = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Domacin.Izlaz.WriteLine(message);
		}
	}

	/// <summary>
	/// Settings kept in a file that the host names, one "key\ttype\tvalue" line each, written on every
	/// change so they last to the next start.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> vrednosti = new Dictionary<string, object>();
		static string datoteka;

		internal static void Ucitaj(string putanja)
		{
			datoteka = putanja;
			vrednosti.Clear();
			if (putanja == null || !File.Exists(putanja))
			{
				return;
			}
			foreach (string red in File.ReadAllLines(putanja))
			{
				string[] delovi = red.Split('\t');
				if (delovi.Length == 3)
				{
					vrednosti[delovi[0]] = delovi[1] == "i" ? (object)int.Parse(delovi[2]) : delovi[2];
				}
			}
		}

		static void Sacuvaj()
		{
			if (datoteka != null)
			{
				File.WriteAllLines(datoteka, vrednosti.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
			}
		}

		public static int GetInt(string key)
		{
			object v;
			return vrednosti.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static void SetInt(string key, int value)
		{
			vrednosti[key] = value;
			Sacuvaj();
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return vrednosti.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			vrednosti[key] = value;
			Sacuvaj();
		}

		public static bool HasKey(string key)
		{
			return vrednosti.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			vrednosti.Remove(key);
			Sacuvaj();
		}

		public static void DeleteAll()
		{
			vrednosti.Clear();
			Sacuvaj();
		}
	}

	public class TextAsset : Object
	{
		readonly string tekst;

		public TextAsset(string text)
		{
			tekst = text;
		}

		public override string ToString()
		{
			return tekst;
		}
	}

	/// <summary>
	/// Loads from the project's Resources folder, copied beside the program; null when there is no
	/// such file.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string putanja = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			foreach (string nastavak in new string[] { ".xml", ".txt" })
			{
				if (File.Exists(putanja + nastavak))
				{
					return new TextAsset(File.ReadAllText(putanja + nastavak)) { name = Path.GetFileName(path) };
				}
			}
			return null;
		}
	}
}
