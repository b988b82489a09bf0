/*
 * Each frame, eases the camera's orthographic size toward 10 and the background scale toward 2.
 */
using UnityEngine;

public class ZoomOut : MonoBehaviour {

    public GameObject back;
    private float outSize = 10;
    public float zoomSpeed;

    void Update()
    {
        // The per-frame step is Time.deltaTime times zoomSpeed, so the approach slows as the gap
        // shrinks.
        Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, outSize, Time.deltaTime * zoomSpeed);
        back.transform.localScale = Vector3.Lerp(back.transform.localScale, new Vector3(2,2,2), Time.deltaTime * zoomSpeed);
    }

}
