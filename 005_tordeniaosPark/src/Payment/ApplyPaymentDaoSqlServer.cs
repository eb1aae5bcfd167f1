/*
 * Reads and writes SQL Server payment records: it inserts deduction results into
 * Park_DeductPayment and reads bills awaiting payment from the in/out, detail, after-pay and
 * wait-post tables. The query methods pass this object to DBAccessor.Query, which calls
 * ProcessResultSet for each row to build ApplyPaymentModel objects. Parameterized calls use the
 * shared DBAccessor in a fixed order: CreateParameters, AddParameters by index, execute, then
 * ClearParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.Payment
{
    public class ApplyPaymentDaoSqlServer : DaoBase, ApplyPaymentDao, DBResultSetProcessor
    {
        /// <summary>
        /// Type flag, "1" by default; only the value "2" changes behavior, swapping b.OrderNo for
        /// b.BillSn in GetList and GetAbnormalBillList.
        /// </summary>
        private string _yktType = "1";
        public ApplyPaymentDaoSqlServer()
        { }

        public ApplyPaymentDaoSqlServer(string yktType)
        {
            _yktType = yktType;
        }

        /// <summary>
        /// Inserts one deduction record and returns the row count reported by ExecuteNonQuery.
        /// </summary>
        public int AddDeductPayment(DeductPaymentModel deductPayment)
        {
            string insertSql = @"insert into Park_DeductPayment(BillID,PlateNo,ShouldPay,PayStatus,ActualPay,DealTime,OrderCode,PaidType,AfterPay,CreateTime,ResultCode,Msg) 
                                values( @BillID, @PlateNo, @ShouldPay, @PayStatus, @ActualPay, @DealTime, @OrderCode, @PaidType,@AfterPay, @CreateTime, @ResultCode, @Msg)";

            int updateNum = 0;

            // The count 12 must match the AddParameters calls below, which are indexed 0 to 11,
            // and each name must match a placeholder in insertSql.
            DBAccessor.CreateParameters(12);
            //Insert参数
            DBAccessor.AddParameters(0, "@BillID", deductPayment.BillID);
            DBAccessor.AddParameters(1, "@PlateNo", deductPayment.PlateNo);
            DBAccessor.AddParameters(2, "@ShouldPay", deductPayment.ShouldPay);
            DBAccessor.AddParameters(3, "@PayStatus", deductPayment.PayStatus);
            DBAccessor.AddParameters(4, "@ActualPay", deductPayment.ActualPay);
            DBAccessor.AddParameters(5, "@DealTime", deductPayment.DealTime);
            DBAccessor.AddParameters(6, "@OrderCode", deductPayment.OrderCode);
            DBAccessor.AddParameters(7, "@PaidType", deductPayment.PaidType);
            DBAccessor.AddParameters(8, "@AfterPay", deductPayment.AfterPay);
            DBAccessor.AddParameters(9, "@CreateTime", deductPayment.CreateTime);
            DBAccessor.AddParameters(10, "@ResultCode", deductPayment.ResultCode);
            DBAccessor.AddParameters(11, "@Msg", deductPayment.Msg);

            updateNum = DBAccessor.ExecuteNonQuery(insertSql);

            // Clearing leaves the shared accessor empty for the next call; if ExecuteNonQuery
            // throws, this step does not run.
            DBAccessor.ClearParameters();

            return updateNum;
        }

        /// <summary>
        /// Returns up to count unsent bills (SendFlag = 0), newest AutoId first. Amount*100 turns
        /// 12.50 into 1250 for shouldPay, payStaus and carStock are fixed at 0 and 1, and the left
        /// join leaves plateColor NULL when no signed plate matches.
        /// </summary>
        public List<ApplyPaymentModel> GetList(int count)
        {
            string sql = string.Format(@" select top {0}
	                c.AutoId
	                ,c.CardInOutID
	                ,c.ParkInOutDataDetailAutoId
	                ,a.UidNo as Uid
	                ,InLicensePlate as plateNo
	                ,d.plateColor 
	                ,a.InDateTime as arriveTime
	                ,a.LeaveDateTime as endTime
	                ,b.OrderNo as billId
	                ,b.ChargeDateTime as billTime
	                ,b.Amount*100 as shouldPay
	                ,0 as payStaus
	                ,1 as carStock 
                from Park_InOutData a inner join Park_InOutDatadetail b on a.CardInOutID=b.CardInOutID
                inner join Park_AfterPay c on b.CardInOutID=c.CardInOutID and b.AutoID=c.ParkInOutDataDetailAutoId
                left join Park_CarSignedInfo d on a.LicensePlate=d.PlateNo
                where c.SendFlag=0
                order by c.AutoId desc ",count);

            // Replace needs the trailing space in "b.OrderNo "; the billId alias stays the same,
            // so ProcessResultSet reads either column the same way.
            if (_yktType == "2")
            {
                sql = sql.Replace("b.OrderNo ", "b.BillSn ");
            }
            List<ApplyPaymentModel> result = DBAccessor.Query<ApplyPaymentModel>(sql, this);

            return result;
        }

        /// <summary>
        /// Finds a bill in Park_WaitPost by order number and ignores the type flag. The three ID
        /// columns are returned as 0 so ProcessResultSet can map this row like the others.
        /// </summary>
        public ApplyPaymentModel GetBeforePay(string billID)
        {
            
            string sql = @" select top 1
                                0 as AutoId
	                            ,0 as CardInOutID
	                            ,0 as ParkInOutDataDetailAutoId
                                ,a.UidNo as [uid]
                                ,a.LicensePlate as plateNo
                                ,plateColor  
                                ,b.InDateTime as arriveTime
                                ,c.ChargeDateTime as endTime
                                ,c.OrderNo as billId
                                ,c.ChargeDateTime as billTime
                                ,c.Amount*100 as shouldPay
                                ,0 as payStaus
                                ,1 as carStock  
                                from Park_InData a inner join Park_InDatadetail b on a.CardInID=b.CardInID
                                inner join Park_WaitPost c on a.CardInID=c.CardInID 
                            where c.OrderNo=@BillID ";

            DBAccessor.CreateParameters(1);
            //查询参数
            DBAccessor.AddParameters(0, "@BillID", billID);

            List<ApplyPaymentModel> result = DBAccessor.Query<ApplyPaymentModel>(sql, this);

            DBAccessor.ClearParameters();

            // Null when no row matches.
            return result.FirstOrDefault();
        }

        /// <summary>
        /// Selects every after-pay bill whose exit time is more than 180 minutes before the
        /// database's current time, oldest exit first, with no row limit and no SendFlag filter.
        /// </summary>
        public List<ApplyPaymentModel> GetAbnormalBillList()
        {
            string sql = @"select 
                    c.AutoId
	                ,c.CardInOutID
	                ,c.ParkInOutDataDetailAutoId
                    ,a.UidNo as Uid
                    ,InLicensePlate as plateNo
                    ,plateColor
                    ,b.InDateTime as arriveTime
                    ,b.OutDateTime as endTime
                    , b.OrderNo as billId
                    ,b.ChargeDateTime as billTime
                    ,b.Amount *100 as shouldPay
                    ,0 as payStaus
                    ,1 as carStock 
                from Park_InOutData a inner join Park_InOutDatadetail b on a.CardInOutID=b.CardInOutID
                inner join Park_AfterPay c on b.CardInOutID=c.CardInOutID and b.AutoID=c.ParkInOutDataDetailAutoId
                where b.OutDateTime<DATEADD(mi,-180,getdate())
                order by b.OutDateTime";

            if (_yktType == "2")
            {
                sql = sql.Replace("b.OrderNo ", "b.BillSn ");
            }
            List<ApplyPaymentModel> result = DBAccessor.Query<ApplyPaymentModel>(sql, this);

            return result;
        }

        /// <summary>
        /// Reads columns by their SQL aliases, which every query here must supply. Times become
        /// yyyy-MM-dd HH:mm:ss strings; a NULL in a time or numeric column makes Convert throw,
        /// while NULL text columns become empty strings.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            return new ApplyPaymentModel()
            {
                AutoId = Convert.ToInt64(row["AutoId"]),
                CardInOutID = Convert.ToInt64(row["CardInOutID"]),
                ParkInOutDataDetailAutoId = Convert.ToInt64(row["ParkInOutDataDetailAutoId"]),
                Uid = row["Uid"].ToString(),
                PlateNo = row["plateNo"].ToString(),
                PlateColor=row["plateColor"].ToString(),
                ArriveTime = Convert.ToDateTime(row["arriveTime"]).ToString("yyyy-MM-dd HH:mm:ss"),
                EndTime = Convert.ToDateTime(row["endTime"]).ToString("yyyy-MM-dd HH:mm:ss"),
                BillID = string.IsNullOrEmpty(row["billId"].ToString()) ? "" : row["billId"].ToString(),
                BillTime = Convert.ToDateTime(row["billTime"]).ToString("yyyy-MM-dd HH:mm:ss"),
                ShouldPay = Convert.ToInt32(row["shouldPay"]),
                PayStatus = Convert.ToInt32(row["payStaus"]),
                CarStock = Convert.ToInt32(row["carStock"])
            };
        }
    }
}
