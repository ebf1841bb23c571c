/*
 * Builds the three scenes the host loads by index: Registruj stores one builder per index in
 * Domacin.Graditelji, so it must run before Domacin.UcitajScenu, as the player's constructor does
 * before it loads scene 0. Each builder makes the object tree with small helpers (N for a plain
 * object, D for a tappable one, T for a text, Kamera, Klipovi) and writes the project's
 * components' public fields directly instead of looking them up. The helpers share no state, so
 * everything depends on the order of calls inside a builder. Two orders matter most: the Natpis
 * labels must be added in the order the localisation parsers read their nodes, and objects whose
 * updates depend on one another must be created in a set order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the three scenes: the project's components on named
/// objects, their fields wired as the scripts read them, and placeholder art: colliders, 1 s clips,
/// silent sounds. Screens start inactive.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Index 0 is the loading scene, 1 the menu and game, 2 the tutorial; calling this again on a
	/// fresh start overwrites the same three slots.
	/// </summary>
	public static void Registruj()
	{
		Domacin.Graditelji[0] = Ucitavanje;
		Domacin.Graditelji[1] = MeniIIgra;
		Domacin.Graditelji[2] = Tutorijal;
	}

	/// <summary>
	/// Position is local to the parent, so children placed at 0, 0 sit on the parent. With a null
	/// parent the object is a root, and Look starts a new unindented tree from it.
	/// </summary>
	static GameObject N(string ime, Transform roditelj, float x, float y, float z)
	{
		GameObject g = new GameObject(ime);
		g.transform.parent = roditelj;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Deactivated as soon as it is made, so its whole subtree stays hidden until a script turns it
	/// on, and Look's Opisi skips it along with its children.
	/// </summary>
	static GameObject Neaktivan(string ime, Transform roditelj, float x, float y, float z)
	{
		GameObject g = N(ime, roditelj, x, y, z);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// A tappable object: a collider and the press clip that the screens play.
	/// </summary>
	static GameObject D(string ime, Transform roditelj, float x, float y, float z, float sirina = 1.2f, float visina = 0.6f)
	{
		GameObject g = N(ime, roditelj, x, y, z);
		// Depth is fixed at 0.2 and center stays zero, so Tacka aims at the object's own position;
		// an enabled collider is also what makes Look print the object as a button.
		g.AddComponent<BoxCollider>().size = new Vector3(sirina, visina, 0.2f);
		Klipovi(g, "dugmeAnim");
		return g;
	}

	static GameObject Pozadina(string ime, Transform roditelj, float z)
	{
		// A full-screen tappable backdrop, 5.7 by 10.2 units. Its height is a little more than the
		// 10 units a camera of orthographic size 5 shows.
		return D(ime, roditelj, 0, 0, z, 5.7f, 10.2f);
	}

	static Animation Klipovi(GameObject g, params string[] imena)
	{
		// Reuses an existing Animation, so a second call adds clips to it instead of adding
		// another component; for example, the right arrow gets dugmeAnim from D and then
		// strelicaPulse.
		Animation a = g.GetComponent<Animation>() ?? g.AddComponent<Animation>();
		foreach (string ime in imena)
		{
			// Each name gets its own empty clip, so a script can play a clip by name and Look can
			// list it while it plays.
			a.AddClip(new AnimationClip(), ime);
		}
		return a;
	}

	static TextMesh T(string ime, Transform roditelj, float x, float y, float z)
	{
		GameObject g = N(ime, roditelj, x, y, z);
		// The Renderer is added before the TextMesh so Look's Red can read a sortingOrder from the
		// text object.
		g.AddComponent<Renderer>();
		return g.AddComponent<TextMesh>();
	}

	static Camera Kamera(string ime, Transform roditelj, float x, float velicina)
	{
		// Only x is chosen; y is 0 and z is -10. Tacka and Vidljiv use just the camera's x and
		// orthographicSize to decide what is on screen.
		GameObject g = N(ime, roditelj, x, 0, -10);
		Camera c = g.AddComponent<Camera>();
		c.orthographicSize = velicina;
		return c;
	}

	static void Fontovi(out Font obican, out Material obicanMat, out Font tai, out Material taiMat)
	{
		// Each call makes four new objects, so every parser gets its own fonts and materials; the
		// names only label them.
		obican = new Font("Obican");
		obicanMat = new Material { name = "Obican" };
		tai = new Font("Tai");
		taiMat = new Material { name = "Tai" };
	}

	static void Ucitavanje()
	{
		Camera kamera = Kamera("Main Camera", null, 0, 5);
		// The MainCamera tag is what Camera.main finds, and Tacka tries that camera first.
		kamera.gameObject.tag = "MainCamera";

		GameObject kom = N("Komunikacija", null, 0, 0, 0);
		kom.tag = "komunikacija";
		Komunikacija komunikacija = kom.AddComponent<Komunikacija>();
		komunikacija.nativeInterstitial = NativeDijalog(kom.transform);

		GameObject zvuci = N("Zvuci", null, 0, 0, 0);
		zvuci.tag = "zvuci";
		kontrolaZvuka holder = zvuci.AddComponent<kontrolaZvuka>();
		// Lengths in seconds of twelve silent sounds, one per kontrolaZvuka slot, in slot order.
		float[] duzine = { 0.2f, 0.3f, 30, 1, 0.5f, 0.3f, 0.3f, 0.5f, 0.5f, 1, 2, 0.6f };
		holder.Zvuci = new AudioSource[duzine.Length];
		for (int i = 0; i < duzine.Length; i++)
		{
			AudioSource s = N("Zvuk" + i, zvuci.transform, 0, 0, 0).AddComponent<AudioSource>();
			// Samples are seconds times 44100 at 44100 Hz mono, so slot 0 (0.2 s) holds 8820
			// samples and slot 2 (30 s) holds 1,323,000.
			s.clip = AudioClip.Create("tisina" + i, (int)(duzine[i] * 44100), 1, 44100, false);
			// Only slot 2, the 30-second one, loops; the others stop by themselves, and Look stops
			// listing a source once it is no longer playing.
			s.loop = i == 2;
			holder.Zvuci[i] = s;
		}

		N("AdMobNativeAd", null, 0, 0, 0).AddComponent<AdMobNativeAd>();

		GameObject loaderCeo = Neaktivan("LoaderCeo", null, 0, 0, 0);
		Loader loader = loaderCeo.AddComponent<Loader>();
		loader.com = komunikacija;
		loader.HudCamera = kamera;
		loader.holderZvuci = holder;
		komunikacija.LoaderCeo = loaderCeo;
		komunikacija.LoaderDeo = N("LoaderDeo", loaderCeo.transform, 0, 0, 0);
		// A 3 by 1 button below the centre that starts inactive; Komunikacija holds it as Dugme,
		// and its three texts are children, so they show only when it does.
		GameObject dugme = D("NastaviDugme", loaderCeo.transform, 0, -3, 0, 3, 1);
		dugme.SetActive(false);
		komunikacija.Dugme = dugme;
		xmlParserPrvaScena parser = dugme.AddComponent<xmlParserPrvaScena>();
		Fontovi(out parser.ObicanFont, out parser.ObicanFontMaterijal, out parser.taiFont, out parser.taiMaterijal);
		parser.Tekstovi = new TextMesh[3];
		for (int i = 0; i < 3; i++)
		{
			// The three texts sit 0.1 in front of the button, at the same x and y.
			parser.Tekstovi[i] = T("TapToContinue" + i, dugme.transform, 0, 0, -0.1f);
		}

		// A root group at y 4, z 5 holding three sample texts, one for each Arabic-text component;
		// the strings are sample input for those components.
		GameObject primeri = N("ArapskiPrimeri", null, 0, 4, 5);
		TextMesh tekst3d = T("Fix3dText", primeri.transform, 0, 0, 0);
		tekst3d.gameObject.AddComponent<Fix3dTextCS>().text = "مرحبا 2024";
		GameObject gui = N("FixGUIText", primeri.transform, 0, -1, 0);
		gui.AddComponent<GUIText>();
		gui.AddComponent<FixGUITextCS>().text = "لعبة الأيدي";
		GameObject primer = N("SetArabicText", primeri.transform, 0, -2, 0);
		primer.AddComponent<GUIText>();
		primer.AddComponent<SetArabicTextExample>().text = "سَلامٌ";
	}

	/// <summary>
	/// The native ad dialog: a 1080 x 1920 canvas at x 1000, seen by its own camera at one unit a
	/// pixel, away from the game's camera.
	/// </summary>
	static GameObject NativeDijalog(Transform kom)
	{
		// A child of the Komunikacija object, created inactive, so the dialog and its camera stay
		// hidden until a script shows it.
		GameObject dijalog = Neaktivan("NativeAdDijalog", kom, 1000, 0, 0);
		native_ad_calculations n = dijalog.AddComponent<native_ad_calculations>();
		n.canvasRect = dijalog.AddComponent<RectTransform>();
		n.canvasRect.sizeDelta = new Vector2(1080, 1920);
		// An orthographic size of 960 is half the canvas's 1920 height, so the dialog camera shows
		// the whole canvas from top to bottom.
		n.NativeAdCamera = Kamera("NativeAdCamera", dijalog.transform, 0, 960);
		n.native_ad_largeImage_source = N("native_ad_largeImage_source", dijalog.transform, 0, 0, 1).AddComponent<RawImage>();
		// Colliders take the element's size in units, for example 1080 by 500 for the large image.
		// Because the main camera around x 0 does not project x 1000 onto the screen, Tacka moves
		// on to this dialog camera to reach these buttons.
		GameObject slika = D("nativeAd_LargeImage", dijalog.transform, 0, 960, 0, 1080, 500);
		slika.AddComponent<RectTransform>();
		n.native_ad_largeImage = slika.AddComponent<RawImage>();
		GameObject naslov = D("nativeAd_headline", dijalog.transform, 0, 100, 0, 900, 100);
		naslov.AddComponent<RectTransform>();
		n.native_ad_headline = naslov.AddComponent<Text>();
		GameObject opis = D("nativeAd_description", dijalog.transform, 0, -100, 0, 900, 150);
		n.native_ad_description = opis.AddComponent<Text>();
		n.ctaButton = D("ctaButton", dijalog.transform, 0, -700, 0, 600, 150);
		// The call-to-action text is a child of ctaButton, 1 unit in front of it.
		n.native_ad_callToAction = N("nativeAd_callToAction", n.ctaButton.transform, 0, 0, -1).AddComponent<Text>();
		n.iconButton = D("nativeAd_icon", dijalog.transform, -400, -350, 0, 150, 150);
		n.native_ad_logoImage = N("nativeAd_logo", n.iconButton.transform, 0, 0, -1).AddComponent<Image>();
		n.adChoiceButton = D("adChoiceButton", dijalog.transform, 500, 900, 0, 60, 60);
		n.native_ad_contentWrapper = N("native_ad_contentWrapper", dijalog.transform, 0, 0, 0).AddComponent<RectTransform>();
		return dijalog;
	}

	static void MeniIIgra()
	{
		// Builds the menu and game scene; natpisi collects, in a fixed order, the parents that the
		// later label list refers to by index.
		Camera kamera = Kamera("Main Camera", null, 0, 5);
		kamera.gameObject.tag = "MainCamera";
		GameObject ekrani = N("Ekrani", null, 0, 0, 0);
		kontrolerEkrana kontroler = ekrani.AddComponent<kontrolerEkrana>();
		List<Transform> natpisi = new List<Transform>();

		GameObject meni = Neaktivan("MeniEkran", ekrani.transform, 0, 0, 0);
		PocetniEkran pocetni = meni.AddComponent<PocetniEkran>();
		GameObject dvaIgraca = D("2PlayersDugme", meni.transform, 0, 1, 0, 3, 0.8f);
		GameObject kakoSeIgra = D("HowToPlayDugme", meni.transform, 0, 0, 0, 3, 0.8f);
		GameObject viseIgara = D("MoreGamesDugme", meni.transform, 0, -1, 0, 3, 0.8f);
		GameObject podesavanjaDugme = D("SettingsDugme", meni.transform, 2, 4, 0, 0.8f, 0.8f);
		// GoProDugme keeps no local variable; only its zalepiLevo component, pointed at the main
		// camera, is set up.
		D("GoProDugme", meni.transform, -2, 4, 0, 0.8f, 0.8f).AddComponent<zalepiLevo>().GlavnaKamera = kamera;
		// Both rating popups are children of the menu screen, so they can show only while the menu
		// is active; the Yes and No of the second popup are kept to place labels.
		GameObject rate1 = Neaktivan("RateEkran1", meni.transform, 0, 0, 0);
		Pozadina("RatePozadina1", rate1.transform, -5);
		D("Sad", rate1.transform, -1.5f, -1, -5.5f, 1, 1);
		D("Normal", rate1.transform, 0, -1, -5.5f, 1, 1);
		D("Happy", rate1.transform, 1.5f, -1, -5.5f, 1, 1);
		GameObject rate2 = Neaktivan("RateEkran2", meni.transform, 0, 0, 0);
		Pozadina("RatePozadina2", rate2.transform, -5);
		GameObject rateDa = D("Yes", rate2.transform, -1, -1, -5.5f);
		GameObject rateNe = D("No", rate2.transform, 1, -1, -5.5f);
		rate2.AddComponent<Rate2Ekran>();
		rate1.AddComponent<Rate1Ekran>().EkranRate2 = rate2;
		pocetni.RateEkran = rate1;

		GameObject podesavanja = Neaktivan("SettingsEkran", ekrani.transform, 0, 0, 0);
		settingsEkran settings = podesavanja.AddComponent<settingsEkran>();
		Pozadina("SettingsPozadina", podesavanja.transform, -3);
		D("XDugme", podesavanja.transform, 2.3f, 4.4f, -3.5f, 0.6f, 0.6f);
		GameObject muzika = D("MusicDugme", podesavanja.transform, -1, 2.5f, -3.5f);
		GameObject zvuk = D("SoundDugme", podesavanja.transform, 1, 2.5f, -3.5f);
		GameObject jezik = D("ChangeLanguageDugme", podesavanja.transform, 0, 1, -3.5f, 3, 0.6f);
		GameObject deljenje = D("ShareContactDugme", podesavanja.transform, 0, 0, -3.5f, 3, 0.6f);
		GameObject privatnost = D("PrivacyDugme", podesavanja.transform, 0, -1, -3.5f, 3, 0.6f);
		D("MoreGamesDugme", podesavanja.transform, 0, -2, -3.5f, 3, 0.6f);
		settings.musicDugmeUkljuceno = N("MusicUkljuceno", muzika.transform, 0, -0.5f, -0.1f);
		settings.musicDugmeIskluceno = N("MusicIskljuceno", muzika.transform, 0, -0.5f, -0.1f);
		settings.soundDugmeUkljuceno = N("SoundUkljuceno", zvuk.transform, 0, -0.5f, -0.1f);
		settings.soundDugmeIskluceno = N("SoundIskljuceno", zvuk.transform, 0, -0.5f, -0.1f);
		// Nineteen flags, all stacked at one spot on the language button, one for each of the 19
		// language codes the language screen lists.
		settings.zastavice = new GameObject[19];
		for (int i = 0; i < 19; i++)
		{
			settings.zastavice[i] = N("Zastavica" + i, jezik.transform, -1.8f, 0, -0.1f);
		}

		GameObject izbor = Neaktivan("IzborRukuEkran", ekrani.transform, 0, 0, 0);
		// Index 0 is the lower player's side and 1 the upper's; the arrays below follow the same
		// order.
		Transform[] strane = { N("DonjaStrana", izbor.transform, 0, 0, 0).transform, N("GornjaStrana", izbor.transform, 0, 0, 0).transform };
		IzborRukuEkran dole = izbor.AddComponent<IzborRukuEkran>();
		IzborRukuEkran1 gore = izbor.AddComponent<IzborRukuEkran1>();
		// The suffix goes inside the button names, so "ReadyDugm" + "" + "e" gives ReadyDugme for
		// the lower side and "ReadyDugm" + "m" + "e" gives ReadyDugmme for the upper; tap commands
		// must use these names exactly.
		string[] s = { "", "m" };
		GameObject[][] delovi = new GameObject[2][];
		for (int strana = 0; strana < 2; strana++)
		{
			// The lower side sits at y -2.5 with sign -1 and the upper at 2.5 with sign 1, so the
			// ready button goes to y -4.2 or 4.2 and the palettes to y -1.2 or 1.2.
			float y = strana == 0 ? -2.5f : 2.5f, znak = strana == 0 ? -1 : 1;
			Transform t = strane[strana];
			Transform slajder = N(strana == 0 ? "HolderSliderDole" : "HolderSliderGore", t, 0, y, 0.5f).transform;
			for (int i = 0; i < 22; i++)
			{
				// Hand i lies 1.55 units further left, for example hand 3 at x -4.65 on the
				// slider. Vidljiv leaves out hands that are more than a camera half-width plus one
				// unit away from the camera's x.
				GameObject ruka = N("RukaIzbor" + i, slajder, -1.55f * i, 0, 0);
				ruka.AddComponent<Animator>();
				ruka.AddComponent<RukaPozicija>();
				// Hands 0, 1, 5 to 10 and 14 get four colour children, which is 9 hands; every
				// other hand gets one.
				int boja = (i <= 1 || (i >= 5 && i <= 10) || i == 14) ? 4 : 1;
				for (int b = 0; b < boja; b++)
				{
					N("Boja" + b, ruka.transform, 0, 0, 0);
				}
			}
			D(strana == 0 ? "DonjiKolajder" : "GronjiKolajder", t, 0, y, 0, 5.7f, 1.6f);
			D(strana == 0 ? "RukaDugmeDole" : "RukaDugmmeGore", t, 0, y, -1, 1.2f, 1.2f);
			D("StrelicaLevoDugm" + s[strana] + "e", t, -2.3f, y, -1, 0.8f, 0.8f);
			GameObject strelica = D("StrelicaDesnoDugm" + s[strana] + "e", t, 2.3f, y, -1, 0.8f, 0.8f);
			Klipovi(strelica, "strelicaPulse");
			GameObject spreman = D("ReadyDugm" + s[strana] + "e", t, 0, 4.2f * znak, -1, 2, 0.8f);
			if (strana == 0)
			{
				D("BackRukeDugme", t, -2.3f, -4.5f, -1, 0.8f, 0.8f);
			}
			// Both palettes share one spot, and each has four buttons at x -1.5, -0.5, 0.5 and
			// 1.5.
			GameObject[] palete = { N("BojeObicne", t, 0, 1.2f * znak, 0), N("BojeSmajli", t, 0, 1.2f * znak, 0) };
			foreach (GameObject paleta in palete)
			{
				string[] imena = { "Prvo", "Drugo", "Trece", "Cetvrto" };
				for (int b = 0; b < 4; b++)
				{
					D(imena[b] + "Dugm" + s[strana] + "e", paleta.transform, -1.5f + b, 0, -1, 0.8f, 0.8f);
				}
			}
			GameObject maliCeo = N("CheckMaliCeo", t, 0, 1.2f * znak, -1.2f);
			GameObject[] mali = new GameObject[4];
			for (int b = 0; b < 4; b++)
			{
				mali[b] = N("chekMarkMali" + b, maliCeo.transform, -1.5f + b, 0, 0);
			}
			// The order here, slider, green, grey, checkbox, two palettes, small-check row, right
			// arrow, is the one the field assignments below read by index.
			delovi[strana] = new GameObject[] { slajder.gameObject, N("ZelenoReady", spreman.transform, 0, 0, -0.1f), N("SivoReady", spreman.transform, 0, 0, -0.1f), N("ChekBoxRuka", t, 0.6f, y + 0.6f * znak, -1.2f), palete[0], palete[1], maliCeo, strelica };
			// natpisi gets the ready button and then the side for each side, so entries 0 to 3 are
			// lower ready, lower side, upper ready, upper side.
			natpisi.Add(spreman.transform);
			natpisi.Add(t);
			if (strana == 0)
			{
				dole.chekMarkMali = mali;
			}
			else
			{
				gore.chekMarkMali = mali;
			}
		}
		dole.HolderSlider = delovi[0][0].transform;
		dole.ZelenoReady = delovi[0][1];
		dole.SivoReady = delovi[0][2];
		dole.ChekBoxRuka = delovi[0][3];
		dole.BojeObicne = delovi[0][4];
		dole.BojeSmajli = delovi[0][5];
		dole.CheckMaliCeo = delovi[0][6];
		dole.strelicaDesno = delovi[0][7];
		dole.HudCamera = kamera;
		gore.HolderSlider = delovi[1][0].transform;
		gore.ZelenoReady = delovi[1][1];
		gore.SivoReady = delovi[1][2];
		gore.ChekBoxRuka = delovi[1][3];
		gore.BojeObicne = delovi[1][4];
		gore.BojeSmajli = delovi[1][5];
		gore.CheckMaliCeo = delovi[1][6];
		gore.strelicaDesno = delovi[1][7];
		gore.HudCamera = kamera;

		GameObject igra = Neaktivan("GameplayEkran", ekrani.transform, 0, 0, 0);
		igra.AddComponent<gameplayEkran>();
		kontrolaRuku ruke = igra.AddComponent<kontrolaRuku>();
		ruke.Pozadina = N("Pozadina", igra.transform, 0, 0, 2);
		Klipovi(ruke.Pozadina, "Pozadina");
		N("Sto", ruke.Pozadina.transform, 0, 0, 0);
		// Hands at y 2 and -2; the prefix names their clips, for example GR_Napad for the upper
		// hand.
		ruke.rukaGore = Ruka("RukaGore", igra.transform, 2, "GR_");
		ruke.rukaDole = Ruka("RukaDole", igra.transform, -2, "DR_");
		ruke.DugmeGore = N("DugmeGore", igra.transform, 0, 4, 1);
		Klipovi(ruke.DugmeGore, "DugmeGoreNazad");
		ruke.DugmeGore.AddComponent<ZalepiGore>().GlavnaKameran = kamera;
		ruke.DugmeDole = N("DugmeDole", igra.transform, 0, -4, 1);
		Klipovi(ruke.DugmeDole, "DugmeDoleNazad");
		ruke.DugmeDole.AddComponent<ZalepiDole>().GlavnaKameran = kamera;
		// As kontrolaRuku.PodesavanjeDugmica shows them: 0, 1, 2, 6 on the lower button, the rest on
		// the upper; 2, 5, 6, 7 ask to slap, the others to dodge.
		ruke.dugmiciGoreDole = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			ruke.dugmiciGoreDole[i] = N("DugmicGoreDole" + i, (i <= 2 || i == 6 ? ruke.DugmeDole : ruke.DugmeGore).transform, 0, 0, -0.1f);
		}
		// Adds the eight small buttons in the order 2, 5, 0, 1, 6, 7, 3, 4, so natpisi[4] is
		// button 2 and natpisi[11] is button 4; the label anchors below read natpisi[4] to [11] in
		// that order.
		foreach (int i in new int[] { 2, 5, 0, 1, 6, 7, 3, 4 })
		{
			natpisi.Add(ruke.dugmiciGoreDole[i].transform);
		}
		// Penalty rows one unit above and below the centre; see Poeni.
		ruke.negPoenGore = Poeni("NegPoenGore", igra.transform, 1);
		ruke.negPoenDole = Poeni("NegPoenDole", igra.transform, -1);
		ruke.promasajGore = Neaktivan("PromasajGore", igra.transform, 0, 1, 0.5f);
		ruke.promasajDole = Neaktivan("PromasajDole", igra.transform, 0, -1, 0.5f);
		ruke.FreeHitGore = Neaktivan("FreeHitGore", igra.transform, 0, 1.5f, 0.5f);
		ruke.FreeHitDole = Neaktivan("FreeHitDole", igra.transform, 0, -1.5f, 0.5f);
		ruke.KatanacGore = Neaktivan("KatanacGore", igra.transform, 0, 2, 0.5f);
		ruke.KatanacDole = Neaktivan("KatanacDole", igra.transform, 0, -2, 0.5f);
		ruke.shakeKontrola = Neaktivan("ShakeKontrola", igra.transform, 0, 0, 0);
		ruke.shakeKontrola.AddComponent<CameraShake>().camTransform = kamera.transform;
		ruke.pobedeGoretxt = T("PobedeGore", igra.transform, -2.2f, 0.5f, 0.5f);
		ruke.pobedeGoreShadowtxt = T("PobedeGoreSenka", igra.transform, -2.2f, 0.5f, 0.6f);
		ruke.pobedeDoletxt = T("PobedeDole", igra.transform, -2.2f, -0.5f, 0.5f);
		ruke.pobedeDoleShadowtxt = T("PobedeDoleSenka", igra.transform, -2.2f, -0.5f, 0.6f);
		// Only the upper win-count text gets a textLayers, with sortingLayer 3.
		ruke.pobedeGoretxt.gameObject.AddComponent<textLayers>().sortingLayer = 3;
		GameObject pauza = D("PauzaDugme", igra.transform, 2.3f, 0, -1, 0.6f, 0.6f);
		pauza.AddComponent<zalepiDesno>().GlavnaKameran = kamera;
		// The pause button and two half-screen colliders, each 5.7 by 5 at y 2.5 and -2.5, which
		// together cover the table.
		ruke.UgasitiZaKraj = new GameObject[] { pauza, D("GoreKolider", igra.transform, 0, 2.5f, 0, 5.7f, 5), D("DoleKolider", igra.transform, 0, -2.5f, 0, 5.7f, 5) };
		Transform brojGore = N("BrojPobedaGore", igra.transform, 2.2f, 1, 0.5f).transform;
		Transform brojDole = N("BrojPobedaDole", igra.transform, 2.2f, -1, 0.5f).transform;
		// Ten inactive markers per side, stepping 0.2 outward from the centre: up for the upper
		// side, down for the lower. Both sides use the same names, Pobeda0 to Pobeda9.
		for (int i = 0; i < 10; i++)
		{
			Neaktivan("Pobeda" + i, brojGore, 0, 0.2f * i, 0);
			Neaktivan("Pobeda" + i, brojDole, 0, -0.2f * i, 0);
		}
		brojGore.gameObject.AddComponent<BrojPobeda>();
		brojDole.gameObject.AddComponent<BrojPobeda>();
		// Passing true builds the lower winner's screen, with unsuffixed button names; false
		// builds the upper one, with names ending in 1.
		ruke.KrajPobednikDole = Kraj("KrajPobednikDole", igra.transform, true, kamera);
		ruke.KrajPobednikGore = Kraj("KrajPobednikGore", igra.transform, false, kamera);
		// Built after the end screens, so their Escape sees the popup still open in the frame it
		// closes.
		GameObject nemaNet = Neaktivan("NemaNetEkran", igra.transform, 0, 0, 0);
		Pozadina("NemaNetPozadina", nemaNet.transform, -4);
		D("Ok", nemaNet.transform, -1, -1, -4.5f);
		D("Settings", nemaNet.transform, 1, -1, -4.5f);
		nemaNet.AddComponent<NoInternet>();
		// Both end screens share this one popup.
		ruke.KrajPobednikDole.GetComponent<krajEkran>().NemaNetEkran = nemaNet;
		ruke.KrajPobednikGore.GetComponent<krajEkran>().NemaNetEkran = nemaNet;

		GameObject pauzaEkran = Neaktivan("PauzaEkran", ekrani.transform, 0, 0, 0);
		pauseEkran pause = pauzaEkran.AddComponent<pauseEkran>();
		Pozadina("PauzaPozadina", pauzaEkran.transform, -3);
		D("XDugme", pauzaEkran.transform, 2.3f, 4.4f, -3.5f, 0.6f, 0.6f);
		GameObject pMuzika = D("MusicDugme", pauzaEkran.transform, -1, 2, -3.5f);
		GameObject pZvuk = D("SoundDugme", pauzaEkran.transform, 1, 2, -3.5f);
		GameObject nastavi = D("ResumeDugme", pauzaEkran.transform, 0, 0.5f, -3.5f, 3, 0.6f);
		GameObject ispocetka = D("RestartDugme", pauzaEkran.transform, 0, -0.5f, -3.5f, 3, 0.6f);
		GameObject kraj = D("EndDugme", pauzaEkran.transform, 0, -1.5f, -3.5f, 3, 0.6f);
		pause.musicDugmeUkljuceno = N("MusicUkljuceno", pMuzika.transform, 0, -0.5f, -0.1f);
		pause.musicDugmeIskluceno = N("MusicIskljuceno", pMuzika.transform, 0, -0.5f, -0.1f);
		pause.soundDugmeUkljuceno = N("SoundUkljuceno", pZvuk.transform, 0, -0.5f, -0.1f);
		pause.soundDugmeIskluceno = N("SoundIskljuceno", pZvuk.transform, 0, -0.5f, -0.1f);

		GameObject jezici = Neaktivan("PromenaJezikaEkran", ekrani.transform, 0, 0, 0);
		promenaJezikaEkran promena = jezici.AddComponent<promenaJezikaEkran>();
		Pozadina("JezikPozadina", jezici.transform, -3);
		D("XDugme", jezici.transform, 2.3f, 4.4f, -3.5f, 0.6f, 0.6f);
		D("BackDugme", jezici.transform, -2.3f, 4.4f, -3.5f, 0.6f, 0.6f);
		promena.ZastaveHolder = N("ZastaveHolder", jezici.transform, 0, 0, 0);
		zastaveHolder holderZastava = promena.ZastaveHolder.AddComponent<zastaveHolder>();
		string[] oznake = { "EN", "FRA", "ESP", "POR", "ITA", "GER", "RUS", "SRP", "HRV", "ARA", "GRC", "TUR", "TAI", "MAL", "HOL", "DAN", "IND", "VIE", "POL" };
		holderZastava.zastave = new GameObject[oznake.Length];
		for (int i = 0; i < oznake.Length; i++)
		{
			GameObject z = D(oznake[i] + "Dugme", promena.ZastaveHolder.transform, -1.8f + 1.2f * (i % 4), 2.5f - 1.1f * (i / 4), -3.5f, 1, 0.9f);
			Klipovi(z, "dugmeAnimLoop");
			N("Izabrana", z.transform, 0, 0, -0.1f);
			N("Neizabrana", z.transform, 0, 0, -0.1f);
			holderZastava.zastave[i] = z;
		}

		GameObject deli = Neaktivan("ShareContactEkran", ekrani.transform, 0, 0, 0);
		deli.AddComponent<sharecontactekran>();
		Pozadina("SharePozadina", deli.transform, -3);
		D("XDugme", deli.transform, 2.3f, 4.4f, -3.5f, 0.6f, 0.6f);
		D("BackDugme", deli.transform, -2.3f, 4.4f, -3.5f, 0.6f, 0.6f);
		string[] deliImena = { "FaceLikeDugme", "TwitterLikeDugme", "ShareDugme", "MailUsDugme", "RateUsDugme" };
		List<Transform> deliDugmici = new List<Transform>();
		for (int i = 0; i < deliImena.Length; i++)
		{
			deliDugmici.Add(D(deliImena[i], deli.transform, 0, 2 - i, -3.5f, 3, 0.6f).transform);
		}

		GameObject izlaz = Neaktivan("QuitEkran", ekrani.transform, 0, 0, 0);
		izlaz.AddComponent<QuitEkran>();
		Pozadina("QuitPozadina", izlaz.transform, -3);
		GameObject izlazDa = D("Yes", izlaz.transform, -1, -1, -3.5f);
		GameObject izlazNe = D("No", izlaz.transform, 1, -1, -3.5f);

		// The order of the screens in this array is the order kontrolerEkrana receives them in.
		kontroler.ekrani = new GameObject[] { meni, podesavanja, izbor, igra, pauzaEkran, jezici, deli, izlaz };

		GameObject lokalizacija = N("Lokalizacija", null, 0, 0, 0);
		xmlParser parser = lokalizacija.AddComponent<xmlParser>();
		promena.PodesiJezik = parser;
		Fontovi(out parser.ObicanFont, out parser.ObicanFontMaterijal, out parser.taiFont, out parser.taiMaterijal);
		GameObject krajDole = ruke.KrajPobednikDole, krajGore = ruke.KrajPobednikGore;
		// Where each pair of labels (text and shadow) stands, in xmlParser's order of nodes.
		Transform[] mesta = {
			dvaIgraca.transform, kakoSeIgra.transform, viseIgara.transform, podesavanja.transform, muzika.transform,
			zvuk.transform, jezik.transform, deljenje.transform, privatnost.transform, podesavanja.transform,
			nemaNet.transform, jezici.transform, natpisi[0], natpisi[2], natpisi[1], natpisi[3],
			natpisi[4], natpisi[5], natpisi[6], natpisi[7], natpisi[8], natpisi[9], natpisi[10], natpisi[11],
			pauzaEkran.transform, ruke.FreeHitDole.transform, ruke.FreeHitGore.transform, ruke.promasajDole.transform, ruke.promasajGore.transform,
			nastavi.transform, ispocetka.transform, NadjiDete(krajDole, "RematchDugme"), NadjiDete(krajDole, "EndGameDugme"),
			deliDugmici[0], deliDugmici[1], deliDugmici[2], deliDugmici[3], deliDugmici[4],
			settings.musicDugmeIskluceno.transform, settings.musicDugmeUkljuceno.transform, pause.musicDugmeIskluceno.transform, pause.musicDugmeUkljuceno.transform,
			krajDole.transform, krajGore.transform, pause.soundDugmeUkljuceno.transform, pause.soundDugmeIskluceno.transform,
			settings.soundDugmeUkljuceno.transform, settings.soundDugmeIskluceno.transform,
			rate1.transform, rate1.transform, rate2.transform, rateDa.transform, izlazDa.transform, rateNe.transform, izlazNe.transform,
			izlaz.transform, izlaz.transform, kraj.transform, NadjiDete(krajGore, "RematchDugme1"), NadjiDete(krajGore, "EndGameDugme1") };
		// Labels 58..61 and 92..103 stand alone; the others come in pairs.
		List<TextMesh> tekstovi = new List<TextMesh>();
		// mesto moves on once for each pair or single label. That uses all 60 anchors: pairs for
		// labels 0 to 57 take anchors 0 to 28, singles 58 to 61 take 29 to 32, pairs 62 to 91 take
		// 33 to 47, and singles 92 to 103 take 48 to 59. Label 58, for example, lands alone on
		// ResumeDugme.
		int mesto = 0;
		while (tekstovi.Count < 104)
		{
			// Decided from the count before this anchor's labels are added, so a pair never spans
			// into a single's range, because 58 and 92 are both even.
			bool sam = (tekstovi.Count >= 58 && tekstovi.Count <= 61) || tekstovi.Count >= 92;
			Transform r = mesta[mesto++];
			tekstovi.Add(T("Natpis" + tekstovi.Count, r, 0, 0, -0.2f));
			if (!sam)
			{
				// The shadow is offset 0.03 right and 0.03 down and sits 0.05 further along z than
				// its text.
				tekstovi.Add(T("Natpis" + tekstovi.Count, r, 0.03f, -0.03f, -0.15f));
			}
		}
		parser.Tekstovi = tekstovi.ToArray();
	}

	/// <summary>
	/// Looks only at direct children and returns the first with that name, or null when none
	/// matches. The upper end screen's buttons carry the suffix 1, so they are searched for under
	/// that name.
	/// </summary>
	static Transform NadjiDete(GameObject g, string ime)
	{
		for (int i = 0; i < g.transform.childCount; i++)
		{
			if (g.transform.GetChild(i).name == ime)
			{
				return g.transform.GetChild(i);
			}
		}
		return null;
	}

	/// <summary>
	/// A hand at the table: 49 hand images, each with a Renderer and a red overlay as child 0.
	/// </summary>
	static GameObject Ruka(string ime, Transform roditelj, float y, string p)
	{
		// The five clips are named from the prefix, for example DR_Napad through DR_VracaSe1 for
		// the lower hand.
		GameObject ruka = N(ime, roditelj, 0, y, 1);
		Klipovi(ruka, p + "Napad", p + "Odbrana", p + "Kraj", p + "VracaSe", p + "VracaSe1");
		ruka.AddComponent<izborRuke>();
		for (int i = 0; i < 49; i++)
		{
			GameObject slika = N("Ruka" + i, ruka.transform, 0, 0, 0);
			slika.AddComponent<Renderer>();
			// The overlay starts inactive, sitting 0.01 in front of its image.
			N("Crvenilo", slika.transform, 0, 0, -0.01f).SetActive(false);
		}
		return ruka;
	}

	static GameObject Poeni(string ime, Transform roditelj, float y)
	{
		// Three inactive points named Poen1 to Poen3, at local x 0, 0.3 and 0.6 from a group
		// placed at x 1.5.
		GameObject poeni = N(ime, roditelj, 1.5f, y, 0.5f);
		poeni.AddComponent<NegativniPoeni>();
		for (int i = 0; i < 3; i++)
		{
			N("Poen" + (i + 1), poeni.transform, 0.3f * i, 0, 0).SetActive(false);
		}
		return poeni;
	}

	/// <summary>
	/// An end screen; the upper winner's is turned for the upper player and names its two main
	/// buttons with a 1.
	/// </summary>
	static GameObject Kraj(string ime, Transform roditelj, bool ekranDole, Camera kamera)
	{
		GameObject kraj = Neaktivan(ime, roditelj, 0, 0, 0);
		// The sign puts the lower screen's buttons below the centre (y -1.5 and -3) and the upper
		// one's above.
		float znak = ekranDole ? -1 : 1;
		string sufiks = ekranDole ? "" : "1";
		D("KrajEkran", kraj.transform, 0, 0, -2, 5.7f, 10.2f);
		D("RematchDugme" + sufiks, kraj.transform, -1, 1.5f * znak, -2.5f, 1.8f, 0.7f);
		D("EndGameDugme" + sufiks, kraj.transform, 1, 1.5f * znak, -2.5f, 1.8f, 0.7f);
		// All four share buttons sit at one spot; only the two lists below order them differently.
		Transform face = D("ShareFaceDugme", kraj.transform, 0, 3 * znak, -2.5f, 0.8f, 0.8f).transform;
		Transform twitter = D("ShareTwitterDugme", kraj.transform, 0, 3 * znak, -2.5f, 0.8f, 0.8f).transform;
		Transform instagram = D("ShareInstagramDugme", kraj.transform, 0, 3 * znak, -2.5f, 0.8f, 0.8f).transform;
		Transform podrazumevano = D("ShareDefaultDugme", kraj.transform, 0, 3 * znak, -2.5f, 0.8f, 0.8f).transform;
		krajEkran k = kraj.AddComponent<krajEkran>();
		k.dugmiciDole = new Transform[] { face, twitter, instagram, podrazumevano };
		// The same four transforms in a different order: the lower list is face, twitter,
		// instagram, default, and the upper is instagram, twitter, face, default.
		k.dugmiciGore = new Transform[] { instagram, twitter, face, podrazumevano };
		k.HudCamera = kamera;
		k.EkranDole = ekranDole;
		return kraj;
	}

	static void Tutorijal()
	{
		// Builds the tutorial scene: six full-screen panels, a skip button, two hands and the
		// texts its component reads.
		Camera kamera = Kamera("Main Camera", null, 0, 5);
		kamera.gameObject.tag = "MainCamera";
		GameObject koren = N("Tutorijal", null, 0, 0, 0);
		Tutorijal tutorijal = koren.AddComponent<Tutorijal>();
		tutorijal.Tutorijali = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			tutorijal.Tutorijali[i] = D("Tutorijal" + (i + 1), koren.transform, 0, 0, 0, 5.7f, 10.2f);
			// Each panel gets D's full-screen collider and clip and is then deactivated, so the
			// Tutorijal component decides which one shows.
			tutorijal.Tutorijali[i].SetActive(false);
		}
		GameObject preskoci = D("Skip", koren.transform, 2.2f, 4.4f, -1, 1, 0.6f);
		tutorijal.shake = Neaktivan("Shake", koren.transform, 0, 0, 0);
		tutorijal.shake.AddComponent<CameraShake2>().camTransform = kamera.transform;
		tutorijal.katanacGore = Neaktivan("KatanacGore", koren.transform, 0, 2, 0.5f);
		tutorijal.negPoenGore = Poeni("NegPoenGore", koren.transform, 1);
		tutorijal.rukaGore = N("RukaGore", koren.transform, 0, 2, 1);
		Klipovi(tutorijal.rukaGore, "GR_Odbrana", "GR_VracaSe");
		tutorijal.rukaDole = N("RukaDole", koren.transform, 0, -2, 1);
		Klipovi(tutorijal.rukaDole, "DR_Napad");
		tutorijal.pobedeGoretxt = T("PobedeGore", koren.transform, -2.2f, 0.5f, 0.5f);
		tutorijal.pobedeGoreShadowtxt = T("PobedeGoreSenka", koren.transform, -2.2f, 0.5f, 0.6f);
		tutorijal.pobedeDoletxt = T("PobedeDole", koren.transform, -2.2f, -0.5f, 0.5f);
		tutorijal.pobedeDoleShadowtxt = T("PobedeDoleSenka", koren.transform, -2.2f, -0.5f, 0.6f);

		xmlParser1 parser = N("Lokalizacija", null, 0, 0, 0).AddComponent<xmlParser1>();
		Fontovi(out parser.ObicanFont, out parser.ObicanFontMaterijal, out parser.taiFont, out parser.taiMaterijal);
		Transform[] mesta = { tutorijal.Tutorijali[0].transform, tutorijal.Tutorijali[1].transform, tutorijal.Tutorijali[2].transform, tutorijal.Tutorijali[3].transform, tutorijal.Tutorijali[4].transform, tutorijal.Tutorijali[5].transform, tutorijal.rukaGore.transform, tutorijal.rukaDole.transform, preskoci.transform };
		parser.Tekstovi = new TextMesh[18];
		for (int i = 0; i < 18; i++)
		{
			// Two labels per anchor: label i goes on mesta[i / 2], with odd labels shifted 0.03
			// along x. Label 13, for example, goes on the upper hand at x 0.03, and labels 16 and
			// 17 go on the skip button. Unlike scene 1, both labels stay at z -0.2.
			parser.Tekstovi[i] = T("Natpis" + i, mesta[i / 2], 0.03f * (i % 2), 0, -0.2f);
		}
	}
}
