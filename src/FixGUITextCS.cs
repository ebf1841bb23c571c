/// <summary>
///  Sample showing how to fix arabic guitext
/// </summary>
using UnityEngine;

public class FixGUITextCS : MonoBehaviour {
	public string text;
	public bool tashkeel=true;
	/// <summary>
	/// Start converts text once, passing tashkeel and hinduNumbers straight to ArabicFixer.Fix.
	/// </summary>
	public bool hinduNumbers=true;
	
	// Use this for initialization
	void Start () {
		// set text after converting
		gameObject.GetComponent<GUIText>().text=ArabicSupport.ArabicFixer.Fix(text, tashkeel, hinduNumbers);
	}
	
	void Update () {}
}
