/*
 * Each frame sets angular drag to koef1 while the z rotation lies in 0..intervalMin or
 * intervalMax..360, a band wrapping around zero, otherwise koef2, and clamps horizontal velocity
 * to 0..30.
 */
using UnityEngine;

public class angle : MonoBehaviour {

    public float intervalMin, intervalMax, koef1, koef2;

    void Update () {
        if ((transform.rotation.eulerAngles.z >= 0 && transform.rotation.eulerAngles.z <= intervalMin) || (transform.rotation.eulerAngles.z >= intervalMax && transform.rotation.eulerAngles.z <= 360)) {
            transform.GetComponent<Rigidbody2D> ().angularDrag = koef1;
        } else {
            transform.GetComponent<Rigidbody2D> ().angularDrag = koef2;
        }
        transform.GetComponent<Rigidbody2D> ().velocity = new Vector2 (Mathf.Clamp(transform.GetComponent<Rigidbody2D>().velocity.x,0f,30f),transform.GetComponent<Rigidbody2D>().velocity.y);
    }
}
