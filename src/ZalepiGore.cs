/*
 * Moves the object's y to the screen's top edge once at Start and keeps its x and z.
 */
using UnityEngine;

public class ZalepiGore : MonoBehaviour {

    public Camera GlavnaKameran;

	void Start () {

        this.transform.position = new Vector3(this.transform.position.x, GlavnaKameran.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y, this.transform.position.z);
    }
}
