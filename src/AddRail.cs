/*
 * Builds the rail track from player input and ends the run. Each frame, while the pointer is held,
 * its height is eased into newY, which moves target up and down, and the live segment a is turned
 * and stretched from initPos toward target. When target passes initPos.x + step, that segment is
 * fixed, initPos moves to its end, a new segment starts with an occasional light or joint, and
 * objects far behind the camera are destroyed. gameOver fires when the player's body stalls or
 * falls too low.
 */
using UnityEngine;
using System.Collections;

public class AddRail : MonoBehaviour {




    /// <summary>
    /// Finds the player's Rigidbody2D by tag and resets the track start; pos and newY begin at that
    /// point, so the first frames ease from its height.
    /// </summary>
    void Start()
    {
        toli = 0;
        a = null;
        body = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<Rigidbody2D>();
        initPos = new Vector3(-0.39f, -3.84f, 0f);
        pos = newY = initPos;
        spr = target.GetComponent<SpriteRenderer>();
        StartCoroutine("startTutorial");
    }


    /// <summary>
    /// After half a second, the stored tutorial counter is increased and the tutorial shown only
    /// while the counter is below 4.
    /// </summary>
    IEnumerator startTutorial()
    {
        yield return new WaitForSeconds(0.5f);
        if (PlayerPrefs.GetInt("tutorial") < 4)
        {
            PlayerPrefs.SetInt("tutorial", PlayerPrefs.GetInt("tutorial") + 1);
            PlayerPrefs.Save();
            tutorial.SetActive(true);
        }
    }
    /// <summary>
    /// Ends the run. It stores the end x in toli, pauses the sixth AudioSource on the Sounds object
    /// and plays the fourth once. It disables this component and AddRock so nothing more is built,
    /// and makes the body kinematic so it stops moving. It also shows the end window and may show
    /// an interstitial.
    /// </summary>
    public void gameOver()
    {
        foreach (SpriteRenderer i in GameObject.FindGameObjectWithTag("cart").transform.GetComponentsInChildren<SpriteRenderer>())
        {
            i.enabled = false;
        }
        toli = body.transform.position.x;
        GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[5].Pause();
        PlaySound.PlayOnce(GameObject.FindGameObjectWithTag("Sounds").transform.GetComponents<AudioSource>()[3]);
        lossNumber = 0.1f;
        target.GetComponent<Animator>().speed = 0;
        GetComponent<AddRail>().enabled = false;
        GetComponent<AddRock>().enabled = false;
        endWindow.SetActive(true);
        inGame.SetActive(false);
        body.isKinematic = true;
        Instantiate(explosion,GameObject.FindGameObjectWithTag("Player").transform.position,Quaternion.identity);
        GameObject.FindGameObjectWithTag("cart").transform.GetComponentInChildren<slideHead>().enabled = false;
        GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().enabled = false;
        GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().kiek = 0;
        GameObject.FindGameObjectWithTag("Player").transform.GetComponent<slide>().counter = 0;
        GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).transform.GetComponent<ParticleSystem>().emissionRate = 0;

        if (Waterfall.skaitliukas >= 4 && PlayerPrefs.GetInt("ads") <= 0)
            Waterfall.showInterstitial();
    }

    void Update()
    {
        if (body != null)
        {
            // lossNumber is 0.1 only when speed is at least 3, so the stall test below can in
            // effect fire only at speeds of 1 or less.
            if (body.velocity.magnitude < 3)
            {
                lossNumber = 1f;
            }
            else
            {
                lossNumber = 0.1f;
            }

            // A stall counts only once a segment exists and the body is past toli + 4, which is x
            // 4 in a fresh run; falling below y -20 ends the run in any case.
            if ((body.velocity.magnitude <= lossNumber
                && body.isKinematic == false
                && a != null
                && body.transform.position.x > toli+4)
                || body.transform.position.y < -20)
            {
                gameOver();
            }
            // Input is ignored until target passes x 10, because the pointer check below needs
            // spr.enabled.
            if (target.position.x > 10f && !spr.enabled)
            {
                spr.enabled = true;
                GetComponent<ZoomOut>().enabled=true;

            }


            // The pointer is ignored while a UI element is selected.
            if (Input.GetMouseButton(0)
                && spr.enabled
                && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null)
            {

                pos = Input.mousePosition;
                pos = Camera.main.ScreenToWorldPoint(pos);
                pos.y = Mathf.Clamp(pos.y, -9f, 9f);


            }
            // The easing rate grows with speed: rotationDelay 2, speed 10 and delayKoef 0.3 give 2
            // + 3 = 5, multiplied by deltaTime.
            newY.y = Mathf.Lerp(newY.y, pos.y, Time.deltaTime * (rotationDelay+body.velocity.magnitude*delayKoef));
            target.position = new Vector3(target.position.x, newY.y, target.position.z);
            // The live segment is only aimed while target is ahead of its start; the first time, a
            // zero-scale rail, a top and a joint are spawned there.
            if (target.position.x > initPos.x)
            {
                direction1 = new Vector3(target.position.x, newY.y, 0f) - initPos;
                lookRotation1 = Quaternion.LookRotation(direction1);
                // Zeroing x and y keeps only the z and w parts of the look rotation.
                lookRotation1.x = 0;
                lookRotation1.y = 0;
                if (a == null)
                {
                    a = Instantiate(rail, initPos, lookRotation1) as GameObject;

                    a.transform.localScale = new Vector3(0, 0, 1);
                    Instantiate(top, initPos, Quaternion.identity);
                    Instantiate(joint, initPos, Quaternion.identity);
                    kas++;
                }
                else
                {

                    a.transform.rotation = lookRotation1;
                    // A 3.2-unit distance gives scale 1, so the sprite's length is taken as 3.2.
                    a.transform.localScale = new Vector3(direction1.magnitude / 3.2f, 1, 1);

                }
            }

            // The finished segment is set to span exactly step in x, ending at the current height;
            // the next one starts from that end.
            if (target.position.x > initPos.x + step)
            {

                 destroyRails();
                direction = new Vector3(initPos.x + step, newY.y, 0f) - initPos;
                lookRotation = Quaternion.LookRotation(direction);
                lookRotation.x = 0;
                lookRotation.y = 0;
                a.transform.localScale = new Vector3(direction.magnitude / 3.2f, 1, 1);
                a.transform.rotation = lookRotation;
                initPos.x += step;
                initPos.y = newY.y;
                a = null;
                a = Instantiate(rail, initPos, lookRotation) as GameObject;
                a.transform.rotation = lookRotation;
                a.transform.localScale = new Vector3(0, 0, 1);
                Instantiate(top, initPos, Quaternion.identity);
                // On every ninth segment, a light appears with lightTikimybe percent chance: at 30
                // the roll must be 70 or more. Otherwise every third segment gets a joint.
                if ((kas % 9 == 0) && Random.Range(0f, 100f) + lightTikimybe >= 100)
                {
                    Instantiate(lightas, initPos, Quaternion.identity);
                }
                else
                {
                    if (kas % 3 == 0)
                    {
                        Instantiate(joint, initPos, Quaternion.identity);
                    }
                }
                kas++;
            }
        }
    }


    /// <summary>
    /// Destroys tagged objects more than 30 units left of the camera. Joints and lights have popOut
    /// disabled first, and a gold object's first child is destroyed with it.
    /// </summary>
    private void destroyRails()
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("rail"))
        {
            if (i.transform.position.x < Camera.main.transform.position.x-30)
            {
                Destroy(i);
            }
        }
         foreach (GameObject i in GameObject.FindGameObjectsWithTag("top"))
        {
            if (i.transform.position.x < Camera.main.transform.position.x - 30)
            {
                Destroy(i);
            }
        }
         foreach (GameObject i in GameObject.FindGameObjectsWithTag("joint"))
         {
             if (i.transform.position.x < Camera.main.transform.position.x - 30)
             {
                 i.transform.GetComponent<popOut>().enabled = false;
                 Destroy(i);
             }
         }

         foreach (GameObject i in GameObject.FindGameObjectsWithTag("light"))
         {
             if (i.transform.position.x < Camera.main.transform.position.x - 30)
             {
                 i.transform.GetComponent<popOut>().enabled = false;
                 Destroy(i);
             }
         }

         foreach (GameObject i in GameObject.FindGameObjectsWithTag("bomb"))
         {
             if (i.transform.position.x < Camera.main.transform.position.x - 30)
             {
                 Destroy(i);
             }
         }
         foreach (GameObject i in GameObject.FindGameObjectsWithTag("gold"))
         {
             if (i.transform.position.x < Camera.main.transform.position.x - 30)
             {
                 Destroy(i.transform.GetChild(0).gameObject);
                 Destroy(i);
             }
         }
    }

    public GameObject endWindow, inGame;
    public float step = 3f;
    public Vector3 initPos;
    public GameObject rail, top, joint,lightas;
    public float rotationDelay = 2f;
    public float kasKelintasJoint;
    public float lightTikimybe;
    public Transform target;
    public GameObject tutorial,explosion;
    private Vector3 direction,direction1,prevPos;
    private Quaternion newRotation,lookRotation,lookRotation1;
    private Rigidbody2D body;
    /// <summary>
    /// x where the last run ended; the stall check adds 4 to it.
    /// </summary>
    public float toli;
    public Vector3 newY,pos;
    /// <summary>
    /// Segment being stretched toward target, or null before the first; the stall check waits for
    /// it.
    /// </summary>
    public GameObject a;
    public SpriteRenderer spr;
    public float delayKoef = 0.3f;
    /// <summary>
    /// Count of segments started; it picks where lights and joints go.
    /// </summary>
    private int kas;
    private float lossNumber = 0.1f;
}
