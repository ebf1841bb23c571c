/*
 * Covers ads: the 30 s real-time gap between requests, an interstitial open during Escape, the
 * native dialog's fill, sizing and closing, messages from the host activity, retries after failed
 * loads, and incomplete native ads handed to the activity. The tests feed ads with "ad" commands
 * whose |-separated fields run headline, call to action, description and image size, and send
 * activity messages with "host" commands. They then read the log and the recorded calls. Puta
 * counts a literal text in the log, and Dijalog reaches the native ad component through
 * Komunikacija.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ReklameTest
{
	static int Puta(Igra igra, string tekst)
	{
		// Escape makes the text literal, so dots or brackets in it are not read as pattern
		// characters.
		return Regex.Matches(igra.Log.ToString(), Regex.Escape(tekst)).Count;
	}

	static native_ad_calculations Dijalog()
	{
		return Igra.K<Komunikacija>("Komunikacija").nativeInterstitial.GetComponent<native_ad_calculations>();
	}

	[Fact]
	public void Reklame()
	{
		using (Igra igra = new Igra())
		{
			// The ad reported at 6 s blocks the entry ad requested just after.
			igra.Radi("wait 6", "host PrikazanaReklama x", "tap NastaviDugme", "wait 1");
			Assert.True(Igra.Vidi("MeniEkran"));
			Assert.DoesNotContain(igra.Pozivi(), p => p.StartsWith("PrikaziChartboostReklamu"));
			Assert.Contains("Nije proslo 30 sekundi od prethodne reklame", igra.Log.ToString());

			// While an interstitial is reported shown, the Escape after the settings tap leaves
			// neither settings nor the quit prompt open and asks the activity to hide the ad.
			igra.Radi("host ChartboostPrikazan x", "tap SettingsDugme", "wait 0.5", "key Escape");
			Assert.False(Igra.Vidi("SettingsEkran"));
			Assert.False(Igra.Vidi("QuitEkran"));
			Assert.Contains("SkloniChartboost(sadas)", igra.Pozivi());
			// Once the hide is reported, settings open normally.
			igra.Radi("host ChartboostSklonjen x", "tap SettingsDugme", "wait 0.5");
			Assert.True(Igra.Vidi("SettingsEkran"));

			// The early request falls inside 30 s of the last ad and is dropped; with no native ad
			// fed, the later one goes to the activity and no dialog opens.
			igra.Radi("host PrikaziOstaleReklame rano", "wait 30", "host PrikaziOstaleReklame meni");
			Assert.Equal(new[] { "PrikaziOstaleReklame(meni)" }, igra.Pozivi().Where(p => p.StartsWith("PrikaziOstale")));
			Assert.False(Igra.Vidi("NativeAdDijalog"));
		}
	}

	[Fact]
	public void NativnaReklama()
	{
		using (Igra igra = new Igra())
		{
			// With no fifth field the logo shows and the icon collider is on, unlike the bez case
			// in NativnaSlikaUObaRasporeda.
			igra.Radi("ad Naslov|Instaliraj|Opis|600x800").DoMenija().Radi("host PrikaziOstaleReklame meni");
			Assert.True(Igra.Vidi("NativeAdDijalog"));
			Assert.DoesNotContain(igra.Pozivi(), p => p.StartsWith("PrikaziOstale"));
			Assert.Equal("Naslov", Igra.K<Text>("nativeAd_headline").text);
			Assert.Equal("Opis", Igra.K<Text>("nativeAd_description").text);
			Assert.Equal("Instaliraj", Igra.K<Text>("nativeAd_callToAction").text);
			Assert.True(Igra.Vidi("nativeAd_logo"));
			Assert.True(Igra.K<BoxCollider>("nativeAd_icon").enabled);
			Assert.Equal(600, Igra.K<RawImage>("nativeAd_LargeImage").texture.width);
			// After 0.2 s the dialog has stopped time and muted audio, and the 600x800 image is
			// fitted to 576x768, the same 0.96 scale on both sides.
			igra.Radi("wait 0.2");
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(0f, AudioListener.volume);
			Vector2 velicina = Igra.K<RectTransform>("nativeAd_LargeImage").sizeDelta;
			Assert.Equal(576f, velicina.x, 3);
			Assert.Equal(768f, velicina.y, 3);

			// A second ad is fed before the tap; the dialog is still up at 0.9 s and gone by 1.1
			// s, with time and volume back to 1.
			igra.Radi("ad Drugi|Igraj|Opis 2|1200x628", "tap ctaButton", "wait 0.9");
			Assert.True(Igra.Vidi("NativeAdDijalog"));
			igra.Radi("wait 0.2");
			Assert.False(Igra.Vidi("NativeAdDijalog"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(1f, AudioListener.volume);
			Assert.Contains("FlurryLog(otvoren_native)", igra.Pozivi());
			igra.Radi("wait 1");
			Assert.Contains("HandleUnifiedNativeAdLoaded Drugi", igra.Log.ToString());

			// After the 30 s gap the second ad fills the dialog, and Escape closes it on the same
			// timing: still up at 0.15 s, gone at 0.25 s.
			igra.Radi("wait 30", "host PrikaziOstaleReklame meni", "wait 0.2");
			Assert.Equal("Drugi", Igra.K<Text>("nativeAd_headline").text);
			igra.Radi("key Escape", "wait 0.15");
			Assert.True(Igra.Vidi("NativeAdDijalog"));
			igra.Radi("wait 0.1");
			Assert.False(Igra.Vidi("NativeAdDijalog"));
			Assert.Equal(1f, AudioListener.volume);
			igra.Radi("wait 1", "tap SettingsDugme", "wait 0.5");
			// By now two reloads of the native ad are logged, and the closed dialog no longer
			// blocks the settings tap.
			Assert.Equal(2, Puta(igra, "ZakasaniPaUcitajPonovo Nativead"));
			Assert.True(Igra.Vidi("SettingsEkran"));
		}
	}

	[Fact]
	public void PoziviAktivnosti()
	{
		using (Igra igra = new Igra())
		{
			// The activity can bring up the continue button before the loader's own timing.
			igra.Radi("host UpaliTapToContinue admob");
			Assert.True(Igra.Vidi("NastaviDugme"));
			Assert.False(Igra.Vidi("LoaderDeo"));
			igra.Radi("host ProverioInternet ima");
			Assert.True(Komunikacija.ImaNet);
			igra.Radi("host ProverioInternet nema");
			Assert.False(Komunikacija.ImaNet);
			igra.Radi("host PodesavamAkoImaInstalirane Instagram", "host PodesavamAkoImaInstalirane Twitter");
			// An installed app is kept as a PlayerPrefs key that exists only while the app is
			// reported installed.
			Assert.True(PlayerPrefs.HasKey("ImaInstagram") && PlayerPrefs.HasKey("ImaTwitter"));
			igra.Radi("host PodesavamAkoNemaInstalirane Instagram");
			Assert.False(PlayerPrefs.HasKey("ImaInstagram"));
			Assert.True(PlayerPrefs.HasKey("ImaTwitter"));
			igra.Radi("host TurnOffSound x");
			Assert.Equal(0f, AudioListener.volume);
			igra.Radi("host TurnOnSound x");
			Assert.Equal(1f, AudioListener.volume);
			igra.Pozivi();
			// Resuming from pause repeats the net check and the installed-apps check, in this
			// order.
			igra.Radi("pause", "resume");
			Assert.Equal(new[] { "ProveriNet(sss)", "ProveriInstaliraneAplikacije(sadas)" }, igra.Pozivi());
		}
	}

	[Fact]
	public void RazmakReklamaURealnomVremenu()
	{
		using (Igra igra = new Igra())
		{
			// Pause sets timeScale to 0, yet the gap is counted in real time: 29.9 s after the
			// report is too early, 30.1 s passes.
			igra.DoIgre().Radi("host PrikazanaReklama x", "pause", "wait 29.9", "host PrikaziOstaleReklame rano", "wait 0.2", "host PrikaziOstaleReklame kasno");
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(new[] { "PrikaziOstaleReklame(kasno)" }, igra.Pozivi().Where(p => p.StartsWith("PrikaziOstale")));
		}
	}

	[Fact]
	public void NepotpunaReklamaIdeAktivnosti()
	{
		// Each ad lacks one part: the first has bez in place of a size, and the others leave the
		// call to action, the headline or the description empty.
		foreach (string oglas in new[] { "Naslov|Idi|Opis|bez", "Naslov||Opis|600x800", "|Idi|Opis|600x800", "Naslov|Idi||600x800" })
		{
			using (Igra igra = new Igra())
			{
				// Such an ad is still loaded once, but the request goes to the activity instead of
				// opening the dialog.
				igra.Radi("ad " + oglas, "wait 4", "host PrikaziOstaleReklame meni");
				Assert.Equal(1, Puta(igra, "HandleUnifiedNativeAdLoaded"));
				Assert.Contains("PrikaziOstaleReklame(meni)", igra.Pozivi());
				Assert.False(Igra.Vidi("NativeAdDijalog"));
				Assert.Equal(1f, Time.timeScale);
			}
		}
	}

	[Fact]
	public void NoviPokusajTriSekundePosleNeuspeha()
	{
		using (Igra igra = new Igra())
		{
			// Failed loads retry every 3 s: the second failure appears between 2.9 s and 3.1 s.
			igra.Radi("wait 2.9");
			Assert.Equal(1, Puta(igra, "HandleOnAdFailedToLoad: No fill"));
			igra.Radi("wait 0.2");
			Assert.Equal(2, Puta(igra, "HandleOnAdFailedToLoad: No fill"));
			// A fed ad is only picked up by the next retry, 3 s after the last failure: not at 2.8
			// s, but by 3.0 s.
			igra.Radi("ad Naslov|Idi|Opis|600x800", "wait 2.8");
			Assert.Equal(0, Puta(igra, "HandleUnifiedNativeAdLoaded"));
			igra.Radi("wait 0.2");
			Assert.Equal(1, Puta(igra, "HandleUnifiedNativeAdLoaded Naslov"));
			// After a load succeeds no further request is made: three requests and two failures
			// stay the totals after 9 more seconds.
			igra.Radi("wait 9");
			Assert.Equal(2, Puta(igra, "HandleOnAdFailedToLoad"));
			Assert.Equal(3, Puta(igra, "RequestNativeAd"));
		}
	}

	[Fact]
	public void NativnaSlikaUObaRasporeda()
	{
		using (Igra igra = new Igra())
		{
			// With bez as the fifth field, the 1200x628 image takes the full 1080 width, giving a
			// height of 1080·628/1200 = 565.2 and a collider 100 shorter; the logo is hidden and
			// the icon collider is off.
			igra.Radi("ad A|Idi|Opis|1200x628|bez").DoMenija().Radi("host PrikaziOstaleReklame meni", "wait 0.2");
			RectTransform slika = Igra.K<RectTransform>("nativeAd_LargeImage");
			Assert.Equal(1080f, slika.sizeDelta.x, 3);
			Assert.Equal(1080f * 628 / 1200, slika.sizeDelta.y, 2);
			Assert.Equal(1080f, Igra.K<BoxCollider>("nativeAd_LargeImage").size.x, 3);
			Assert.Equal(1080f * 628 / 1200 - 100, Igra.K<BoxCollider>("nativeAd_LargeImage").size.y, 2);
			Assert.False(Igra.Vidi("nativeAd_logo"));
			Assert.False(Igra.K<BoxCollider>("nativeAd_icon").enabled);

			// Without bez the image spans the width with 20 inset on each side and has a fixed
			// height per ad (500 or 270), and the content wrapper starts right below it.
			foreach ((string oglas, float visina) in new[] { ("B|Idi|Opis|1200x628", 500f), ("C|Idi|Opis|2160x540", 270f) })
			{
				// Escape closes the previous dialog, and the 30 s wait clears the gap before the
				// next request.
				igra.Radi("ad " + oglas, "key Escape", "wait 1.5", "wait 30");
				// The test sets nativeDialog directly before each request.
				Dijalog().nativeDialog = true;
				igra.Radi("host PrikaziOstaleReklame meni", "wait 0.2");
				Assert.Equal(oglas.Substring(0, 1), Igra.K<Text>("nativeAd_headline").text);
				Assert.Equal(0f, slika.sizeDelta.x);
				Assert.Equal(visina, slika.sizeDelta.y, 3);
				Assert.Equal(20f, slika.offsetMin.x);
				Assert.Equal(-20f, slika.offsetMax.x);
				Assert.Equal(1020f, Igra.K<RectTransform>("nativeAd_headline").sizeDelta.x);
				Assert.Equal(-visina, Dijalog().native_ad_contentWrapper.offsetMax.y, 3);
			}
		}
	}
}
