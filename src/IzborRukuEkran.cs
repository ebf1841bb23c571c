/*
 * Runs a touch-driven carousel for choosing the lower player's hand and its colour variant, and
 * keeps both choices in PlayerPrefs. Update raycasts every touch. A touch that begins on the
 * slider collider starts a drag that moves HolderSlider after that finger, and on release a target
 * x (PozicijaIdle) is snapped to a multiple of 1.55. On frames with no touches the slider eases
 * toward that target. Once it is within 0.01, PodesiRuku turns the position into a hand index and
 * shows that hand's saved colour, and PodesiChekMarkRuke updates the checkbox. If Ready was
 * pressed, SpremanIgracDole then publishes the choice and asks the parent screen controller to
 * start the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IzborRukuEkran : MonoBehaviour {

	kontrolaZvuka holderZvuci;

	/// <summary>
	/// Indexed by the saved colour index of the selected hand; the code that fills it switches on
	/// only the entry at that index.
	/// </summary>
	public GameObject[] chekMarkMali;
	/// <summary>
	/// Carousel holder; each hand takes 1.55 units along x.
	/// </summary>
	public Transform HolderSlider;
	public GameObject ZelenoReady;
	public GameObject SivoReady;
		
	public Camera HudCamera;

	public GameObject ChekBoxRuka;
	public GameObject BojeObicne;
	public GameObject BojeSmajli;
	public GameObject CheckMaliCeo;
	
	public GameObject strelicaDesno;

	Komunikacija kom;

	string rez = string.Empty;
	string pritiso = string.Empty;
	string rezPrstDole = string.Empty;
	
	/// <summary>
	/// True once the slider has settled and the hand has been applied. Drags and buttons set it
	/// false so the no-touch branch snaps the slider and applies the hand exactly once.
	/// </summary>
	bool PodesioRuku = true;
	
	
	/// <summary>
	/// Target slider x; it is built only from multiples of 1.55 and may go negative or past the
	/// last hand, because PodesiRuku wraps it.
	/// </summary>
	float PozicijaIdle;
	/// <summary>
	/// Finger world x and slider local x taken when a drag begins; the drag moves the slider by the
	/// finger's offset from these.
	/// </summary>
	float PocetnaMis;
	float PocetnaSlider;
	int fingerID;
	
	int brojRuka;
	int kojaRukaJeSelektovana;
	public static int KonacnaRukaDole = 0;
	public static int KonacnaVarijantaDole;
	
	bool PoceoScroll;
	/// <summary>
	/// True while the green Ready is shown. Pressing Ready flips it, and any other choice sets it
	/// back to true and clears IgracDoleSpreman.
	/// </summary>
	bool ready = true;
	/// <summary>
	/// Ignores further arrow taps until ProveriJelImaBoje clears it after the slider settles.
	/// </summary>
	bool blokadaStrelica;
	public static bool IgracDoleSpreman;
	
	void Awake(){
	}
	// Use this for initialization
	void Start () {
		holderZvuci = GameObject.FindGameObjectWithTag("zvuci").GetComponent<kontrolaZvuka>();
		kom = GameObject.FindGameObjectWithTag("komunikacija").GetComponent<Komunikacija>();
		kom.FlurryDogadjaj("Biranje Ruku Ekran");
		StartCoroutine("Strelica");
	}

	IEnumerator Strelica()
	{
		// Pulses the right arrow only if "klik" was never written; any touch that begins on a
		// collider writes it.
		yield return new WaitForSeconds(2.5f);	
		if(!PlayerPrefs.HasKey("klik")  )
		{
			strelicaDesno.GetComponent<Animation>().Play("strelicaPulse");
		}
	}
	/// <summary>
	/// For each hand with more than one child, shows only the child at its saved colour index among
	/// the first four, then sets the palettes for the selected hand. That index must be a valid
	/// child of the hand container.
	/// </summary>
	void PodesiStariIzborRukuNaPocetku()
	{
		for(int i = 0 ; i < transform.GetChild(0).GetChild(0).childCount ; ++i)
		{
			if(transform.GetChild(0).GetChild(0).GetChild(i ).childCount>1){
				// GetInt gives 0 for a missing key, so a hand never coloured shows its first
				// variant.
				int j = PlayerPrefs.GetInt("bojaR"+i.ToString());
				for(int h =0; h < 4 ; ++h)
				{
					if(j==h) transform.GetChild(0).GetChild(0).GetChild(i).GetChild(h).gameObject.SetActive(true);
					else  transform.GetChild(0).GetChild(0).GetChild(i).GetChild(h).gameObject.SetActive(false);
				}
			}
		}
		
		if(transform.GetChild(0).GetChild(0).GetChild(kojaRukaJeSelektovana).childCount >1){
			if(kojaRukaJeSelektovana == 7)
			{
				BojeObicne.SetActive(false);
				BojeSmajli.SetActive(true);
				CheckMaliCeo.SetActive(true);
				
			}else{
				BojeObicne.SetActive(true);
				BojeSmajli.SetActive(false);
				CheckMaliCeo.SetActive(true);
				
			}
		} else {
			BojeObicne.SetActive(false);
			BojeSmajli.SetActive(false);
			CheckMaliCeo.SetActive(false);
			
		}
			
		int secInt = PlayerPrefs.GetInt("bojaR"+kojaRukaJeSelektovana.ToString());
	
		for(int i1 = 0 ; i1 < chekMarkMali.Length ; ++i1)
		{
			if(i1==secInt){
				chekMarkMali[secInt].SetActive(true);//ovde upucujem na taj sibling za nekog u tom containeru
			}
			else 
			{
				chekMarkMali[i1].SetActive(false);
			}
				
		}
	}
	void OnEnable()
	{
		IgracDoleSpreman = false;
		ZelenoReady.SetActive(true);
		SivoReady.SetActive(false);
		// Number of hands, used as the modulus in PodesiRuku.
		brojRuka = transform.GetChild(0).GetChild(0).childCount;
		int i = PlayerPrefs.GetInt("checkMarkZaRuku");
		//podesi i slider
		kojaRukaJeSelektovana = i;
		// For example, saved hand 3 places the slider at 4.65.
		PozicijaIdle = i* 1.55f;
		HolderSlider.position = new	Vector3(PozicijaIdle,HolderSlider.position.y,HolderSlider.position.z);
		PodesiChekMarkRuke("podesi");

		PodesiStariIzborRukuNaPocetku();
	}
	void Update(){
		
		// Escape closes the Chartboost overlay if it is shown, otherwise it opens screen 1.
		if (Input.GetKeyUp(KeyCode.Escape)) { 
			if(Komunikacija.Chartboost)kom.SkloniChartboost();
			else transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
        }
    
		if(Input.touchCount>0){
			
			for(int i = 0 ; i < Input.touchCount ; ++i){
				
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit;	
				bool pogodak = Physics.Raycast(ray, out hit, 100.0f);
				// A drag also ends when the finger is lifted over no collider.
				if (pogodak || (PoceoScroll && Input.touches[i].phase == TouchPhase.Ended))
	        	{	//ako hit u ostalom coliderru (u smislu to je dugme)
					// Began only runs on a real hit; a no-hit Ended is let in just to finish a
					// drag.
					if(Input.touches[i].phase == TouchPhase.Began){
						
						pritiso = hit.collider.name;
						if(pritiso!=string.Empty)
						{	
							PlayerPrefs.SetString("klik","sads");
							AnimateButton(GameObject.Find(pritiso),1);
							// Remembers the button the finger went down on, so Ended can require
							// release on the same name.
							if(hit.collider.name.Contains("Dugme")) {rezPrstDole=hit.collider.name; PodesioRuku=false;}
							
							// Keeps the finger id so only that finger moves the slider, hides
							// palettes and checkbox while scrolling, and cancels a pending Ready.
							if(hit.collider.name == "DonjiKolajder" || hit.collider.name == "RukaDugmeDole")
							{
								fingerID = Input.GetTouch(i).fingerId;
								PocetnaSlider = HolderSlider.localPosition.x;
								PocetnaMis = HudCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,10)).x;
								PoceoScroll = true;
								PodesioRuku=false;
								BojeObicne.SetActive(false);
								BojeSmajli.SetActive(false);
								ChekBoxRuka.SetActive(false);
								CheckMaliCeo.SetActive(false);
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracDoleSpreman=false;}
							}
						}
					}
					if(Input.touches[i].phase == TouchPhase.Moved){
						
						if(PoceoScroll){
							if(fingerID == Input.GetTouch(i).fingerId){
								// For example, slider start 3.1, finger start 2.0 and now 1.5
								// gives newPos 2.6; MoveTowards limits each frame's step to 0.4.
								float newPos = PocetnaSlider - (PocetnaMis - HudCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,10)).x);
								
								HolderSlider.localPosition = Vector3.MoveTowards(HolderSlider.localPosition,new Vector3(newPos, HolderSlider.localPosition.y,HolderSlider.localPosition.z),0.4f);
							}
						}
						
					}
					if(Input.touches[i].phase == TouchPhase.Ended){ 
						if(PoceoScroll && fingerID == Input.GetTouch(i).fingerId){ //ovo je vazno jer ce u suprotnom ako ne pomeris a pustis da vrati na poziciju u kojoj si bio sto ce opet okinuti
							PoceoScroll = false;
							
							// p truncates toward zero, so the third branch covers negative x. For
							// x = 4.0: p = 2, the remainder 0.9 is more than 0.775, so the target
							// is 4.65. For x = -2.5: p = -1, the remainder is -0.95, so the target
							// is -3.1.
							int p = (int)(HolderSlider.position.x/1.55f);
							
							if(Mathf.Abs(HolderSlider.position.x - (p*1.55f)) < (1.55f/2)){
								PozicijaIdle = p*1.55f;								
							}else if(HolderSlider.position.x - (p*1.55f) > (1.55f/2)){
								PozicijaIdle = (p+1)*1.55f;								
							}else {
								PozicijaIdle = (p-1)*1.55f;
							}
							holderZvuci.PustiZvuk(1);
						}
						// Lifting off every collider gives an empty name, which matches no button
						// case below.
						string rez2 = pogodak ? hit.collider.name : string.Empty;
						Debug.Log("Ended touch: "+rezPrstDole+" : "+rez2);
						Debug.Log("Ended touch blokada strelica: "+blokadaStrelica);
						if(rezPrstDole==rez2){
							//DONJA RUKA					
							if(rez2=="RukaDugmeDole"){
								holderZvuci.PustiZvuk(0);
								// After a drag by the hand, the hand it settles on is saved.
								PodesiRuku();
								PlayerPrefs.SetInt("checkMarkZaRuku",kojaRukaJeSelektovana);
							}
							if(rez2=="StrelicaLevoDugme" && !blokadaStrelica) {
								blokadaStrelica=true;
								holderZvuci.PustiZvuk(1);								
								// Left arrow raises the target by one slot, so after wrapping the
								// hand index goes up by one.
								PozicijaIdle += 1.55f;
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracDoleSpreman=false;}
							}
							if(rez2=="StrelicaDesnoDugme" && !blokadaStrelica) {
								blokadaStrelica=true;
								holderZvuci.PustiZvuk(1);
								PozicijaIdle -= 1.55f;
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracDoleSpreman=false;}
							}
							if(rez2=="ReadyDugme") 	
							{
								holderZvuci.PustiZvuk(6);
								// Saves the current hand as the checked one. Clearing PodesioRuku
								// makes the settle branch run again, so a Ready press starts the
								// game once the slider is at rest.
								PlayerPrefs.SetInt("checkMarkZaRuku",kojaRukaJeSelektovana);
								PodesioRuku=false;
								if(ready){
									ready = false;
									ZelenoReady.SetActive(false);
									SivoReady.SetActive(true);		
									IgracDoleSpreman=true;
								} else{
									ready = true;
									ZelenoReady.SetActive(true);
									SivoReady.SetActive(false);		
									IgracDoleSpreman=false;
								}
							}
							
						//ovde stigne podaci za boju ruke
						
							if(rez2=="PrvoDugme") {	PodesioRuku=false; holderZvuci.PustiZvuk(1);
								// Saves colour 0 for the current hand; the following settle pass
								// redraws the variant and the check marks.
								PlayerPrefs.SetInt("bojaR"+kojaRukaJeSelektovana.ToString(),0);
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracDoleSpreman=false;}
							}
							if(rez2=="DrugoDugme") 	{ PodesioRuku=false; holderZvuci.PustiZvuk(1);	
								PlayerPrefs.SetInt("bojaR"+kojaRukaJeSelektovana.ToString(),1);
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracDoleSpreman=false;}
							}
							if(rez2=="TreceDugme") 	{ PodesioRuku=false; holderZvuci.PustiZvuk(1);															
								PlayerPrefs.SetInt("bojaR"+kojaRukaJeSelektovana.ToString(),2);
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracDoleSpreman=false;}
							}
							if(rez2=="CetvrtoDugme") {	PodesioRuku=false; holderZvuci.PustiZvuk(1);
								PlayerPrefs.SetInt("bojaR"+kojaRukaJeSelektovana.ToString(),3);
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracDoleSpreman=false;}
							}
							if(rez2=="BackRukeDugme") {	PodesioRuku=false; holderZvuci.PustiZvuk(0);
								// Goes back to screen 1 after a 0.4 s delay.
								StartCoroutine(PokreniAkciju("BackRukeDugme"));
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracDoleSpreman=false;}
							}
						
						}
					}
				
					
				} 
				
			}//for
		}//kraj imputa
		else {
			
			// Settling runs only on frames with no touches and while no drag is active.
			if (	!PoceoScroll && !PodesioRuku) 
			{	//ovde kao i dole
				
				// Moves at most 0.2 units per frame toward the snapped target.
				HolderSlider.localPosition = Vector3.MoveTowards(HolderSlider.localPosition,new Vector3(PozicijaIdle, HolderSlider.localPosition.y,HolderSlider.localPosition.z),0.2f);
				
				if(Mathf.Abs(HolderSlider.localPosition.x-PozicijaIdle)>0.01f) //ovo da pustas jednom u update po jednom u zivotu!
				{
					PodesioRuku = false;
				} else if(!PodesioRuku){
					PodesioRuku = true;
					
					PodesiRuku();
					PodesiChekMarkRuke("podesi");

					// Publishing happens only after the slider is at rest, so the stored hand
					// matches what is shown.
					if(IgracDoleSpreman) SpremanIgracDole();
				}
			}
			}
		
	}//kraj APDEJTA

	IEnumerator PokreniAkciju(string arg)
	{
		yield return new WaitForSeconds(0.4f);
		if(arg=="BackRukeDugme") transform.parent.GetComponent<kontrolerEkrana>().UpaliEkran(1);
	}
	
	void PodesiRuku(){

		// Divides by 1.54 and truncates. For example, 4.65 gives 3, and -1.55 gives -1, which
		// wraps to 7 with eight hands.
		int vrednost = ((int)(PozicijaIdle/1.54f));
        int kojaRuka = vrednost % brojRuka;
        // previjamo sam ostatak ce hvatati tacan broj od 0 do broja beskonacno u oba smera to mi treba
        if(kojaRuka<0) kojaRuka +=brojRuka; //radice i sa negativnim brojevima
        kojaRukaJeSelektovana=kojaRuka;  //  njoj definitivno odgovori sta je trenutno izabran uvec
		
		ProveriJelImaBoje(kojaRuka);
	}
	
	/// <summary>
	/// Reads the colour by kojaRukaJeSelektovana, which PodesiRuku has just set equal to arg. It
	/// turns off every variant child, switches on the saved one, and moves the single check mark to
	/// match. The saved index must exist among both the children and chekMarkMali.
	/// </summary>
	void ProveriJelImaBoje(int arg)
	{
		int secInt = PlayerPrefs.GetInt("bojaR"+kojaRukaJeSelektovana.ToString());
	
		if(transform.GetChild(0).GetChild(0).GetChild(arg).childCount>1)
		{
			if(kojaRukaJeSelektovana == 7)//sedam je ruka sa smajlijima
			{
				BojeObicne.SetActive(false);
				BojeSmajli.SetActive(true);
				CheckMaliCeo.SetActive(true);		
				
			}else {
				BojeObicne.SetActive(true);
				BojeSmajli.SetActive(false);
				CheckMaliCeo.SetActive(true);
				
			}
			//deaktiviras svaki child ( proverilo se da je vise od jednog njih tvoje tejlove 
			for(int i = transform.GetChild(0).GetChild(0).GetChild(arg).childCount,j=0; j<i;++j)
			{	
			transform.GetChild(0).GetChild(0).GetChild(arg).GetChild(j).gameObject.SetActive(false);
			}
		//a onda uzimas onu bojicu koju je igrac snimio
		transform.GetChild(0).GetChild(0).GetChild(arg).GetChild(secInt).gameObject.SetActive(true);
		
		for(int i1 = 0 ; i1 < chekMarkMali.Length ; ++i1)
		{
			chekMarkMali[i1].SetActive(false);
		}
		chekMarkMali[secInt].SetActive(true);	
		} else
		{	//brisu se sve 4 boje iz belog i smajlija 
			BojeObicne.SetActive(false);
			BojeSmajli.SetActive(false);
			CheckMaliCeo.SetActive(false);
		}
		
		// Arrow taps are accepted again only after the slider has settled.
		blokadaStrelica =false;//bilo je opusteni da se nezna da li igrac zeli da se  skroluje dalje na strelicama
	}
	
	void PodesiChekMarkRuke(string arg){
		int trenutnaIzabranaRuka = PlayerPrefs.GetInt("checkMarkZaRuku");
		// Shows the hand checkbox only when the carousel rests on the saved hand.
		if(kojaRukaJeSelektovana == trenutnaIzabranaRuka)  ChekBoxRuka.SetActive(true); 
		else ChekBoxRuka.SetActive(false);
	}
	//koja ruka sad konacno u stilu data
	void SpremanIgracDole()
	{
		int secInt = PlayerPrefs.GetInt("bojaR"+kojaRukaJeSelektovana.ToString());
	//kad je spreman iz slidera se pokupi boja i ruka
		KonacnaRukaDole = kojaRukaJeSelektovana;
		// Static results for the hand and variant, set only here, just before PokreniIgru.
		KonacnaVarijantaDole = secInt;
		transform.parent.GetComponent<kontrolerEkrana>().PokreniIgru();

	}
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		// Plays only on objects whose name contains "Dugme" and that have an Animation.
		if(Onoff == 1 && btn.name.Contains("Dugme") && btn.GetComponent<Animation>() != null)
		{
			btn.GetComponent<Animation>()["dugmeAnim"].speed = 2.5f;
			btn.GetComponent<Animation>().Play("dugmeAnim");

		}
	}	
	
	//proc za raycast
	string RaycastFunct(Vector3 tach){
		
        RaycastHit hit;
        // Casts up to 30 units and returns the name of the hit transform, or an empty string if
        // nothing is hit.
        Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*(4.71f));

        if (Physics.Raycast(ray, out hit, 30))
        {
			return hit.transform.name;
        }
		
		return string.Empty;
	}
	

}
