// Stand-in for the types of the Soomla store SDK that the game's event classes build on: the
// event base keeps its sender; the item types carry nothing the game reads.
namespace Soomla
{
    public class SoomlaEvent
    {
        public readonly object Sender;

        public SoomlaEvent(object sender)
        {
            Sender = sender;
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
