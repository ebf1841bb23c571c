/*
 * Runs the pause menu. Showing it sets the music and sound icons from PlayerPrefs and pauses loop
 * 2 after 0.1 s; hiding it resumes loop 2. Clicks are matched by raycast on press and release and
 * handled after 0.4 s. X, Resume and Escape (when no Chartboost ad is showing) hand control back
 * through kontrolerEkrana.UpaliEkran(4), while Restart and End reload scene 1.
 */
using UnityEngine;
using System.Collections;

public class pauseEkran : MonoBehaviour {

	private kontrolaZvuka holderZvuci;
    public GameObject musicDugmeUkljuceno;
    public GameObject musicDugmeIskluceno;
    public GameObject soundDugmeIskluceno;
    public GameObject soundDugmeUkljuceno;
	/// <summary>
	/// Cached switch states, kept in step with PlayerPrefs by PodesiMuzikuiZvuk.
	/// </summary>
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
		PodesiMuzikuiZvuk();
		StartCoroutine("PauzirajZvuk");
	}
	
	/// <summary>
	/// On the first enable, OnEnable runs before Start has set holderZvuci. The wait lets Start run
	/// first, and the null check skips the pause if holderZvuci is still unset.
	/// </summary>
	private IEnumerator PauzirajZvuk()
	{
		yield return new WaitForSeconds(0.1f);
		if(holderZvuci!=null)
		{
			holderZvuci.PauzirajLoop(2);
		}
	}

	/// <summary>
	/// Resumes loop 2 whenever the menu is hidden, whatever the saved music setting.
	/// </summary>
	void OnDisable()
	{
		holderZvuci.PustiLoop(2);
	}
	
	private void PodesiMuzikuiZvuk()
	{
		// Anything stored other than ukljucena, or no value at all, shows as off.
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
		    transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(4);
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
					transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(4);
				}
    		    else
                if(arg=="MusicDugme")
				{
					// Turning music off stops loop 2 at once. Turning it on only saves the choice
					// and swaps the icons; the loop is resumed by OnDisable when the menu closes.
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
						PodesiMuzikuiZvuk();
					}
				}
				else if(arg=="SoundDugme")
				{
					// Sound only changes the saved setting and the icons; no sound is started or
					// stopped here.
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
				else if(arg=="RestartDugme")
				{
					// Restart and End both load scene 1; Restart also sets
					// kontrolerEkrana.Restartovano first.
					kontrolerEkrana.Restartovano=true;
					Application.LoadLevel(1);
				}
				else if(arg=="EndDugme")
				{
					Application.LoadLevel(1);
				}
				else if(arg=="ResumeDugme")
				{
					transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(4);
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
	/// Returns the name of the nearest collider within 30 units under the point, or an empty string
	/// when none is hit.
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
