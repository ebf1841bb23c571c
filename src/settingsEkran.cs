/*
 * Runs the settings screen. While shown, it sets kontrolerEkrana.aktivnidodatniEkrani, marks the
 * saved language's flag and shows the music and sound switches from PlayerPrefs. Clicks matched on
 * press and release are handled after 0.4 s. They toggle and save music or sound, open screen 6
 * for language or screen 7 for share and contact, or pass PrivacyLink and MoreGames to
 * Komunikacija.RazneFunkcije. X and Escape go to screen 1.
 */
using UnityEngine;
using System.Collections;
using System;

public class settingsEkran : MonoBehaviour {

	private kontrolaZvuka holderZvuci;
    /// <summary>
    /// One flag per language index, shown by its position matching the saved pomIndeksJezik.
    /// </summary>
    public GameObject[] zastavice;
    public GameObject musicDugmeUkljuceno;
    public GameObject musicDugmeIskluceno;
    public GameObject soundDugmeIskluceno;
    public GameObject soundDugmeUkljuceno;
	private bool muzika, zvuk;
	private Komunikacija kom;
	private string rez=string.Empty;
	
	void Start () 
	{
		holderZvuci=GameObject.FindGameObjectWithTag("zvuci").GetComponent<kontrolaZvuka>();
		kom=GameObject.FindGameObjectWithTag("komunikacija").GetComponent<Komunikacija>();
	}

	void OnEnable()
	{
		kontrolerEkrana.aktivnidodatniEkrani=true;
		PodesiIkonicuZastave();
		PodesiMuzikuiZvuk();
	}

	void OnDisable()
	{
		kontrolerEkrana.aktivnidodatniEkrani=false;
	}
	
    private void PodesiIkonicuZastave()
    {
        // With no saved index, GetInt returns 0, so the first flag shows; an index outside the
        // array hides every flag.
        int tren=PlayerPrefs.GetInt("pomIndeksJezik");
        for(int i=0; i<zastavice.Length; i++)
        {
              if(i==tren)
              {
                  zastavice[i].SetActive(true);
              }
              else
              {
                   zastavice[i].SetActive(false);
              }
        }
    }

	private void PodesiMuzikuiZvuk()
	{
		// Any value except ukljucena counts as off, so the switch shows off until ukljucena is
		// saved.
		if(PlayerPrefs.GetString("muzika")=="ukljucena")
		{
			musicDugmeUkljuceno.SetActive(true);
			musicDugmeIskluceno.SetActive(false);
			muzika=true;
		}
		else
		{
			musicDugmeUkljuceno.SetActive(false);
			musicDugmeIskluceno.SetActive(true);
			muzika=false;
		}
		
		if(PlayerPrefs.GetString("zvuk")=="ukljucena")
		{
			soundDugmeUkljuceno.SetActive(true);
			soundDugmeIskluceno.SetActive(false);
			zvuk=true;
		}
		else
		{
			soundDugmeUkljuceno.SetActive(false);
			soundDugmeIskluceno.SetActive(true);
			zvuk=false;
		}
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
				transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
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
		yield return new WaitForSeconds(0.4f);
		
				if(arg=="XDugme")
				{
					transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
				}
    		    else
                if(arg=="MusicDugme")
				{
					// Here the music switch also starts or stops loop 2 right away, besides saving
					// the choice and refreshing the icons.
					if(muzika==true)
					{
						muzika=false;
						PlayerPrefs.SetString("muzika","iskjucena");
						holderZvuci.ZaustaviLoop(2);
						PodesiMuzikuiZvuk();
					}
					else
					{
						muzika=true;
						PlayerPrefs.SetString("muzika","ukljucena");
						holderZvuci.PustiLoop(2);
						PodesiMuzikuiZvuk();
					}
				}
				else if(arg=="SoundDugme")
				{
					// Sound only changes the saved setting and the icons; no sound is started or
					// stopped.
					if(zvuk==true)
					{
						zvuk=false;
						PlayerPrefs.SetString("zvuk","iskjucena");
						PodesiMuzikuiZvuk();
					}
					else
					{
						zvuk=true;
						PlayerPrefs.SetString("zvuk","ukljucena");
						PodesiMuzikuiZvuk();
					}
				}
				else if(arg=="ChangeLanguageDugme")
				{
					transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(6);
				}
				else if(arg=="ShareContactDugme")
				{
					transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(7);
				}
				else if(arg=="PrivacyDugme")
				{
				     // Both links go through kom and do nothing if kom is unset.
				     if(kom!=null)
				     {
					      kom.RazneFunkcije("PrivacyLink");
				     }
				}
				else if(arg=="MoreGamesDugme")
				{
				     if(kom!=null)
				     {
					   kom.RazneFunkcije("MoreGames");
				     }
				}
	}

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
	/// Gives the name of the nearest collider within 30 units under the point; no hit gives an
	/// empty string.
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
