/*
 * Declares the kinds of ad error and the per-placement callback signatures for an ad becoming
 * available or failing to load; both handlers receive only the placement name.
 */
namespace Batch
{

	public enum AdsError 
	{

		NETWORK_ERROR,

		NO_AD_AVAILABLE,
		UNKNOWN_PLACEMENT,
		UNEXPECTED_ERROR
	};

	/// <summary>
	/// This delegate describes a method handling an event when an ad is available for a placement.
	/// </summary>
	public delegate void AdAvailableForPlacementHandler (string placement);
	
	/// <summary>
	/// This delegate describes a method handling an event when an ad is failed to load for a placement.
	/// </summary>
	public delegate void FailedToLoadAdForPlacementHandler (string placement);

}
