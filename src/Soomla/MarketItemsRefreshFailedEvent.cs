using System;

namespace Soomla
{
	/// <summary>
	/// This event is fired in case product details request from the market failed.
	/// </summary>
	public class MarketItemsRefreshFailedEvent : SoomlaEvent
	{
		/// <summary>
		/// Set only by the constructor, but the field is public and not readonly, so any handler
		/// can overwrite it.
		/// </summary>
		public string ErrorMessage;

		/// <summary>
		/// Constructor.
		/// </summary>
		public MarketItemsRefreshFailedEvent(string errorMessage) : this(errorMessage, null) {}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		public MarketItemsRefreshFailedEvent(string errorMessage, System.Object sender) : base(sender)
		{
			ErrorMessage = errorMessage;
		}
	}
}
