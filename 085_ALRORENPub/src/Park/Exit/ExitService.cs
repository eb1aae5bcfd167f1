// Written for the build: what the kiosk's cash page (118 SeparateCashPayment, through 116 CaCenterUtil) tells the park
// at exit, as the client's handlers (057) hand it on: the change still owed on a paid order (its Remark), a stay that
// left without its fee cleared (an abnormal lane event, Park_AbnormalData) and the discount bound to a plate
// (Park_DiscountBindInfo).
using System;
using System.Data;
using TordeNia.Common.Data;

namespace ALROREN.Park.Exit
{
    public interface IExitService
    {
        /// <summary>Notes on the order (waiting or paid) what was paid at exit and the change not given; the rows noted.</summary>
        int ConfirmExit(string orderNo, string amount, double notDispensed, string payType);
        /// <summary>Records a car that left with its fee not cleared (the lane event type the kiosk sends as its flag).</summary>
        int AddNotClearing(DateTime outDate, string licensePlate, double amount, int flag, int errorCode, int deviceType, DateTime enterTime);
        /// <summary>The name of the discount bound to the plate still valid at the given time, null when none.</summary>
        string GetBindDiscountName(string licensePlate, DateTime time);
    }

    public class ExitService : ParkServiceBase, IExitService
    {
        public ExitService(DbContext db) : base(db) { }

        public int ConfirmExit(string orderNo, string amount, double notDispensed, string payType)
        {
            string remark = string.Format("出口确认: 支付方式{0}, 金额{1}, 未找零{2}", payType, amount, notDispensed);
            return Execute("UPDATE Pay_Order SET Remark = @p0 WHERE OrderNo = @p1", remark, orderNo)
                 + Execute("UPDATE Pay_OrderHistory SET Remark = @p0 WHERE OrderNo = @p1", remark, orderNo);
        }

        public int AddNotClearing(DateTime outDate, string licensePlate, double amount, int flag, int errorCode, int deviceType, DateTime enterTime)
        {
            string remark = string.Format("未结清: 金额{0}, 错误{1}, 设备类型{2}, 入场{3:yyyy-MM-dd HH:mm:ss}", amount, errorCode, deviceType, enterTime);
            return Execute(@"INSERT INTO Park_AbnormalData (OccurDateTime, AbnormalType, InOutFlag, LicensePlate, Remark, UploadStatus)
                             VALUES (@p0, @p1, 2, @p2, @p3, 0)", outDate, flag, licensePlate, remark);
        }

        public string GetBindDiscountName(string licensePlate, DateTime time)
        {
            DataTable t = Query(@"SELECT TOP 1 DiscountName FROM Park_DiscountBindInfo WHERE PlateNo = @p0 AND ValidTime >= @p1
                                   ORDER BY ValidTime", licensePlate, time);
            return t.Rows.Count == 0 ? null : Get<string>(t.Rows[0], "DiscountName");
        }
    }
}
