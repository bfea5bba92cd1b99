namespace Soomla.Store
{
	/// <summary>
	/// Virtual VirtualItems can have only one purchase type: Virtual.
	/// Real VirtualItems can have only one purchase type inherited from <c>PurchaseType</c>: <c>PurchaseWithMarket</c>.
	/// </summary>
	public abstract class PurchaseType
	{
		/**
         * Instance vars
         */

		public PurchasableVirtualItem AssociatedItem;

		/**
		 * Instance methods
		 */

		/// <summary>
		/// Buys the associated item.
		/// </summary>
		public abstract void Buy(string payload);

		/// <summary>
		/// Checks whether the user has enough funds to buy this purchase type
		/// </summary>
		public abstract bool CanAfford();

		/// <summary>
		/// Gets the purchase's price.
		/// </summary>
		/// <returns>The price of the purchase.</returns>
		public abstract string GetPrice();
	}
}
