using UnityEngine;
using System.Collections;

/// <summary>
/// Start menu; also shows the rating prompt once, on the fifth session.
/// </summary>
public class PocetniEkran : MonoBehaviour {

	//Promenljive
	public GameObject RateEkran; 

	Komunikacija kom;

	//Zvuci
	kontrolaZvuka holderZvuci;

	//String za rez
	string rez = string.Empty;

	//Mainthreaded funkcije
	
	void Awake () {
		
		// Only a stored value of exactly 4 triggers the prompt; it is then bumped to 5 so the
		// prompt never shows again from here.
		int sesija = PlayerPrefs.GetInt("sesija");
		
		if(sesija == 4)
		{

			PlayerPrefs.SetInt("sesija", sesija + 1);
			
			RateEkran.SetActive(true);
			
		}

	}

	void Start () {
	
		// Sound and communication objects may be missing in this scene, so each lookup is
		// null-checked.
		if(GameObject.FindGameObjectWithTag ("zvuci") != null)
		{
			holderZvuci = GameObject.FindGameObjectWithTag ("zvuci").GetComponent<kontrolaZvuka> ();
		}

		if (holderZvuci != null) 
		{
			
			holderZvuci.PustiLoop(2);
			
		}

		if (GameObject.FindGameObjectWithTag ("komunikacija") != null) 
		{

			kom = GameObject.FindGameObjectWithTag ("komunikacija").GetComponent<Komunikacija> ();

		}

	}

	void Update () {

		// Escape and taps are ignored while an extra screen (quit, rate, settings and the screens
		// opened from it) is open, so back does not stack a second quit screen over it and a tap on
		// that screen's button does not also reach the menu below.
		if(Input.GetKeyUp(KeyCode.Escape) && kontrolerEkrana.aktivnidodatniEkrani == false)
		{

			if(Komunikacija.Chartboost)
			{

				kom.SkloniChartboost(); 

			}
			else
			{

				Debug.Log("Palim quit ekran");

				//Vracamo se na quit ekran
				transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran1(8);

			}

		}

		if(Input.GetMouseButtonDown(0) && kontrolerEkrana.aktivnidodatniEkrani == false)
		{
		
			rez = RaycastFunct (Input.mousePosition);

			if (rez != string.Empty) 
			{

				AnimateButton(GameObject.Find(rez), 1);

			}

		}

		if(Input.GetMouseButtonUp(0) && (rez != string.Empty) && kontrolerEkrana.aktivnidodatniEkrani == false)
		{
		
			string rezz = RaycastFunct (Input.mousePosition);
			
			if(rez == rezz)
			{
				
				StartCoroutine(PokreniAkciju(rezz));
				
			}
						
		}

	}

	//Pokretanje akcije
	IEnumerator PokreniAkciju(string arg)
	{
		
		//Wait for 0.4 sec
		yield return new WaitForSeconds(0.4f); 
		
		if(arg == "2PlayersDugme"){

            transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran1(3);
			
		}
		else if(arg == "HowToPlayDugme")
		{
		
			Application.LoadLevel(2);
			
		}
		else if(arg == "MoreGamesDugme")
		{

			if(kom != null)
			{

				kom.RazneFunkcije("MoreGames");
				
			}
			
		}
		else if(arg == "SettingsDugme")
		{
			
			// UpaliEkran keeps screen index 0 untouched, unlike UpaliEkran1.
			transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(2);

		}
		else if(arg == "GoProDugme")
		{
			
		}
		
	}

	//Private funkcije
	void AnimateButton(GameObject btn, int Onoff)
	{
		if(Onoff == 1 && btn.name.Contains("Dugme"))
		{
			
			if(holderZvuci != null) holderZvuci.PustiZvuk(0);

			if(btn.GetComponent<Animation>() != null)
			{
				
				// Animation is played at 2.5x so it finishes inside the 0.4 s action delay.
				btn.GetComponent<Animation>()["dugmeAnim"].speed = 2.5f;
				btn.GetComponent<Animation>().Play("dugmeAnim");
				
			}

		}
		
	}
	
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
