using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The match between two players and its pause screen. With the seeded start the
/// lower player attacks first (the upper penalty holder shows).
/// </summary>
public class IgraTest
{
	static Igra UIgri(Igra igra)
	{
		igra.DoIgre();
		Assert.True(Igra.Vidi("NegPoenGore") && !Igra.Vidi("NegPoenDole"));
		return igra;
	}

	static string Pobede(string strana)
	{
		return Igra.K<TextMesh>("Pobede" + strana).text;
	}

	static int Poeni(string strana)
	{
		Transform t = Igra.O("GameplayEkran").transform;
		Transform poeni = Enumerable.Range(0, t.childCount).Select(t.GetChild).First(d => d.name == "NegPoen" + strana);
		return Enumerable.Range(0, poeni.childCount).Count(i => poeni.GetChild(i).gameObject.activeSelf);
	}

	/// <summary>
	/// The red overlay of the hand image shown at the table.
	/// </summary>
	static bool Crvena(string ruka)
	{
		return Igra.O(ruka).transform.GetChild(IzborRukuTest.Slike(ruka).Single()).GetChild(0).gameObject.activeSelf;
	}

	static bool Muzika()
	{
		return Igra.K<AudioSource>("Zvuk2").isPlaying;
	}

	[Fact]
	public void Posao9Igra()
	{
		using (Igra igra = UIgri(new Igra()))
		{
			igra.Radi("tap DoleKolider", "wait 0.3");
			Assert.Equal("1", Pobede("Dole"));
			Assert.True(Crvena("RukaGore") && Igra.Vidi("ShakeKontrola"));
			igra.Radi("wait 1", "tap DoleKolider GoreKolider", "wait 3");
			Assert.True(Igra.Vidi("NegPoenDole") && !Igra.Vidi("NegPoenGore"));
			Assert.Equal(2, Igra.O("RukaGore").transform.GetChild(0).GetComponent<Renderer>().sortingOrder);
			igra.Radi("tap DoleKolider", "wait 1");
			Assert.Equal(1, Poeni("Dole"));
			igra.Radi("wait 1", "tap GoreKolider", "wait 0.3");
			Assert.Equal("1", Pobede("Gore"));
			Assert.True(Crvena("RukaDole"));
			Assert.Equal(0, Poeni("Dole"));
		}
	}

	[Fact]
	public void Posao10Pauza()
	{
		using (Igra igra = UIgri(new Igra()))
		{
			igra.Radi("tap DoleKolider", "wait 1", "tap PauzaDugme", "wait 0.6");
			Assert.True(Igra.Vidi("PauzaEkran") && Igra.Vidi("GameplayEkran") && !Muzika());
			igra.Radi("tap MusicDugme", "wait 0.5", "tap SoundDugme", "wait 0.5");
			Assert.Equal("iskjucena", PlayerPrefs.GetString("muzika"));
			Assert.Equal("iskjucena", PlayerPrefs.GetString("zvuk"));
			Assert.True(Igra.Vidi("MusicIskljuceno") && Igra.Vidi("SoundIskljuceno"));
			igra.Radi("tap ResumeDugme", "wait 0.5");
			Assert.False(Igra.Vidi("PauzaEkran") || Muzika());
			igra.Radi("key Escape", "tap MusicDugme", "wait 0.5", "tap XDugme", "wait 0.5");
			Assert.False(Igra.Vidi("PauzaEkran"));
			Assert.True(Muzika());
			igra.Radi("pause");
			Assert.True(Igra.Vidi("PauzaEkran"));
			Assert.Equal(0, Time.timeScale);
			igra.Radi("resume", "tap RestartDugme", "wait 1");
			Assert.Equal(1, Time.timeScale);
			Assert.True(Igra.Vidi("GameplayEkran") && !Igra.Vidi("PauzaEkran"));
			Assert.Equal("", Pobede("Dole"));
			igra.Radi("tap PauzaDugme", "wait 0.5", "tap EndDugme", "wait 1");
			Assert.True(Igra.Vidi("MeniEkran") && !Igra.Vidi("GameplayEkran"));
		}
	}

	/// <summary>
	/// An attack within 0.4 s of the defender pulling away first is a dodge, and clears his penalty;
	/// so is a defender's tap within a fifth of the 1 s attack clip; later, the hit scores and no
	/// penalty follows. Pause is refused while the round is judged.
	/// </summary>
	[Fact]
	public void IzmicanjeSamoUProzoruNapada()
	{
		using (Igra igra = UIgri(new Igra()))
		{
			igra.Radi("tap GoreKolider", "wait 2");
			Assert.Equal(1, Poeni("Gore"));
			igra.Radi("tap GoreKolider", "wait 0.2", "tap DoleKolider", "wait 3");
			Assert.True(Igra.Vidi("NegPoenDole") && !Igra.Vidi("NegPoenGore"));
			Assert.Equal(0, Poeni("Gore"));
			igra.Radi("tap GoreKolider", "wait 0.1", "tap DoleKolider", "wait 3");
			Assert.True(Igra.Vidi("NegPoenGore") && !Igra.Vidi("NegPoenDole"));
			igra.Radi("tap DoleKolider", "key Escape", "wait 0.25", "tap GoreKolider", "wait 0.3");
			Assert.False(Igra.Vidi("PauzaEkran"));
			Assert.Equal("1", Pobede("Dole"));
			igra.Radi("wait 1");
			Assert.True(Igra.Vidi("NegPoenGore"));
			Assert.Equal(0, Poeni("Gore"));
			Assert.Equal("", Pobede("Gore"));
		}
	}

	/// <summary>
	/// Three flinches: three marks, the flinching hand locked, and only the other side's tap counts.
	/// </summary>
	[Fact]
	public void TreciPrekrsajDajeSlobodanUdarac()
	{
		using (Igra igra = UIgri(new Igra()))
		{
			igra.Radi("tap GoreKolider", "wait 2", "tap GoreKolider", "wait 2");
			Assert.Equal(2, Poeni("Gore"));
			Assert.False(Igra.Vidi("KatanacGore") || Igra.Vidi("FreeHitGore"));
			igra.Radi("tap GoreKolider", "wait 2");
			Assert.Equal(3, Poeni("Gore"));
			Assert.True(Igra.Vidi("FreeHitGore"));
			igra.Radi("wait 1.5");
			Assert.True(Igra.Vidi("KatanacGore") && !Igra.Vidi("FreeHitGore"));
			igra.Radi("tap GoreKolider", "wait 0.5");
			Assert.Equal(3, Poeni("Gore"));
			Assert.Equal("", Pobede("Dole"));
			igra.Radi("tap DoleKolider", "wait 0.3");
			Assert.Equal("1", Pobede("Dole"));
			Assert.Equal(0, Poeni("Gore"));
			igra.Radi("wait 1");
			Assert.False(Igra.Vidi("KatanacGore"));
		}
	}

	/// <summary>
	/// The tenth win ends the match: no tap or pause gets past it.
	/// </summary>
	[Fact]
	public void DesetPobedaZavrsavaMec()
	{
		using (Igra igra = UIgri(new Igra()))
		{
			for (int i = 0; i < 9; i++)
			{
				igra.Radi("tap DoleKolider", "wait 1");
			}
			Assert.Equal("9", Pobede("Dole"));
			Assert.False(Igra.Vidi("KrajPobednikDole"));
			igra.Radi("tap DoleKolider", "wait 0.3", "tap DoleKolider", "wait 1");
			Assert.Equal("10", Pobede("Dole"));
			Assert.True(Igra.Vidi("KrajPobednikDole") && !Igra.Vidi("KrajPobednikGore"));
			Assert.False(Igra.Vidi("DoleKolider") || Igra.Vidi("GoreKolider") || Igra.Vidi("PauzaDugme"));
			igra.Radi("pause");
			Assert.False(Igra.Vidi("PauzaEkran"));
			igra.Radi("resume", "wait 2");
			Assert.Equal("10", Pobede("Dole"));
			Assert.True(Igra.Vidi("KrajPobednikDole"));
		}
	}
}
