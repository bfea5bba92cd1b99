using System;

namespace Soomla.Store
{
	/// <summary>
	/// This event is fired when the store has been initialized.
	/// </summary>
	public class SoomlaStoreInitializedEvent : SoomlaEvent
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public SoomlaStoreInitializedEvent() : this(null) {}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		public SoomlaStoreInitializedEvent(System.Object sender) : base(sender) {}
	}
}
