using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Upper player's copy of the lower picker. It uses transform.GetChild(1), the keys
/// "checkMarkZaRuku1" and "boja1R1&lt;hand&gt;", and button names spelled "Dugmme".
/// </summary>
public class IzborRukuEkran1 : MonoBehaviour {

	kontrolaZvuka holderZvuci;

	public GameObject[] chekMarkMali;
	public Transform HolderSlider;
	public GameObject ZelenoReady;
	public GameObject SivoReady;
	public GameObject strelicaDesno;
		
	public Camera HudCamera;

	public GameObject ChekBoxRuka;
	public GameObject BojeObicne;
	public GameObject BojeSmajli;
	public GameObject CheckMaliCeo;

	string rez = string.Empty;
	string pritiso = string.Empty;
	string rezPrstDole = string.Empty;
	
	bool PodesioRuku = true;
	
	
	float PozicijaIdle;
	float PocetnaMis;
	float PocetnaSlider;
	int fingerID;
	
	int brojRuka;
	int kojaRukaJeSelektovana;
	public static int KonacnaRukaGore = 0;
	public static int KonacnaVarijantaGore;
	
	bool PoceoScroll;
	bool ready = true;
	bool blokadaStrelica;
	public static bool IgracGoreSpreman;
	
	void Awake(){
	}
	// Use this for initialization
	void Start () {
		holderZvuci = GameObject.FindGameObjectWithTag("zvuci").GetComponent<kontrolaZvuka>();
		StartCoroutine("Strelica");
	}
	
	/// <summary>
	/// Pulses the right arrow 2.5 s after start, only while "klik1" has never been written. Any touch
	/// that hits a collider writes it.
	/// </summary>
	IEnumerator Strelica()
	{
		yield return new WaitForSeconds(2.5f);	
		if(!PlayerPrefs.HasKey("klik1")  )
		{
			strelicaDesno.GetComponent<Animation>().Play("strelicaPulse");
		}
	}
	/// <summary>
	/// For every multi-colour hand, the small check marks are reset to that hand's saved variant.
	/// Only the final block, for the current hand, decides what is left showing.
	/// </summary>
	void PodesiStariIzborRukuNaPocetku()
	{
		for(int i = 0 ; i < transform.GetChild(1).GetChild(0).childCount ; ++i)
		{
			if(transform.GetChild(1).GetChild(0).GetChild(i ).childCount>1){
				int j1 = PlayerPrefs.GetInt("boja1R1"+i.ToString());
				for(int h1 =0; h1 < chekMarkMali.Length ; ++h1)
				{
					chekMarkMali[h1].SetActive(false);
				}
				chekMarkMali[j1].SetActive(true);
				for(int h =0; h < 4 ; ++h)
				{
					
					if(j1==h) transform.GetChild(1).GetChild(0).GetChild(i).GetChild(h).gameObject.SetActive(true);
					else  transform.GetChild(1).GetChild(0).GetChild(i).GetChild(h).gameObject.SetActive(false);
				}
			}
		}
		
		if(transform.GetChild(1).GetChild(0).GetChild(kojaRukaJeSelektovana).childCount >1){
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
		
		int secInt = PlayerPrefs.GetInt("boja1R1"+kojaRukaJeSelektovana.ToString());
	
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
		IgracGoreSpreman = false;
		ZelenoReady.SetActive(true);
		SivoReady.SetActive(false);
		// brojRuka must be nonzero, because PodesiRuku takes a remainder by it.
		brojRuka = transform.GetChild(1).GetChild(0).childCount;
		int i = PlayerPrefs.GetInt("checkMarkZaRuku1");
		//podesi i slider
		kojaRukaJeSelektovana = i;
		PozicijaIdle = i* 1.55f;
		HolderSlider.position = new	Vector3(PozicijaIdle,HolderSlider.position.y,HolderSlider.position.z);
		PodesiChekMarkRuke("podesi");

		PodesiStariIzborRukuNaPocetku();
	}
	void Update(){
		
		if(Input.touchCount>0){
			
			for(int i = 0 ; i < Input.touchCount ; ++i){
				
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit;	
				bool pogodak = Physics.Raycast(ray, out hit, 100.0f);
				// A drag also ends when the finger is lifted over no collider.
				if (pogodak || (PoceoScroll && Input.touches[i].phase == TouchPhase.Ended))
	        	{	//ako hit u ostalom coliderru (u smislu to je dugme)
					if(Input.touches[i].phase == TouchPhase.Began){
						
						pritiso = hit.collider.name;
						if(pritiso!=string.Empty)
						{	
							PlayerPrefs.SetString("klik1","sads");
							AnimateButton(GameObject.Find(pritiso),1);
							// Only a press on a name containing "Dugmme" is remembered, and the
							// release must land on the same collider name.
							if(hit.collider.name.Contains("Dugmme")) {rezPrstDole=hit.collider.name;PodesioRuku=false;}
							
							// Drag starts on "GronjiKolajder" or "RukaDugmmeGore". These names
							// must match the upper-side colliders exactly.
							if(hit.collider.name == "GronjiKolajder" || hit.collider.name == "RukaDugmmeGore")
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
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracGoreSpreman=false;}
							}
						}
					}
					if(Input.touches[i].phase == TouchPhase.Moved){
						
						if(PoceoScroll){
							if(fingerID == Input.GetTouch(i).fingerId){
								// The slider follows the finger's x offset in HudCamera world
								// space, moving at most 0.4 units per frame.
								float newPos = PocetnaSlider - (PocetnaMis - HudCamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,10)).x);
								
								HolderSlider.localPosition = Vector3.MoveTowards(HolderSlider.localPosition,new Vector3(newPos, HolderSlider.localPosition.y,HolderSlider.localPosition.z),0.4f);
							}
						}
						
					}
					if(Input.touches[i].phase == TouchPhase.Ended){ 
						if(PoceoScroll && fingerID == Input.GetTouch(i).fingerId){ //ovo je vazno jer ce u suprotnom ako ne pomeris a pustis da vrati na poziciju u kojoj si bio sto ce opet okinuti
							PoceoScroll = false;
							
							// Snaps to the nearest 1.55 multiple. At x = -2.0, p = -1 and the
							// remainder is -0.45, so the slider settles at -1.55.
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
						string rez2 = pogodak ? hit.collider.name : string.Empty;
						
						Debug.Log("Ended touch dr: "+rezPrstDole+" : "+rez2);
						Debug.Log("Ended touch dr 2: "+blokadaStrelica);
						
						if(rez2==rezPrstDole){
							//GORNJA RUKA					
							if(rez2=="RukaDugmmeGore"){
								holderZvuci.PustiZvuk(0);
								// After a drag by the hand, the hand it settles on is saved.
								PodesiRuku();
								PlayerPrefs.SetInt("checkMarkZaRuku1",kojaRukaJeSelektovana);
							}
							// The arrow lock holds until the slider settles, so only one step is
							// queued per tap.
							if(rez2=="StrelicaLevoDugmme" && !blokadaStrelica) {
								blokadaStrelica=true;
								holderZvuci.PustiZvuk(1);								
								PozicijaIdle += 1.55f;
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracGoreSpreman=false;}
							}
							if(rez2=="StrelicaDesnoDugmme" && !blokadaStrelica) {
								blokadaStrelica=true;
								holderZvuci.PustiZvuk(1);
								PozicijaIdle -= 1.55f;
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracGoreSpreman=false;}
							}
							// Ready toggles and saves this hand under "checkMarkZaRuku1". The game
							// starts only once the slider has settled with ready set.
							if(rez2=="ReadyDugmme") 	
							{
								holderZvuci.PustiZvuk(6);
								PlayerPrefs.SetInt("checkMarkZaRuku1",kojaRukaJeSelektovana);
								PodesioRuku=false;
								if(ready){
									ready = false;
									ZelenoReady.SetActive(false);
									SivoReady.SetActive(true);		
									IgracGoreSpreman=true;
								} else{
									ready = true;
									ZelenoReady.SetActive(true);
									SivoReady.SetActive(false);		
									IgracGoreSpreman=false;
								}
							}
							
						//ovde stigne podaci za boju ruke
						
							if(rez2=="PrvoDugmme") {	PodesioRuku=false; holderZvuci.PustiZvuk(1);
								PlayerPrefs.SetInt("boja1R1"+kojaRukaJeSelektovana.ToString(),0);
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracGoreSpreman=false;}
							}
							if(rez2=="DrugoDugmme") 	{ PodesioRuku=false; holderZvuci.PustiZvuk(1);	
								PlayerPrefs.SetInt("boja1R1"+kojaRukaJeSelektovana.ToString(),1);
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracGoreSpreman=false;}
							}
							if(rez2=="TreceDugmme") 	{ PodesioRuku=false; holderZvuci.PustiZvuk(1);															
								PlayerPrefs.SetInt("boja1R1"+kojaRukaJeSelektovana.ToString(),2);
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracGoreSpreman=false;}
							}
							if(rez2=="CetvrtoDugmme") {	PodesioRuku=false; holderZvuci.PustiZvuk(1);
								PlayerPrefs.SetInt("boja1R1"+kojaRukaJeSelektovana.ToString(),3);
								if(!ready){ ready = true; ZelenoReady.SetActive(true); SivoReady.SetActive(false); IgracGoreSpreman=false;}
							}
						
						}
					}
				
					
				} 
				
			}//for
		}//kraj imputa
		else {
			
			// With no touches, the slider glides 0.2 units per frame and runs the settle work once
			// on arrival.
			if (	!PoceoScroll && !PodesioRuku) 
			{	//ovde kao i dole
				
				HolderSlider.localPosition = Vector3.MoveTowards(HolderSlider.localPosition,new Vector3(PozicijaIdle, HolderSlider.localPosition.y,HolderSlider.localPosition.z),0.2f);
				
				if(Mathf.Abs(HolderSlider.localPosition.x-PozicijaIdle)>0.01f) //ovo da pustas jednom u update po jednom u zivotu!
				{
					PodesioRuku = false;
				} else if(!PodesioRuku){
					PodesioRuku = true;
					
					PodesiRuku();
					PodesiChekMarkRuke("podesi");

					if(IgracGoreSpreman) SpremanIgracGore();
				}
			}
			}
		
	}//kraj APDEJTA
	
	void PodesiRuku(){
		
		// Wraps the slider position to a hand index in the range 0 to brojRuka - 1. A negative
		// remainder gets brojRuka added.
		int vrednost = ((int)(PozicijaIdle/1.54f));
        int kojaRuka = vrednost % brojRuka;
        // previjamo sam ostatak ce hvatati tacan broj od 0 do broja beskonacno u oba smera to mi treba
        if(kojaRuka<0) kojaRuka +=brojRuka; //radice i sa negativnim brojevima
        kojaRukaJeSelektovana=kojaRuka;  //  njoj definitivno odgovori sta je trenutno izabran uvec
		ProveriJelImaBoje(kojaRuka);
	}
	
	void ProveriJelImaBoje(int arg)
	{
		// The saved variant must be a valid child index and chekMarkMali index.
		int secInt = PlayerPrefs.GetInt("boja1R1"+kojaRukaJeSelektovana.ToString());
	
		if(transform.GetChild(1).GetChild(0).GetChild(arg).childCount>1)
		{
			// Hand index 7 uses the smiley palette, mirroring the lower side.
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
			for(int i = transform.GetChild(1).GetChild(0).GetChild(arg).childCount,j=0; j<i;++j)
			{	
			transform.GetChild(1).GetChild(0).GetChild(arg).GetChild(j).gameObject.SetActive(false);
			}
		//a onda uzimas onu bojicu koju je igrac snimio
		transform.GetChild(1).GetChild(0).GetChild(arg).GetChild(secInt).gameObject.SetActive(true);
		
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
		
		blokadaStrelica =false;//bilo je opusteni da se nezna da li igrac zeli da se  skroluje dalje na strelicama
	}
	
	void PodesiChekMarkRuke(string arg){
		int trenutnaIzabranaRuka = PlayerPrefs.GetInt("checkMarkZaRuku1");
		if(kojaRukaJeSelektovana == trenutnaIzabranaRuka)  ChekBoxRuka.SetActive(true); 
		else ChekBoxRuka.SetActive(false);
	}
	//koja ruka sad konacno u stilu data
	void SpremanIgracGore()
	{
		int secInt = PlayerPrefs.GetInt("boja1R1"+kojaRukaJeSelektovana.ToString());
	//kad je spreman iz slidera se pokupi boja i ruka
		KonacnaRukaGore = kojaRukaJeSelektovana;
		KonacnaVarijantaGore = secInt;
		transform.parent.GetComponent<kontrolerEkrana>().PokreniIgru();

	}
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		if(Onoff == 1 && btn.name.Contains("Dugmme") && btn.GetComponent<Animation>() != null)
		{
			btn.GetComponent<Animation>()["dugmeAnim"].speed = 2.5f;
			btn.GetComponent<Animation>().Play("dugmeAnim");
		}
	}
	
	//proc za raycast
	string RaycastFunct(Vector3 tach){
        
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*(4.71f));

        if (Physics.Raycast(ray, out hit, 30))
        {
			return hit.transform.name;
        }
		
		return string.Empty;
	}
	

}
