using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	/// <summary>
	/// This event is fired when a market purchase is initiated in-app.
	/// </summary>
	public class MarketPurchaseEvent : SoomlaEvent
	{
		/// <summary>
		/// Readonly stops reassignment after construction, but the item and the dictionary are
		/// shared references whose contents can still change.
		/// </summary>
		public readonly PurchasableVirtualItem PurchasableVirtualItem;
		public readonly string Payload;
		public readonly Dictionary<string, string> ExtraInfo;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="purchasableVirtualItem">The associated purchasable item.</param>
		/// <param name="extraInfo">Any extra purchasing params.</param>
		public MarketPurchaseEvent(PurchasableVirtualItem purchasableVirtualItem, string payload, Dictionary<string, string> extraInfo) : this(purchasableVirtualItem, payload, extraInfo, null) {}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="purchasableVirtualItem">The associated purchasable item.</param>
		/// <param name="extraInfo">Any extra purchasing params.</param>
		/// <param name="sender">The sender of this event.</param>
		public MarketPurchaseEvent(PurchasableVirtualItem purchasableVirtualItem, string payload, Dictionary<string, string> extraInfo, System.Object sender) : base(sender)
		{
			PurchasableVirtualItem = purchasableVirtualItem;
			Payload = payload;
			// ExtraInfo is stored exactly as passed, so it may be null; there is no copy and no
			// default.
			ExtraInfo = extraInfo;
		}
	}
}
