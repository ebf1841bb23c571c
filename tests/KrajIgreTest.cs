/*
 * Drives a two-player match to its end screen and checks what that screen offers: the winner
 * banner, the win count and the end sound, then the rematch, menu and restart exits, the
 * no-internet prompt and the order and spacing of the share buttons. Every test here reaches the
 * end screen through DoKraja, after getting to gameplay either with DoIgre or with DoMenija and
 * the menu taps. deljenje fixes one order of the four share buttons, which the layout test filters
 * by visibility and sorts by x.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KrajIgreTest
{
	/// <summary>
	/// The first three entries are the app-specific buttons that DeljenjeSaIBezInterneta takes with
	/// Take(3); ShareDefaultDugme stays out of that loop.
	/// </summary>
	static readonly string[] deljenje = { "ShareFaceDugme", "ShareTwitterDugme", "ShareInstagramDugme", "ShareDefaultDugme" };

	/// <summary>
	/// Plays the running game to its end: if the other side attacks, a dodge first, then ten hits
	/// by the side that should win, and the end screen's wait.
	/// </summary>
	public static Igra DoKraja(Igra igra, bool gore)
	{
		// gore true makes the upper collider the attacker and the lower one the defender; false
		// swaps them.
		string napadac = gore ? "GoreKolider" : "DoleKolider", branilac = gore ? "DoleKolider" : "GoreKolider";
		// When the visibility of NegPoenDole differs from gore, the wrong side holds the attack,
		// so a dodge (taps on both colliders, then 3 s) is played before the hits.
		if (Igra.Vidi("NegPoenDole") != gore)
		{
			igra.Radi("tap " + branilac + " " + napadac, "wait 3");
		}
		// Ten hits with 1 s after each; with gore false, KrajEkran expects PobedeDole to read 10
		// afterwards.
		for (int i = 0; i < 10; i++)
		{
			igra.Radi("tap " + napadac, "wait 1");
		}
		// The last second is the end screen's wait; callers assert on that screen right after the
		// return.
		return igra.Radi("wait 1");
	}

	[Fact]
	public void KrajEkran()
	{
		using (Igra igra = new Igra())
		{
			// Menu path into a match: the two-player button, the arrow, then both ready buttons,
			// each followed by a wait for its screen change.
			igra.DoMenija().Radi("tap 2PlayersDugme", "wait 0.5", "tap StrelicaDesnoDugme", "wait 1", "tap ReadyDugme", "wait 0.5", "tap ReadyDugmme", "wait 1.5");
			// Called for its effect only; the calls recorded up to here are not checked.
			igra.Pozivi();
			DoKraja(igra, false);
			Assert.True(Igra.Vidi("KrajPobednikDole"));
			Assert.False(Igra.Vidi("KrajPobednikGore"));
			Assert.False(Igra.Vidi("PauzaDugme"));
			Assert.Equal("10", Igra.K<TextMesh>("PobedeDole").text);
			// Sound source 10 must be playing on the end screen and must stop once the rematch
			// starts.
			Assert.True(Igra.Zvuci()[10].isPlaying);
			Assert.Contains("FlurryLog(Kraj Ekran)", igra.Pozivi());

			igra.Radi("tap RematchDugme", "wait 0.5");
			Assert.Contains("PrikaziChartboostReklamu(gameover)", igra.Pozivi());
			Assert.True(Igra.Vidi("GameplayEkran"));
			Assert.False(Igra.Vidi("MeniEkran"));
			Assert.True(Igra.O("RukaDole").transform.GetChild(48).gameObject.activeSelf);
			Assert.False(Igra.Zvuci()[10].isPlaying);

			// Reporting internet as present lets the default share go through here, where
			// NemaInterneta gets the prompt instead.
			igra.Radi("wait 1", "host ProverioInternet ima");
			// The upper side wins this round, so its banner and EndGameDugme1 are the ones used.
			DoKraja(igra, true).Radi("tap ShareDefaultDugme", "wait 0.5");
			Assert.True(Igra.Vidi("KrajPobednikGore"));
			Assert.Contains("DefaultShareSlike(Engleski)", igra.Pozivi());
			igra.Radi("tap EndGameDugme1", "wait 0.5");
			Assert.Contains("PrikaziChartboostReklamu(gameover)", igra.Pozivi());
			Assert.True(Igra.Vidi("MeniEkran"));

			igra.Radi("tap 2PlayersDugme", "wait 0.5", "tap ReadyDugme", "wait 0.5", "tap ReadyDugmme", "wait 1.5");
			// A tap on the end screen itself leads to scene 0 with the loader showing.
			DoKraja(igra, false).Radi("tap KrajEkran", "wait 0.1");
			Assert.Equal(0, Domacin.Scena);
			Assert.True(Igra.Vidi("LoaderCeo"));
		}
	}

	[Fact]
	public void NemaInterneta()
	{
		using (Igra igra = new Igra())
		{
			// No internet report is sent in this test, and the share tap is expected to open
			// NemaNetEkran.
			DoKraja(igra.DoIgre(), false).Radi("tap ShareDefaultDugme", "wait 0.5");
			Assert.True(Igra.Vidi("NemaNetEkran"));
			Assert.Equal("NO INTERNET CONNECTION", Igra.K<TextMesh>("Natpis20").text);
			igra.Pozivi();
			// Settings sends one call and keeps the prompt open; only Ok closes it.
			igra.Radi("tap Settings");
			Assert.Equal(new[] { "OtvoriSettings(sss)" }, igra.Pozivi());
			Assert.True(Igra.Vidi("NemaNetEkran"));
			igra.Radi("tap Ok");
			Assert.False(Igra.Vidi("NemaNetEkran"));
			Assert.True(Igra.Vidi("KrajPobednikDole"));
			// Escape closes the prompt as Ok does, leaving the end screen in place.
			igra.Radi("tap ShareDefaultDugme", "wait 0.5", "key Escape", "wait 0.5");
			Assert.False(Igra.Vidi("NemaNetEkran"));
			Assert.True(Igra.Vidi("KrajPobednikDole"));
		}
	}

	[Fact]
	public void DugmiciZaDeljenjePoInstaliranimAplikacijama()
	{
		// Each case gives the apps reported installed, the winning side and the expected
		// left-to-right order; the upper side sees the order mirrored, e.g. Facebook and Instagram
		// give Face then Instagram below and Instagram then Face above.
		var slucajevi = new (string[] aplikacije, bool gore, string[] red)[]
		{
			(new string[0], false, new[] { "ShareDefaultDugme" }),
			(new[] { "Twitter" }, true, new[] { "ShareTwitterDugme" }),
			(new[] { "Facebook", "Instagram" }, false, new[] { "ShareFaceDugme", "ShareInstagramDugme" }),
			(new[] { "Facebook", "Instagram" }, true, new[] { "ShareInstagramDugme", "ShareFaceDugme" }),
			(new[] { "Facebook", "Twitter", "Instagram" }, true, new[] { "ShareInstagramDugme", "ShareTwitterDugme", "ShareFaceDugme" }),
			(new[] { "Instagram", "Twitter", "Facebook" }, false, new[] { "ShareFaceDugme", "ShareTwitterDugme", "ShareInstagramDugme" }),
		};
		// Expected x by button count, indexed by count minus one: one at 0, two at -1 and 1, three
		// at -4/3, 0 and 4/3.
		float[][] mesta = { new[] { 0f }, new[] { -1f, 1f }, new[] { -4f / 3, 0f, 4f / 3 } };
		using (Igra igra = new Igra())
		{
			igra.DoIgre();
			foreach (var s in slucajevi)
			{
				foreach (string aplikacija in new[] { "Facebook", "Twitter", "Instagram" })
				{
					// Every app is set one way or the other before each case, so reports from the
					// previous case do not carry over.
					igra.Radi((s.aplikacije.Contains(aplikacija) ? "host PodesavamAkoImaInstalirane " : "host PodesavamAkoNemaInstalirane ") + aplikacija);
				}
				DoKraja(igra, s.gore);
				Assert.True(Igra.Vidi(s.gore ? "KrajPobednikGore" : "KrajPobednikDole"));
				// Only visible buttons count, sorted by x, and the sequence must equal the
				// expected order exactly.
				Assert.Equal(s.red, deljenje.Where(Igra.Vidi).OrderBy(d => Igra.O(d).transform.position.x));
				for (int i = 0; i < s.red.Length; i++)
				{
					// For three buttons, e.g., the second sorted button must sit at 0 and the
					// third at 4/3, to 4 decimals.
					Assert.Equal(mesta[s.red.Length - 1][i], Igra.O(s.red[i]).transform.position.x, 4);
				}
				// The rematch button of the winner's side is used, and the 2 s wait brings the
				// next case back to gameplay.
				igra.Radi("tap " + (s.gore ? "RematchDugme1" : "RematchDugme"), "wait 2");
			}
		}
	}

	[Fact]
	public void DeljenjeSaIBezInterneta()
	{
		using (Igra igra = new Igra())
		{
			// All three apps are reported installed but the internet is not, so each app button
			// must open the prompt.
			igra.DoIgre().Radi("host PodesavamAkoImaInstalirane Facebook", "host PodesavamAkoImaInstalirane Twitter", "host PodesavamAkoImaInstalirane Instagram", "host ProverioInternet nema");
			DoKraja(igra, false);
			foreach (string dugme in deljenje.Take(3))
			{
				igra.Radi("tap " + dugme, "wait 0.5");
				Assert.True(Igra.Vidi("NemaNetEkran"));
				igra.Radi("tap Ok");
			}
			// While offline, no share call reaches the activity.
			Assert.DoesNotContain(igra.Pozivi(), p => p.Contains("ShareSlike"));

			// Pausing and resuming with the prompt open repeats the net check; at least three
			// checks are expected in all.
			igra.Radi("tap ShareFaceDugme", "wait 0.5", "pause", "resume", "wait 1.2");
			Assert.True(Igra.Vidi("NemaNetEkran"));
			Assert.True(igra.Pozivi().Count(p => p == "ProveriNet(sss)") >= 3);
			// An internet-present report closes the open prompt without any tap.
			igra.Radi("host ProverioInternet ima", "wait 0.5");
			Assert.False(Igra.Vidi("NemaNetEkran"));

			foreach (string dugme in deljenje.Take(3))
			{
				igra.Radi("tap " + dugme, "wait 0.5");
			}
			Assert.False(Igra.Vidi("NemaNetEkran"));
			// Once online, the three buttons send their share calls in tap order, and only the
			// second carries the language.
			Assert.Equal(new[] { "FaceBookShareSlike()", "TwitterShareSlike(Engleski)", "InstagramShareSlike()" }, igra.Pozivi().Where(p => p.Contains("ShareSlike(")));
		}
	}
}
