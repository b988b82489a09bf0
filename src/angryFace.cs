/*
 * Shows the angry sprite while the Player object's z rotation is within 20 degrees of zero (0..20
 * or 340..360), otherwise the normal sprite.
 */
using UnityEngine;

public class angryFace : MonoBehaviour {

    SpriteRenderer spr;
    public Sprite angry, normal;
    GameObject body;

    void Start()
    {
        spr = transform.GetComponent<SpriteRenderer>();
        body = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        if ((body.transform.rotation.eulerAngles.z >= 0 && body.transform.rotation.eulerAngles.z <= 20) || (body.transform.rotation.eulerAngles.z >= 340 && body.transform.rotation.eulerAngles.z <= 360))
        {
            spr.sprite = angry;
        }
        else {
            spr.sprite = normal;
        }


    }
}
