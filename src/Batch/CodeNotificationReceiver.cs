namespace Batch
{
	/// <summary>
	/// This method gets triggered when a code is found on a web page and parsed by the webview of Batch (due to using WebViewController).
	/// </summary>
	public delegate void RedeemURLCodeFoundHandler(string code);
	/// <summary>
	/// This delegate describes a method handling an event when the redemption of a code has succeeded.
	/// </summary>
	public delegate void RedeemCodeSuccessHandler(string code, Offer offer);

	/// <summary>
	/// This delegate describes a method handling an event when the redemption of a code has failed.
	/// </summary>
	public delegate void RedeemCodeFailedHandler(string code, FailReason reason, CodeErrorInfo infos);

	/// <summary>
	/// This delegate describes a method handling an event when the automatic redemption of an offer has succeeded.
	/// </summary>
	public delegate void RedeemAutomaticOfferHandler(Offer offer);

	/// <summary>
	/// Provide informations about errors when a redemption fails.
	/// If you have a doubt as to the exact state of your offer with a given user, please contact Batch support, with the full error provided by this enumeration - and the error stacktrace.
	/// </summary>
	public enum CodeErrorInfoType {
		/**
		 * The offer is paused and cannot be redeemed
		 */
		OFFER_PAUSED,
		
		/**
		 * The offer has already been acquired by the user.
		 * Only offers redeemable once can fail with this error.
		 * This only applies to the manual redemption of a code (not the automatic one).
		 */
		OFFER_ALREADY_ACQUIRED,
		
		/**
		 * The code is consumed and cannot be redeemed again
		 */
		ALREADY_CONSUMED,
		
		/**
		 * The offer has reached the capping limit (for all users, or the given user) for its maximum redemptions
		 */
		OFFER_CAPPED,
		
		/**
		 * The offer is, has been, or will be paused later.
		 */
		OFFER_EXPIRED,
		
		/**
		 * This code is unknown by Batch.
		 */
		UNKNOWN_CODE,

		/**
		 * The offer requires some conditions to be fulfilled before being given.
		 */
		MISSING_CONDITIONS,
		
		/**
		 * This offer is not supported by the redeeming method (example: this is a bundle link, redeemed with manual redemption).
		 */
		OFFER_UNSUPPORTED,
		
		/**
		 * The offer has been validated, but is scheduled for later (startDate).
		 */
		OFFER_NOT_STARTED,

		/**
		 * The offer is not targeted to the given user.
		 */
		USER_NOT_TARGETED,

		/**
		 * An error occured on our server.
		 */
		SERVER_ERROR
		
	}
}
