/*
 * Plays the how-to-play scene as a chain of numbered steps. PodesiTutorijal hides every panel in
 * Tutorijali, then either shows one panel or starts a demo coroutine that ends by calling the next
 * step. Taps on panel objects advance the chain; Skip, back or the last panel load scene 1.
 */
using UnityEngine;
using System.Collections;

public class Tutorijal : MonoBehaviour {

	//Promenljive
	public GameObject[] Tutorijali;

	public GameObject shake;

	public GameObject katanacGore;
	public GameObject negPoenGore;

	public GameObject rukaGore;
	public GameObject rukaDole;

	public TextMesh pobedeGoretxt;
	public TextMesh pobedeGoreShadowtxt;
	public TextMesh pobedeDoletxt;
	public TextMesh pobedeDoleShadowtxt;

	Komunikacija kom;

	string rez = string.Empty;

	//Zvuci
	kontrolaZvuka holderZvuci;

	//Mainthreaded funkcije

	void Start () {

		holderZvuci = GameObject.FindGameObjectWithTag ("zvuci").GetComponent<kontrolaZvuka> ();
		kom = GameObject.FindGameObjectWithTag ("komunikacija").GetComponent<Komunikacija>();

		PodesiTutorijal (1);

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

				//Povratak na pocetni ekran

				Application.LoadLevel(1);

			}
			
		}

		if(Input.GetMouseButtonDown(0))
		{
		
			rez = RaycastFunct (Input.mousePosition);

			// Only the Skip button gets the press animation; other objects react on release.
			if (rez != string.Empty && rez == "Skip") 
			{

				AnimateButton(GameObject.Find(rez), 1);

			}

		}
		
		if(Input.GetMouseButtonUp(0) && (rez != string.Empty))
		{
		
			string rezz = RaycastFunct (Input.mousePosition);
			
			if(rez == rezz)
			{
				
				// Taps map to steps, not panel indexes: Tutorijal3, 4 and 5 lead to the demo steps
				// 4, 6 and 8. Those demos end by showing Tutorijali[3], [4] and [5] at steps 5, 7
				// and 9.
				if(rezz == "Tutorijal1"){
					
					holderZvuci.PustiZvuk(0);
					PodesiTutorijal (2);
					
				}
				else if (rezz == "Tutorijal2")
				{
					
					holderZvuci.PustiZvuk(0);
					PodesiTutorijal (3);
					
				}
				else if (rezz == "Tutorijal3")
				{
					
					holderZvuci.PustiZvuk(0);
					PodesiTutorijal (4);
					
				}
				else if (rezz == "Tutorijal4")
				{
					
					holderZvuci.PustiZvuk(0);
					PodesiTutorijal (6);
					
				}
				else if (rezz == "Tutorijal5")
				{

					holderZvuci.PustiZvuk(0);
					PodesiTutorijal (8);
					
				}
				else if (rezz == "Tutorijal6")
				{
					
					holderZvuci.PustiZvuk(0);
					Application.LoadLevel(1);
					
				}
				else if (rezz == "Skip")
				{
				
					StartCoroutine("PokreniAkciju");

				}

				
			}
						
		}

	}
	
	IEnumerator PokreniAkciju()
	{
		//Wait for 0.4 sec
		yield return new WaitForSeconds(0.4f); 
		
		Application.LoadLevel(1);
		
	}

	//Usmeravanje igre

	void PodesiTutorijal(int arg)
	{
	
		// Tutorijali needs at least six entries, because the steps reach indexes 0 to 5; demo
		// steps 4, 6 and 8 leave every panel hidden.
		for(int a=0; a<Tutorijali.Length; a++)
		{
			
			Tutorijali[a].SetActive(false);
			
		}

		if(arg == 1)
		{
		
			Tutorijali[arg-1].SetActive(true);

		}

		else if (arg == 2)
		{
			
			Tutorijali[arg-1].SetActive(true);

		}
		else if (arg == 3)
		{
			
			//tekst
			Tutorijali[arg-1].SetActive(true);
			
		}
		else if (arg == 4)
		{
			
			StartCoroutine("DonjiIgracUdara");
			
		}
		else if (arg == 5)
		{
			
			//tekst
			Tutorijali[3].SetActive(true);
			
		}
		else if (arg == 6)
		{
			
			StartCoroutine("GornjiIgracSePovlaci");
			
		}
		else if (arg == 7)
		{
			
			//tekst
			Tutorijali[4].SetActive(true);
			
		}
		else if (arg == 8)
		{
		
			StartCoroutine("TriCikens");
			
		}
		else if (arg == 9)
		{
			
			//tekst
			Tutorijali[5].SetActive(true);
			
		}

	}

	/// <summary>
	/// Step 8 demo, 3 s in all: it sets up the top negative points and shows katanacGore. 0.6 s
	/// later the bottom hand attacks with shake. 1 s after that katanacGore hides and the negative
	/// points are set with 10, and step 9 follows after 1 s more.
	/// </summary>
	IEnumerator TriCikens()
	{

		yield return new WaitForSeconds(0.4f);
		
		holderZvuci.PustiZvuk(9);
		
		negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene1();
		
		katanacGore.SetActive(true);
		
		yield return new WaitForSeconds(0.6f);
		
		rukaDole.GetComponent<Animation>().Play("DR_Napad");
		shake.SetActive(true);
		holderZvuci.PustiZvuk(4);
		
		yield return new WaitForSeconds(1f);
		
		katanacGore.SetActive(false);
		
		negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene(10);

		yield return new WaitForSeconds(1f);

		PodesiTutorijal (9);
		
	}

	/// <summary>
	/// Step 4 demo, 2.5 s in all: after 1 s the bottom hand attacks with shake and both bottom wins
	/// texts read 1, and step 5 follows 1.5 s later.
	/// </summary>
	IEnumerator DonjiIgracUdara()
	{

		yield return new WaitForSeconds(1f);
		
		rukaDole.GetComponent<Animation>().Play("DR_Napad");
		shake.SetActive(true);
		holderZvuci.PustiZvuk(4);

		int broj = 1;

		pobedeDoletxt.text = broj.ToString();
		pobedeDoleShadowtxt.text = broj.ToString();

		yield return new WaitForSeconds(1.5f);

		PodesiTutorijal (5);
		
	}

	/// <summary>
	/// Step 6 demo, 3 s in all: after 1 s the top hand defends while the bottom hand attacks. The
	/// top hand returns 0.5 s later, and step 7 follows after 1.5 s more.
	/// </summary>
	IEnumerator GornjiIgracSePovlaci()
	{

		yield return new WaitForSeconds(1f);

		rukaGore.GetComponent<Animation>().Play("GR_Odbrana");
		holderZvuci.PustiZvuk(5);
		rukaDole.GetComponent<Animation>().Play("DR_Napad");

		yield return new WaitForSeconds(0.5f);

		rukaGore.GetComponent<Animation>().Play("GR_VracaSe");

		yield return new WaitForSeconds(1.5f);

		PodesiTutorijal (7);
		
	}

	//Private funkcije

	void AnimateButton(GameObject btn, int Onoff)
	{
		// Sound 0 plays for any name containing Skip; the dugmeAnim clip plays at 2.5x speed only
		// if the object has an Animation component.
		if(Onoff == 1 && btn.name.Contains("Skip"))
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
