/*
 * Opens the store app's search for the studio's other games through a market URI.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {
	public void more () {
		Application.OpenURL ("market://search?q=pub:Example Studio");
	}
}
