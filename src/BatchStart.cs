using UnityEngine;
using System.Collections.Generic;

public class BatchStart : MonoBehaviour {
	
	public Batch.BatchPlugin BatchPlugin;
	public GameObject popUp;
	
	void Start () {
		
		// Enables your push notifications, set to you Android SENDER ID
		BatchPlugin.Push.GCMSenderID = "YOUR_GCM_SENDER_ID";
		
		// Registers the callback for automatic offers
		BatchPlugin.Unlock.RedeemAutomaticOffer += BatchRedeemAutomaticOffer;
		
		// Starts the plugin.
		Batch.Config config = new Batch.Config();
		config.AndroidAPIKey = "YOUR_BATCH_API_KEY";
		
		BatchPlugin.StartPlugin(config);
		
		// Registers the restoration callbacks
		BatchPlugin.Unlock.RestoreSuccess += BatchRestoreSuccess;
		BatchPlugin.Unlock.RestoreFailed += BatchRestoreFailed;
				
		// Checks if batch was ever launched before
		if(PlayerPrefs.GetInt("Batch") <= 0)
		{
			PlayerPrefs.SetInt("Batch", 1);
			PlayerPrefs.Save();
			
			// Restore purchases (remove ads, etc.)
			BatchPlugin.Unlock.Restore();
		}
		
	}
	
	void BatchRedeemAutomaticOffer(Batch.Offer offer)
	{
		string toAdd = string.Empty;
		
		
		toAdd += string.Empty + offer.AdditionalParameters["reward_message"];
		
		// Show a pop-up here instead of adding as an overlay over some action
		popUp.SetActive(true);
		popUp.GetComponentInChildren<UnityEngine.UI.Text>().text = toAdd;
		
		// gives the player his new stuff
		foreach (Batch.Feature feature in offer.Features)
		{
			string reference = feature.Reference;
			string param = feature.Value;
			
			if (reference == "NOADS")
			{
				PlayerPrefs.SetInt("ads" , 1);
				PlayerPrefs.Save ();
			}
			
		}
		
		// Same thing with the resources
		foreach (Batch.Resource resource in offer.Resources)
		{
			string reference = resource.Reference;
			
			int quantity = resource.Quantity;
			
			if (reference == "GOLD")
			{
				PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + quantity);
				PlayerPrefs.Save();
			}
		}
	}
	
	void BatchRestoreSuccess(List<Batch.Feature> features)
	{
		foreach (Batch.Feature feature in features)
		{
			string reference = feature.Reference;
			string param = feature.Value;

			if ( reference == "NOADS" )  // Pour ne plus afficher les pubs
			{
				PlayerPrefs.SetInt("ads" , 1);
				PlayerPrefs.Save ();
			}
		}
	}
	
	void BatchRestoreFailed(Batch.FailReason reason)
	{
	}
}
