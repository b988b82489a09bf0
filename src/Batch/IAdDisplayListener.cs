/*
 * Declares the callbacks an internal ad-display listener provides: no ad shown, shown, closed,
 * cancelled and clicked.
 */
namespace Batch
{
	/// <summary>
	/// Batch.Internal contains internal classes.
	/// Classes in this namespace are not intended for public use.
	/// </summary>
	namespace Internal
	{
		internal interface IAdDisplayListener
		{
			void FireNoAdDisplayed();
			void FireAdDisplayed();
			void FireAdClosed();
			void FireAdCancelled();
			void FireAdClicked();
		}
	}

}
