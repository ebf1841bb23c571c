/*
 * At wake, moves this object horizontally to the world x of the screen's right edge.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class zalepiDesno : MonoBehaviour
{
    public Camera GlavnaKameran;
    void Awake()
    {   
        transform.position = new Vector3(GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width,0, 0)).x, transform.position.y, transform.position.z);
    }
}
