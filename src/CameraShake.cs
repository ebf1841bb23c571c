using UnityEngine;

/// <summary>
/// Shakes camTransform around the position it had when this object was enabled, then resets it and
/// switches itself off.
/// </summary>
public class CameraShake : MonoBehaviour {
    public Transform camTransform;  // Transform of the camera to shake.

    // How long the object should shake for.
    private float shake = 0.3f;

    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    Vector3 originalPos;

    void Awake() {
        if (camTransform == null) {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    /// <summary>
    /// Taken on every enable, so each shake starts from and returns to the current rest position.
    /// </summary>
    void OnEnable() {
        originalPos = camTransform.localPosition;
    }

    void Update() {

       
		if (shake > 0) {
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			shake -= Time.deltaTime * decreaseFactor;
		} else {

            // Restoring 0.3 before deactivating lets the next SetActive(true) run a full shake:
            // 0.3 s with decreaseFactor 1, 0.15 s with 2.
            shake = 0.3f;
			camTransform.localPosition = originalPos;
            this.gameObject.SetActive(false);
		}
    }
}
