using System;

namespace Soomla.Store
{
	/// <summary>
	/// This event is fired when the Android In-App-Billing service stops.
	/// </summary>
	public class IabServiceStoppedEvent : SoomlaEvent
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public IabServiceStoppedEvent() : this(null) {}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sender">The sender of this event.</param>
		public IabServiceStoppedEvent(System.Object sender) : base(sender) {}
	}
}
