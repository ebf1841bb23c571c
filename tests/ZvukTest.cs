/*
 * Checks that the music and sound switches stop and restart audio sources and are stored in
 * PlayerPrefs. It also checks how ad display changes AudioListener.volume. Both tests index the
 * array from Igra.Zvuci by position, so they depend on its order.
 */
using UnityEngine;
using Xunit;

public class ZvukTest
{
	[Fact]
	public void Zvuk()
	{
		using (Igra igra = new Igra())
		{
			igra.DoIgre();
			AudioSource[] z = Igra.Zvuci();
			// Picks the collider from whether NegPoenGore is shown, so a tap on it plays the
			// source at index 5 only while sound is on.
			string napadac = Igra.Vidi("NegPoenGore") ? "DoleKolider" : "GoreKolider";
			Assert.True(z[2].isPlaying);
			igra.Radi("key Escape", "wait 0.2");
			Assert.True(Igra.Vidi("PauzaEkran"));
			Assert.False(z[2].isPlaying);
			igra.Radi("tap SoundDugme", "wait 0.5", "tap MusicDugme");
			Assert.False(z[0].isPlaying);
			igra.Radi("wait 0.5", "tap ResumeDugme", "wait 0.5");
			Assert.Equal("iskjucena", PlayerPrefs.GetString("muzika"));
			Assert.Equal("iskjucena", PlayerPrefs.GetString("zvuk"));
			Assert.False(Igra.Vidi("PauzaEkran"));
			Assert.False(z[2].isPlaying);
			igra.Radi("tap " + napadac);
			Assert.False(z[5].isPlaying);
			// Both switches are turned back on while paused, and the source at index 2 stays
			// silent until resume plus 0.5 s.
			igra.Radi("wait 1", "key Escape", "wait 0.2", "tap MusicDugme", "wait 0.5", "tap SoundDugme", "wait 0.5");
			Assert.False(z[2].isPlaying);
			igra.Radi("tap ResumeDugme");
			Assert.True(z[0].isPlaying);
			igra.Radi("wait 0.5");
			Assert.True(z[2].isPlaying);
			igra.Radi("tap " + napadac);
			Assert.True(z[5].isPlaying);
		}
	}

	/// <summary>
	/// With music off but sound on, the volume comes back when an ad closes.
	/// </summary>
	[Fact]
	public void GlasnocaPosleReklameSaIskljucenomMuzikom()
	{
		using (Igra igra = new Igra())
		{
			igra.Radi("ad Naslov|Idi|Opis|600x800").DoMenija().Radi("tap SettingsDugme", "wait 0.5", "tap MusicDugme", "wait 0.5");
			Assert.Equal("iskjucena", PlayerPrefs.GetString("muzika"));
			Assert.Equal("ukljucena", PlayerPrefs.GetString("zvuk"));
			igra.Radi("host TurnOffSound x");
			Assert.Equal(0f, AudioListener.volume);
			igra.Radi("host TurnOnSound x");
			Assert.Equal(1f, AudioListener.volume);
			// Showing the other ads drops the volume to 0 even with sound on, and closing the
			// dialog with Escape brings it back to 1.
			igra.Radi("host PrikaziOstaleReklame meni", "wait 0.2");
			Assert.Equal(0f, AudioListener.volume);
			igra.Radi("key Escape", "wait 0.3");
			Assert.False(Igra.Vidi("NativeAdDijalog"));
			Assert.Equal(1f, AudioListener.volume);
		}
	}
}
