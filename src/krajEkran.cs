/*
 * Runs an end-of-game screen. On enable it finds the sound and communication components by tag,
 * asks for an internet check, logs "Kraj Ekran" through kom.FlurryDogadjaj half a second later,
 * and lays out whichever share buttons PlayerPrefs allows. Each frame, Update turns Escape into
 * either dismissing a Chartboost ad or returning to scene 1. It also turns a press and release on
 * the same collider into a delayed action. PokreniAkciju then reloads scene 1 for rematch or end,
 * or starts a share through Komunikacija, showing NemaNetEkran when Komunikacija.ImaNet is false.
 * After the app resumes, the internet is polled every half second until it comes back.
 */
using UnityEngine;
using System.Collections;

public class krajEkran : MonoBehaviour {

	public GameObject NemaNetEkran;
	private kontrolaZvuka holderZvuci;
	private Komunikacija kom;
	/// <summary>
	/// Indexed Facebook, Twitter, Instagram, default share, which is a different order from
	/// dugmiciGore.
	/// </summary>
	public Transform[] dugmiciDole;
	public Transform[] dugmiciGore; //0=Instagram, 1=twiter, 2=facebook, 3=nema
	/// <summary>
	/// Active share buttons of the current layout, in array order; rebuilt on every enable and used
	/// only to space them along x.
	/// </summary>
	private Transform[] nizDugmica;
	public Camera HudCamera;
	/// <summary>
	/// Name hit at the last press; a release must hit the same name for an action to run.
	/// </summary>
	private string rez=string.Empty;
	/// <summary>
	/// Picks which of the two button arrays PodesiDugmice shows and arranges; the other array is
	/// left untouched.
	/// </summary>
	public bool EkranDole=true;
	
	void Start () 
	{
		
	}

	void OnEnable()
	{
		if(GameObject.FindGameObjectWithTag("zvuci")!=null)
		{
			holderZvuci=GameObject.FindGameObjectWithTag("zvuci").GetComponent<kontrolaZvuka>();
		}
		if(GameObject.FindGameObjectWithTag("komunikacija")!=null)
		{
			kom=GameObject.FindGameObjectWithTag("komunikacija").GetComponent<Komunikacija>();
		}
		// kom stays null if no object carries the "komunikacija" tag, and then the internet check
		// is skipped.
		if(kom!=null)
		{
			kom.ProveriInternet();
		}
		// The event is logged 0.5 s after enabling, and only if kom was found by then.
		StartCoroutine("LogujFlurry");
		PodesiDugmice();
	}

	private IEnumerator LogujFlurry()
	{
		yield return new WaitForSeconds(0.5f);
		if(kom!=null)
		{
			kom.FlurryDogadjaj("Kraj Ekran");
		}
	}

	/// <summary>
	/// Shows a button for each of the ImaFacebook, ImaTwitter and ImaInstagram keys that exists, or
	/// only the default button when none exist, then spreads the shown buttons evenly between x =
	/// -2 and x = 2.
	/// </summary>
	private void PodesiDugmice()
	{
		int br=0;
		if(PlayerPrefs.HasKey("ImaFacebook"))
		{
			br++;
			if(EkranDole)
			{
				dugmiciDole[0].gameObject.SetActive(true);
			}
			else
			{
				dugmiciGore[2].gameObject.SetActive(true);
			}
		}
		else
		{
			if(EkranDole)
			{
				dugmiciDole[0].gameObject.SetActive(false);
			}
			else
			{
				dugmiciGore[2].gameObject.SetActive(false);
			}
		}

		if(PlayerPrefs.HasKey("ImaTwitter"))
		{
			br++;
			if(EkranDole)
			{
				dugmiciDole[1].gameObject.SetActive(true);
			}
			else
			{
				dugmiciGore[1].gameObject.SetActive(true);
			}
		}
		else
		{
			if(EkranDole)
			{
				dugmiciDole[1].gameObject.SetActive(false);
			}
			else
			{
				dugmiciGore[1].gameObject.SetActive(false);
			}
		}

		if(PlayerPrefs.HasKey("ImaInstagram"))
		{
			br++;
			if(EkranDole)
			{
				dugmiciDole[2].gameObject.SetActive(true);
			}
			else
			{
				dugmiciGore[0].gameObject.SetActive(true);
			}
		}
		else
		{
			if(EkranDole)
			{
				dugmiciDole[2].gameObject.SetActive(false);
			}
			else
			{
				dugmiciGore[0].gameObject.SetActive(false);
			}
		}

		// br counts the social buttons shown; with none, the default button is shown and counted
		// instead, so br is never zero and the spacing below never divides by zero.
		if(br>0)
		{
			if(EkranDole)
			{
				dugmiciDole[3].gameObject.SetActive(false);
			}
			else
			{
				dugmiciGore[3].gameObject.SetActive(false);
			}
		}
		else
		{
			br++;
			if(EkranDole)
			{
				dugmiciDole[3].gameObject.SetActive(true);
			}
			else
			{
				dugmiciGore[3].gameObject.SetActive(true);
			}
		}
		// nizDugmica gets exactly br slots, one per button turned on above, filled in array order,
		// so left to right follows the array.
		nizDugmica=new Transform[br];
		int indeks=0;
		if(EkranDole)
		{
			for(int j=0; j<dugmiciDole.Length; j++)
			{
				if(dugmiciDole[j].gameObject.activeInHierarchy)
				{
					nizDugmica[indeks]=dugmiciDole[j];
					indeks++;
				}
			}
		}
		else
		{
			for(int j=0; j<dugmiciGore.Length; j++)
			{
				if(dugmiciGore[j].gameObject.activeInHierarchy)
				{
					nizDugmica[indeks]=dugmiciGore[j];
					indeks++;
				}
			}
		}
		float minValue=-2f;
		float maxValue=-minValue;
		// Each button gets a slot of width razmak and sits at its centre, keeping its y and z.
		// With three buttons razmak is 4/3 and x is about -1.33, 0 and 1.33; a single button sits
		// at x = 0.
		float razmak=(maxValue-minValue)/nizDugmica.Length;
		for(int i=0; i<nizDugmica.Length; i++)
		{
			nizDugmica[i].transform.position=new Vector3(minValue+(razmak/2f)+(i*razmak), 
			                                         nizDugmica[i].transform.position.y,
			                                         nizDugmica[i].transform.position.z);
		}
	}
	
	void Update () 
	{
		// Escape first closes a showing Chartboost ad. Otherwise it stops sound 10 and loads scene
		// 1, unless kontrolerEkrana reports the no-internet screen as active.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost==true)
			{
				kom.SkloniChartboost();
			}
			else if(!kontrolerEkrana.aktivanNemaInternetEkran)
			{
				holderZvuci.ZaustaviZvuk(10);
				Application.LoadLevel(1);
			}
		}

		// Press and release are raycast separately. The press plays the button feedback and stores
		// the hit name; the action starts only when the release lands on an object with the same
		// name.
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
	
	/// <summary>
	/// Waits 0.4 s, then acts on the released object's name; names that match no branch do nothing.
	/// </summary>
	private IEnumerator PokreniAkciju(string arg)
	{
		yield return new WaitForSeconds(0.4f);
		
				if(arg=="RematchDugme")
				{
					kom.Reklame("gameover");
					// Rematch differs from end only in setting kontrolerEkrana.Restartovano before
					// scene 1 loads.
					kontrolerEkrana.Restartovano=true;
					holderZvuci.ZaustaviZvuk(10);
					Application.LoadLevel(1);
				}
				else if(arg=="EndGameDugme")
				{
					kom.Reklame("gameover");
					holderZvuci.ZaustaviZvuk(10);
					Application.LoadLevel(1);
				}
				
				else if(arg=="RematchDugme1")
				{
					kom.Reklame("gameover");
					kontrolerEkrana.Restartovano=true;
					holderZvuci.ZaustaviZvuk(10);
					Application.LoadLevel(1);
				}
				else if(arg=="EndGameDugme1")
				{
					kom.Reklame("gameover");
					holderZvuci.ZaustaviZvuk(10);
					Application.LoadLevel(1);
				}
				else if(arg=="ShareFaceDugme")
				{
					Debug.Log("Klik na Dugme Share "+Komunikacija.ImaNet);
					if(Komunikacija.ImaNet==true)
					{
						if(kom!=null)
						{
							kom.FaceBookShareSlike();
						}
					}
					else 
					{
						NemaNetEkran.SetActive(true);
					}
				}
				else if(arg=="ShareTwitterDugme")
				{
					Debug.Log("Klik na Dugme Share "+Komunikacija.ImaNet);
					if(Komunikacija.ImaNet==true)
					{
						if(kom!=null)
						{
							kom.TwitterShareSlike();
						}
					}
					else 
					{
						NemaNetEkran.SetActive(true);
					}
				}
				else if(arg=="ShareInstagramDugme")
				{
					Debug.Log("Klik na Dugme Share "+Komunikacija.ImaNet);
					if(Komunikacija.ImaNet)
					{
						if(kom!=null)
						{
							kom.InstagramShareSlike();
						}
					}
					else 
					{
						NemaNetEkran.SetActive(true);
					}
				}
				else if(arg=="ShareDefaultDugme")
				{
					Debug.Log("Klik na Dugme Share "+Komunikacija.ImaNet);
					if(Komunikacija.ImaNet)
					{
						if(kom!=null)
						{
							kom.DefaultShareSlike();
						}
					}
					else 
					{
						NemaNetEkran.SetActive(true);
					}
				}
	}

	private void AnimateButton(GameObject btn, int Onoff)
	{
		// Only objects whose name contains Dugme react, and only for Onoff 1. They play sound 0
		// and, when they have an Animation, play dugmeAnim at 2.5 times speed.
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
	/// Called with false when the app resumes; polling starts half a second later.
	/// </summary>
	void OnApplicationPause(bool arg)
	{
		if(!arg)
		{
			Invoke("ProveravajStalnoNet", 0.5f);
		}
	}

	
	/// <summary>
	/// Re-invokes itself every 0.5 s while Komunikacija.ImaNet is false and hides NemaNetEkran once
	/// it is true, so polling stops only when the internet is back.
	/// </summary>
	private void ProveravajStalnoNet()
	{
		if(kom!=null)
		{
			kom.ProveriInternet();
		}
		
		if(Komunikacija.ImaNet==false)
		{
			Invoke("ProveravajStalnoNet", 0.5f);
		}
		else
		{
			NemaNetEkran.SetActive(false);
		}
	}
	
	/// <summary>
	/// Casts from Camera.main through the touch point up to 30 units and returns the nearest hit
	/// object's name. An empty string means nothing was hit, which callers use to skip.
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
