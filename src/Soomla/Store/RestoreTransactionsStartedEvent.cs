using System;

namespace Soomla.Store
{
	/// <summary>
	/// This event is fired when restore transactions begins. Called only on iOS devices.
	/// </summary>
	public class RestoreTransactionsStartedEvent : SoomlaEvent
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public RestoreTransactionsStartedEvent() : this(null) {}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		public RestoreTransactionsStartedEvent(System.Object sender) : base(sender) {}
	}
}
