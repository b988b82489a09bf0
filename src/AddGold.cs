/*
 * Spawns gold clusters ahead of the main camera: as the camera nears goldStepTemp, 5 to 14 pieces
 * are laid along a sine curve and goldStepTemp moves past them.
 */
using UnityEngine;

public class AddGold : MonoBehaviour {



    void Update()
    {

        if (Camera.main.transform.position.x > goldStepTemp - 40)
        {
            int ClusterSize = Random.Range (5, 15);
            int WholeClusterOffset = Random.Range (0, ClusterSize);
            float h = Random.Range(8f,8f);
            float Koef = 0;

            for (int i = 0; i < ClusterSize; i++)
            {
                // Pieces sit 5 apart and reach up to 8 above or below zero; the offset shifts
                // where on the curve a cluster starts.
                Instantiate(gold, new Vector3(goldStepTemp + kiekX * i,h*Mathf.Sin((i+WholeClusterOffset)*0.4f)+Koef, 0), Quaternion.identity);
            }
            goldStepTemp+= kiekX*ClusterSize + Random.Range (100f, 120f);

        }
    }


    public GameObject gold;
    public float tikimybe = 25f;
    public float goldStepTemp = 150;
    private float kiekX = 5f;
}
