/*
 * At wake, moves this object horizontally to the world x of the screen's left edge.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class zalepiLevo : MonoBehaviour
{
    public Camera GlavnaKamera;
    void Awake()
    {   
        transform.position = new Vector3(GlavnaKamera.ScreenToWorldPoint(new Vector3(0,0, 0)).x, transform.position.y, transform.position.z);
    }
}
