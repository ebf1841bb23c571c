/*
 * Runs a two-player tap duel on one touch screen, where the top and bottom sides take turns as
 * striker and defender. Update turns touches into Click and Igra, which start a delayed check
 * coroutine; the check scores the round and hands off to PodesiNaPocetak, which resets the round,
 * and can also start a free-hit coroutine or the end-of-match sequence. All steps share the role,
 * lock and score fields, and the lock flags plus KojePrvi keep only one round check running at a
 * time. A side that wins 10 points ends the match, and three negative points against a side start
 * a free hit against it.
 */
using UnityEngine;
using System.Collections;
public class kontrolaRuku : MonoBehaviour
{					
	/// <summary>
	/// Sound player found by tag in Start; the numbers passed to PustiZvuk pick which sound plays.
	/// </summary>
	kontrolaZvuka holderZvuci;
	public GameObject FreeHitGore;
	public GameObject FreeHitDole;
	/// <summary>
	/// Every object in this array is deactivated when the match ends in Kraj.
	/// </summary>
	public GameObject[] UgasitiZaKraj;
	public GameObject KrajPobednikGore;
	public GameObject KrajPobednikDole;
	public GameObject KatanacGore;
	public GameObject KatanacDole;
	/// <summary>
	/// Must hold at least 8 objects: PodesavanjeDugmica switches indices 0–4 as colour buttons and
	/// 5–7 as tap prompts.
	/// </summary>
	public GameObject[] dugmiciGoreDole;
	public GameObject shakeKontrola;
	/// <summary>
	/// Each negPoen object carries a NegativniPoeni counter display; Start and PodesiNaPocetak keep
	/// only the defender's display active.
	/// </summary>
	public GameObject negPoenGore, negPoenDole,DugmeGore ,DugmeDole,Pozadina,rukaGore, rukaDole;
	public TextMesh pobedeGoretxt, pobedeGoreShadowtxt ,pobedeDoletxt,pobedeDoleShadowtxt;

	public GameObject promasajDole;
	public GameObject promasajGore;

	Komunikacija kom;
/// <summary>
/// Static so other scripts can read it; Kraj sets it to true and Start clears it when the scene
/// loads again.
/// </summary>
public static bool KrajIgre = false;
	/// <summary>
	/// Only one of these two role flags is true at a time; every swap sets them both together.
	/// </summary>
	private bool donjiIgracUdara;
	private bool gornjiIgracUdara; 
	/// <summary>
	/// Set by Update the moment a side taps, read by the check coroutines after their delay, and
	/// cleared only in PodesiNaPocetak.
	/// </summary>
	private bool dugmePritisnutoDonjiIgrac;
	private bool dugmePritisnutoGornjiIgrac;
	/// <summary>
	/// True only during the first 0.5 s after Start, so a touch left over from the previous screen
	/// is ignored.
	/// </summary>
	private bool blokirajKlik;
	/// <summary>
	/// Per-side tap locks checked in Update; a locked side's taps are dropped and its pressed flag
	/// stays false.
	/// </summary>
	private bool blokadaDole;
	private bool blokadaGore;
	/// <summary>
	/// Stop Igra from starting a second check for a side while one is still running;
	/// PodesiNaPocetak clears them.
	/// </summary>
	private bool ispitujeDole;
	private bool ispitujeGore;
	/// <summary>
	/// Blocks taps from both sides from the moment a round is scored until PodesiNaPocetak
	/// finishes.
	/// </summary>
	private bool cekajZaNoviPartiju;
	/// <summary>
	/// True only when the roles were swapped, so that PodesiNaPocetak spins the background and
	/// reloads the hands.
	/// </summary>
	private bool RotacijaPozadine;
	private bool prviIgraDole; 
	private string rez;
	private int pobedeDole;
	private int pobedeGore;
	/// <summary>
	/// A side reaching 3 here gets a free hit against it in PodesiNaPocetak; a swap, or the
	/// opponent winning a point, resets it to 0.
	/// </summary>
	private int negativniPoeniDole;
	private int negativniPoeniGore;
	/// <summary>
	/// Hand indices built by OdaberiIPodesiRuke; they are also passed to the redness methods when a
	/// hand is hit.
	/// </summary>
	private int kojarukaDole;
	private int kojarukaGore;
	/// <summary>
	/// Set by the first tap of a round so later taps do not start another Igra; PodesiNaPocetak
	/// clears it after the reset.
	/// </summary>
	private bool KojePrvi;
	/// <summary>
	/// Static flag, true from the first tap of a round until PodesiNaPocetak finishes.
	/// </summary>
	public static bool blokirajPauzu;



	/// <summary>
	/// Picks a random starting striker, sets up hands and buttons to match, then enables taps after
	/// half a second.
	/// </summary>
	void Start () {
		blokirajKlik=true;
		holderZvuci = GameObject.FindGameObjectWithTag("zvuci").GetComponent<kontrolaZvuka>();
		kom = GameObject.FindGameObjectWithTag("komunikacija").GetComponent<Komunikacija>(); 
		KrajIgre =false;
		// The integer overload excludes the upper bound, so 0–4 (five of ten values) makes the
		// bottom side strike first.
		int odaberiKoPrvi = Random.Range(0,10);
		if(odaberiKoPrvi < 5)
		{
			donjiIgracUdara = true;
			gornjiIgracUdara = false;
			negPoenDole.SetActive(false);
			negPoenGore.SetActive(true);
			// The background's first child is turned 180° when the top side strikes, so the
			// playfield faces the striker.
			Pozadina.transform.GetChild(0).eulerAngles= new Vector3 (0, 0, 0);
		}
		else
		{
		    donjiIgracUdara = false;
			gornjiIgracUdara = true;
			negPoenDole.SetActive(true);
			negPoenGore.SetActive(false);
			Pozadina.transform.GetChild(0).eulerAngles= new Vector3 (0, 0, 180);
		}
		OdaberiIPodesiRuke();
		PodesavanjeDugmica("reset",false);
		rukaGore.GetComponent<izborRuke>().ResetujCrvenilo();
		rukaDole.GetComponent<izborRuke>().ResetujCrvenilo();
		// Invoke needs the method name as a string, so renaming OdblokirajKLik breaks this call
		// silently.
		Invoke("OdblokirajKLik",0.5f);
	}

	void OdblokirajKLik(){
		blokirajKlik=false;
	}
		   /*Временно Конфигурисање Руку у Зависности од Игре*/
	void OdaberiIPodesiRuke()
		   {
		
		           
					//ДОЛЕ
					if(IzborRukuEkran.KonacnaRukaDole == 3)
					{
						// Turns the bottom player's chosen hand and variant into one index for
						// izborRuke. Hand types 3, 4, 11–13 and 15–21 get fixed indices; 5–10 and
						// 14 add the variant to a formula; any other value falls to the last
						// branch.
						kojarukaDole = 9;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 4)
					{
						kojarukaDole = 10;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 5 || IzborRukuEkran.KonacnaRukaDole == 6 || IzborRukuEkran.KonacnaRukaDole == 7 || IzborRukuEkran.KonacnaRukaDole == 8 || IzborRukuEkran.KonacnaRukaDole == 9 || IzborRukuEkran.KonacnaRukaDole == 10)
					{
						// For example, hand 7 with variant 2 gives 7*4 − 9 + 2 = 21.
						kojarukaDole = IzborRukuEkran.KonacnaRukaDole * 4 - 9 + IzborRukuEkran.KonacnaVarijantaDole;
						
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 11)
					{
						kojarukaDole = 35;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 12)
					{
						kojarukaDole = 36;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 13)
					{
						kojarukaDole = 37;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 14)
					{
						// Only hand 14 reaches this formula, so the result is 38 plus the variant;
						// with variant 1 it is 39.
						kojarukaDole = IzborRukuEkran.KonacnaRukaDole * 3 - 4 + IzborRukuEkran.KonacnaVarijantaDole;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 15)
					{
						kojarukaDole = 42;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 16)
					{
						kojarukaDole = 43;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 17)
					{
						kojarukaDole = 44;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 18)
					{
						kojarukaDole = 45;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 19)
					{
						kojarukaDole = 46;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 20)
					{
						kojarukaDole = 47;
					}
					else if (IzborRukuEkran.KonacnaRukaDole == 21)
					{
						kojarukaDole = 48;
					}
					else 
					{
						// Covers every value not matched above, including 0–2; hand 2 with variant
						// 1 gives 2*4 + 1 = 9.
						kojarukaDole = IzborRukuEkran.KonacnaRukaDole * 4 + IzborRukuEkran.KonacnaVarijantaDole;
					}
				
				
				
				
/**************************************************************************/			
					//ГОРЕ
				   if(IzborRukuEkran1.KonacnaRukaGore == 3)
					{
						// The top player's pick is mapped with exactly the same table and formulas
						// as the bottom one.
						kojarukaGore = 9;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 4)
					{
						kojarukaGore = 10;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 5 || IzborRukuEkran1.KonacnaRukaGore == 6 || IzborRukuEkran1.KonacnaRukaGore == 7 || IzborRukuEkran1.KonacnaRukaGore == 8 || IzborRukuEkran1.KonacnaRukaGore == 9 || IzborRukuEkran1.KonacnaRukaGore == 10)
					{
						kojarukaGore = IzborRukuEkran1.KonacnaRukaGore * 4 - 9 + IzborRukuEkran1.KonacnaVarijantaGore;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 11)
					{
						kojarukaGore = 35;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 12)
					{
						kojarukaGore = 36;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 13)
					{
						kojarukaGore = 37;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 14)
					{
						kojarukaGore = IzborRukuEkran1.KonacnaRukaGore * 3 - 4 + IzborRukuEkran1.KonacnaVarijantaGore;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 15)
					{
						kojarukaGore = 42;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 16)
					{
						kojarukaGore = 43;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 17)
					{
						kojarukaGore = 44;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 18)
					{
						kojarukaGore = 45;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 19)
					{
						kojarukaGore = 46;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 20)
					{
						kojarukaGore = 47;
					}
					else if (IzborRukuEkran1.KonacnaRukaGore == 21)
					{
						kojarukaGore = 48;
					}
					else 
					{
						kojarukaGore = IzborRukuEkran1.KonacnaRukaGore * 4 + IzborRukuEkran1.KonacnaVarijantaGore;
					}
				
					// The second argument tells izborRuke each hand's role: 1/2 when the bottom
					// side strikes, 3/4 when the top side strikes. This is why the method is
					// called again after every swap.
					if(donjiIgracUdara)
					{
						rukaGore.GetComponent<izborRuke>().OdaberiRuku(kojarukaGore,1);
						rukaDole.GetComponent<izborRuke>().OdaberiRuku(kojarukaDole,2);
					}
					else
					{
						rukaGore.GetComponent<izborRuke>().OdaberiRuku(kojarukaGore,3);
						rukaDole.GetComponent<izborRuke>().OdaberiRuku(kojarukaDole,4);
					}
			
		   }

	void Update () {

		// Also stops the end-screen tap from loading the menu during the first half second.
		if(blokirajKlik){
			return;
		}

		//Испитивање Клика на Екрану
		if(Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++) {

				// Only a touch that has just begun counts, so holding a finger down never
				// registers twice; each touch is raycast on its own.
				if(Input.touches[i].phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					RaycastHit hit;
					if (Physics.Raycast(ray, out hit, 100f)) {
						if(hit.collider.name == "GoreKolider" && !blokadaGore && !cekajZaNoviPartiju)
						{
							// Click may start the delayed check before the pressed flag is set
							// below, which still works because the check only reads the flag after
							// its wait.
							Click(hit.collider.gameObject.name);
							if(gornjiIgracUdara)
							{
								rukaGore.GetComponent<Animation>().Play("GR_Napad");
								holderZvuci.PustiZvuk(5);
							}
							else
							{
								rukaGore.GetComponent<Animation>().Play("GR_Odbrana");
								holderZvuci.PustiZvuk(5);
							}
							// Set even when this tap is not the first of the round; the running
							// check reads it to see whether this side answered in time.
							dugmePritisnutoGornjiIgrac = true;
						}
						if(hit.collider.name == "DoleKolider" && !blokadaDole && !cekajZaNoviPartiju)
						{
							Click(hit.collider.gameObject.name);
							if(donjiIgracUdara)
							{
								rukaDole.GetComponent<Animation>().Play("DR_Napad");
								holderZvuci.PustiZvuk(5);
							}
							else
							{
								rukaDole.GetComponent<Animation>().Play("DR_Odbrana");
								holderZvuci.PustiZvuk(5);
							}
							dugmePritisnutoDonjiIgrac = true;
						}
						// Tapping the end-screen collider loads scene 0 with the older LoadLevel
						// API.
						if(hit.collider.name == "KrajEkran")
						{

							Application.LoadLevel(0);

						}
					}
				}
			}
		}

	}
	
	private void Click(string arg)
	{
		// Pause stays blocked from this tap until PodesiNaPocetak ends the round.
		blokirajPauzu=true;
		// Only the first tap of a round picks which check coroutine runs; a top tap checks the
		// bottom player and a bottom tap checks the top player.
		if(!KojePrvi)
		{
			KojePrvi=true;
			if(arg == "GoreKolider")
			{
				Igra(2);
			}
			else if (arg == "DoleKolider")
			{
				Igra(1);
			}
		}
	}
	/*
	 *Контрола И.Д и И.Г
	 *
	 */	
	/*Испитивање Шта код којег играча*/
void Igra(int arg)
	{
		// Starts the check on the other side. If the tapping side is the striker, it waits a fifth
		// of its attack animation. If it is the defender, it waits a fixed 0.4 s, and the tapper
		// is locked while the striker is unlocked.
		if(arg == 1 && !ispitujeDole) //Доле
		{
			if(donjiIgracUdara)
			{
					blokadaDole =true;
					// For example, with a 1 s DR_Napad clip the top player has 0.2 s to tap back.
					float broj = rukaDole.GetComponent<Animation>()["DR_Napad"].length;
					StartCoroutine("IspitajDaLijeGornjiIgracIgrao", broj/5f);
			}
			else
			{
					// The defender tapped first; the striker side is unlocked and shown its prompt
					// so it has 0.4 s to tap.
					blokadaGore=false;
					blokadaDole =true;
					ispitujeGore = true;
					PodesavanjeDugmica("dole",false);
					StartCoroutine("IspitajDaLijeGornjiIgracIgrao",0.4f);
			}
		}
		else if(arg == 2 && !ispitujeGore) //Горе
		{
			if(gornjiIgracUdara)
			{
					blokadaGore = true;
					float broj = rukaGore.GetComponent<Animation>()["GR_Napad"].length;
					StartCoroutine("IspitajDaLijeDonjiIgracIgrao", broj/5f);
			}
			else
			{
					blokadaDole=false;
					blokadaGore = true;
					ispitujeDole = true;
					PodesavanjeDugmica("gore",false);
					StartCoroutine("IspitajDaLijeDonjiIgracIgrao", 0.4f);
			}
		}
	}




/// <summary>
/// Scores a round from the bottom player's side once the wait is over; its three branches are
/// checked in order. A bottom tap in time always swaps roles. Otherwise the round goes against the
/// top player: a negative point if the bottom side was the striker, or a point for the top side if
/// the top side was the striker.
/// </summary>
IEnumerator IspitajDaLijeDonjiIgracIgrao(float arg)
	{
		
		yield return new WaitForSeconds(arg);
		// Both sides acted, so the negative points are cleared and the roles are swapped at the
		// end of this branch.
		if(dugmePritisnutoDonjiIgrac)
		{
			cekajZaNoviPartiju=true;
			RotacijaPozadine=true;

			Debug.Log("Menjaju se strane Udara gornji igrac " + donjiIgracUdara + gornjiIgracUdara);

			negativniPoeniDole = 0;
			negativniPoeniGore = 0;
			negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniGore);
			negPoenDole.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniDole);

			// Waits before the closing animations so the attack or defence clip can play first.
			yield return new WaitForSeconds(0.4f);

			rukaGore.GetComponent<Animation>().Play("GR_Kraj");
			rukaDole.GetComponent<Animation>().Play("DR_Kraj");

			DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed = 1;
			DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
			DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed = 1;
			DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");

			// The reset waits for the full closing clip so the background spin starts only after
			// the hands finish.
			float broj1 = rukaGore.GetComponent<Animation>()["GR_Kraj"].length;

			if(gornjiIgracUdara)
			{
				promasajDole.SetActive(true);
			}else{
				promasajGore.SetActive(true);
			}

			// The roles are swapped only after the miss marker is chosen, because the marker
			// depends on who was the striker before the swap.
			if(gornjiIgracUdara)
			{
				donjiIgracUdara = true;
				gornjiIgracUdara = false;
			}
			else
			{
				donjiIgracUdara = false;
				gornjiIgracUdara = true;
			}
			StartCoroutine(PodesiNaPocetak(broj1));
		}
		else if(!dugmePritisnutoDonjiIgrac && donjiIgracUdara)
		{
			// Reached when the top player tapped first as defender and the bottom striker did not
			// follow within 0.4 s.
			holderZvuci.PustiZvuk(7);
			cekajZaNoviPartiju=true;
			RotacijaPozadine=false;
			negativniPoeniGore ++;

			float broj;

			// On the third negative point the return animation is not played, but its length is
			// still used as the wait; PodesiNaPocetak then starts the free hit against the top
			// side.
			if(negativniPoeniGore != 3)
			{
				rukaGore.GetComponent<Animation>().Play("GR_VracaSe");
				broj = rukaGore.GetComponent<Animation>()["GR_VracaSe"].length;
			}
			else
			{
				broj = rukaGore.GetComponent<Animation>()["GR_VracaSe"].length;
			}



			Debug.Log("Negativan poen gornji igrac " + broj);

			negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniGore);
			StartCoroutine(PodesiNaPocetak(broj));
		}

		else if(gornjiIgracUdara && !dugmePritisnutoDonjiIgrac)
		{
			// The top striker hit a bottom player who did not react, so the top side scores, and a
			// tenth point starts Kraj alongside the normal reset.
			holderZvuci.PustiZvuk(4);
			shakeKontrola.SetActive(true);
			blokadaDole =true;
			cekajZaNoviPartiju=true;
			RotacijaPozadine=false;
			rukaDole.GetComponent<izborRuke>().CrveniloDole(kojarukaDole);
			Debug.Log(" Pobednik je igrac gore");
			pobedeGore++;
			pobedeGoretxt.text=pobedeGore.ToString();
			pobedeGoreShadowtxt.text=pobedeGore.ToString();
			if(pobedeGore== 10)
			{
				StartCoroutine(Kraj("gore"));
			}

			negativniPoeniDole = 0;
			negPoenDole.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniDole);
			PodesavanjeDugmica("obagore",false);
			StartCoroutine(PodesiNaPocetak(0.5f));
		}
	}
	
	
	/// <summary>
	/// Mirror of IspitajDaLijeDonjiIgracIgrao with the sides exchanged; the same branch order
	/// decides the outcome.
	/// </summary>
	IEnumerator IspitajDaLijeGornjiIgracIgrao(float arg)
	{
		yield return new WaitForSeconds(arg);
		if(dugmePritisnutoGornjiIgrac)
		{
			cekajZaNoviPartiju=true;
			RotacijaPozadine=true;

			Debug.Log("Menjaju se strane udara donji igrac " + donjiIgracUdara + gornjiIgracUdara);

			negativniPoeniDole = 0;
			negativniPoeniGore = 0;
			negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniGore);
			negPoenDole.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniDole);

			yield return new WaitForSeconds(0.4f);

			rukaDole.GetComponent<Animation>().Play("DR_Kraj");
			rukaGore.GetComponent<Animation>().Play("GR_Kraj");

			DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed = 1;
			DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
			DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed = 1;
			DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");

			float broj1 = rukaDole.GetComponent<Animation>()["DR_Kraj"].length;

			// The miss marker goes on the side that was the defender before the swap below.
			if(donjiIgracUdara)
			{
				promasajGore.SetActive(true);
			}else{
				promasajDole.SetActive(true);
			}

			if(donjiIgracUdara)
			{
				donjiIgracUdara = false;
				gornjiIgracUdara = true;
			}
			else
			{
				donjiIgracUdara = true;
				gornjiIgracUdara = false;
			}


			StartCoroutine(PodesiNaPocetak(broj1));
		}
		else if(!dugmePritisnutoGornjiIgrac && gornjiIgracUdara)
		{
			holderZvuci.PustiZvuk(7);
			cekajZaNoviPartiju=true;
			RotacijaPozadine=false;
			// The bottom defender tapped first and the top striker stayed still, so the bottom
			// player gets the negative point.
			negativniPoeniDole ++;
			float broj;
			if(negativniPoeniDole != 3)
			{
				rukaDole.GetComponent<Animation>().Play("DR_VracaSe");
				broj = rukaDole.GetComponent<Animation>()["DR_VracaSe"].length;
			}
			else
			{
				broj = rukaDole.GetComponent<Animation>()["DR_VracaSe"].length;
			}

			Debug.Log("Negativan poen donji igrac " + broj);

			negPoenDole.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniDole);
			StartCoroutine(PodesiNaPocetak(broj));
		}

		else if(!dugmePritisnutoGornjiIgrac && donjiIgracUdara)
		{
			holderZvuci.PustiZvuk(4);
			shakeKontrola.SetActive(true);
			blokadaGore =true;
			cekajZaNoviPartiju=true;
			RotacijaPozadine=false;
			rukaGore.GetComponent<izborRuke>().CrveniloGore(kojarukaGore);
			Debug.Log(" Pobednik je igrac dole");
			pobedeDole++;
			pobedeDoletxt.text=pobedeDole.ToString();
			pobedeDoleShadowtxt.text=pobedeDole.ToString();
			if(pobedeDole== 10)
			{

				StartCoroutine(Kraj("dole"));
			}
			negativniPoeniGore = 0;
			negPoenGore.GetComponent<NegativniPoeni>().PodesiNegativnePoene(negativniPoeniGore);
			PodesavanjeDugmica("obadole",false);
			StartCoroutine(PodesiNaPocetak(0.5f));
		}
	}



	/// <summary>
	/// Ends a round after the given delay: it clears per-round flags and locks, does the side-swap
	/// animation if one was requested, then starts a free hit if a side has three negative points.
	/// Only after all of this does it accept taps again.
	/// </summary>
	IEnumerator PodesiNaPocetak(float arg)
	{
		yield return new WaitForSeconds(arg);


		KatanacDole.SetActive(false);
		KatanacGore.SetActive(false);
		FreeHitDole.SetActive(false);
		FreeHitGore.SetActive(false);
		dugmePritisnutoDonjiIgrac = false;
		dugmePritisnutoGornjiIgrac = false;
		blokadaDole = false;
		blokadaGore = false;
		ispitujeDole = false;
		ispitujeGore = false;


		// Flags and locks are cleared before this block, but cekajZaNoviPartiju keeps blocking
		// taps through the waits below.
		if(RotacijaPozadine)
		{
			

			RotacijaPozadine = false;
			// The roles were already swapped, so the hands are reloaded to get the new role codes.
			OdaberiIPodesiRuke();
			if(donjiIgracUdara)
			{
				holderZvuci.PustiZvuk(11);
				// Plays the background clip backwards from its end when the bottom side takes
				// over, and forwards when the top side does.
				Pozadina.GetComponent<Animation>()["Pozadina"].speed = -1;
				Pozadina.GetComponent<Animation>()["Pozadina"].normalizedTime = 1;
				Pozadina.GetComponent<Animation>().Play("Pozadina");

				yield return new WaitForSeconds(0.6f);

				rukaDole.GetComponent<Animation>().Play("DR_VracaSe1");
				rukaGore.GetComponent<Animation>().Play("GR_VracaSe1");

				negPoenDole.SetActive(false);
				negPoenGore.SetActive(true);
			}
			else if (gornjiIgracUdara)
			{
				holderZvuci.PustiZvuk(11);
				Pozadina.GetComponent<Animation>()["Pozadina"].speed = 1;
				Pozadina.GetComponent<Animation>().Play("Pozadina");

				yield return new WaitForSeconds(0.6f);

				rukaGore.GetComponent<Animation>().Play("GR_VracaSe1");
				rukaDole.GetComponent<Animation>().Play("DR_VracaSe1");

				negPoenDole.SetActive(true);
				negPoenGore.SetActive(false);

			}
			// Passing true also plays the button clips backwards, undoing the forward playback
			// started in the swap branch.
			PodesavanjeDugmica("reset",true);
			yield return new WaitForSeconds(0.5f);
			KojePrvi = false;
		}else
		{
			yield return new WaitForSeconds(0.1f);
			PodesavanjeDugmica("reset",false);
			KojePrvi=false;
		}
		// These checks run after the reset, so a free hit overrides the buttons just set; both
		// counters can only be 3 at once if neither was reset by a point.
		if(negativniPoeniGore == 3)
		{
			blokadaGore = true;
			holderZvuci.PustiZvuk(9);
			PodesavanjeDugmica("obadole",false);
			StartCoroutine("FreeUdaracGore");
		}
		if(negativniPoeniDole == 3)
		{
			blokadaDole = true;
			holderZvuci.PustiZvuk(9);
			PodesavanjeDugmica("obagore",false);
			StartCoroutine("FreeUdaracDole");
		}
		blokirajPauzu=false;
		cekajZaNoviPartiju=false;

	}

	/// <summary>
	/// Free hit by the top player against the bottom one. It locks both sides while the label shows
	/// for about 1.8 s. Then it plays the bottom defence clip backwards, shows the bottom lock icon
	/// and unlocks only the top side.
	/// </summary>
	IEnumerator FreeUdaracDole()
	{
		blokadaDole = true;
		blokadaGore = true;

		yield return new WaitForSeconds(0.3f);

		FreeHitGore.SetActive(false);
		FreeHitDole.SetActive(true);

		yield return new WaitForSeconds(1.5f);

		FreeHitGore.SetActive(false);
		FreeHitDole.SetActive(false);

		// Speed −1 with normalizedTime 1 plays the clip from its end back to its start; the speed
		// is set back to 1 at the end so normal defence taps play forwards again.
		rukaDole.GetComponent<Animation>()["DR_Odbrana"].speed = -1;
		rukaDole.GetComponent<Animation>()["DR_Odbrana"].normalizedTime = 1;
		rukaDole.GetComponent<Animation>().Play("DR_Odbrana");
		KatanacDole.SetActive(true);

		holderZvuci.PustiZvuk(8);
		shakeKontrola.SetActive(true);
		yield return new WaitForSeconds(0.1f);

		// The top side is unlocked only after this wait, so a tap cannot land before the lock icon
		// and shake appear.
		PodesavanjeDugmica("dole",false);

		blokadaDole = true;
		blokadaGore = false;
		rukaDole.GetComponent<Animation>()["DR_Odbrana"].speed = 1;
	}
	
	/// <summary>
	/// Mirror of FreeUdaracDole: the top side is locked and only the bottom side can strike.
	/// </summary>
	IEnumerator FreeUdaracGore()
	{
		blokadaDole = true;
		blokadaGore = true;
		
		yield return new WaitForSeconds(0.3f);
		
		FreeHitGore.SetActive(true);
		FreeHitDole.SetActive(false);
		
		yield return new WaitForSeconds(1.5f);
		
		FreeHitGore.SetActive(false);
		FreeHitDole.SetActive(false);
		
		rukaGore.GetComponent<Animation>()["GR_Odbrana"].speed = -1;
		rukaGore.GetComponent<Animation>()["GR_Odbrana"].normalizedTime = 1;
		rukaGore.GetComponent<Animation>().Play("GR_Odbrana");
		KatanacGore.SetActive(true);

		holderZvuci.PustiZvuk(8);
		shakeKontrola.SetActive(true);
		yield return new WaitForSeconds(0.1f);

		PodesavanjeDugmica("gore",false);
		
		blokadaDole = false;
		blokadaGore = true;
		rukaGore.GetComponent<Animation>()["GR_Odbrana"].speed = 1;

	}

	/// <summary>
	/// Sets which colour buttons and tap prompts are shown for a state name. An unknown name, or
	/// "reset" when neither role flag is set, only hides the miss markers.
	/// </summary>
	void PodesavanjeDugmica(string arg, bool moze)
	{
		// Miss markers are hidden on every call, so each one lasts only until the next button
		// change.
		promasajDole.SetActive(false);
		promasajGore.SetActive(false);
		
		if(arg == "obadole")
		{
			dugmiciGoreDole[0].SetActive(false); //Дугмици боје
			dugmiciGoreDole[1].SetActive(false);
			dugmiciGoreDole[2].SetActive(false);
			dugmiciGoreDole[3].SetActive(false);
			dugmiciGoreDole[4].SetActive(true);
			
			dugmiciGoreDole[5].SetActive(false); //Дугмици кликни
			dugmiciGoreDole[6].SetActive(true);
			dugmiciGoreDole[7].SetActive(false);


		}else if (arg=="obagore") {

			dugmiciGoreDole[0].SetActive(false); //дугмици боје
			dugmiciGoreDole[1].SetActive(true);
			dugmiciGoreDole[2].SetActive(false);
			dugmiciGoreDole[3].SetActive(false);
			dugmiciGoreDole[4].SetActive(false);

			dugmiciGoreDole[5].SetActive(false);
			dugmiciGoreDole[6].SetActive(false);
			dugmiciGoreDole[7].SetActive(true);

		}else if (arg=="dole") {

			dugmiciGoreDole[0].SetActive(false); //дугмици боје
			dugmiciGoreDole[1].SetActive(true);
			dugmiciGoreDole[2].SetActive(false);
			dugmiciGoreDole[3].SetActive(false);
			dugmiciGoreDole[4].SetActive(false);
			
			dugmiciGoreDole[5].SetActive(true);
			dugmiciGoreDole[6].SetActive(false);
			dugmiciGoreDole[7].SetActive(false);

		}else if (arg=="gore") {

			dugmiciGoreDole[0].SetActive(false); //дугмици боје
			dugmiciGoreDole[1].SetActive(false);
			dugmiciGoreDole[2].SetActive(true);
			dugmiciGoreDole[3].SetActive(false);
			dugmiciGoreDole[4].SetActive(true);
			
			dugmiciGoreDole[5].SetActive(false);
			dugmiciGoreDole[6].SetActive(false);
			dugmiciGoreDole[7].SetActive(false);
		
		}
		else if (arg=="reset")
		{
			if(donjiIgracUdara)
			{
				dugmiciGoreDole[0].SetActive(false); //дугмици боје
				dugmiciGoreDole[1].SetActive(false);
				dugmiciGoreDole[2].SetActive(true);
				dugmiciGoreDole[3].SetActive(true);
				dugmiciGoreDole[4].SetActive(false);
				
				dugmiciGoreDole[5].SetActive(false);
				dugmiciGoreDole[6].SetActive(false);
				dugmiciGoreDole[7].SetActive(false);
			}
			else if(gornjiIgracUdara)
			{
				dugmiciGoreDole[0].SetActive(true); //дугмици боје
				dugmiciGoreDole[1].SetActive(false);
				dugmiciGoreDole[2].SetActive(false);
				dugmiciGoreDole[3].SetActive(false);
				dugmiciGoreDole[4].SetActive(false);

				dugmiciGoreDole[5].SetActive(true);
				dugmiciGoreDole[6].SetActive(false);
				dugmiciGoreDole[7].SetActive(false);
			}
			// Setting moze to false changes only this call's copy of the parameter and has no
			// effect elsewhere.
			if(moze)
			{
				moze = false;
				DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed = -1;
				DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].normalizedTime = 1;
				DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
				DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed = -1;
				DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].normalizedTime = 1;
				DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");
			}
		}
	}

	/// <summary>
	/// Ends the match after 0.5 s: both hands play their return clips backwards, the buttons move
	/// out, the gameplay objects are switched off and the winner's panel is shown. Taps then go
	/// through the KrajEkran collider in Update.
	/// </summary>
	IEnumerator Kraj(string arg)
	{
		KrajIgre = true;
		yield return new WaitForSeconds(0.5f);
		if(arg == "gore")
		{
				Debug.Log(" Pobednik je igrac gore ");
				rukaGore.GetComponent<Animation>()["GR_VracaSe1"].speed = -1;
				rukaGore.GetComponent<Animation>()["GR_VracaSe1"].normalizedTime = 1;
				rukaGore.GetComponent<Animation>().Play("GR_VracaSe1");
				rukaDole.GetComponent<Animation>()["DR_VracaSe1"].speed = -1;
				rukaDole.GetComponent<Animation>()["DR_VracaSe1"].normalizedTime = 1;
				rukaDole.GetComponent<Animation>().Play("DR_VracaSe1");

				DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed = 1;
				DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
				DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed = 1;
				DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");
				holderZvuci.PustiZvuk(10);
				// Uses the array's real length, so an empty array just skips this loop.
				for (int i = 0; i < UgasitiZaKraj.Length; i++) 
				{
					UgasitiZaKraj[i].SetActive (false);
				}
				KrajPobednikDole.SetActive (false);
				KrajPobednikGore.SetActive (true);
				
			}
			else if(arg == "dole")
			{
				Debug.Log(" Pobednik je igrac dole ");
				rukaGore.GetComponent<Animation>()["GR_VracaSe1"].speed = -1;
				rukaGore.GetComponent<Animation>()["GR_VracaSe1"].normalizedTime = 1;
				rukaGore.GetComponent<Animation>().Play("GR_VracaSe1");
				rukaDole.GetComponent<Animation>()["DR_VracaSe1"].speed = -1;
				rukaDole.GetComponent<Animation>()["DR_VracaSe1"].normalizedTime = 1;
				rukaDole.GetComponent<Animation>().Play("DR_VracaSe1");

				DugmeDole.GetComponent<Animation>()["DugmeDoleNazad"].speed = 1;
				DugmeDole.GetComponent<Animation>().Play("DugmeDoleNazad");
				DugmeGore.GetComponent<Animation>()["DugmeGoreNazad"].speed = 1;
				DugmeGore.GetComponent<Animation>().Play("DugmeGoreNazad");
				holderZvuci.PustiZvuk(10);
				for (int i = 0; i < UgasitiZaKraj.Length; i++) 
				{
					UgasitiZaKraj[i].SetActive (false);
				}
				
				KrajPobednikDole.SetActive (true);
				KrajPobednikGore.SetActive (false);

			}


	}
	/// <summary>
	/// Waits half a second, then asks the communication component to run its "gameover" handling.
	/// </summary>
	IEnumerator ReklameKraj()
	{
		yield return new WaitForSeconds (0.5f);
		kom.Reklame ("gameover");
	}
		



		/// <summary>
		/// Raycasts from a screen point pushed 4.71 units forward in z and up to 30 units deep. It
		/// returns the hit object's name, or an empty string if nothing is hit.
		/// </summary>
		private string RaycastFunct(Vector3 tach)
		{
			Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 30f)) {
								return hit.transform.name;
				} else {
				return string.Empty;
				}
		}

}
