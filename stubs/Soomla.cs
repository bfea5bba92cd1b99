// Stand-in for the types of the Soomla store SDK that the game's event classes build on: the
// event base takes a sender that the game never reads; the item types carry nothing either.
namespace Soomla
{
    public class SoomlaEvent
    {
        public SoomlaEvent(object sender)
        {
        }
    }
}

namespace Soomla.Store
{
    public class MarketItem
    {
    }

    public class PurchasableVirtualItem
    {
    }
}
