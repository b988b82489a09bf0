/*
 * Holds an inspector-assigned list of sprites; it has no behavior.
 */
using UnityEngine;
using System.Collections.Generic;

public class cartIcons : MonoBehaviour {

    public List<Sprite> cart_icons;
}
