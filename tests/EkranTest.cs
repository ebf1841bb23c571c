/*
 * Drives the app through Igra commands and checks what the screens show: the language buttons, the
 * hand row of the picker before and after one arrow step, the game screen's layout and win
 * counter, and a camera shake that must put the camera back exactly. Each test runs in a using
 * block, so disposing the Igra asserts that no errors were logged and deletes its settings file.
 */
using UnityEngine;
using Xunit;

public class EkranTest
{
	/// <summary>
	/// The button's first child shows only when it is chosen, its second only when it is not, and
	/// its dugmeAnimLoop clip plays only when it is chosen.
	/// </summary>
	static void Zastava(string ime, bool izabrana)
	{
		Transform z = Igra.O(ime).transform;
		Assert.Equal(izabrana, z.GetChild(0).gameObject.activeSelf);
		Assert.Equal(!izabrana, z.GetChild(1).gameObject.activeSelf);
		Assert.Equal(izabrana, z.GetComponent<Animation>().IsPlaying("dugmeAnimLoop"));
	}

	[Fact]
	public void PomocniciEkrana()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap SettingsDugme", "wait 0.5", "tap ChangeLanguageDugme", "wait 0.5");
			Assert.Equal(-2.8125f, Igra.O("GoProDugme").transform.position.x, 4);
			Zastava("ENDugme", true);
			Zastava("FRADugme", false);
			igra.Radi("tap FRADugme", "wait 0.5", "tap ChangeLanguageDugme", "wait 0.5");
			Zastava("ENDugme", false);
			Zastava("FRADugme", true);

			igra.Radi("tap XDugme", "wait 0.5", "tap 2PlayersDugme", "wait 0.5");
			Transform ruke = Igra.O("HolderSliderDole").transform;
			// Hands sit 1.55 apart around child 0 at x 0, with the last child, 21, on its right,
			// so child 5 lands at 5 × -1.55 = -7.75.
			Assert.Equal(0f, ruke.GetChild(0).position.x, 3);
			Assert.Equal(1.55f, ruke.GetChild(21).position.x, 3);
			Assert.Equal(3.1f, ruke.GetChild(20).position.x, 3);
			Assert.Equal(-7.75f, ruke.GetChild(5).position.x, 3);
			igra.Igrac.Frejm();
			Assert.Equal(-7.75f, ruke.GetChild(5).position.x, 3);
			// One left-arrow step moves both checked hands one spacing, 1.55, to the right.
			igra.Radi("tap StrelicaLevoDugme", "wait 1");
			Assert.Equal(1.55f, ruke.GetChild(0).position.x, 3);
			Assert.Equal(3.1f, ruke.GetChild(21).position.x, 3);

			igra.Radi("tap ReadyDugme", "wait 0.5", "tap ReadyDugmme", "wait 1.5");
			Assert.Equal(5f, Igra.O("DugmeGore").transform.position.y, 4);
			Assert.Equal(-5f, Igra.O("DugmeDole").transform.position.y, 4);
			Assert.Equal(2.8125f, Igra.O("PauzaDugme").transform.position.x, 4);
			Assert.Equal(3, Igra.K<Renderer>("PobedeGore").sortingOrder);
			Assert.Equal("Default", Igra.K<Renderer>("PobedeGore").sortingLayerName);

			Transform pobede = Igra.O("BrojPobedaGore").transform;
			BrojPobeda broj = pobede.GetComponent<BrojPobeda>();
			// The earlier call with 1 must leave no trace: after 3, only children 0 and 2 of the
			// ten are on.
			broj.PodesiBrojPobeda(1);
			broj.PodesiBrojPobeda(3);
			for (int i = 0; i < 10; i++)
			{
				Assert.Equal(i == 0 || i == 2, pobede.GetChild(i).gameObject.activeSelf);
			}
			broj.PodesiBrojPobeda(11);
			for (int i = 0; i < 10; i++)
			{
				Assert.False(pobede.GetChild(i).gameObject.activeSelf);
			}

			Vector3 kamera = Camera.main.transform.position;
			igra.Radi("tap " + (Igra.Vidi("NegPoenGore") ? "DoleKolider" : "GoreKolider"), "wait 0.22");
			Assert.True(Igra.Vidi("ShakeKontrola"));
			float pomak = (Camera.main.transform.position - kamera).magnitude;
			Assert.InRange(pomak, 0.0001f, 0.7f);
			igra.Radi("wait 0.4");
			Assert.False(Igra.Vidi("ShakeKontrola"));
			Assert.Equal(kamera, Camera.main.transform.position);
		}
	}

	[Fact]
	public void TresenjeUTutorijaluVracaKameru()
	{
		using (Igra igra = new Igra())
		{
			igra.DoMenija().Radi("tap HowToPlayDugme", "wait 0.5");
			Transform kamera = Camera.main.transform;
			Vector3 mesto = kamera.position;
			Quaternion rotacija = kamera.rotation;
			GameObject shake = Igra.K<Tutorijal>("Tutorijal").shake;
			// The shake runs twice, so the second one must also move the camera and then restore
			// the same position and rotation.
			for (int i = 0; i < 2; i++)
			{
				shake.SetActive(true);
				igra.Radi("wait 0.01");
				Assert.NotEqual(mesto, kamera.position);
				igra.Radi("wait 0.3");
				Assert.False(shake.activeSelf);
				Assert.Equal(mesto, kamera.position);
				Assert.Equal(rotacija, kamera.rotation);
			}
		}
	}
}
