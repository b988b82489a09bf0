/*
 * Logs a restore event and asks Google Play billing for the inventory of the four listed product
 * ids.
 */
using UnityEngine;

public class restoreInApps : MonoBehaviour
{
	public void restore(){
		FlurryAndroid.logEvent("Restore transactions");
		string[] itemSKUArray = { "seltenix.se.noads", "seltenix.se.gold200", "seltenix.se.gold500","seltenix.se.gold1200"};
		GoogleIAB.queryInventory(itemSKUArray);
	}
}
