/*
 * Runs the first rating prompt. While it is open, kontrolerEkrana.aktivnidodatniEkrani stays true
 * so the menu ignores input. OnDisable does not clear that flag, so each path that only closes
 * this screen clears it first. "Sad" and "Normal" both pass "RateDijalog" to the communication
 * object's Reklame and close; "Happy" opens the second rating screen.
 */
using UnityEngine;

public class Rate1Ekran : MonoBehaviour {

	//Promenljive
	public GameObject EkranRate2;

	Komunikacija kom;

	//Zvuci
	kontrolaZvuka holderZvuci;

	//String za rez
	string rez = string.Empty;

	//Mainthreaded funkcije
	
	void Start () {

		holderZvuci = GameObject.FindGameObjectWithTag ("zvuci").GetComponent<kontrolaZvuka> ();
		kom = GameObject.FindGameObjectWithTag ("komunikacija").GetComponent<Komunikacija>();

	}

	void OnEnable () {
		
		kontrolerEkrana.aktivnidodatniEkrani = true;
		
	}

	void OnDisable () {
		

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

				kontrolerEkrana.aktivnidodatniEkrani = false;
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
			
			if(rez == rezz)
			{
				
				if(rezz == "Sad"){
					
					holderZvuci.PustiZvuk(0);

					if(kom != null)
					{
						kom.Reklame("RateDijalog");
					}

					kontrolerEkrana.aktivnidodatniEkrani = false;
					gameObject.SetActive(false);

				}
				else if (rezz == "Normal")
				{
					
					holderZvuci.PustiZvuk(0);

					if(kom != null)
					{
						kom.Reklame("RateDijalog");
					}

					kontrolerEkrana.aktivnidodatniEkrani = false;
					gameObject.SetActive(false);

				}
				else if (rezz == "Happy")
				{
					
					holderZvuci.PustiZvuk(0);

					// The flag is left set here: the second rating screen sets it again when it is
					// enabled and clears it when it closes.
					EkranRate2.SetActive(true);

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
	/// Returns the hit object's name within 30 units, or an empty string when nothing is hit.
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
