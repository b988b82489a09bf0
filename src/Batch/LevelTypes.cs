/*
 * Declares Batch's iOS notification flags and Chartboost enums for status-bar handling,
 * level-event reporting categories and impression errors. In CBImpressionError,
 * ImpressionAlreadyVisible is pinned to 8 rather than the 7 its position would give, so no member
 * has the value 7 and the members after it run from 9 upward.
 */
using System;
using Batch.Internal;

namespace Batch
{
	/// <summary>
	/// Values are powers of two so the flags combine; for example, Badge | Alert is 5.
	/// </summary>
	public enum IOSNotificationType
	{
		None = 0,
		Badge = 1,
		Sound = 2,
		Alert = 4
	}
	
}
namespace ChartboostSDK
{
	/**
	 * An enum representing the status bar display behavior for phone-sized devices.
	 */
	public enum CBStatusBarBehavior
	{
		/** Default. (The status bar is hidden if it is showing; the status bar is unaffected if it is already hidden.) */
		Ignore,	
		
		/** (The status bar is shown if it used to show; the status bar is hidden if it used to be hidden. */
		RespectButtons,	
		
		/** (The status bar is always shown.) */
		Respect	
	}
	
	/**
	 * An Enum representing the type of event that will be sent to Chartboost for reporting.
	 */
	public enum CBLevelType {
		/// <summary>
		/// Values start at 1, so no member equals 0 and default(CBLevelType) matches none of them.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA          = 2,
		CHARACTER_LEVEL       = 3,
		OTHER_SEQUENTIAL      = 4,
		OTHER_NONSEQUENTIAL   = 5
	}

	/**
	 * Enum describing the impression error.
	 */
	public enum CBImpressionError
	{
		/** Chartboost SDK internal error */
		Internal,

		/** Internet connection is not available */
		InternetUnavailable,

		/** Too many HTTP connections (active HTTP connections exceeds 100) */
		TooManyConnections,

		/** Wrong orientation */
		WrongOrientation,

		/** First session interstitial ads are disabled */
		FirstSessionInterstitialsDisabled,

		/** Network failure */
		NetworkFailure,

		/** No cached ad found */
		NoAdFound,

		/** Impression already visible */
		ImpressionAlreadyVisible = 8,

		/** No host activity */
		NoHostActivity,

		/** User navigates to the app store by clicking an ad */
		UserCancellation,

		/**
		 * Invalid LocationId (empty string or 'null').
		 * Display or Load called on a location within an appId that does not contain it.
		 */
		InvalidLocation,

		/** Video ad unavailable (no-fill, not loaded, etc.) */
		VideoUnAvailable,

		/** Video ID is missing */
		VideoIdMissing,

		/** Error in playing video */
		ErrorPlayingVideo,

		/** Invalid response */
		InvalidResponse,

		/** Assets download failure */
		AssetsDownloadFailure,

		/** Error creating MRAID view */
		ErrorCreatingView,

		/** Error displaying MRAID ad view */
		ErrorDisplayingView
	}
}
