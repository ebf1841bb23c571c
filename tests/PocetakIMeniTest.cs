/*
 * Walks the app from launch through the menu: the startup calls and saved preferences, loader
 * timing, the menu buttons and the Escape chain, the rate prompt, quitting, the settings toggles,
 * language change and the share/contact screen. Ponovo stands for a relaunch by carrying the
 * settings file across a Dispose into a new Igra on the same file, and CetvrtoPokretanje chains
 * three relaunches. The later tests rely on this to check that the start count, the saved
 * language, the music choice and the ad gap survive restarts.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The loader, the menu, its prompts and the settings screens; the start count and the
/// ad throttle under them.
/// </summary>
public class PocetakIMeniTest
{
	/// <summary>
	/// The app started again on the same settings: the file is kept past the first start's Dispose.
	/// </summary>
	public static Igra Ponovo(Igra stara, string jezik = "Engleski")
	{
		// The order matters: the text is captured before Dispose and written back after it, so the
		// new Igra starts from the same contents.
		string podesavanja = File.ReadAllText(stara.Datoteka);
		stara.Dispose();
		File.WriteAllText(stara.Datoteka, podesavanja);
		// The language passed here is the one the new start gets; OcenaSamoNaCetvrtomPokretanju
		// expects the saved language to win over it.
		return new Igra(jezik, stara.Datoteka);
	}

	/// <summary>
	/// The first start plus three relaunches makes the fourth start, the one expected to open the
	/// rate prompt.
	/// </summary>
	static Igra CetvrtoPokretanje()
	{
		Igra igra = new Igra();
		for (int i = 0; i < 3; i++)
		{
			igra = Ponovo(igra);
		}
		return igra;
	}

	static bool Izabrana(string zastava)
	{
		// A flag counts as chosen when its first child is active.
		return Igra.O(zastava).transform.GetChild(0).gameObject.activeSelf;
	}

	static bool Muzika()
	{
		// Music counts as playing when the Zvuk2 source plays.
		return Igra.K<AudioSource>("Zvuk2").isPlaying;
	}

	[Fact]
	public void Posao1PocetakIUcitavanje()
	{
		using (Igra igra = new Igra("Francuski"))
		{
			// The exact order of the startup calls is asserted, not only their presence.
			Assert.Equal(new[] { "UpaljenUnity()", "BrisiSveNotifikacije()", "FlurryLog(Usao u Igru)", "ProveriNet(sss)", "ProveriInstaliraneAplikacije(sadas)" }, igra.Pozivi());
			// The first start stores the language passed to Igra, a session count of 1, and music
			// and sound both on.
			Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
			Assert.Equal(1, PlayerPrefs.GetInt("sesija"));
			Assert.Equal("ukljucena", PlayerPrefs.GetString("muzika"));
			Assert.Equal("ukljucena", PlayerPrefs.GetString("zvuk"));
			// At 4 s the loader still shows and the continue button is hidden; by 6 s the loader
			// is gone.
			igra.Radi("wait 4");
			Assert.True(Igra.Vidi("LoaderDeo") && !Igra.Vidi("NastaviDugme"));
			igra.Radi("wait 2");
			Assert.False(Igra.Vidi("LoaderDeo"));
			Assert.Equal("TOUCHEZ POUR CONTINUER", Igra.K<TextMesh>("TapToContinue0").text);
			igra.Radi("tap NastaviDugme", "wait 1");
			// Continuing requests the entry ad and loads scene 1.
			Assert.Equal(new[] { "PrikaziChartboostReklamu(ulaz)" }, igra.Pozivi());
			Assert.Equal(1, Domacin.Scena);
			Assert.True(Igra.Vidi("2PlayersDugme") && Muzika());
		}
	}

	[Fact]
	public void Posao2GlavniMeni()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Pozivi();
			igra.Radi("tap MoreGamesDugme", "wait 0.5");
			Assert.Equal(new[] { "RazneFunkcije1(MoreGames)" }, igra.Pozivi());
			igra.Radi("tap SettingsDugme", "wait 0.5");
			Assert.True(Igra.Vidi("SettingsEkran") && Igra.Vidi("MeniEkran"));
			// Escape backs out one level at a time: the first closes settings, and the next, from
			// the menu, opens the quit prompt.
			igra.Radi("key Escape");
			Assert.False(Igra.Vidi("SettingsEkran") || Igra.Vidi("QuitEkran"));
			igra.Radi("key Escape");
			Assert.True(Igra.Vidi("QuitEkran") && !Igra.Vidi("MeniEkran"));
			igra.Radi("tap No", "tap 2PlayersDugme", "wait 0.5");
			Assert.True(Igra.Vidi("IzborRukuEkran") && !Igra.Vidi("MeniEkran"));
			// Escape leaves the hand-choice screen, then How To Play loads scene 2.
			igra.Radi("key Escape", "tap HowToPlayDugme", "wait 0.5");
			Assert.Equal(2, Domacin.Scena);
		}
	}

	[Fact]
	public void Posao3Ocena()
	{
		using (Igra igra = CetvrtoPokretanje())
		{
			igra.DoMenija().Pozivi();
			// On the fourth start the rate prompt is up on the menu; Happy leads to its second
			// step and Yes sends the rate call.
			Assert.True(Igra.Vidi("RateEkran1"));
			igra.Radi("tap Happy");
			Assert.True(Igra.Vidi("RateEkran2") && !Igra.Vidi("RateEkran1"));
			igra.Radi("tap Yes");
			Assert.Equal(new[] { "RazneFunkcije1(RateUS)" }, igra.Pozivi());
			Assert.False(Igra.Vidi("RateEkran2"));
			// Once the prompt is closed, Escape reaches the quit prompt as usual.
			igra.Radi("key Escape");
			Assert.True(Igra.Vidi("QuitEkran"));
		}
	}

	[Fact]
	public void Posao4Izlaz()
	{
		using (Igra igra = new Igra("Arapski"))
		{
			igra.DoMenija().Radi("key Escape");
			Assert.True(Igra.Vidi("QuitEkran") && !Igra.Vidi("MeniEkran"));
			igra.Radi("tap No");
			Assert.True(Igra.Vidi("MeniEkran") && !Igra.Vidi("QuitEkran"));
			// Two Escapes from the menu open the quit prompt and close it again.
			igra.Radi("key Escape", "key Escape");
			Assert.True(Igra.Vidi("MeniEkran") && !Igra.Vidi("QuitEkran"));
			igra.Radi("key Escape").Pozivi();
			igra.Radi("tap Yes");
			// Any one of three entries of the Arabic localization file, passed through
			// ArabicFixer, is accepted as the quit notification.
			XElement[] cvorovi = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "Lokalizacija", "Arapski.xml")).Root.Elements().ToArray();
			string[] poruke = new[] { 52, 53, 54 }.Select(i => "Notifikacija(" + ArabicSupport.ArabicFixer.Fix(cvorovi[i].Value) + ")").ToArray();
			// Single() requires exactly one call on quit, and the app must be marked shut down.
			Assert.Contains(igra.Pozivi().Single(), poruke);
			Assert.True(Domacin.Ugasen);
		}
	}

	[Fact]
	public void Posao5Podesavanja()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap SettingsDugme", "wait 0.5");
			Assert.True(Igra.Vidi("Zastavica0") && !Igra.Vidi("Zastavica1"));
			Assert.True(Igra.Vidi("MusicUkljuceno") && Igra.Vidi("SoundUkljuceno"));
			igra.Radi("tap MusicDugme", "wait 0.5", "tap SoundDugme", "wait 0.5");
			// Both toggles store iskjucena when off; the second music tap below turns playback
			// back on.
			Assert.Equal("iskjucena", PlayerPrefs.GetString("muzika"));
			Assert.Equal("iskjucena", PlayerPrefs.GetString("zvuk"));
			Assert.True(Igra.Vidi("MusicIskljuceno") && Igra.Vidi("SoundIskljuceno") && !Muzika());
			igra.Radi("tap MusicDugme", "wait 0.5");
			Assert.True(Igra.Vidi("MusicUkljuceno") && Muzika());
			igra.Pozivi();
			// Privacy and more games each send one call, in tap order.
			igra.Radi("tap PrivacyDugme", "wait 0.5", "tap MoreGamesDugme", "wait 0.5");
			Assert.Equal(new[] { "RazneFunkcije1(PrivacyLink)", "RazneFunkcije1(MoreGames)" }, igra.Pozivi());
			igra.Radi("tap ChangeLanguageDugme", "wait 0.5");
			Assert.True(Igra.Vidi("PromenaJezikaEkran") && !Igra.Vidi("SettingsEkran"));
			// Back from each sub-screen returns to settings, and X leaves for the menu.
			igra.Radi("tap BackDugme", "wait 0.5", "tap ShareContactDugme", "wait 0.5");
			Assert.True(Igra.Vidi("ShareContactEkran") && !Igra.Vidi("SettingsEkran"));
			igra.Radi("tap BackDugme", "wait 0.5", "tap XDugme", "wait 0.5");
			Assert.True(Igra.Vidi("MeniEkran") && !Igra.Vidi("SettingsEkran"));
		}
	}

	[Fact]
	public void Posao6Jezik()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap SettingsDugme", "wait 0.5", "tap ChangeLanguageDugme", "wait 0.5");
			// English is chosen by default; picking French stores index 1 and switches both the
			// settings flag and the menu labels.
			Assert.True(Izabrana("ENDugme") && !Izabrana("FRADugme"));
			igra.Radi("tap FRADugme", "wait 0.5");
			Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
			Assert.Equal(1, PlayerPrefs.GetInt("pomIndeksJezik"));
			Assert.True(Igra.Vidi("SettingsEkran") && Igra.Vidi("Zastavica1") && !Igra.Vidi("Zastavica0"));
			Assert.Equal("2 JOUEURS", Igra.K<TextMesh>("Natpis0").text);
			igra.Radi("tap ChangeLanguageDugme", "wait 0.5");
			Assert.True(Izabrana("FRADugme") && !Izabrana("ENDugme"));
			igra.Radi("tap TAIDugme", "wait 0.5");
			// Thai switches the label to the Tai font and moves it to y 0.5; the next language
			// moves it back to 1.
			Assert.Equal("2 ผู้เล่น", Igra.K<TextMesh>("Natpis0").text);
			Assert.Equal("Tai", Igra.K<TextMesh>("Natpis0").font.name);
			Assert.Equal(0.5f, Igra.O("Natpis0").transform.position.y, 3);
			igra.Radi("tap ChangeLanguageDugme", "wait 0.5", "key Escape");
			Assert.True(Igra.Vidi("SettingsEkran") && !Igra.Vidi("PromenaJezikaEkran"));
			igra.Radi("tap ChangeLanguageDugme", "wait 0.5", "tap XDugme", "wait 0.5");
			Assert.True(Igra.Vidi("MeniEkran") && !Igra.Vidi("SettingsEkran") && !Igra.Vidi("PromenaJezikaEkran"));
			// The X key sets Grcki directly and brings back the ordinary font and position.
			igra.Radi("key X");
			Assert.Equal("Grcki", PlayerPrefs.GetString("jezik"));
			Assert.Equal("Obican", Igra.K<TextMesh>("Natpis0").font.name);
			Assert.Equal(1f, Igra.O("Natpis0").transform.position.y, 3);
		}
	}

	[Fact]
	public void Posao7DeljenjeIKontakt()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap SettingsDugme", "wait 0.5", "tap ShareContactDugme", "wait 0.5").Pozivi();
			// Five buttons tapped in this order must produce the five matching calls in the same
			// order.
			foreach (string dugme in new[] { "FaceLikeDugme", "TwitterLikeDugme", "ShareDugme", "MailUsDugme", "RateUsDugme" })
			{
				igra.Radi("tap " + dugme, "wait 0.5");
			}
			Assert.Equal(new[] { "FacebookLike", "TwitterFollow", "Share", "MailUS", "RateUS" }.Select(f => "RazneFunkcije1(" + f + ")"), igra.Pozivi());
			igra.Radi("tap BackDugme", "wait 0.5");
			Assert.True(Igra.Vidi("SettingsEkran") && !Igra.Vidi("ShareContactEkran"));
			// Escape returns from this screen to settings, while XDugme goes straight to the menu.
			igra.Radi("tap ShareContactDugme", "wait 0.5", "key Escape");
			Assert.True(Igra.Vidi("SettingsEkran") && !Igra.Vidi("ShareContactEkran"));
			igra.Radi("tap ShareContactDugme", "wait 0.5", "tap XDugme", "wait 0.5");
			Assert.True(Igra.Vidi("MeniEkran") && !Igra.Vidi("ShareContactEkran") && !Igra.Vidi("SettingsEkran"));
		}
	}

	/// <summary>
	/// Starts are counted up to 5; the fourth opens the rate prompt, later ones do not. The first
	/// start's language and a later music choice survive restarts with another phone language, and
	/// an ad requested but never shown does not hold back the next request.
	/// </summary>
	[Fact]
	public void OcenaSamoNaCetvrtomPokretanju()
	{
		// There is no using block because Ponovo disposes each earlier start; only the last start
		// is disposed at the end.
		Igra igra = new Igra("Srpski");
		// Music is turned off on the first start so that the later starts can show it stays off.
		igra.DoMenija().Radi("tap SettingsDugme", "wait 0.5", "tap MusicDugme", "wait 0.5");
		// Expected session count per start: 1, 2, 3, then 5 on both the fourth and the fifth
		// start.
		int[] sesije = { 1, 2, 3, 5, 5 };
		for (int pokretanje = 1; pokretanje <= 5; pokretanje++)
		{
			if (pokretanje > 1)
			{
				igra = Ponovo(igra);
				igra.DoMenija();
			}
			Assert.Equal(sesije[pokretanje - 1], PlayerPrefs.GetInt("sesija"));
			// The prompt is required on start four and forbidden on every other start.
			Assert.Equal(pokretanje == 4, Igra.Vidi("RateEkran1"));
			Assert.Equal("Srpski", PlayerPrefs.GetString("jezik"));
			Assert.Equal("iskjucena", PlayerPrefs.GetString("muzika"));
			Assert.False(Muzika());
			if (pokretanje == 4)
			{
				// The entry ad of the fourth start was requested but never reported shown, so Sad
				// may request another one right away.
				Assert.Contains("PrikaziChartboostReklamu(ulaz)", igra.Pozivi());
				igra.Radi("tap Sad");
				Assert.Equal(new[] { "PrikaziChartboostReklamu(RateDijalog)" }, igra.Pozivi());
				Assert.False(Igra.Vidi("RateEkran1"));
			}
		}
		// Only the last start is left to dispose.
		igra.Dispose();
	}

	/// <summary>
	/// After the activity reports an ad shown, requests wait 30 s of real time.
	/// </summary>
	[Fact]
	public void ReklamaTekTridesetSekundiPosleprikazane()
	{
		using (Igra igra = CetvrtoPokretanje())
		{
			// The ad is reported shown, then 6 s pass, so the request made during the Escape a
			// second later falls inside the 30 s gap and is refused with a log line.
			igra.Radi("host PrikazanaReklama x", "wait 6").Pozivi();
			igra.Radi("key Escape", "wait 1");
			Assert.DoesNotContain(igra.Pozivi(), p => p.StartsWith("PrikaziChartboostReklamu"));
			Assert.Contains("Nije proslo 30 sekundi", igra.Log.ToString());
			Assert.True(Igra.Vidi("RateEkran1"));
			// 6 + 1 + 23.5 = 30.5 s have passed since the report, so this request goes through.
			igra.Radi("wait 23.5", "tap Normal");
			Assert.Equal(new[] { "PrikaziChartboostReklamu(RateDijalog)" }, igra.Pozivi());
		}
	}

	/// <summary>
	/// Leaving the language screen with Back after a restart keeps the saved language's index, and so
	/// does a tap on its background.
	/// </summary>
	[Fact]
	public void NazadSaJezikaPosleRestartaCuvaZastavu()
	{
		Igra prva = new Igra();
		// The first start picks French, which is stored at index 1.
		prva.DoMenija().Radi("tap SettingsDugme", "wait 0.5", "tap ChangeLanguageDugme", "wait 0.5", "tap FRADugme", "wait 0.5");
		using (Igra igra = Ponovo(prva))
		{
			igra.DoMenija().Radi("tap SettingsDugme", "wait 0.5", "tap ChangeLanguageDugme", "wait 0.5");
			Assert.True(Izabrana("FRADugme"));
			// Back must not reset the index to the default flag.
			igra.Radi("tap BackDugme", "wait 0.5");
			Assert.Equal(1, PlayerPrefs.GetInt("pomIndeksJezik"));
			Assert.True(Igra.Vidi("Zastavica1") && !Igra.Vidi("Zastavica0"));
			Assert.Equal("2 JOUEURS", Igra.K<TextMesh>("Natpis0").text);
			// A tap on the screen's background must keep index 1 as well.
			igra.Radi("tap ChangeLanguageDugme", "wait 0.5", "tap JezikPozadina", "wait 0.5");
			Assert.Equal(1, PlayerPrefs.GetInt("pomIndeksJezik"));
		}
	}
}
