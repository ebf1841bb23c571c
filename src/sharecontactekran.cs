/*
 * Runs the share and contact screen; while it is shown, kontrolerEkrana.aktivnidodatniEkrani is
 * set. A press and release on the same collider trigger, after 0.4 s, either navigation or a call
 * to Komunikacija.RazneFunkcije with a fixed key. X goes to screen 1, and Back and Escape go to
 * screen 2.
 */
using UnityEngine;
using System.Collections;

public class sharecontactekran : MonoBehaviour {

	private Komunikacija kom;
	private kontrolaZvuka holderZvuci;
	private string rez=string.Empty;
	
	void Start () 
	{
		holderZvuci=GameObject.FindGameObjectWithTag("zvuci").GetComponent<kontrolaZvuka>();
		kom=GameObject.FindGameObjectWithTag("komunikacija").GetComponent<Komunikacija>();
	}
	
	void OnEnable()
	{
		kontrolerEkrana.aktivnidodatniEkrani=true;
	}
	
	void OnDisable()
	{
		kontrolerEkrana.aktivnidodatniEkrani=false;
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape first closes a showing Chartboost ad and only otherwise leaves the screen.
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
			// The name from the press is kept until the release, which must hit the same name for
			// the action to start.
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
		
		// Each remaining button passes one key (FacebookLike, TwitterFollow, Share, MailUS or
		// RateUS) and is skipped if kom was not found.
		if(arg=="XDugme")
		{
			transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
		}
		else if(arg=="BackDugme")
		{
			transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(2);
		}
		else if(arg=="FaceLikeDugme")
		{
			if(kom!=null)
			{
				kom.RazneFunkcije("FacebookLike");
			}
		}
		else if(arg=="TwitterLikeDugme")
		{
			if(kom!=null)
			{
				kom.RazneFunkcije("TwitterFollow");
			}
		}
		else if(arg=="ShareDugme")
		{
			if(kom!=null)
			{
				kom.RazneFunkcije("Share");
			}
		}
		else if(arg=="MailUsDugme")
		{
			if(kom!=null)
			{
				kom.RazneFunkcije("MailUS");
			}
		}
		else if(arg=="RateUsDugme")
		{
			if(kom!=null)
			{
				kom.RazneFunkcije("RateUS");
			}
		}
	}
	
	/// <summary>
	/// Only names containing Dugme get click sound 0 and dugmeAnim at 2.5 times speed.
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
	/// An empty string means nothing was hit within 30 units.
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
