/*
 * Pushes the player right each physics step. The force grows when the speed is below pradinis, and
 * the player's gravity scale rises above gravGreitisPradinis. Start saves the baselines, and
 * resetForce restores them.
 */
using UnityEngine;

public class Torque : MonoBehaviour
{
    public GameObject pl;
    public Rigidbody2D player;
    private Rigidbody2D ratas;
    public float pradinis = 8;
    public float koef = 3;
    public float force = 40;
    private float force1;
    public float gravGreitisPradinis = 2;
    public float gravPradinis = 5;
    public float gravKoef = 3;
    private float gravPradinis1;

    public void resetForce()
    {
        force = force1;
        gravPradinis = gravPradinis1;
    }

    void Start ()
    {
        ratas = GetComponent<Rigidbody2D>();
        force1 = force;
        gravPradinis1 = gravPradinis;
    }
    
    void FixedUpdate ()
    {
        if (!ratas.isKinematic)
        {
            pl.transform.GetComponent<Rigidbody2D>().AddForce(Vector2.right * force, ForceMode2D.Force);

            if (player.velocity.x < pradinis)
            {
                // With pradinis 8, speed 5, koef 3 and base 40, the force is 49, applied on the
                // next step; it is left unchanged once the speed reaches pradinis.
                force = (pradinis - player.velocity.x) * koef + force1;
            }
            if (player.velocity.x > gravGreitisPradinis)
            {
                // Speed 8, threshold 2, gravKoef 3, base 5 gives gravity 7.
                gravPradinis = (player.velocity.x - gravGreitisPradinis) / gravKoef + gravPradinis1;
                player.gravityScale = gravPradinis;
            }
        }
    }
}
