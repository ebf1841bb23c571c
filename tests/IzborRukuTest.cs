using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The hand picker of both players, and what the game makes of the chosen hands.
/// </summary>
public class IzborRukuTest
{
	/// <summary>
	/// Active or not, by its path from an active object, e.g. "DonjaStrana/BojeObicne".
	/// </summary>
	static bool Aktivan(string putanja)
	{
		string[] imena = putanja.Split('/');
		Transform t = Igra.O(imena[0]).transform;
		foreach (string ime in imena.Skip(1))
		{
			t = Enumerable.Range(0, t.childCount).Select(t.GetChild).First(d => d.name == ime);
		}
		return t.gameObject.activeSelf;
	}

	/// <summary>
	/// The numbers of the active hand images at the table.
	/// </summary>
	public static int[] Slike(string ruka)
	{
		Transform t = Igra.O(ruka).transform;
		return Enumerable.Range(0, t.childCount).Where(i => t.GetChild(i).gameObject.activeSelf).ToArray();
	}

	[Fact]
	public void Posao8IzborRuku()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap 2PlayersDugme", "wait 0.5", "tap BackRukeDugme", "wait 0.5");
			Assert.True(Igra.Vidi("MeniEkran") && !Igra.Vidi("IzborRukuEkran"));
			igra.Radi("tap 2PlayersDugme", "wait 0.5", "key Escape");
			Assert.True(Igra.Vidi("MeniEkran") && !Igra.Vidi("IzborRukuEkran"));
			igra.Radi("tap 2PlayersDugme", "wait 0.5", "drag DonjiKolajder 1.6", "wait 0.5", "tap TreceDugme", "wait 0.5");
			Assert.True(Aktivan("DonjaStrana/BojeObicne") && Aktivan("DonjaStrana/CheckMaliCeo/chekMarkMali2"));
			Assert.True(Aktivan("HolderSliderDole/RukaIzbor1/Boja2") && !Aktivan("HolderSliderDole/RukaIzbor1/Boja0"));
			for (int i = 0; i < 7; i++)
			{
				igra.Radi("tap StrelicaLevoDugmme", "wait 0.2");
			}
			Assert.True(Aktivan("GornjaStrana/BojeSmajli") && !Aktivan("GornjaStrana/BojeObicne"));
			igra.Radi("tap ReadyDugme", "wait 0.5");
			Assert.True(Igra.Vidi("SivoReady") && !Aktivan("ReadyDugme/ZelenoReady"));
			igra.Radi("tap ReadyDugme", "wait 0.5");
			Assert.True(Aktivan("ReadyDugme/ZelenoReady"));
			igra.Radi("tap ReadyDugme", "wait 0.5", "tap ReadyDugmme", "wait 1");
			Assert.Equal(1, PlayerPrefs.GetInt("checkMarkZaRuku"));
			Assert.Equal(2, PlayerPrefs.GetInt("bojaR1"));
			Assert.Equal(7, PlayerPrefs.GetInt("checkMarkZaRuku1"));
			Assert.True(Igra.Vidi("GameplayEkran") && !Igra.Vidi("IzborRukuEkran"));
			Assert.Equal(new[] { 6 }, Slike("RukaDole"));
			Assert.Equal(new[] { 19 }, Slike("RukaGore"));
		}
	}

	/// <summary>
	/// A drag settles on the nearest hand, below or above half a step, and wraps past hand 0 to 21.
	/// </summary>
	[Fact]
	public void KlizacSePoravnavaIKruzi()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap 2PlayersDugme", "wait 0.5", "drag DonjiKolajder 2", "wait 0.5", "tap ReadyDugme");
			Assert.Equal(1, PlayerPrefs.GetInt("checkMarkZaRuku"));
			igra.Radi("drag DonjiKolajder -2.5", "wait 0.5", "tap ReadyDugme", "drag GronjiKolajder 2.5", "wait 0.5", "tap ReadyDugmme", "wait 1.5");
			Assert.Equal(21, PlayerPrefs.GetInt("checkMarkZaRuku"));
			Assert.Equal(2, PlayerPrefs.GetInt("checkMarkZaRuku1"));
			Assert.Equal(new[] { 48 }, Slike("RukaDole"));
			Assert.Equal(new[] { 8 }, Slike("RukaGore"));
		}
	}

	/// <summary>
	/// A finger down at (0, y), moved to (dx, y) in six steps and up to (dx, gore), lifted there.
	/// </summary>
	static void Povuci(Igra igra, float y, float dx, float gore)
	{
		for (int k = 0; k <= 8; k++)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(dx * System.Math.Min(k, 6) / 6, k < 7 ? y : gore, 0));
			Input.PostaviUlaz(new Touch(0, new Vector2(p.x, p.y), k == 0 ? TouchPhase.Began : k < 8 ? TouchPhase.Moved : TouchPhase.Ended));
			igra.Igrac.Frejm();
		}
	}

	/// <summary>
	/// A drag lifted where no collider is hit still settles on the nearest hand, on each side.
	/// </summary>
	[Fact]
	public void KlizacSePoravnavaKadSePrstDigneVanKolajdera()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap 2PlayersDugme", "wait 0.5");
			Povuci(igra, -2.5f, 1.6f, -1.5f);
			Povuci(igra, 2.5f, -1.6f, 1.5f);
			igra.Radi("wait 0.5");
			Assert.Equal(1.55f, Igra.O("HolderSliderDole").transform.localPosition.x, 3);
			Assert.Equal(-1.55f, Igra.O("HolderSliderGore").transform.localPosition.x, 3);
			igra.Radi("tap ReadyDugme", "tap ReadyDugmme", "wait 1.5");
			Assert.Equal(1, PlayerPrefs.GetInt("checkMarkZaRuku"));
			Assert.Equal(21, PlayerPrefs.GetInt("checkMarkZaRuku1"));
			Assert.True(Igra.Vidi("GameplayEkran"));
		}
	}

	static void Koraci(Igra igra, string strelica, int puta)
	{
		for (int i = 0; i < puta; i++)
		{
			igra.Radi("tap " + strelica, "wait 0.2");
		}
	}

	/// <summary>
	/// Hands with colour variants map to their own images, on each side's table: hand 5 in its third
	/// colour and hand 14 (eight steps back, past hand 0) in its fourth, then the other way round.
	/// </summary>
	[Fact]
	public void RukaIBojaBirajuSlikuZaStolom()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap 2PlayersDugme", "wait 0.5");
			Koraci(igra, "StrelicaLevoDugme", 5);
			Koraci(igra, "StrelicaDesnoDugmme", 8);
			igra.Radi("tap TreceDugme", "wait 0.3", "tap CetvrtoDugmme", "wait 0.3", "tap ReadyDugme", "wait 0.3", "tap ReadyDugmme", "wait 1");
			Assert.Equal(new[] { 13 }, Slike("RukaDole"));
			Assert.Equal(new[] { 41 }, Slike("RukaGore"));
			igra.Radi("tap PauzaDugme", "wait 0.5", "tap EndDugme", "wait 1", "tap 2PlayersDugme", "wait 0.5");
			Koraci(igra, "StrelicaLevoDugme", 9);
			Koraci(igra, "StrelicaDesnoDugmme", 9);
			igra.Radi("tap CetvrtoDugme", "wait 0.3", "tap TreceDugmme", "wait 0.3", "tap ReadyDugme", "wait 0.3", "tap ReadyDugmme", "wait 1");
			Assert.Equal(new[] { 41 }, Slike("RukaDole"));
			Assert.Equal(new[] { 13 }, Slike("RukaGore"));
		}
	}

	/// <summary>
	/// Once the upper player has tapped, the upper hint arrow no longer pulses on a later visit.
	/// </summary>
	[Fact]
	public void StrelicaGoreNePulsiraPosleKlika()
	{
		Igra prva = new Igra();
		prva.DoMenija().Radi("tap 2PlayersDugme", "wait 3.2");
		Assert.True(Igra.K<Animation>("StrelicaDesnoDugmme").IsPlaying("strelicaPulse"));
		prva.Radi("tap GronjiKolajder", "key Escape");
		using (Igra igra = PocetakIMeniTest.Ponovo(prva))
		{
			igra.DoMenija().Radi("tap 2PlayersDugme", "wait 3.2");
			Assert.False(Igra.K<Animation>("StrelicaDesnoDugmme").IsPlaying("strelicaPulse"));
		}
	}
}
