// Stand-in for a rewarded video playing over the game: the ad networks' result comes once it has
// closed, here in the next frame's Update, after which this object goes.
using System;
using UnityEngine;

class VideoClose : MonoBehaviour
{
    Action closed;

    public static void After(Action closed) => new GameObject("video").AddComponent<VideoClose>().closed = closed;

    void Update()
    {
        closed();
        Destroy(gameObject);
    }
}
