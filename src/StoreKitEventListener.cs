/*
 * Declares an empty component; attaching it adds no behaviour to an object.
 */
using UnityEngine;

public class StoreKitEventListener : MonoBehaviour
{
   
}
