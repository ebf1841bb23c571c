/*
 * Switches between the screen objects in ekrani, addressed 1-based, and holds static flags that
 * the screens set so others can ignore input while a popup is open. Start clears Restartovano and
 * opens screen 4 after a restart, and opens screen 1 otherwise.
 */
using UnityEngine;
using System.Collections;

public class kontrolerEkrana : MonoBehaviour {

	//Promenljive
	public GameObject[] ekrani;
	
	public static bool Restartovano = false; 
	public static bool aktivnidodatniEkrani;
	public static bool aktivanNemaInternetEkran;

	//Mainthreaded funkcije
	void Start () {
	
		if(Restartovano)
		{
			Restartovano = false;

			UpaliEkran(4);
		}
		else
		{
		    UpaliEkran(1);
		}

	}

	/// <summary>
	/// Hides every screen except ekrani[0] before showing the requested one; arg must be between 1
	/// and ekrani.Length.
	/// </summary>
	public void UpaliEkran(int arg)
	{

		for(int a = 0; a < ekrani.Length; a++)
		{
		
			if(a != 0)
			{
				
				if(ekrani[arg-1] != null)
				{
					ekrani[a].SetActive(false);
				}
				else
				{
					
					Debug.Log(" Prevuci Ekran u Skripti");
					
				}
				
			}

		}

		if(ekrani[arg-1] != null)
		{
			ekrani[arg-1].SetActive(true);
		}
		else
		{
			
			Debug.Log(" Prevuci Ekran u Skripti");
			
		}
		
	}

	/// <summary>
	/// Works like UpaliEkran, but ekrani[0] is hidden too, unless it is the screen requested.
	/// </summary>
	public void UpaliEkran1(int arg)
	{

		for(int a = 0; a < ekrani.Length; a++)
		{

				if(ekrani[arg-1] != null)
				{
					ekrani[a].SetActive(false);
				}
				else
				{
					
					Debug.Log(" Prevuci Ekran u Skripti");
					
				}

		}
		
		if(ekrani[arg-1] != null)
		{
			ekrani[arg-1].SetActive(true);
		}
		else
		{
			
			Debug.Log(" Prevuci Ekran u Skripti");
			
		}
		
	}

	public void UpaliEkran2(int arg)
	{

		for(int a = 0; a < ekrani.Length; a++)
		{

			if(arg != 5)
			{
				
				if(ekrani[arg-1] != null)
				{
					ekrani[a].SetActive(false);
				}
				else
				{
									
					Debug.Log(" Prevuci Ekran u Skripti");
					
				}
			
			}
			
		}
		
		if(ekrani[arg-1] != null)
		{
			ekrani[arg-1].SetActive(true);
		}
		else
		{
			
			Debug.Log(" Prevuci Ekran u Skripti");
			
		}
		
	}

	public void PokreniIgru()
	{
	
		// Starts only once both players' ready flags are set; game screen 4 opens 0.5 s later.
		if(IzborRukuEkran.IgracDoleSpreman == true && IzborRukuEkran1.IgracGoreSpreman == true)
		{
			
			StartCoroutine("PaliIgru");

		}

	}

	IEnumerator PaliIgru()
	{
		
		yield return new WaitForSeconds(0.5f);
		
		Debug.Log ("Pallim igru");
		
		UpaliEkran1(4);
		
	}

}
