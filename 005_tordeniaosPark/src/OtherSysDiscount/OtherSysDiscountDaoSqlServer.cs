/*
 * Reads and writes discount records in the Park_OtherSysDiscount table on SQL Server.
 * ProcessResultSet turns a query row into an OtherSysDiscountModel. Save inserts one model, and
 * DeleteUnusedByCardId removes a card's unconsumed records of RecordType 1. Both writing methods
 * follow the same sequence on the inherited DBAccessor: size the parameter set, fill each slot by
 * index, execute, then clear the parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using tordenia.os.Util;

namespace tordenia.os.Park.OtherSysDiscount
{
    public class OtherSysDiscountDaoSqlServer : DaoBase, OtherSysDiscountDao, DBResultSetProcessor
    {
        /// <summary>
        /// Nullable columns are tested for DBNull, and a NULL leaves the model property at its
        /// default. Text columns go through Convert.ToString, which turns a NULL into an empty
        /// string. VipCardId, ChargeDateTime and CalcId are not read here, so a model built from a
        /// row keeps their defaults even though Save writes them.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            OtherSysDiscountModel data = new OtherSysDiscountModel();
            if (row["CardInId"] != DBNull.Value)
            {
                data.CardInId = Convert.ToInt64(row["CardInId"]);
            }
            data.CardNo = Convert.ToString(row["CardNo"]);
            data.CardId = Convert.ToString(row["CardId"]);
            if (row["DiscountTime"] != DBNull.Value)
            {
                data.DiscountTime = Convert.ToInt32(row["DiscountTime"]);
            }
            if (row["DiscountMoney"] != DBNull.Value)
            {
                data.DiscountMoney = Convert.ToDecimal(row["DiscountMoney"]);
            }
            if (row["Used"] != DBNull.Value)
            {
                data.Used = Convert.ToBoolean(row["Used"]);
            }
            data.WorkstationNo = Convert.ToString(row["WorkstationNo"]);
            if (row["OperDateTime"] != DBNull.Value)
            {
                data.OperDateTime = Convert.ToDateTime(row["OperDateTime"]);
            }
            if (row["CreateDateTime"] != DBNull.Value)
            {
                data.CreateDateTime = Convert.ToDateTime(row["CreateDateTime"]);
            }
            if (row["VehicleType"] != DBNull.Value)
            {
                data.VehicleType = Convert.ToInt32(row["VehicleType"]);
            }
            data.OrderNo = Convert.ToString(row["OrderNo"]);
            if (row["DiscountStartTime"] != DBNull.Value)
            {
                data.DiscountStartTime = Convert.ToDateTime(row["DiscountStartTime"]);
            }
            if (row["DiscountEndTime"] != DBNull.Value)
            {
                data.DiscountEndTime = Convert.ToDateTime(row["DiscountEndTime"]);
            }
            data.ReduceCode = Convert.ToString(row["ReduceCode"]);
            data.ReduceTypeId = Convert.ToString(row["ReduceTypeId"]);
            if (row["RecordType"] != DBNull.Value)
            {
                data.RecordType = Convert.ToInt32(row["RecordType"]);
            }
            data.Remark = Convert.ToString(row["Remark"]);
            return data;
        }

        public Boolean Save(OtherSysDiscountModel model)
        {
            // The creation time is stamped from the local clock here, replacing whatever the
            // caller set, and the change stays visible on the caller's model after the call.
            model.CreateDateTime = DateTime.Now;
            // The count of 20 must equal the highest index used below plus one. Adding a column
            // means raising this number and giving the new parameter the next free index.
            this.DBAccessor.CreateParameters(20);
            this.DBAccessor.AddParameters(0, "@CardInId", model.CardInId);
            this.DBAccessor.AddParameters(1, "@VipCardId", model.VipCardId);
            this.DBAccessor.AddParameters(2, "@CardNo", model.CardNo);
            this.DBAccessor.AddParameters(3, "@CardId", model.CardId);
            this.DBAccessor.AddParameters(4, "@DiscountTime", model.DiscountTime);
            this.DBAccessor.AddParameters(5, "@DiscountMoney", model.DiscountMoney);
            this.DBAccessor.AddParameters(6, "@Used", model.Used);
            this.DBAccessor.AddParameters(7, "@ChargeDateTime", model.ChargeDateTime);
            this.DBAccessor.AddParameters(8, "@WorkstationNo", model.WorkstationNo);
            this.DBAccessor.AddParameters(9, "@CalcId", model.CalcId);
            this.DBAccessor.AddParameters(10, "@VehicleType", model.VehicleType);
            this.DBAccessor.AddParameters(11, "@OrderNo", model.OrderNo);
            this.DBAccessor.AddParameters(12, "@DiscountStartTime", model.DiscountStartTime);
            this.DBAccessor.AddParameters(13, "@DiscountEndTime", model.DiscountEndTime);
            this.DBAccessor.AddParameters(14, "@ReduceCode", model.ReduceCode);
            this.DBAccessor.AddParameters(15, "@ReduceTypeId", model.ReduceTypeId);
            this.DBAccessor.AddParameters(16, "@RecordType", model.RecordType);
            this.DBAccessor.AddParameters(17, "@OperDateTime", model.OperDateTime);
            this.DBAccessor.AddParameters(18, "@CreateDateTime", model.CreateDateTime);
            this.DBAccessor.AddParameters(19, "@Remark", model.Remark);
            int rows = this.DBAccessor.ExecuteNonQuery(@"
            INSERT INTO Park_OtherSysDiscount
                       (CardInId,VipCardId,CardNo,CardId,DiscountTime
                       ,DiscountMoney,Used,ChargeDateTime,WorkstationNo,CalcId
                       ,VehicleType,OrderNo,DiscountStartTime,DiscountEndTime,ReduceCode
                       ,ReduceTypeId,RecordType,OperDateTime,CreateDateTime
                       ,Remark)
                 VALUES
                       (@CardInId,@VipCardId,@CardNo,@CardId,@DiscountTime
                       ,@DiscountMoney,@Used,@ChargeDateTime,@WorkstationNo,@CalcId
                       ,@VehicleType,@OrderNo,@DiscountStartTime,@DiscountEndTime,@ReduceCode
                       ,@ReduceTypeId,@RecordType,@OperDateTime,@CreateDateTime
                       ,@Remark)");
            // Parameters are cleared after execution so the next statement run through this
            // accessor starts from an empty set.
            this.DBAccessor.ClearParameters();
            // Success means the INSERT reported at least one affected row.
            return rows > 0;
        }

        public int DeleteUnusedByCardId(string cardId)
        {
            // Only rows whose Used flag is 0 or NULL (isnull maps NULL to 0) and whose RecordType
            // is 1 are removed. For example, take three rows for one card: one with Used=1, one
            // with RecordType=2, and one with Used NULL and RecordType 1. Only the last is
            // deleted, and 1 is returned.
            string sql = "Delete from Park_OtherSysDiscount where CardID=@CardId and isnull(Used,0)=0 and RecordType=1";
            this.DBAccessor.CreateParameters(1);
            // A null cardId is bound as an empty string, so the delete then matches only rows
            // whose CardID is empty.
            this.DBAccessor.AddParameters(0, "@CardId", cardId ?? string.Empty);
            int rows = this.DBAccessor.ExecuteNonQuery(sql);
            this.DBAccessor.ClearParameters();
            return rows;
        }
    }
}
