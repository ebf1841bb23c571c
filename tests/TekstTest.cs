/*
 * Checks text shaping and localization: Arabic text on the loader, the menu, the tutorial and the
 * quit notification; ArabicFixer run through the Fix3dTextCS sample with its tashkeel and
 * Hindu-digit switches; Thai font offsets that undo themselves; and scales in the language files
 * read with a dot while the current culture uses a comma. The expected strings are written as
 * escapes, so the code points are compared exactly.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class TekstTest
{
	[Fact]
	public void ArapskiTekst()
	{
		using (Igra igra = new Igra("Arapski"))
		{
			Assert.Equal("\u0662\u0660\u0662\u0664 \uFE8E\uFE92\uFEA3\uFEAE\uFEE3", Igra.K<TextMesh>("Fix3dText").text);
			Assert.Equal("\uFEF1\uFEAA\uFEF3\uFEF7\uFE8D \uFE94\uFE92\uFECC\uFEDF", Igra.K<GUIText>("FixGUIText").text);
			Assert.Equal("This sentence (wrong display):\n\u0633\u064E\u0644\u0627\u0645\u064C\n\nWill appear correctly as:\n\uFEE1\uFEFC\uFEB3", Igra.K<GUIText>("SetArabicText").text);
			igra.Radi("wait 6");
			Assert.Equal("\uFE94\uFECC\uFE91\uFE8E\uFE98\uFEE4\uFEE0\uFEDF \uFEAE\uFED8\uFEE7\uFE8D", Igra.K<TextMesh>("TapToContinue0").text);
			igra.Radi("tap NastaviDugme", "wait 1");
			Assert.Equal("\uFEE5\uFE8E\uFE92\uFECB\uFEFB", Igra.K<TextMesh>("Natpis0").text);
			igra.Radi("tap HowToPlayDugme", "wait 0.5");
			string strana6 = Igra.K<xmlParser1>("Lokalizacija").Tekstovi[10].text;
			// The tutorial text at index 10 must carry this digit pair and never the ASCII 10.
			Assert.Contains("\u0661\u0660", strana6, StringComparison.Ordinal);
			Assert.DoesNotContain("10", strana6, StringComparison.Ordinal);
			// Two Escapes leave the tutorial and open the quit prompt, and Yes then sends a single
			// notification.
			igra.Radi("key Escape", "wait 0.1", "key Escape");
			igra.Pozivi();
			igra.Radi("tap Yes");
			Assert.Equal(new[] { "Notifikacija(!\uFEAD\uFE84\uFE9C\uFEDF\uFE8D \uFE93\uFE8D\uFEAD\uFE8E\uFE92\uFEE4\uFEDF \uFED9\uFEAE\uFEC8\uFE98\uFEE8\uFEF3 \uFEDA\uFED8\uFEF3\uFEAA\uFEBB)" }, igra.Pozivi());
			Assert.True(Domacin.Ugasen);
		}
	}

	/// <summary>
	/// ArabicFixer as the 3D text sample calls it, with the sample's two switches.
	/// </summary>
	[Fact]
	public void ArapskaSlova()
	{
		// Each case gives an input, the tashkeel and Hindu-digit switches, and the expected
		// TextMesh text. Neighboring cases differ in one switch, so each switch is seen on and off
		// with the same input, and Latin text with digits passes unchanged.
		var slucajevi = new (string ulaz, bool taskil, bool hindu, string izlaz)[]
		{
			("\u0628", true, true, "\uFE8F"),
			("\u0628\u064A\u062A", true, true, "\uFE96\uFEF4\uFE91"),
			("\u062F\u0628\u062A", true, true, "\uFE96\uFE91\uFEA9"),
			("\u0628\u0631\u0628\u0648\u0628\u0627", true, true, "\uFE8E\uFE91\uFEEE\uFE91\uFEAE\uFE91"),
			("\u0644\u0627", true, true, "\uFEFB"),
			("\u0633\u0644\u0627\u0645", true, true, "\uFEE1\uFEFC\uFEB3"),
			("\u0628\u0644\u0625 \u0644\u0622", true, true, "\uFEF5 \uFEFA\uFE91"),
			("\u0628\u064E\u062A", true, true, "\uFE96\uFE91\u064E"),
			("\u0628\u064E\u062A", false, true, "\uFE96\uFE91"),
			("\u0639\u0627\u0645 2024", true, true, "\u0662\u0660\u0662\u0664 \uFEE1\uFE8E\uFECB"),
			("\u0639\u0627\u0645 2024", true, false, "2024 \uFEE1\uFE8E\uFECB"),
			("Hello 2024", true, true, "Hello 2024"),
			("\u0628\u064A\u062A\n\u062F\u0628\u062A", true, true, "\uFE96\uFEF4\uFE91\n\uFE96\uFE91\uFEA9"),
		};
		using (Igra igra = new Igra())
		{
			GameObject tekst = Igra.O("Fix3dText");
			foreach (var s in slucajevi)
			{
				// A new component is added on the same object for each case, and the short wait
				// comes before the TextMesh is read.
				Fix3dTextCS primer = tekst.AddComponent<Fix3dTextCS>();
				primer.text = s.ulaz;
				primer.tashkeel = s.taskil;
				primer.hinduNumbers = s.hindu;
				igra.Radi("wait 0.01");
				Assert.Equal(s.izlaz, tekst.GetComponent<TextMesh>().text);
			}
		}
	}

	/// <summary>
	/// Thai moves the labels for its font; the next language puts them back (to float rounding:
	/// the offsets are subtracted and added again).
	/// </summary>
	[Fact]
	public void TajlandskiPomerajiSeVracaju()
	{
		using (Igra igra = new Igra("Tajlandski"))
		{
			igra.Radi("wait 6");
			TextMesh nastavi = Igra.K<TextMesh>("TapToContinue0");
			Assert.Equal("Tai", nastavi.font.name);
			// Under Thai the continue label sits at y -3.4; key Z changes the language, and the
			// label returns to -3 with the ordinary font.
			Assert.Equal(-3.4f, nastavi.transform.position.y, 5);
			igra.Radi("key Z");
			Assert.Equal("Obican", nastavi.font.name);
			Assert.Equal(-3f, nastavi.transform.position.y, 5);
		}
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap SettingsDugme", "wait 0.5", "tap ChangeLanguageDugme", "wait 0.5");
			TextMesh[] natpisi = Igra.K<xmlParser>("Lokalizacija").Tekstovi;
			Vector3[] pre = natpisi.Select(t => t.transform.position).ToArray();
			// Thai is picked twice in a row, yet the offsets must apply only once: label 24 lower
			// by 1.2 and label 40 higher by 0.4.
			igra.Radi("tap TAIDugme", "wait 0.5", "tap ChangeLanguageDugme", "wait 0.5", "tap TAIDugme", "wait 0.5");
			Assert.Equal("Tai", natpisi[0].font.name);
			Assert.Equal(pre[24].y - 1.2f, natpisi[24].transform.position.y, 5);
			Assert.Equal(pre[40].y + 0.4f, natpisi[40].transform.position.y, 5);
			igra.Radi("tap ChangeLanguageDugme", "wait 0.5", "tap ENDugme", "wait 0.5");
			Assert.All(natpisi, t => Assert.Equal("Obican", t.font.name));
			// Back on English, every label returns to the y it had before Thai, to 5 decimals.
			for (int i = 0; i < natpisi.Length; i++)
			{
				Assert.Equal(pre[i].y, natpisi[i].transform.position.y, 5);
			}
		}
	}

	/// <summary>
	/// The scales in the language files are read with their dot on a device that writes numbers
	/// with a comma, in the loader, the menu and the tutorial.
	/// </summary>
	[Fact]
	public void VelicineSeCitajuSaTackom()
	{
		// The culture is swapped for one with a comma as decimal and a dot as group separator, and
		// restored in finally so that later tests see the old culture.
		CultureInfo stara = CultureInfo.CurrentCulture;
		CultureInfo zarez = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		zarez.NumberFormat.NumberDecimalSeparator = ",";
		zarez.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = zarez;
		try
		{
			using (Igra igra = new Igra("Francuski"))
			{
				igra.Radi("wait 6");
				// Under this culture, a parse that follows the culture would read 0.9 as 9, so the
				// values 0.9 and the range 0.6 to 1 show that the files are read with a dot.
				Assert.Equal(0.9f, Igra.O("TapToContinue0").transform.localScale.x, 5);
				igra.Radi("tap NastaviDugme", "wait 1");
				Assert.All(Igra.K<xmlParser>("Lokalizacija").Tekstovi, t => Assert.InRange(t.transform.localScale.x, 0.6f, 1f));
				igra.Radi("tap HowToPlayDugme", "wait 0.5");
				Assert.All(Igra.K<xmlParser1>("Lokalizacija").Tekstovi, t => Assert.InRange(t.transform.localScale.x, 0.6f, 1f));
			}
		}
		finally
		{
			CultureInfo.CurrentCulture = stara;
		}
	}
}
