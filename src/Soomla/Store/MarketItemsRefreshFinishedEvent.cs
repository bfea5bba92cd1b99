using System;
using System.Collections.Generic;

namespace Soomla.Store
{

	/// <summary>
	/// This event is fired in case product details request from the market successfully finished.
	/// </summary>
	public class MarketItemsRefreshFinishedEvent : SoomlaEvent
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public MarketItemsRefreshFinishedEvent(List<MarketItem> marketItems) : this(marketItems, null) {}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		public MarketItemsRefreshFinishedEvent(List<MarketItem> marketItems, System.Object sender) : base(sender)
		{
			// The list is stored by reference, not copied, so later changes by the caller show
			// through getMarketItems; a null list is kept as null.
			mMarketItems = marketItems;
		}

		/// <summary>
		/// Get the associated market items.
		/// </summary>
		public List<MarketItem> getMarketItems()
		{
			return mMarketItems;
		}

		private List<MarketItem> mMarketItems;
	}
}
