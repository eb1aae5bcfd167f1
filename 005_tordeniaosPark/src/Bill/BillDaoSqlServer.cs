/*
 * Reads parking bills from a SQL Server database and marks them as uploaded, choosing between two
 * query sets by the billing-type string in _yktType ("1" by default, "2" for queries keyed on
 * BillSN). Each bill query runs through DBAccessor.Query with this object as the row mapper, so
 * ProcessResultSet turns every row into a BillModel whose money fields are the stored amounts
 * times 100. A bill stays visible to the list queries while its order number is in
 * Park_ParkRecord; UpdateBillUploadedStatus moves that record into Park_ParkRecordHistory.
 * Zero-amount exit bills are hidden instead by UpdateBillUploadedStatusExt, which sets
 * Park_InOutData.UploadStatus. GetFee asks the charge center for a live fee and fills in the bill
 * ID and uid from local tables; other methods collect one day's paid uids and flag month-card and
 * detail rows as uploaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Park.Bill
{
    /// <summary>
    /// Passes itself to DBAccessor.Query as the DBResultSetProcessor, so every row of the bill
    /// queries is mapped by ProcessResultSet.
    /// </summary>
    public class BillDaoSqlServer : DaoBase, BillDao, DBResultSetProcessor
    {
        /// <summary>
        /// In-lot bills from Park_InData and Park_InDataDetail, capped at 10 rows and with no WHERE
        /// clause, so callers append one that starts with WHERE. It has no plateColor column.
        /// billWay is 1 only for pay type 22, and ProcessResultSet never reads it.
        /// </summary>
        private const string SQL_GETBILL_IN = @"
                    select  top 10  b.OrderNo as billId,a.UidNo as [uid],a.LicensePlate as plateNo,
                                            isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
                                            case when b.paytype = 22 then 1 else 0 end as billWay,
                                            b.CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
                                            b.PayType, --22 表示先离场，后付费 
                                            b.PostDatetime  as dealTime
                                            from Park_InData a inner join Park_InDataDetail b on a.CardInID=b.CardInID
                                            inner join Park_ParkRecord c on b.OrderNo=c.OrderNo
        ";

        /// <summary>
        /// Entry/exit bills from the vw_ views, capped at 10 rows and including plateColor. Callers
        /// append their own WHERE clause, and GetBillModel adds a {0} placeholder for the uid.
        /// </summary>
        private const string SQL_GETBILL_INOUT = @"
            select top 10  b.OrderNo as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
                                isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
                                b.CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
                                b.PayType, --22 表示先离场，后付费 
                                b.PostDatetime  as dealTime
                                from vw_Park_InOutData a inner join vw_Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID
                                inner join Park_ParkRecord c on b.OrderNo=c.OrderNo  
        ";

        /// <summary>
        /// Union of two kinds of bill. The first kind is a regular bill still in Park_ParkRecord,
        /// with a uid and a pay type other than 23. The second kind is a zero-amount exit detail
        /// whose OutDateTime equals the record's LeaveDateTime, on a row still at UploadStatus 0.
        /// The second kind is tagged CalcChargeInsert 3 and PayType 1, and its billId is the
        /// CardInOutID as text, which is the key UpdateBillUploadedStatusExt expects. UNION also
        /// removes exact duplicate rows.
        /// </summary>
        private const string SQL_GETBILL_INOUT_EXT = @"
            select  b.OrderNo as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
                                isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
                                b.CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
                                b.PayType, --22 表示先离场，后付费 
                                b.PostDatetime  as dealTime
                                from vw_Park_InOutData a inner join vw_Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID
                                inner join Park_ParkRecord c on b.OrderNo=c.OrderNo 
                                WHERE 1=1 and UidNo is not null and  b.payType != '23'
                                union 
                                select   CAST(a.CardInOutID as varchar)  as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
                                isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,0 as actualPay,OutDateTime billTime,
                                3 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费 3出入口付费(0元账单)
                                1 as PayType, --22 表示先离场，后付费 
                                b.OutDateTime  as dealTime
                                from Park_InOutData a inner join Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID and a.LeaveDateTime=b.OutDateTime and b.Amount=0
                                where isnull(UidNo,'') <> '' and OutDateTime is not null and UploadStatus=0
        ";

        /// <summary>
        /// Union of five BillSN-based sources: in-lot center charges, exit charges from both
        /// InOutData tables, and central charges from both tables. The outer filter keeps rows with
        /// a uid and actualPay above 0. The tenth column takes its name, ChargeDateTime, from the
        /// first branch.
        /// </summary>
        private const string SQL_GETBILL_BS = @" 
                    select * from ( -----场内的                
select   b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,
c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,b.ChargeDateTime
from Park_InData a inner join park_inchargecenter b on a.CardInID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo
union
-------------------出场的出口收费
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
0 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.ChargeDateTime  as dealTime,b.OutDateTime
from Park_InOutData a inner join Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo  
union
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
0 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.ChargeDateTime  as dealTime,b.ChargeDateTime
from Park_InOutData2 a inner join Park_InOutDataDetail2 b on a.CardInOutID=b.CardInOutID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 
union
-------------------出场的中央收费	
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,b.ChargeDateTime
from Park_InOutData a inner join Park_InOutChargeCenter b 
    on a.CardInOutID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 				 
union
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,ChargeDateTime
from Park_InOutData2 a inner join Park_InOutChargeCenter b 
    on a.CardInOutID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 	) aa where uid is not null and actualPay>0
";

        private const string SQL_GETBILL_BS_EXT = @" 
                    select * from ( -----场内的                
select   b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,
c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,b.ChargeDateTime
from Park_InData a inner join park_inchargecenter b on a.CardInID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo
union
-------------------出场的出口收费
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
0 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.ChargeDateTime  as dealTime,b.OutDateTime
from Park_InOutData a inner join Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo  
union
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
0 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.ChargeDateTime  as dealTime,b.ChargeDateTime
from Park_InOutData2 a inner join Park_InOutDataDetail2 b on a.CardInOutID=b.CardInOutID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 
union
-------------------出场的中央收费	
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,b.ChargeDateTime
from Park_InOutData a inner join Park_InOutChargeCenter b 
    on a.CardInOutID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 				 
union
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,ChargeDateTime
from Park_InOutData2 a inner join Park_InOutChargeCenter b 
    on a.CardInOutID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 	) aa where uid is not null and actualPay>0
union
select   CAST(a.CardInOutID as varchar)  as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,0 as actualPay,OutDateTime billTime,
3 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费 3出入口付费(0元账单)
1 as PayType, --22 表示先离场，后付费 
b.OutDateTime  as dealTime,b.OutDateTime
from Park_InOutData a inner join Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID and a.LeaveDateTime=b.OutDateTime and b.Amount=0
where isnull(a.UidNo,'') <> '' and b.OutDateTime is not null and a.UploadStatus=0";

        //计费车场(1:停车计费 2:捷顺中央收费)
        private string _yktType = "1";

        /// <summary>
        /// Leaves _yktType at "1", so the in-lot and entry/exit queries are used.
        /// </summary>
        public BillDaoSqlServer()
        {

        }

        public BillDaoSqlServer(string yktType)
        {
            // "2" selects the BillSN-based queries. Any value other than "1" or "2" makes
            // GetZenrerioUIDs return null.
            _yktType = yktType;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal. For example, O'B
        /// becomes O''B; null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a BillModel from one row. A DBNull column leaves its field at the default, but a
        /// column missing from the result set makes the indexer throw.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            BillModel bill = new BillModel();
            if (row["billId"] != System.DBNull.Value)
            {
                bill.billID = row["billId"].ToString();
            }
            if (row["uid"] != System.DBNull.Value)
            {
                bill.uid = row["uid"].ToString();
            }
            if (row["plateNo"] != System.DBNull.Value)
            {
                bill.plateNo = row["plateNo"].ToString();
            }
            // SQL_GETBILL_IN has no plateColor column, so its presence is tested before the value
            // is read.
            if (row.Table.Columns.Contains("plateColor"))
            {
                if (row["plateColor"] != System.DBNull.Value)
                {
                    bill.plateColor = row["plateColor"].ToString();
                }
            }
            if (row["chargeFee"] != System.DBNull.Value)
            {
                // The query has already multiplied by 100. Convert.ToInt32 rounds to the nearest
                // integer with ties to even, so a stored 12.345 gives 1234.5, which becomes 1234.
                bill.chargeFee = Convert.ToInt32(row["chargeFee"]);
            }
            if (row["shouldPay"] != System.DBNull.Value)
            {
                bill.shouldPay = Convert.ToInt32(row["shouldPay"]);
            }
            if (row["actualPay"] != System.DBNull.Value)
            {
                bill.actualPay = Convert.ToInt32(row["actualPay"]);
            }
            if (row["billTime"] != System.DBNull.Value)
            {
                bill.billTime = Convert.ToDateTime(row["billTime"]);
            }
            if (row["dealTime"] != System.DBNull.Value)
            {
                bill.dealTime = Convert.ToDateTime(row["dealTime"]);
            }
            if (row["CalcChargeInsert"] != System.DBNull.Value)
            {
                bill.calcChargeInsert = row["CalcChargeInsert"].ToString();
            }
            if (row["PayType"] != System.DBNull.Value)
            {
                bill.payType = row["PayType"].ToString();
            }
            return bill;
        }


        /// <summary>
        /// Returns unuploaded in-lot bills as a list, and never returns null.
        /// </summary>
        public List<BillModel> GetUnuploadBillInList(int num)
        {
            string sql = SQL_GETBILL_IN;
            string whereSql = string.Format(" WHERE 1=1 and UidNo is not null ");
            sql += whereSql;
            if (_yktType == "2")
            {
                // For type "2", {0} is the row limit. The query joins the paid BillSN bills to the
                // zero-amount exit bills. Because the union names its last column ChargeDateTime,
                // exit rows and zero-amount rows are sorted by their out time alongside the
                // others.
                sql = @"select top {0} * from ( 
                    select * from ( -----场内的                
select   b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,
c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,b.ChargeDateTime
from Park_InData a inner join park_inchargecenter b on a.CardInID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo
union
-------------------出场的出口收费
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
0 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.ChargeDateTime  as dealTime,b.OutDateTime
from Park_InOutData a inner join Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo  
union
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
0 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.ChargeDateTime  as dealTime,b.ChargeDateTime
from Park_InOutData2 a inner join Park_InOutDataDetail2 b on a.CardInOutID=b.CardInOutID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 
union
-------------------出场的中央收费	
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,b.ChargeDateTime
from Park_InOutData a inner join Park_InOutChargeCenter b 
    on a.CardInOutID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 				 
union
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,ChargeDateTime
from Park_InOutData2 a inner join Park_InOutChargeCenter b 
    on a.CardInOutID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 	) aa where uid is not null and actualPay>0
union
select   CAST(a.CardInOutID as varchar)  as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,0 as actualPay,OutDateTime billTime,
3 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费 3出入口付费(0元账单)
1 as PayType, --22 表示先离场，后付费 
b.OutDateTime  as dealTime,b.OutDateTime
from Park_InOutData a inner join Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID and a.LeaveDateTime=b.OutDateTime and b.Amount=0
where isnull(a.UidNo,'') <> '' and b.OutDateTime is not null and a.UploadStatus=0) aa where uid is not null order by ChargeDateTime";
            }

            // Puts num into the {0} placeholder. Only the type "2" text contains one.
            sql = string.Format(sql, num);

            List<BillModel> billList = DBAccessor.Query<BillModel>(sql, this, 0);
            // A null result from DBAccessor.Query becomes an empty list, so callers can iterate
            // without a null check.
            if (billList == null)
            {
                return new List<BillModel>();
            }
            else
                return billList;
        }


        /// <summary>
        /// 出入口收费
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public List<BillModel> GetUnuploadBillInOutList(int num)
        {
            // Wraps the union in a derived table so num caps the total. With no ORDER BY, the
            // server decides which rows fill the cap.
            string sql = string.Format("select top {0} * from ({1}) tt",num,SQL_GETBILL_INOUT_EXT);

            List<BillModel> billList = DBAccessor.Query<BillModel>(sql, this, 0);
            if (billList == null)
            {
                return new List<BillModel>();
            }
            else
                return billList;
        }

        /// <summary>
        /// 更改账单表上传状态
        /// </summary>
        /// <param name="billID">账单ID</param>
        /// <returns></returns>
        public int UpdateBillUploadedStatus(string billID)
        {
            // The history insert and the delete must succeed or fail together, or a record could
            // be lost or copied twice.
            DBAccessor.BeginTransaction();

            try
            {
                string updateParkRecordHistory = "insert into Park_ParkRecordHistory(autoID,orderNo,CreateTime) select autoID,orderNo,CreateTime from Park_ParkRecord  ";
                string whereSql = string.Format(" WHERE orderNo='{0}' ", EscapeSql(billID));
                updateParkRecordHistory = updateParkRecordHistory + " " + whereSql;

                string delSql = string.Format("delete from Park_ParkRecord where orderNo='{0}' ", EscapeSql(billID));

                // Sends both statements as one batch, so the copy into history runs before the row
                // is removed. Once the row is gone from Park_ParkRecord, every bill query that
                // joins it drops the bill.
                int v = DBAccessor.ExecuteNonQuery(CommandType.Text, updateParkRecordHistory + ";" + delSql);

                // A result of 0 means no Park_ParkRecord row had this order number, so nothing is
                // committed and 0 is returned.
                if (v == 0)
                {
                    DBAccessor.RollbackTransaction();
                    return 0;
                }

                DBAccessor.CommitTransaction();
                return v;
            }
            catch (Exception)
            {
                // Any failure undoes the batch and the exception is rethrown to the caller.
                DBAccessor.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// 更改账单表上传状态
        /// </summary>
        /// <param name="billID">账单ID</param>
        /// <returns></returns>
        public int UpdateBillUploadedStatusExt(string billID)
        {
            // For a zero-amount bill, billID is the CardInOutID, so setting UploadStatus to 1
            // removes the row from the UploadStatus=0 branch of the entry/exit list. Returns the
            // number of rows affected.
            string sql = string.Format(@"update Park_InOutData set UploadStatus=1 where CardInOutID='{0}'", EscapeSql(billID));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public BillModel GetFee(CarInfoModel request)
        {

            BillModel model = new BillModel();
            // Only the plate number comes from the request; every other argument is fixed.
            var packet = CaCenterUtil.CalcParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1, request.PlateNo, string.Empty, 0, 0, 0);
            // If the charge center reports failure, the empty model created above is returned as
            // is.
            if (packet.Status)
            {
                // packet.Data must hold a JSON object; fields absent from it come back as null
                // from the indexer.
                JObject result = (JObject)JsonConvert.DeserializeObject(packet.Data.ToString());

                if (result["entertime"] != null)
                {

                    model.arriveTime = result["entertime"].ToString();
                }
                if (result["calcendtime"] != null)
                {
                    model.endTime = result["calcendtime"].ToString();
                }


                // The order number from the response is preferred. Without it, the calcId is
                // resolved through Park_WaitPost.
                if (result["orderNo"] != null)
                {
                    model.billID = result["orderNo"].ToString();
                }
                else
                {
                    // A missing or empty calcId leaves 0, so the lookup searches AutoId 0 and
                    // usually yields an empty string.
                    int calcId = 0;
                    if (result["calcId"] != null && result["calcId"].ToString() != "")
                    {
                        calcId = int.Parse(result["calcId"].ToString());
                    }

                    model.billID = GetOrderNo(calcId);
                }

                if (result["calcendtime"] != null)
                {
                    model.billTime = Convert.ToDateTime(result["calcendtime"].ToString());
                }

                // parkcost is read as a double and scaled by 100 to match the list queries. For
                // example, "0.29" gives 28.999999999999996, which Convert.ToInt32 rounds to 29. If
                // parkcost is absent, ToString on null throws.
                model.shouldPay = Convert.ToInt32(Convert.ToDouble(result["parkcost"].ToString()) * 100);
                model.uid = GetUid(request.PlateNo);
                // The fee is returned as an unpaid bill, with payment type BillPayType.赊账.
                model.payStatus = PayStatus.E_NO;
                model.paidType = (int)BillPayType.赊账;
            }
            return model;
        }

        private string GetUid(string licensePlate)
        {
            string uid = string.Empty;

            // Matches only the detail row that shares the record's InDateTime, and takes the first
            // row's UidNo. It returns an empty string when there is no row or the value is NULL.
            string sql = string.Format("select a.UidNo as uid from Park_InData a inner join Park_InDataDetail b on a.CardInID=b.CardInID and a.InDateTime=b.InDateTime where a.LicensePlate='{0}'", EscapeSql(licensePlate));

            DataSet ds = DBAccessor.ExecuteDataSet(System.Data.CommandType.Text, sql);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                var row = ds.Tables[0].Rows[0];
                uid = row["uid"] == System.DBNull.Value ? string.Empty : row["uid"].ToString();
            }

            return uid;
        }

        private string GetOrderNo(int calcId)
        {
            string billId = string.Empty;

            // Reads the OrderNo of the Park_WaitPost row with this AutoId. It returns an empty
            // string when there is no row or the value is NULL.
            string sql = string.Format("select OrderNo as billId,* from Park_WaitPost where AutoId={0}", calcId);

            DataSet ds = DBAccessor.ExecuteDataSet(System.Data.CommandType.Text, sql);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                var row = ds.Tables[0].Rows[0];
                billId = row["billId"] == System.DBNull.Value ? string.Empty : row["billId"].ToString();
            }

            return billId;
        }

        /// <summary>
        /// 获取指定日期内已付费账单的uid
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public string[] GetZenrerioUIDs(DateTime dateTime)
        {
            // Type "1" gathers paid uids from the in-lot and the entry/exit queries and joins them
            // into one array.
            if (_yktType == "1")
            {
                string IN_SQL_GETBILL = @"
                    select  top 10  b.OrderNo as billId,a.UidNo as [uid],a.LicensePlate as plateNo,
                                            isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
                                            case when b.paytype = 22 then 1 else 0 end as billWay,
                                            b.CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
                                            b.PayType, --22 表示先离场，后付费 
                                            b.PostDatetime  as dealTime
                                            from Park_InData a inner join Park_InDataDetail b on a.CardInID=b.CardInID
                                            inner join Park_ParkRecord c on b.OrderNo=c.OrderNo
        where b.Amount>0 and b.PostDatetime >'{1}' and b.PostDatetime<'{2}'";

                // The window runs from dateTime to dateTime plus one day, with both ends excluded.
                // The literal top 10 in the text keeps each query to at most 10 rows.
                IN_SQL_GETBILL = string.Format(IN_SQL_GETBILL, int.MaxValue, dateTime.ToString("yyyy-MM-dd HH:mm:ss"), dateTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
                // Keeps only the uid column, which QueryArray reads into the string array.
                IN_SQL_GETBILL = "select uid from(" + IN_SQL_GETBILL + ") t1";

                string INOUT_SQL_GETBILL = @"
            select top 10  b.OrderNo as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
                                isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
                                b.CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
                                b.PayType, --22 表示先离场，后付费 
                                b.PostDatetime  as dealTime
                                from vw_Park_InOutData a inner join vw_Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID
                                inner join Park_ParkRecord c on b.OrderNo=c.OrderNo  
        where b.Amount>0 and b.PostDatetime >'{1}' and b.PostDatetime<'{2}'";
                INOUT_SQL_GETBILL = string.Format(INOUT_SQL_GETBILL, int.MaxValue, dateTime.ToString("yyyy-MM-dd HH:mm:ss"), dateTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
                INOUT_SQL_GETBILL = "select uid from(" + INOUT_SQL_GETBILL + ") t2";

                // Either query may return null; the size check below treats null as empty.
                string[] uids_1 = DBAccessor.QueryArray<string>(IN_SQL_GETBILL, 0);
                string[] uids_2 = DBAccessor.QueryArray<string>(INOUT_SQL_GETBILL, 0);

                // Returns null rather than an empty array when neither query found a uid.
                // Otherwise the arrays are joined in order, in-lot first, and duplicates are kept.
                int size = (uids_1 == null ? 0 : uids_1.Length) + (uids_2 == null ? 0 : uids_2.Length);
                if (size == 0)
                {
                    return null;
                }
                string[] uids = new string[size];

                // For example, 3 in-lot uids and 2 entry/exit uids fill a 5-slot array: indexes
                // 0–2 and then 3–4.
                if (uids_1 != null && uids_2 != null)
                {
                    uids_1.CopyTo(uids, 0);
                    uids_2.CopyTo(uids, uids_1.Length);
                }
                else if (uids_1 == null)
                {
                    uids_2.CopyTo(uids, 0);
                }
                else
                {
                    uids_1.CopyTo(uids, 0);
                }

                return uids;
            }
            else if (_yktType == "2")
            {
                // Type "2" filters the paid BillSN bills by dealTime, with the start of the window
                // included and the end excluded.
                string bsSql = "select uid from (" + SQL_GETBILL_BS + ")aa where dealTime>='{0}' and dealTime<'{1}' ";
                bsSql = string.Format(bsSql, dateTime.ToString("yyyy-MM-dd HH:mm:ss"), dateTime.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));

                return DBAccessor.QueryArray<string>(bsSql, 0);
            }

            // Any other billing type yields null.
            return null;
        }

        /// <summary>
        /// 获取账单model
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public BillModel GetBillModel(string uid)
        {
            // For type "1", the in-lot bills are searched first, then the entry/exit bills. The
            // first returned row wins; with no ORDER BY, which row that is depends on the server.
            string sql = SQL_GETBILL_IN;
            string whereSql = " WHERE  UidNo is not null and uidNo='{0}' ";
            sql += whereSql;

            if (_yktType == "2")
            {
                // For type "2", the paid BillSN union is filtered by uid. This path has no
                // fallback.
                sql = @"select * from ( 
                    select * from ( -----场内的                
select   b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,
c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,b.ChargeDateTime
from Park_InData a inner join park_inchargecenter b on a.CardInID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo
union
-------------------出场的出口收费
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
0 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.ChargeDateTime  as dealTime,b.OutDateTime
from Park_InOutData a inner join Park_InOutDataDetail b on a.CardInOutID=b.CardInOutID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo  
union
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
0 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.ChargeDateTime  as dealTime,b.ChargeDateTime
from Park_InOutData2 a inner join Park_InOutDataDetail2 b on a.CardInOutID=b.CardInOutID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 
union
-------------------出场的中央收费	
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,b.ChargeDateTime
from Park_InOutData a inner join Park_InOutChargeCenter b 
    on a.CardInOutID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 				 
union
select  b.BillSN as billId,a.UidNo as [uid],a.LicensePlate as plateNo,a.plateColor,
isnull(b.Aeceivable,0)*100 as chargeFee,isnull(b.Charge,0)*100 as shouldPay ,isnull(b.Amount,0)*100 as actualPay,c.CreateTime billTime,
1 CalcChargeInsert,--- 1表示是在场内支付 0 出入口付费
b.PayType, --22 表示先离场，后付费 
b.PostDatetime  as dealTime,ChargeDateTime
from Park_InOutData2 a inner join Park_InOutChargeCenter b 
    on a.CardInOutID=b.CardInID
inner join Park_ParkRecord c on b.BillSN=c.OrderNo 	) aa where uid is not null and actualPay>0
) aa where uid='{0}'";
            }

            // Fills {0} with the uid for either query text.
            sql = string.Format(sql, EscapeSql(uid));

            List<BillModel> billList = DBAccessor.Query<BillModel>(sql, this, 0);
            if (billList != null && billList.Count > 0)
            {
                return billList[0];
            }
            else if (_yktType == "2")
            {
                return null;
            }

            sql = SQL_GETBILL_INOUT;
            // The entry/exit fallback skips pay type 23, just as the regular branch of the
            // entry/exit list does.
            whereSql = " WHERE 1=1 and UidNo='{0}' and  b.payType != '23' ";
            sql += whereSql;

            sql = string.Format(sql, EscapeSql(uid));

            billList = DBAccessor.Query<BillModel>(sql, this, 0);
            if (billList != null && billList.Count > 0)
            {
                return billList[0];
            }
            else
            {
                // Returns null when neither query found a bill for the uid.
                return null;
            }
        }

        /// <summary>
        /// 更改月卡收费信息上传状态
        /// </summary>
        /// <param name="tariffId">账单ID</param>
        /// <returns></returns>
        public int UpdateMonthCard(int tariffId)
        {
            // Flags the month tariff row as uploaded and returns the number of rows changed; 0
            // means no such TariffID.
            string sql = string.Format("update Park_MonthTariff set UploadStatus = 1 where TariffID = {0}", tariffId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更改收费详情上传状态
        /// </summary>
        /// <param name="cardInOutId">出入场记录ID</param>
        /// <returns></returns>
        public int UpdatePayDetail(long cardInOutId)
        {
            // Flags every detail row of the entry/exit record as uploaded and returns the number
            // of rows changed.
            string sql = string.Format("update Park_InOutDataDetail set UploadStatus = 1 where CardInOutID  = {0}", cardInOutId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更改月卡车辆上传状态
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        public int UpdateMonthCar(string cardNo)
        {
            // Flags the card's Pub_CardInfo row as uploaded, with the card number escaped, and
            // returns the number of rows changed.
            string sql = string.Format("update Pub_CardInfo set UploadStatus = 1 where CardNo = '{0}'", EscapeSql(cardNo));
            return DBAccessor.ExecuteNonQuery(sql);
        }
    }

}
