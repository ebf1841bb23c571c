/*
 * Links Unity with the current Android activity. Most methods call a named Java method through an
 * AndroidJavaClass/AndroidJavaObject pair that is disposed after each call. The string-parameter
 * methods turn their arguments into static flags or PlayerPrefs keys. PodesiJezikIzEklipsa stores
 * the first language it is given, shows the loaders and runs PodesiNaPocetku. That method counts
 * sessions, seeds the sound prefs and sends the network and installed-app requests. Reklame and
 * PrikaziOstaleReklame share a 30-second gate on vremePrikazaZadnjeReklame, and only
 * PrikazanaReklama updates that time.
 */
using UnityEngine;
using System.Collections;



public  class Komunikacija : MonoBehaviour {

    /// <summary>
    /// PodesiNaPocetku sets this flag on every run, true only in the session whose counter reaches
    /// 4.
    /// </summary>
    public static bool NePaliReklameNaUlazu = false;

    public static bool Chartboost = false;
    /// <summary>
    /// Stays false until ProverioInternet first runs.
    /// </summary>
    public static bool ImaNet;
    bool poceoUcitavanjeScene;

    bool testModCalroRa = false;


    public GameObject LoaderCeo;
    public GameObject LoaderDeo;
    public GameObject Dugme;

    public GameObject nativeInterstitial;

    /// <summary>
    /// Starts at -600 so the 30-second gate is open from launch: at t = 5 the gap is 605.
    /// </summary>
    float vremePrikazaZadnjeReklame = -600;

    void Awake()
    {
        // Keeps this object and its callbacks alive through the Application.LoadLevel(1) call in
        // UcitajScenu.
        DontDestroyOnLoad(this.gameObject);

    

    }
    // Use this for initialization
    void Start()
    {

        // Wipes every saved pref, including "sesija", "prviPut" and "jezik", so the setup below
        // runs as a first launch.
        if (testModCalroRa == true)
        {
            PlayerPrefs.DeleteAll();
           
        }

        // Keeps the screen from dimming while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The using blocks release the Java references right after the call; every bridge method
        // below repeats this pattern.
        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("UpaljenUnity");
            }
        }

    }




    void PodesiNaPocetku()
    {

        // Reads 0 when no session has been stored yet.
        int broj = PlayerPrefs.GetInt("sesija");



        int brojPrekoNoci = broj + 1;
        // The first five runs store 1 to 5. From the sixth run on, the stored 5 gives 6, which is
        // never saved, so this branch is taken only on the fourth run.
        if (brojPrekoNoci == 4)
        {
            NePaliReklameNaUlazu = true;
        }
        else
        {
            NePaliReklameNaUlazu = false;
        }



        if (brojPrekoNoci < 6)
        {
            PlayerPrefs.SetInt("sesija", brojPrekoNoci);

        }



          // Only the presence of "prviPut" is checked, so music and sound are switched on to
          // "ukljucena" just once, the value that TurnOnSound and kontrolaZvuka test.
          if (!PlayerPrefs.HasKey("prviPut"))
          { 
            PlayerPrefs.SetString("prviPut", "sasa");
            PlayerPrefs.SetString("muzika", "ukljucena");
            PlayerPrefs.SetString("zvuk", "ukljucena");
          }
          else
          {
          }
          
        




        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("BrisiSveNotifikacije");
            }
        }

        FlurryDogadjaj("Usao u Igru");
        ProveriInternet();
          PodesiShopInstalirane();

    }
    
    public void ProveriReklame()
    {
    }


    /// <summary>
    /// Swaps the partial loader for the button; UpaliIgruKlikNadugme then starts the scene load.
    /// </summary>
    public void UpaliTapToContinue(string arg)
    {

        LoaderDeo.SetActive(false);
        Dugme.SetActive(true);
    }
    public void UpaliIgruKlikNadugme()
    {
        // The coroutine is started by name, so renaming UcitajScenu breaks this call without a
        // compile error.
        StartCoroutine("UcitajScenu");
    }

    public void PodesiJezikIzEklipsa(string jezik)
    {

        poceoUcitavanjeScene = true;

        LoaderCeo.SetActive(true);
        LoaderDeo.SetActive(true);

        Debug.Log("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** " + jezik);
        // An existing "jezik" is never overwritten, so the first stored language keeps priority
        // over later ones.
        if (!PlayerPrefs.HasKey("jezik"))
        {
            PlayerPrefs.SetString("jezik", jezik);
        }

        PodesiNaPocetku();
    }
    IEnumerator UcitajScenu()
    {

        Dugme.SetActive(false);
        // This request passes through the 30-second gate and may be skipped; the scene still loads
        // after 0.2 seconds.
        Reklame("ulaz");


        yield return new WaitForSeconds(.2f);

            // Loads build index 1, and this object survives because of DontDestroyOnLoad in Awake.
            Application.LoadLevel(1);

    }

    IEnumerator ReklameUlaz()
    {

        Reklame("ulaz");

        yield return new WaitForSeconds(.1f);

    }

    public void PrikazanaReklama(string pom)
    {
        // Uses realtime rather than scaled time, so a changed timeScale does not stretch the
        // 30-second gap.
        vremePrikazaZadnjeReklame = Time.realtimeSinceStartup;
    }

    public void Reklame(string arg)
    {

        // Example: an ad recorded at t = 100 blocks calls until t = 130. This method never updates
        // the time itself.
        if (Time.realtimeSinceStartup - vremePrikazaZadnjeReklame < 30)
        {
            Debug.Log("Nije proslo 30 sekundi od prethodne reklame");
            return;
        }
       

        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("PrikaziChartboostReklamu", new object[] { arg });
            }
        }
    }

    public void PrikaziOstaleReklame(string arg)
    {
        if (Time.realtimeSinceStartup - vremePrikazaZadnjeReklame < 30)
        {
            Debug.Log("Nije proslo 30 sekundi od prethodne reklame");
            return;
        }



        // A ready native ad is shown inside Unity and its time is recorded at once; otherwise the
        // request goes to the activity and nothing is recorded here.
        if (NativeInterstitialLoaded())
        {
            PrikazanaReklama(string.Empty);
            nativeInterstitial.SetActive(true);
        }
        else
        {
            using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    activity.Call("PrikaziOstaleReklame", new object[] { arg });
                }
            }
        }
    }

    bool NativeInterstitialLoaded()
    {
        // All five conditions must hold. && short-circuits, so ReturnBigImage is called only after
        // the static fields pass.
        if (!string.IsNullOrEmpty(AdMobNativeAd.adtitle) && !string.IsNullOrEmpty(AdMobNativeAd.adCalltoAction) && !string.IsNullOrEmpty(AdMobNativeAd.adDescription) && AdMobNativeAd.hasNativeAdLoaded && (AdMobNativeAd._instanca.ReturnBigImage() != null))
        {
            return true;
        }

        return false;
    }

    public void RazneFunkcije(string arg)
    {
        Debug.Log(" Za eklipse iz Unitija " + arg);
        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("RazneFunkcije1", new object[] { arg });
            }
        }
    }

    public void ChartboostSklonjen(string a)
    {
        // ChartboostPrikazan sets the same static flag back to true.
        Chartboost = false;
    }

    public void ChartboostPrikazan(string a)
    {
        Chartboost = true;
    }


    public void SkloniChartboost()
    {

        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("SkloniChartboost", new object[] { "sadas" });
            }
        }
    }

    public void PodesiShopInstalirane()
    {

        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ProveriInstaliraneAplikacije", new object[] { "sadas" });
            }
        }
    }

    public void PodesavamAkoNemaInstalirane(string arg)
    {
        // These are exact, case-sensitive matches; any other name changes nothing.
        if (arg == "Facebook")
        {
            PlayerPrefs.DeleteKey("ImaFacebook");

        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.DeleteKey("ImaTwitter");
        }
        else if (arg == "Instagram")
        {
            PlayerPrefs.DeleteKey("ImaInstagram");
        }
    }
    public void PodesavamAkoImaInstalirane(string arg)
    {
        if (arg == "Facebook")
        {
            // Sets the key that PodesavamAkoNemaInstalirane deletes for the same name.
            PlayerPrefs.SetString("ImaFacebook", "sadsad");

        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.SetString("ImaTwitter", "sadsad");
        }
        else if (arg == "Instagram")
        {
            PlayerPrefs.SetString("ImaInstagram", "sadsad");
        }
    }

    public void FaceBookShareSlike()
    {


        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("FaceBookShareSlike");
            }
        }

        FlurryDogadjaj("KrajEkran: FaceBookShareSlike");
    }


    public void TwitterShareSlike()
    {
        
        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Sends the stored language, or "Engleski" when none is saved; the Facebook and
                // Instagram share calls send no argument.
                activity.Call("TwitterShareSlike", new object[] { PlayerPrefs.GetString("jezik", "Engleski") });
            }
        }

        FlurryDogadjaj("KrajEkran: TwitterShareSlike");
    }

    public void InstagramShareSlike()
    {


        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("InstagramShareSlike");
            }
        }

        FlurryDogadjaj("KrajEkran: InstagramShareSlike");
    }
    public void DefaultShareSlike()
    {

        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("DefaultShareSlike", new object[] { PlayerPrefs.GetString("jezik", "Engleski") });
            }
        }

        FlurryDogadjaj("KrajEkran: DefaultShareSlike");
    }


    /// <summary>
    /// The share methods and the session setup each send a plain text event through here.
    /// </summary>
    public void FlurryDogadjaj(string dog)
    {

        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("FlurryLog", new object[] {dog });
            }
        }
    }

    public void ProveriInternet()
    {
        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("ProveriNet", new object[] { "sss" });
            }
        }

    }

    public void ProverioInternet(string arg)
    {


        // Only the exact string "ima" sets the flag; any other value, including null, clears it.
        if (arg == "ima") {
            ImaNet = true;
        
        }else{
            ImaNet = false;
        }
    }

    public void OtvoriSetings()
    {
        using (AndroidJavaClass klasa = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = klasa.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("OtvoriSettings", new object[] { "sss" });
            }
        }
    }

    void OnApplicationPause(bool arg)
    {

        if (arg == true)
        {
            
            

        }

        // On resume, connectivity and installed apps are checked again, since either may have
        // changed while the app was paused.
        if (arg == false)
        {

            ProveriInternet();
            PodesiShopInstalirane();

           
        }
    
    }

    public void TurnOffSound(string arg)
    {
        // Mutes everything through the global listener and leaves each AudioSource's own volume
        // untouched.
        AudioListener.volume = 0;
    }

    public void TurnOnSound(string arg)
    {

        // Volume comes back if music or sound is on.
        if (PlayerPrefs.GetString("muzika") == "ukljucena" || PlayerPrefs.GetString("zvuk") == "ukljucena")
        {

            // Restores full volume; when both prefs are off, the mute stays.
            AudioListener.volume = 1;

        
        }
    }
}
