/*
 * Shows a no-internet popup: while enabled it raises the shared
 * kontrolerEkrana.aktivanNemaInternetEkran flag. A tap counts only when press and release raycast
 * to the same object name, and it either closes the popup ("Ok") or asks the communication object
 * to open settings ("Settings").
 */
using UnityEngine;

public class NoInternet : MonoBehaviour {

	//Promenljive
	string rez;
	Komunikacija kom;

	//Zvuci
	kontrolaZvuka holderZvuci;

	//Mainthreaded funkcije

	void Start () {

	}

	void OnEnable () {
	
		holderZvuci = GameObject.FindGameObjectWithTag ("zvuci").GetComponent<kontrolaZvuka> ();
		kom = GameObject.FindGameObjectWithTag ("komunikacija").GetComponent<Komunikacija> ();

		kontrolerEkrana.aktivanNemaInternetEkran = true;

	}

	void OnDisable () {
		
		kontrolerEkrana.aktivanNemaInternetEkran = false;
		
	}

	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)) 
		{

			// While the Chartboost flag is set, back dismisses that overlay instead of closing
			// this popup.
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
			
			if(rez == rezz)
			{
				
				if(rezz == "Ok") 
				{
					
					holderZvuci.PustiZvuk(0);
					gameObject.SetActive (false);
					
				}
				else if (rezz == "Settings")
				{
					
					holderZvuci.PustiZvuk(0);

					if(kom != null)
					{
						
						kom.OtvoriSetings();
						
					}
					
				}
				
			}
						
		}

	}

	//Private funkcije

	void AnimateButton(GameObject btn, int Onoff)
	{
		
	}

	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the camera ray through the
	/// touch point, or an empty string on a miss.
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
