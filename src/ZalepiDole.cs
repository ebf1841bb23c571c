/*
 * Moves the object's y to the screen's bottom edge once at Start and keeps its x and z.
 */
using UnityEngine;

public class ZalepiDole : MonoBehaviour
{
    public Camera GlavnaKameran;

    void Start()
    {

        this.transform.position = new Vector3(this.transform.position.x, GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, 0)).y, this.transform.position.z);
    }

}
