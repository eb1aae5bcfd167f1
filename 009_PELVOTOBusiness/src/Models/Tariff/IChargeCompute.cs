/*
 * Turns an entry time and a used duration into a decimal charge.
 */
using System;
using System.IO;

namespace PELVOTO.Business.Models.Tariff
{
    public interface IChargeCompute
    {
        decimal Compute(TimeSpan inTime, TimeSpan usedTime, TextWriter writer = null);
    }
}
