/*
 * Writes the raw input and the ArabicSupport.ArabicFixer.Fix output, both options off, to the
 * GUIText.
 */
using UnityEngine;

public class SetArabicTextExample : MonoBehaviour {
	
	public string text;
	
	// Use this for initialization
	void Start ()
	{
        gameObject.GetComponent<GUIText>().text = "This sentence (wrong display):\n" + text + "\n\nWill appear correctly as:\n" + ArabicSupport.ArabicFixer.Fix(text, false, false);
	}

	void Update () {
	
	}
}
