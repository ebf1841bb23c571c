/*
 * Runs the quit-confirmation screen. While it is enabled it sets
 * kontrolerEkrana.aktivnidodatniEkrani, which the main menu checks so it ignores its own back key
 * and taps. Back or "No" returns to screen 1 through UpaliEkran1, which hides every screen first.
 * "Yes" schedules a localized Android notification and then quits.
 */
using UnityEngine;

public class QuitEkran : MonoBehaviour {

	//Promenljive
	string rez;

	Komunikacija kom;

	//Zvuci
	kontrolaZvuka holderZvuci;

	//Mainthreaded funkcije

	void Start () {

		holderZvuci = GameObject.FindGameObjectWithTag ("zvuci").GetComponent<kontrolaZvuka> ();
		kom = GameObject.FindGameObjectWithTag ("komunikacija").GetComponent<Komunikacija>();
		
	}

	void OnEnable () {

		kontrolerEkrana.aktivnidodatniEkrani = true;

	}
	
	void OnDisable () {

		kontrolerEkrana.aktivnidodatniEkrani = false;

	}

	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)) 
		{

			if(Komunikacija.Chartboost)
			{
				kom.SkloniChartboost();
			}
			else
			{

				transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran1(1);

			}
			
		}

		if(Input.GetMouseButtonDown(0))
		{
		
			rez = RaycastFunct (Input.mousePosition);

			if (rez != string.Empty) 
			{

			}

		}
		else if(Input.GetMouseButtonUp(0) && (rez != string.Empty))
		{
		
			string rezz = RaycastFunct (Input.mousePosition);
			
			if(rez == rezz)
			{
				
				if(rezz == "No"){
					
					holderZvuci.PustiZvuk(0);

					transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran1(1);
					
				}
				else if (rezz == "Yes")
				{

					Debug.Log("Izlazim iz igre");
					holderZvuci.PustiZvuk(0);

					ZakaziNotifikaciju();

					Application.Quit();
					
				}
				
			}
						
		}

	}

	void ZakaziNotifikaciju()
	{
		string lokalizacija;

		string jezik = PlayerPrefs.GetString ("jezik");
		
		TextAsset readTextXml = (TextAsset)Resources.Load("Lokalizacija/" + jezik); 
		System.Xml.XmlDocument xmlFajl = new System.Xml.XmlDocument();  
		// With no resolver, external resources referenced by the XML are not fetched while
		// parsing.
		xmlFajl.XmlResolver = null;
		xmlFajl.LoadXml(readTextXml.ToString());
		System.Xml.XmlNode xmlCvor = xmlFajl.FirstChild;
		
		
		// Random.Range with int arguments excludes the upper bound, so rezzz is 0, 1 or 2 with
		// equal chance. A 1 picks child 52, a 2 picks child 53 and a 0 picks child 54 of the
		// document's first child.
		int rezzz = Random.Range (0, 3);

		if (rezzz == 1) 
		{
			lokalizacija = xmlCvor.ChildNodes [52].InnerText;
		} 
		else if (rezzz == 2) 
		{
			lokalizacija = xmlCvor.ChildNodes [53].InnerText;
		} 
		else 
		{
			lokalizacija = xmlCvor.ChildNodes [54].InnerText;
		}

		if(jezik == "Arapski")
		{
			lokalizacija = ArabicSupport.ArabicFixer.Fix(lokalizacija);
		}
		
		// Gets the current Unity activity through the UnityPlayer class and invokes its
		// Notifikacija method with the chosen text. The using blocks release both Java references
		// afterwards.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
			{
				
				jo.Call("Notifikacija", lokalizacija);
				
			};
		};

	}

	//Private funkcije

	void AnimateButton(GameObject btn, int Onoff)
	{
		
	}

	/// <summary>
	/// Returns the hit object's name within 30 units, or an empty string on a miss.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{

		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (ray, out hit, 30)) 
		{
			return hit.transform.name;
			
		} 
		else 
		{
			return string.Empty;
		}

	}
		
}
