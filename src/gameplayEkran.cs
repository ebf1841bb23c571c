/*
 * Drives the in-game screen's pause control. Start plays loop 2 and logs a "GamePlay Ekran" event
 * through the communication object. UpaliPauzu is called on back, on a tap on PauzaDugme after 0.4
 * s, or when the app is paused. It opens screen 5 unless kontrolaRuku blocks pausing or the game
 * has ended.
 */
using UnityEngine;
using System.Collections;

public class gameplayEkran : MonoBehaviour {

	//Zvuci
	kontrolaZvuka holderZvuci;

	Komunikacija kom;

	//String za rez
	string rez = string.Empty;

	//Mainthreaded funkcije
	
	void Start () {

		holderZvuci = GameObject.FindGameObjectWithTag ("zvuci").GetComponent<kontrolaZvuka> ();
		holderZvuci.PustiLoop (2);

		kom = GameObject.FindGameObjectWithTag ("komunikacija").GetComponent<Komunikacija>();
		kom.FlurryDogadjaj ("GamePlay Ekran");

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
				
				UpaliPauzu ();
				
			}

		}

		if(Input.GetMouseButtonDown(0))
		{
		
			rez = RaycastFunct (Input.mousePosition);

			if (rez != string.Empty) 
			{

				AnimateButton(GameObject.Find(rez), 1);

			}

		}

		if(Input.GetMouseButtonUp(0) && (rez != string.Empty))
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
		
		if(arg == "PauzaDugme"){

			UpaliPauzu();
			
		}
		
	}

	void UpaliPauzu()
	{

		if(kontrolaRuku.blokirajPauzu == true)
		{
			return;
		}

		if (kontrolaRuku.KrajIgre == false) 
		{

			// UpaliEkran2 with 5 skips the hiding loop, so screen 5 is shown over this screen
			// instead of replacing it.
			transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran2(5);
			
		}

	}

	void OnApplicationPause(bool arg) {

		// Pausing sets Time.timeScale to 0, which freezes scaled time, including the
		// WaitForSeconds in PokreniAkciju. Resuming restores 1 whether or not the pause screen is
		// still open.
		if(arg)
		{

			UpaliPauzu ();
			
			//Pauziraj sve
			
			Time.timeScale = 0;
			
		}

		if(arg == false)
		{

			Time.timeScale = 1;

		}

	}

	//Private funkcije
	void AnimateButton(GameObject btn, int Onoff)
	{
		if(Onoff == 1 && btn.name.Contains("Dugme"))
		{
			
			holderZvuci.PustiZvuk(0);
			
			if(btn.GetComponent<Animation>() != null)
			{
				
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
