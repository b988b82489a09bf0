/*
 * Places one obstacle at a random height from -5 to 5 as the camera nears obsStepTemp, with
 * spacing that shrinks as score rises.
 */
using UnityEngine;

public class AddObstacle : MonoBehaviour {



	void Update () {
	
        if (Camera.main.transform.position.x > obsStepTemp - 40)
        {
            Instantiate(obstacle, new Vector3(obsStepTemp, Random.Range(-5f, 5f), 0), Quaternion.identity);
            // Score 240 gives a gap of 60 - 20 = 40; at score 480 the gap hits its minimum of 20.
            float kiekis = 60 - Mathf.FloorToInt(ScoreManager.score / 12);
            obsStepTemp += Mathf.Max(20,kiekis);
        }
	}

    public GameObject obstacle;
    public float tikimybe = 25f;
    public float obsStepTemp = 60;
}
