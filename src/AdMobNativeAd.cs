/*
 * Loads one Google Mobile Ads unified native ad and hands its images and texts to other scripts,
 * both through the shared _instanca and through static fields. The load callback only stores the
 * ad and raises a flag. The next Update then reads the icon, the image textures and the three
 * texts, and sets the fully-loaded flag that RegisterAdMobButton requires. A failed load is
 * retried every three seconds until one succeeds. UcitajPonovoNativeAd clears every flag and
 * requests a new ad one second later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdMobNativeAd : MonoBehaviour
{

	private UnifiedNativeAd nativeAd;
	private bool unifiedNativeAdLoaded;
	private bool unifiedNativeAdFullyLoaded;
	private List<Texture2D> textures;
	private Texture2D icon;
	/// <summary>
	/// Assigned in the constructor, so it refers to the most recently constructed instance; other
	/// scripts call through it.
	/// </summary>
	public static AdMobNativeAd _instanca;
	private AdLoader adLoader;

	public static string adtitle = string.Empty, adCalltoAction = string.Empty, adDescription = string.Empty;
	public static bool hasNativeAdLoaded = false;

	public AdMobNativeAd ()
	{
		_instanca = this;
	}

	void Start ()
	{
		
		// The object survives scene loads, so a loaded ad and its pending retries persist across
		// scenes.
		DontDestroyOnLoad (this.gameObject);

		InitAdMob ();

	}

	void InitAdMob ()
	{
		Debug.Log ("InitAdMobNativeAd: ");

		unifiedNativeAdLoaded = false;
		unifiedNativeAdFullyLoaded = false;

		string adId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
		
		// The SDK is initialized before the first request is sent.
		MobileAds.Initialize (adId);
		RequestNativeAd ();

	}

	public void UcitajPonovoNativeAd(){
		// Invoke runs on scaled time, so this reload only fires while Time.timeScale is above
		// zero.
		Invoke ("ZakasaniPaUcitajPonovo", 1);
	}

	void ZakasaniPaUcitajPonovo(){
		Debug.Log ("ZakasaniPaUcitajPonovo Nativead");
		// Clearing all three flags makes RegisterAdMobButton return false and hasNativeAdLoaded
		// report no ad until the new ad has passed through Update.
		unifiedNativeAdLoaded = false;
		unifiedNativeAdFullyLoaded = false;
		hasNativeAdLoaded = false;
		RequestNativeAd ();
	}


	void RequestNativeAd ()
	{

		// The previous ad is destroyed before it is replaced; the field keeps pointing at it until
		// the next load succeeds.
		if (nativeAd != null) {
			nativeAd.Destroy ();
		}

		string googleNativeAdId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

		// Each request builds a fresh loader, and the handlers below are attached to that new
		// loader.
		adLoader = new AdLoader.Builder (googleNativeAdId)
			.ForUnifiedNativeAd ()
			.Build ();
		Debug.Log ("KOMUNIKACIJA AWAKE RequestNativeAd");
		// Register to receive notifications for loaded unified native ads.
		adLoader.OnUnifiedNativeAdLoaded += HandleUnifiedNativeAdLoaded;
		// Register to receive notifications for non-lethal problems with loading ads.
		adLoader.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		// Send a request without required assets to the AdLoader.
		adLoader.LoadAd (new AdRequest.Builder ().Build ());

	}

	void HandleOnAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log ("Nativead HandleOnAdFailedToLoad: " + args.Message);
		unifiedNativeAdLoaded = false;
		unifiedNativeAdFullyLoaded = false;
		hasNativeAdLoaded = false;

		// Cancelling first leaves at most one pending retry, so repeated failures retry every 3
		// seconds without piling up calls.
		CancelInvoke ("RequestNativeAd");
		Invoke ("RequestNativeAd", 3);

	}

	void HandleUnifiedNativeAdLoaded (object sender, UnifiedNativeAdEventArgs e)
	{
		Debug.Log ("Nativead HandleUnifiedNativeAdLoaded " + e.nativeAd.GetHeadlineText ());
		nativeAd = e.nativeAd;
		unifiedNativeAdLoaded = true;
		// A success cancels any retry still pending from an earlier failure.
		CancelInvoke ("RequestNativeAd");
	}



	/// <summary>
	/// Returns false when Update has not yet processed the ad, or at the first registration the SDK
	/// rejects; registrations made before that failure stay in place. The image list holds only
	/// bigImage.
	/// </summary>
	public bool RegisterAdMobButton (GameObject cta, GameObject iconButton, GameObject adChoice, GameObject bigImage, GameObject body, GameObject headLine)
	{
			Debug.Log ("RegistrujObjekteZaKLik unity nativead: " + cta + " : " + iconButton + " : " + adChoice);
			if (unifiedNativeAdFullyLoaded) {
				if (!nativeAd.RegisterCallToActionGameObject (cta)) {
					Debug.Log ("Nije registrovao call to action nativead");
					return false;
				}
				if (!nativeAd.RegisterIconImageGameObject (iconButton)) {
					Debug.Log ("Nije registrovao icon button nativead");
					return false;
				}
				if (!nativeAd.RegisterAdChoicesLogoGameObject (adChoice)) {
					Debug.Log ("Nije registrovao ad choice button nativead");
					return false;
				}

				List<GameObject> lst = new List<GameObject> ();
				lst.Add (bigImage);
				nativeAd.RegisterImageGameObjects (lst);

				if (!nativeAd.RegisterBodyTextGameObject (body)) {
					Debug.Log ("Nije registrovao body text nativead");
					return false;
				}

				if (!nativeAd.RegisterHeadlineTextGameObject (headLine)) {
					Debug.Log ("Nije registrovao headline text nativead");
					return false;
				}

				return true;
			}
			else {
				return false;
			}
	}

	public void UnRegistrujObjekte(){
	}

	/// <summary>
	/// Returns the first image texture, or null when the textures are missing or the list is empty.
	/// </summary>
	public Texture2D ReturnBigImage ()
	{
		if (textures != null && textures.Count > 0) {
			return textures [0];
		} else {
			return null;
		}
	}

	public Texture2D ReturnIconImage ()
	{
		if (icon != null) {
			return icon;
		} else {
			return null;
		}
	}

	void Update ()
	{
		// The flag is cleared immediately, so this block runs once per loaded ad.
		if (unifiedNativeAdLoaded) {
			Debug.Log ("UCITAN Native OGLAS UPDATE");
			unifiedNativeAdLoaded = false;
			// A getter that throws is treated as an absent asset and stored as null.
			try {
				icon = nativeAd.GetIconTexture ();
			} catch (Exception) {
				icon = null;
			}
			try {
				textures = nativeAd.GetImageTextures ();
			} catch (Exception) {
				textures = null;
			}

			adtitle = nativeAd.GetHeadlineText ();
			adCalltoAction = nativeAd.GetCallToActionText ();
			adDescription = nativeAd.GetBodyText ();

			unifiedNativeAdFullyLoaded = true;
			// The public static copy lets other scripts check readiness without the instance.
			hasNativeAdLoaded = unifiedNativeAdFullyLoaded;

		}
	}
}
