/*
 * Shakes the camera once each time this object is enabled. OnEnable calls DoShake, which saves the
 * camera's world position and rotation. Update then jitters both by a random amount that shrinks
 * every frame. When the amount reaches zero, Update restores the saved pose and deactivates the
 * object, so the next enable starts a new shake.
 */
using UnityEngine;

public class CameraShake2 : MonoBehaviour
{

    public bool Shaking = false;
    Vector3 OriginalPos;
    Quaternion OriginalRot;
    public Transform camTransform;
    private float ShakeDecay = 0.05f;
    private float ShakeIntensity = 0.1f;

    void OnEnable()
    {
        DoShake();
    }
    

    void Update()
    {



        if (ShakeIntensity > 0)
        {

            camTransform.transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;
            camTransform.transform.rotation = new Quaternion(OriginalRot.x + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f,
                                          OriginalRot.y + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f,
                                          OriginalRot.z + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f,
                                          OriginalRot.w + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f);
            // The first shake loses 0.05 per frame. The reset below lowers this to 0.01, so every
            // later shake runs about five times as many frames.
            ShakeIntensity -= ShakeDecay;

        }
        else if (Shaking)
        {
            Shaking = false;

            ShakeIntensity = 0.1f;
            ShakeDecay = 0.01f;
            camTransform.transform.position = OriginalPos;
            camTransform.transform.rotation = OriginalRot;

            this.gameObject.SetActive(false);
        }
    }

    public void DoShake()
    {
        OriginalPos = camTransform.transform.position;
        OriginalRot = camTransform.transform.rotation;

        Shaking = true;
    }

}
