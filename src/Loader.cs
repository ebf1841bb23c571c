/*
 * Shows a loading screen that sets time to normal speed, waits about three seconds, then asks
 * Komunikacija to show its tap-to-continue prompt. Escape, or a tap on the object named
 * "NastaviDugme", calls UpaliIgruKlikNadugme. A tap counts only when press and release hit objects
 * with the same name through the HUD camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Loader : MonoBehaviour {

	public Komunikacija com;
	public Camera HudCamera;
	public kontrolaZvuka holderZvuci;
	public bool Unity_pro = true;

	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;

	void OnEnable () 
	{
		StartCoroutine (Loaduj_Scenu_Free ());
	}

	IEnumerator Loaduj_Scenu_Free() 
	{ 
		// WaitForSeconds uses scaled time, so a time scale of zero would stall the loop below.
		Time.timeScale = 1f;
		// 300 waits of 0.01 s each last at least one frame, so the total is about 3 s or longer at
		// low frame rates.
		for(int i=0; i < 300; i++) 
		{ 
			yield return new WaitForSeconds(0.01f); 
		} 
		if (com != null) 
		{ 
			com.UpaliTapToContinue ("admob"); 
		} 
	}

	void Update () 
	{ 
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{ 
			if (com != null) 
			{ 
				com.UpaliIgruKlikNadugme (); 
			} 
		} 
		if (Input.GetMouseButtonDown (0)) 
		{ 
			// The pressed name is kept and compared with the name under the release point.
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition); 
			Debug.Log ("MouseDown " + rez2dKamera); 
			if (rez2dKamera != string.Empty) 
			{ 
				AnimateButton (GameObject.Find (rez2dKamera), 1); 
			} 
		} 
		else if (Input.GetMouseButtonUp (0)) 
		{ 
			string rez2 = RaycastFunct2DCamera (Input.mousePosition); 
			// When both are empty, ClickOn receives an empty string and does nothing.
			if (rez2dKamera == rez2) 
			{ 
				ClickOn (rez2); 
			} 
			ButtonAnim (rez2dKamera, 1); 
		} 
	}

	void ClickOn(string boxName) 
	{ 
		if (boxName == "NastaviDugme") 
		{ 
			if (com != null) 
			{ 
				com.UpaliIgruKlikNadugme (); 
			} 
		} 
	} 


	void AnimateButton(GameObject btn, int Onoff) 
	{ 
		// Only objects whose name contains "Dugme" play sound 0 and the "dugmeAnim" clip at 2.5×
		// speed.
		if (Onoff == 1 && btn.name.Contains ("Dugme")) 
		{ 
			holderZvuci.PustiZvuk (0); 
			if (btn.GetComponent<Animation> () != null) 
			{ 
				btn.GetComponent<Animation> () ["dugmeAnim"].speed = 2.5f; 
				btn.GetComponent<Animation> ().Play ("dugmeAnim"); 
			} 
		} 
	} 

	void ButtonAnim(string arg,int on) 
	{ 
		if (on == 0) 
		{ 
			pom = arg; 
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) 
			{ 
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", true); 
			} 
		} 
		else 
		{ 
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) 
			{ 
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("buttonPressed", false); 
			} 
		} 
	} 

	string RaycastFunct2DCamera(Vector3 tach) { 
		RaycastHit hit; 
		var ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f); 
		// Unqualified Physics resolves to the project's wrapper class, so this reports no hit
		// while Komunikacija.Chartboost is true; range is 30 units.
		if (Physics.Raycast(ray, out hit, 30)) 
		{ 
			return hit.transform.name; 
		} 
		else 
		{ 
			return string.Empty; 
		} 
	} 
}
