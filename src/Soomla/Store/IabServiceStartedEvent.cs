using System;

namespace Soomla.Store
{
	/// <summary>
	/// This event is fired when the Android In-App-Billing service starts.
	/// </summary>
	public class IabServiceStartedEvent : SoomlaEvent
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public IabServiceStartedEvent() : this(null) {}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		public IabServiceStartedEvent(System.Object sender) : base(sender) {}
	}
}
