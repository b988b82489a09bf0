/*
 * Defines the callback signatures for restoring features and for redeeming deep-link codes, plus
 * the FailReason enum that their failure callbacks share. Restore success hands back a list of
 * Feature. Redeem callbacks receive the code together with an Offer on success, or a FailReason
 * and CodeErrorInfo on failure.
 */
using System.Collections.Generic;

namespace Batch
{
	/// <summary>
	/// This delegate describes a method handling an event when a device successfully restores its features.
	/// </summary>
	public delegate void RestoreSuccessHandler(List<Feature> features);

	/// <summary>
	/// This delegate describes a method handling an event when a device failed to restore its features.
	/// </summary>

	public delegate void RestoreFailedHandler(FailReason reason);

	/// <summary>
	/// Shared by restore and redeem failures; MISMATCH_CONDITIONS is documented as redeem-only, so
	/// restore handlers need not expect it.
	/// </summary>
	public enum FailReason
	{
		/**
		 * Batch encountered a network error.
		 * Please check the device connection's reliability before submitting the mail.
		 */
		NETWORK_ERROR,

		/**
		 * The given API Key is incorrect.
		 */
		INVALID_API_KEY,

		/**
		 * The API Key is deactivated. Please contact Batch support.
		 */
		DEACTIVATED_API_KEY,

		/**
		 * The code is incorrect.
		 * Please check the exact code, and the code's case.
		 */
		INVALID_CODE,

		/**
		 * An unexpected error occured. Please provide us the def and the full stack trace for diagnostic.
		 */
		UNEXPECTED_ERROR,

		/**
		 * Returned by a redeem offer only, the restore should not return this error.
		 */
		MISMATCH_CONDITIONS
	}

	/// <summary>
	/// This delegate describes a method handling an event when a redeem succeeded but its features cannot be displayed to the user yet.
	/// You can display your features as soon as the class that is conforming to this delegate protocol appears. If you need to unlock features based on the JSON, you will need to parse it by yourself through the Offer class.
	/// </summary>
	public delegate void RedeemURLSuccessHandler(string code, Offer offer);

	/// <summary>
	/// This delegate describes a method handling an event when a deep-link code returns an error.
	/// </summary>
	public delegate void RedeemURLFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
}
