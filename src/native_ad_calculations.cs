/*
 * Drives the on-screen native ad dialog. Enabling it mutes sound, logs an event, sets
 * Komunikacija.Chartboost to block other raycasts, fills the UI from AdMobNativeAd and registers
 * the UI objects with the ad. If registration fails, the dialog closes at once; otherwise the game
 * pauses 0.1 s later. A tap on the ad, or Escape, restarts time, requests a new ad and deactivates
 * the dialog. OnDisable then restores time, the flag and the sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using GoogleMobileAds.Api;

public class native_ad_calculations : MonoBehaviour {

	public bool nativeDialog;
	public RectTransform canvasRect;

	private float screenMaxHeight = 0f;

	public RawImage native_ad_largeImage_source;
	public RawImage native_ad_largeImage;
	public Image native_ad_logoImage;
	public RectTransform native_ad_contentWrapper;
	public Text native_ad_headline;
	public Text native_ad_description;
	public Text native_ad_callToAction;
	public GameObject ctaButton, iconButton, adChoiceButton;
	public Camera NativeAdCamera;

	// Use this for initialization
	void Start () {
	}

	private string rez2dKamera; 

	void OnEnable(){

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().TurnOffSound ("sss");
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().FlurryDogadjaj ("prikazan_native");
		}
		// While true, the Physics wrapper reports no hits to other scripts; this class calls
		// UnityEngine.Physics directly, so its own taps still work.
		Komunikacija.Chartboost = true; // Da blokira unity pauzu na nativead prikaz

		PodesiNativeAd();

		// Registration fails until AdMobNativeAd has processed an ad; deactivating here also runs
		// OnDisable.
		if(!AdMobNativeAd._instanca.RegisterAdMobButton(ctaButton, iconButton, adChoiceButton, native_ad_largeImage.gameObject, native_ad_description.gameObject, native_ad_headline.gameObject)){
			Time.timeScale = 1;
			gameObject.SetActive(false);
		}
		else
		{
			if (AdMobNativeAd._instanca.ReturnIconImage () != null) {
				// The icon is clickable only when an icon texture exists.
				iconButton.GetComponent<BoxCollider>().enabled = true;
			} else {
				iconButton.GetComponent<BoxCollider>().enabled = false;
			}
			CancelInvoke ("PodesiTimeSkale");
			// Cancelling first keeps a single pending pause when the dialog is enabled again.
			Invoke ("PodesiTimeSkale", 0.1f);
		}

	}

	void PodesiTimeSkale()
	{
		// At zero, scaled-time Invoke and WaitForSeconds stop, which is why every closing path
		// sets the scale back to 1 first.
		Time.timeScale = 0;
	}

	void OnDisable(){
		Time.timeScale = 1;
		Komunikacija.Chartboost = false;
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().TurnOnSound ("sss");
		}
	}

	void Update () {
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Time must run again before the coroutine starts, because WaitForSeconds never
			// elapses at timeScale 0, and the pending pause must not stop it again.
			CancelInvoke ("PodesiTimeSkale");
			Time.timeScale = 1;

			StartCoroutine ("UgasiNativeNaBackDugme");
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
		} else if (Input.GetMouseButtonUp (0)) {
			string rez2dKamera2 = RaycastFunct2DCamera (Input.mousePosition);

			// A tap counts only when press and release hit the same collider name; both name
			// groups open the ad.
			if (rez2dKamera == rez2dKamera2) {
				if (rez2dKamera2 == "ctaButton" || rez2dKamera2 == "nativeAd_LargeImage") {
					// Time must run for the one-second Invoke in OtvoriNativeAD to fire.
					Time.timeScale = 1;
					OtvoriNativeAD (string.Empty);
				} else if (rez2dKamera2 == "nativeAd_icon" || rez2dKamera2 == "nativeAd_headline" || rez2dKamera2 == "nativeAd_description") {
					Time.timeScale = 1;
					OtvoriNativeAD (string.Empty);
				}

			}
		}
	}
	
	IEnumerator UgasiNativeNaBackDugme(){
		yield return new WaitForSeconds (0.1f);
		SkloniNativeAD ("sss");
	}

	void PodesiNativeAd () {

		// The texts are the static copies AdMobNativeAd filled during its last processed load.
		native_ad_headline.text = AdMobNativeAd.adtitle;
		native_ad_callToAction.text = AdMobNativeAd.adCalltoAction;
		native_ad_description.text = AdMobNativeAd.adDescription;

		Texture2D ikona = AdMobNativeAd._instanca.ReturnIconImage();
		if(ikona != null){
			native_ad_logoImage.gameObject.SetActive(true);
			// The sprite covers the whole texture with a centered pivot.
			native_ad_logoImage.sprite = Sprite.Create(ikona, new Rect(0.0f, 0.0f, ikona.width, ikona.height), new Vector2(0.5f, 0.5f));
		}
		else{
			native_ad_logoImage.gameObject.SetActive(false);
		}
		Texture2D slika = AdMobNativeAd._instanca.ReturnBigImage();
		// Without a new image, the textures from the previous ad stay in place.
		if (slika != null) {
			native_ad_largeImage_source.texture = slika;
			native_ad_largeImage.texture = slika;
		}
		// Layout runs 0.1 s later and reads its aspect ratio from the source image's mainTexture.
		Invoke ("setNativeAdBounds", 0.1f);
	}
	
	void setNativeAdBounds () {

		if (nativeDialog) {
			screenMaxHeight = 500f;
			// Example: a 1200×628 texture gives a ratio of about 1.911; on a canvas 1080 wide the
			// height is about 565, which the 500 cap reduces to 500.
			float ratio = (float)native_ad_largeImage_source.mainTexture.width / native_ad_largeImage_source.mainTexture.height;

			// calculate height of native ad image for full width
			float imageHeight = canvasRect.rect.width/ratio;

			Debug.Log ("Native Ad Large Image Height: " + imageHeight);
			
			if (imageHeight > screenMaxHeight) {
				imageHeight = screenMaxHeight;
				Debug.Log ("Veca slika od ocekivane: " + imageHeight);
			}

			// resize native ad image based on screen width and corresponding height
			native_ad_largeImage.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0f, imageHeight);

			// The image is inset by 20 units from each horizontal anchor edge.
			native_ad_largeImage.GetComponent<RectTransform> ().offsetMax = new Vector2 (-20f, native_ad_largeImage.GetComponent<RectTransform> ().offsetMax.y);
			native_ad_largeImage.GetComponent<RectTransform> ().offsetMin = new Vector2 (20f, native_ad_largeImage.GetComponent<RectTransform> ().offsetMin.y);


			native_ad_headline.GetComponent<RectTransform> ().sizeDelta = new Vector2 (canvasRect.rect.width - 60f, native_ad_headline.GetComponent<RectTransform> ().sizeDelta.y);
			// The content wrapper's top edge moves down by the image height, so the texts sit
			// below the image.
			native_ad_contentWrapper.offsetMax = new Vector2 (0, -imageHeight);
		} else 
		{
			// The height cap is 40% of the canvas height; for example, a canvas 1920 tall gives
			// 768.
			screenMaxHeight = canvasRect.rect.height * 40f / 100f;
			Debug.Log ("Screen Max Height: " + screenMaxHeight);
			float ratio = (float)native_ad_largeImage_source.mainTexture.width / native_ad_largeImage_source.mainTexture.height;

			// calculate height of native ad image for full width

			float imageHeight = 0f;
			float width = 0f;

			// A landscape image fills the canvas width. If that makes it too tall, the height is
			// capped and the width shrinks to keep the ratio. For example, 1200×628 on a canvas
			// 1080 wide gives 565 < 768, so the image is 1080×565.
			if (native_ad_largeImage_source.mainTexture.height < native_ad_largeImage_source.mainTexture.width) {
				imageHeight = canvasRect.rect.width / ratio;
				width = canvasRect.rect.width;
				if (imageHeight > screenMaxHeight) {
					imageHeight = screenMaxHeight;
					width = imageHeight * ratio;
					Debug.Log ("Veca slika od ocekivane: " + imageHeight);
				}
				Debug.Log ("Native Ad Large Landscape: " + imageHeight);
			} else {
				// A portrait or square image starts at its native pixel height. For example,
				// 600×800 has a ratio of 0.75; capped at 768, it becomes 576×768.
				imageHeight = native_ad_largeImage_source.mainTexture.height;
				width = imageHeight * ratio; // width izracunat na osnovu odnosa
				if (imageHeight > screenMaxHeight) {
					imageHeight = screenMaxHeight;
					width = imageHeight * ratio;
					Debug.Log ("Veca slika od ocekivane: " + imageHeight);
				}
				Debug.Log ("Native Ad Large Portrait: " + imageHeight);
			}


			// resize native ad image based on screen width and corresponding height
			native_ad_largeImage.GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, imageHeight);

			native_ad_headline.GetComponent<RectTransform> ().sizeDelta = new Vector2 (canvasRect.rect.width - 60f, native_ad_headline.GetComponent<RectTransform> ().sizeDelta.y);
			native_ad_contentWrapper.offsetMax = new Vector2 (0, -imageHeight);


			// The collider is 100 units shorter than the image and sits below its top 100 units.
			// For h = 565, the size is 465 and the center is −332.5, so it spans local y −100 to
			// −565.
			float visinaKolajdera = imageHeight - 100;
			float BoxColY = visinaKolajdera / 2f + 100f;
			native_ad_largeImage.GetComponent<BoxCollider> ().size = new Vector3 (width, visinaKolajdera, 1);
			native_ad_largeImage.GetComponent<BoxCollider> ().center = new Vector3 (0, -BoxColY, 0);
		}
	}

	public void OtvoriNativeAD(string arg){
        // The dialog closes one second after the tap, and a fresh ad is then requested. A pause
        // still pending from the opening would stop that time.
        CancelInvoke("PodesiTimeSkale");
        Invoke("OtvorenNativeAd", 1f);
	}

    void OtvorenNativeAd()
    {
        Debug.Log("OtvorenNativeAd NI");
		// The new request clears AdMobNativeAd's flags, so the dialog cannot register again until
		// a fresh ad is processed.
		AdMobNativeAd._instanca.UcitajPonovoNativeAd();
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().FlurryDogadjaj ("otvoren_native");
		}
		// The guard skips deactivation when the dialog has already been closed.
		if (gameObject.activeInHierarchy) {
		    gameObject.SetActive (false);
		}
			
    }

	public void OtvoriAdChoice(string arg){
		Debug.Log("OtvoriAdChoice Native");
	}

	public void SkloniNativeAD(string arg){
		// Time is restored before the 0.1 s Invoke, which would not fire at scale zero.
		Time.timeScale = 1;
		Debug.Log("Skloni native ad NI");
		AdMobNativeAd._instanca.UcitajPonovoNativeAd();
		Invoke("ZatvoriEkran", 0.1f);
	}

	void ZatvoriEkran()
	{
		if (gameObject.activeInHierarchy) {
		    gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Calls UnityEngine.Physics directly, bypassing the block this dialog sets, within a range of
	/// 30 units.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		var ray = NativeAdCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (UnityEngine.Physics.Raycast(ray, out hit, 30)) 
		{
			return hit.transform.name;
		}
		else{
			return string.Empty;
		}
	}
	
}
