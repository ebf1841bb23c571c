/*
 * Runs the how-to-play flow end to end in one Igra session: it turns music off in settings, opens
 * the tutorial, checks each page's text and taps through the pages. On the demo pages it waits for
 * the hand animation and sound before checking the next page. It then leaves the tutorial three
 * ways, by the last page's tap, the Skip button and the Escape key, and each one ends on the menu
 * screen.
 */
using UnityEngine;
using Xunit;

public class TutorijalTest
{
	/// <summary>
	/// Reads the TextMesh on the first child of the object named "Tutorijal" plus n, so page
	/// numbers start at 1.
	/// </summary>
	static string Strana(int n)
	{
		return Igra.O("Tutorijal" + n).transform.GetChild(0).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void Tutorijal()
	{
		using (Igra igra = new Igra())
		{
			// Music off, sound on: the demo's hit follows the sound switch.
			igra.DoMenija().Radi("tap SettingsDugme", "wait 0.5", "tap MusicDugme", "wait 0.5", "tap XDugme", "wait 0.5", "tap HowToPlayDugme", "wait 0.5");
			Assert.Equal(2, Domacin.Scena);
			Assert.Equal("Two players, one phone. Each player taps the button on his own side.", Strana(1));
			Assert.Equal("SKIP", Igra.K<TextMesh>("Natpis16").text);
			igra.Radi("tap Tutorijal1");
			Assert.Equal("The attacker taps to slap. The defender taps to pull the hand away in time.", Strana(2));
			igra.Radi("tap Tutorijal2");
			Assert.Equal("A slap that lands scores a point.", Strana(3));

			// After 1.05 s neither page 3 nor page 4 is shown while the demo slap plays, and the
			// lower score already reads 1.
			igra.Radi("tap Tutorijal3", "wait 1.05");
			Assert.False(Igra.Vidi("Tutorijal3") || Igra.Vidi("Tutorijal4"));
			Assert.True(Igra.K<Animation>("RukaDole").IsPlaying("DR_Napad"));
			Assert.True(Igra.Zvuci()[4].isPlaying);
			Assert.Equal("1", Igra.K<TextMesh>("PobedeDole").text);
			igra.Radi("wait 1.5");
			Assert.Equal("Pull away in time and the sides swap: now you attack.", Strana(4));

			igra.Radi("tap Tutorijal4", "wait 1.05");
			Assert.True(Igra.K<Animation>("RukaGore").IsPlaying("GR_Odbrana"));
			Assert.True(Igra.Zvuci()[5].isPlaying);
			igra.Radi("wait 2");
			Assert.Equal("Pull away three times when nobody attacks and your hand is locked for a free hit.", Strana(5));

			igra.Radi("tap Tutorijal5", "wait 0.45");
			Assert.True(Igra.Vidi("KatanacGore"));
			Assert.True(Igra.Vidi("Poen3"));
			Assert.True(Igra.Zvuci()[9].isPlaying);
			igra.Radi("wait 1.7");
			Assert.False(Igra.Vidi("KatanacGore"));
			igra.Radi("wait 1");
			Assert.Equal("The first to win 10 rounds wins the match. Have fun!", Strana(6));

			igra.Radi("tap Tutorijal6", "wait 0.1");
			Assert.Equal(1, Domacin.Scena);
			Assert.True(Igra.Vidi("MeniEkran"));

			// Skip moves to scene 2 first, and the menu screen is only checked after a further 0.2
			// s.
			igra.Radi("tap HowToPlayDugme", "wait 0.5", "tap Skip", "wait 0.3");
			Assert.Equal(2, Domacin.Scena);
			igra.Radi("wait 0.2");
			Assert.True(Igra.Vidi("MeniEkran"));

			igra.Radi("tap HowToPlayDugme", "wait 0.5", "key Escape", "wait 0.1");
			Assert.True(Igra.Vidi("MeniEkran"));
		}
	}
}
