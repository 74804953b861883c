/*
 * Enumerations for buy or sell entrust direction, with Chinese Description labels, and for bid or
 * offer book sides.
 */
using System.ComponentModel;

namespace OBDAVIK.OpenApiUty
{
    public enum EntrustType
    {
        [Description("买")]
        Buy = 0,
        [Description("卖")]
        Sell = 1
    }
    public enum StockGroupType
    {
        Bid,
        Offer
    }

}
