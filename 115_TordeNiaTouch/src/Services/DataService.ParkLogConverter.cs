/*
 * Copies a dynamically typed item into a parking self-service log model, taking cash and coin
 * fields as they are and converting the direction and time fields.
 */
using System;

namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
        protected TordeNia.Touch.Models.Model_Park_SelfServiceLog ConvertToParkLog(dynamic item)
        {
            // Members bind at runtime, so a missing one throws here; Convert lets InOut take a
            // number or numeric string, e.g. "1" becomes 1, and null becomes 0.
            var info = new TordeNia.Touch.Models.Model_Park_SelfServiceLog()
            {
                Cash_In_20 = item.Cash_In_20,
                Cash_In_20_2 = item.Cash_In_20_2,
                Cash_In_10 = item.Cash_In_10,
                Cash_In_10_2 = item.Cash_In_10_2,
                Cash_In_5 = item.Cash_In_5,
                Cash_In_5_2 = item.Cash_In_5_2,
                Coin_Out_1 = item.Coin_Out_1,
                Coin_Out_1_2 = item.Coin_Out_1_2,
                Coin_Out_05 = item.Coin_Out_05,
                Coin_Out_05_2 = item.Coin_Out_05_2,
                InOut = (Int32)Convert.ToInt32(item.InOut),
                PrintStr = item.PrintStr,
                OpDateTime = Convert.ToString(item.OpDateTime),
            };

            return info;
        }


    }
}
