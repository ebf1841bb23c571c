/// <summary>
///  Sample showing how to fix arabic 3dText
/// </summary>
using UnityEngine;

public class Fix3dTextCS : MonoBehaviour {
	public string text;
	public bool tashkeel=true;
	public bool hinduNumbers=true;
	
	// Use this for initialization
	void Start ()
    {
        // Converts once in Start; later changes to text are never applied to the TextMesh.
        gameObject.GetComponent<TextMesh>().text = ArabicSupport.ArabicFixer.Fix(text, tashkeel, hinduNumbers);
    }
	
	void Update () {}
}
