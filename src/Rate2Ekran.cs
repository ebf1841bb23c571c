/*
 * Runs the second rating prompt. Enabling and disabling it set and clear
 * kontrolerEkrana.aktivnidodatniEkrani, so every way out releases the main menu's input. "Yes"
 * asks the communication object to run "RateUS", "No" passes "RateDijalog" to Reklame, and back
 * closes without either call.
 */
using UnityEngine;

public class Rate2Ekran : MonoBehaviour {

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

				gameObject.SetActive(false);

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
			
			// A tap counts only when press and release hit the same object name; rez holds the
			// name from the press.
			if(rez == rezz)
			{
				
				if(rezz == "No"){
					
					holderZvuci.PustiZvuk(0);

					if(kom != null)
					{
						kom.Reklame("RateDijalog");
					}

					gameObject.SetActive(false);

				}
				else if (rezz == "Yes")
				{

					holderZvuci.PustiZvuk(0);

					if(kom != null)
					{
						kom.RazneFunkcije("RateUS");
					}

					gameObject.SetActive(false);

				}
				
			}
						
		}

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
