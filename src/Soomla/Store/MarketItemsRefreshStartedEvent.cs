using System;

namespace Soomla.Store
{
	/// <summary>
	/// This event is fired when a product details request from the market has started.
	/// </summary>
	public class MarketItemsRefreshStartedEvent : SoomlaEvent
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public MarketItemsRefreshStartedEvent() : this(null) {}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		public MarketItemsRefreshStartedEvent(System.Object sender) : base(sender) {}
	}
}
