// Missing piece of the tax-report sync: the recharge rows the stored-card service (045 ParkStoredCharge) mirrors into
// the tax-report sync tables, with the fields its callers fill. No code names the tables; these names follow the
// classes (as sync_device follows the device rows).
namespace PELVOTO.Custom.BLTaxReport
{
    public class OperatorRechargeSyncDb : DefaultDynamicSyncDb
    {
        public OperatorRechargeSyncDb()
            : base("sync_operator_recharge",
                   new string[] { "Recharge_Ls", "OperNo", "OperName", "Recharge_Time", "Recharge_ID", "CenterID", "Recharge_Money", "Recharge_Before", "Recharge_After", "BookTime" },
                   new string[] { "Recharge_Ls" })
        {
        }
    }

    public class MonthRechargeSyncDb : DefaultDynamicSyncDb
    {
        public MonthRechargeSyncDb()
            : base("sync_month_recharge",
                   new string[] { "Car_license", "Member_Name", "Effective_Times", "Center_ID", "Recharge_ID", "Recharge_Name", "Recharge_lsh", "Recharge_Date", "Payment_Amount", "Payment_Types", "Monthly_Start_Date", "Monthly_End_date", "BookTime" },
                   new string[] { "Recharge_lsh" })
        {
        }
    }
}
