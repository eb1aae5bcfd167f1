/*
 * Holds settings access keyed by sysType and itemName, plus per-PC discount print times and typed
 * getters for particular park and charge parameters.
 */
using System;
using System.ServiceModel;
using TordeNia;

namespace ALROREN.Pub.SysInfoSet
{
    public interface ISysInfoSetService
    {
        int SaveItemValue(string sysType, string itemName, string itemValue);

        string GetItemValue(string sysType, string itemName);

        int DeleteItemValue(string sysType, string itemName);

        string GetPrintTime4Discount(string pcName);

        /// <summary>
        /// The print time is written as a DateTime but read back from GetPrintTime4Discount as a
        /// string.
        /// </summary>
        int SavePrintTime4Discount(string pcName, DateTime printTime);

        int DeletePrintTime4Discount(string pcName);

        bool IsSamDiscountUseOnce();

        bool OnlyDiscountForCarOnEnterDay();

        int GetMaxMCardChargeMonths();

        ParkParamModel GetParkParam();

        int GetDefaultChargeFreeTime();
    }
}
