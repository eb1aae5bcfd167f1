/*
 * Declares an expiry date and a delay span that cards implementing it expose.
 */
using System;

namespace PELVOTO.Charge.Cards
{
    public interface IExpirable
    {
        DateTime ExpireDate { get; set; }
        TimeSpan DelayTimeSpan { get; set; }
    }
}
