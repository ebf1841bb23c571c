using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the app through the example's host: its own settings file, the log kept, commands
/// run as the example reads them.
/// </summary>
public sealed class Igra : IDisposable
{
	public readonly string Datoteka;
	public readonly StringWriter Log = new StringWriter();
	public Igrac Igrac;

	public Igra(string jezik = "Engleski", string datoteka = null)
	{
		Datoteka = datoteka ?? Path.Combine(Path.GetTempPath(), "podesavanja-" + Guid.NewGuid().ToString("N") + ".txt");
		Domacin.Izlaz = Log;
		Igrac = new Igrac(jezik, Datoteka);
		Igrac.Frejm();
	}

	/// <summary>
	/// Commands as the example takes them, e.g. "tap SettingsDugme", "wait 0.5".
	/// </summary>
	public Igra Radi(params string[] komande)
	{
		foreach (string komanda in komande)
		{
			Assert.True(Igrac.Izvrsi(komanda), komanda);
		}
		return this;
	}

	/// <summary>
	/// From the loader into the menu.
	/// </summary>
	public Igra DoMenija()
	{
		return Radi("wait 6", "tap NastaviDugme", "wait 1");
	}

	/// <summary>
	/// Both players ready on their saved hands: the game screen after its start.
	/// </summary>
	public Igra DoIgre()
	{
		return DoMenija().Radi("tap 2PlayersDugme", "wait 0.5", "tap ReadyDugme", "wait 0.5", "tap ReadyDugmme", "wait 1.5");
	}

	public static GameObject O(string ime)
	{
		return GameObject.Find(ime);
	}

	public static bool Vidi(string ime)
	{
		return GameObject.Find(ime) != null;
	}

	public static T K<T>(string ime)
	{
		return GameObject.Find(ime).GetComponent<T>();
	}

	/// <summary>
	/// The sounds of kontrolaZvuka, by index.
	/// </summary>
	public static AudioSource[] Zvuci()
	{
		return GameObject.FindGameObjectWithTag("zvuci").GetComponent<kontrolaZvuka>().Zvuci;
	}

	/// <summary>
	/// The calls made on the activity since the last look, as "Method(args)".
	/// </summary>
	public string[] Pozivi()
	{
		string[] pozivi = Domacin.PoziviAktivnosti.ToArray();
		Domacin.PoziviAktivnosti.Clear();
		return pozivi;
	}

	public void Dispose()
	{
		Assert.Empty(Domacin.Greske);
		Domacin.Izlaz = Console.Out;
		File.Delete(Datoteka);
	}
}
