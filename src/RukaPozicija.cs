using UnityEngine;

/// <summary>
/// Scrolls a hand sprite horizontally, feeding its x position to the Animator.
/// </summary>
public class RukaPozicija : MonoBehaviour {

	//Mainthreaded funkcije

	void Start () {
	
	}

	void Update () {
	
		GetComponent<Animator>().SetFloat("Pozicija", transform.position.x);

		// Wraps by 34.1 units, the width of the window between the bounds, when past either
		// bound, e.g. at x 4.7 it jumps to -29.4 and stays inside.
		if(transform.position.x > 4.65f)
		{

			transform.Translate(-34.1f, 0, 0);

		}
		else if (transform.position.x < -29.45f)
		{

			transform.Translate(34.1f, 0, 0);

		}

	}

}
