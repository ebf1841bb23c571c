/*
 * Runs the language picker; while it is shown, kontrolerEkrana.aktivnidodatniEkrani is true. A
 * press and release on the same collider start PokreniAkciju, which after 0.4 s maps each language
 * button to an index from 0 to 18 and a name stored under "jezik". The chosen index then drives
 * the flag icons in zastaveHolder and a refresh of every text through xmlParser.PromeniJezikeSve.
 * X goes to screen 1, Back and Escape go to screen 2, and a language choice also returns to screen
 * 2.
 */
using UnityEngine;
using System.Collections;

public class promenaJezikaEkran : MonoBehaviour 
{
	private kontrolaZvuka holderZvuci;
	private Komunikacija kom;
	public GameObject ZastaveHolder;
	/// <summary>
	/// Called after every handled click, so the texts follow the current language.
	/// </summary>
	public xmlParser PodesiJezik;
	private int pomJezik;
	private string rez=string.Empty;
	
	void Start () 
	{
		holderZvuci=GameObject.FindGameObjectWithTag("zvuci").GetComponent<kontrolaZvuka>();
		kom=GameObject.FindGameObjectWithTag("komunikacija").GetComponent<Komunikacija>();
	}

	void OnEnable()
	{
		kontrolerEkrana.aktivnidodatniEkrani=true;
		// Until a language is picked, the flag and index below are the saved language's.
		pomJezik=PlayerPrefs.GetInt("pomIndeksJezik");
	}

	void OnDisable()
	{
		kontrolerEkrana.aktivnidodatniEkrani=false;
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost==true)
			{
			     kom.SkloniChartboost();
		    }
			else
			{
				transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(2);
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez=RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty)
			{
				AnimateButton(GameObject.Find(rez), 1);
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(rez!=string.Empty)
			{
				string pomHoder=RaycastFunct(Input.mousePosition);
				if(rez==pomHoder)
				{
					StartCoroutine(PokreniAkciju(pomHoder));
				}
			}
		}
	}
	
	private IEnumerator PokreniAkciju(string arg)
	{
		// Set before the wait, and only X and Back clear it. Any other hit name, even one with no
		// branch, therefore counts as a language choice and re-saves the current pomJezik before
		// returning to screen 2.
		bool zaJezike=true;
		yield return new WaitForSeconds(0.4f);
		
				if(arg=="XDugme")
				{
					zaJezike=false;
				   transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
				}
				else if(arg=="BackDugme")
				{
					zaJezike=false;
					transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(2);
				}
				else if(arg=="ENDugme")
				{
					// These indices are what gets saved as pomIndeksJezik and passed to
					// PodesiZastave; settingsEkran reads the same key to pick its flag.
					pomJezik=0;
					PlayerPrefs.SetString("jezik","Engleski");
				}
				else if(arg=="FRADugme")
				{
					pomJezik=1;
					PlayerPrefs.SetString("jezik","Francuski");
				}
				else if(arg=="ESPDugme")
				{
					pomJezik=2;
					PlayerPrefs.SetString("jezik","Spanski");
				}
				else if(arg=="PORDugme")
				{
					pomJezik=3;
					PlayerPrefs.SetString("jezik","Portugalski");
				}
				else if(arg=="ITADugme")
				{
					pomJezik=4;
					PlayerPrefs.SetString("jezik","Italijanski");
				}
				else if(arg=="GERDugme")
				{
					pomJezik=5;
					PlayerPrefs.SetString("jezik","Nemacki");
				}
				else if(arg=="RUSDugme")
				{
					pomJezik=6;
					PlayerPrefs.SetString("jezik","Ruski");
				}
				else if(arg=="SRPDugme")
				{
					pomJezik=7;
					PlayerPrefs.SetString("jezik","Srpski");
				}
				else if(arg=="HRVDugme")
				{
					pomJezik=8;
					PlayerPrefs.SetString("jezik","Hrvatski");
				}
				else if(arg=="ARADugme")
				{
					pomJezik=9;
					PlayerPrefs.SetString("jezik","Arapski");
				}
				else if(arg=="GRCDugme")
				{
					pomJezik=10;
					PlayerPrefs.SetString("jezik","Grcki");
				}
				else if(arg=="TURDugme")
				{
					pomJezik=11;
					PlayerPrefs.SetString("jezik","Turski");
				}
				else if(arg=="TAIDugme")
				{
					pomJezik=12;
					PlayerPrefs.SetString("jezik","Tajlandski");
				}
				else if(arg=="MALDugme")
				{
					pomJezik=13;
					PlayerPrefs.SetString("jezik","Malezijski");
				}
				else if(arg=="HOLDugme")
				{
					pomJezik=14;
					PlayerPrefs.SetString("jezik","Holandski");
				}
				else if(arg=="DANDugme")
				{
					pomJezik=15;
					PlayerPrefs.SetString("jezik","Danski");
				}
				else if(arg=="INDDugme")
				{
					pomJezik=16;
					PlayerPrefs.SetString("jezik","Indonezanski");
				}
				else if(arg=="VIEDugme")
				{
					pomJezik=17;
					PlayerPrefs.SetString("jezik","Vijetnamski");
				}
				else if(arg=="POLDugme")
				{
					pomJezik=18;
					PlayerPrefs.SetString("jezik","Poljski");
				}
				
				// The index is saved only for a language button; X and Back leave the saved one as
				// it is. The texts are refreshed either way.
				if(zaJezike==true) PlayerPrefs.SetInt("pomIndeksJezik",pomJezik);
				ZastaveHolder.GetComponent<zastaveHolder>().PodesiZastave(pomJezik);
				PodesiJezik.PromeniJezikeSve();
				// Screen 2 is entered only after the flags and texts are updated.
				if(zaJezike==true)
				{
					transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(2);
				}
	}


	/// <summary>
	/// Plays click sound 0, and dugmeAnim at 2.5 times speed, for objects whose name contains
	/// Dugme.
	/// </summary>
	private void AnimateButton(GameObject btn, int Onoff)
	{
		if (Onoff == 1 && btn.name.Contains("Dugme"))
		{
			holderZvuci.PustiZvuk(0);
			if (btn.GetComponent<Animation>()!=null)
			{
				btn.GetComponent<Animation>()["dugmeAnim"].speed = 2.5f;
				btn.GetComponent<Animation>().Play("dugmeAnim");
			}
		}
	}
	
	/// <summary>
	/// Returns the hit name, or an empty string for no hit, which Update treats as no press.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		
		Ray ray = Camera.main.ScreenPointToRay(tach+(Vector3.forward*4.71f));
		
		if(Physics.Raycast(ray,out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
