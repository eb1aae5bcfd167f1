/*
 * Writes discount bindings to the SQL Server table Park_DiscountBindInfo and rebuilds
 * DiscountBindModel objects from result rows. Save binds thirteen named parameters on the
 * inherited DBAccessor, runs one INSERT, then clears them. ProcessResultSet implements
 * DBResultSetProcessor by building one model per DataRow from the same thirteen columns.
 */
using System;
using System.Linq;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Park.DiscountBind
{
    public class DiscountBindDaoSqlServer : DaoBase, DiscountBindDao, DBResultSetProcessor
    {

        #region DBResultSetProcessor Members

        /// <summary>
        /// Every column must exist in the row or the indexer throws. Convert.ToInt32 and
        /// Convert.ToDateTime throw on DBNull, so a NULL in any int or date column fails the whole
        /// row, while a NULL text column becomes an empty string, not null.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            // ParkingCode is filled from the ParkingCode column and PlateNo from the PlateNo column.
            return new DiscountBindModel()
            {
                ParkingCode = Convert.ToString(row["ParkingCode"]),
                DiscountID = Convert.ToInt32(row["DiscountID"]),
                BusinessID = Convert.ToInt32(row["BusinessID"]),
                PlateNo = Convert.ToString(row["PlateNo"]),
                Count = Convert.ToInt32(row["Count"]),
                ValidTime = Convert.ToDateTime(row["ValidTime"]),
                DiscountCode = Convert.ToString(row["DiscountCode"]),
                DiscountName = Convert.ToString(row["DiscountName"]),
                DiscountTypeID = Convert.ToInt32(row["DiscountTypeID"]),
                Medium = Convert.ToInt32(row["Medium"]),
                DiscountContent = Convert.ToString(row["DiscountContent"]),
                RecvTime = Convert.ToDateTime(row["RecvTime"]),
                Remark = Convert.ToString(row["Remark"]),

            };
        }

        #endregion

        #region DiscountBindDao Members

        public bool Save(DiscountBindModel model)
        {
            // The size 13 matches the thirteen AddParameters calls below, which use each index
            // from 0 to 12 once. A new column needs both a larger count here and the next index.
            DBAccessor.CreateParameters(13);
            DBAccessor.AddParameters(0, "@ParkingCode", model.ParkingCode);
            DBAccessor.AddParameters(1, "@DiscountID", model.DiscountID);
            DBAccessor.AddParameters(2, "@BusinessID", model.BusinessID);
            DBAccessor.AddParameters(3, "@PlateNo", model.PlateNo);
            DBAccessor.AddParameters(4, "@Count", model.Count);
            DBAccessor.AddParameters(5, "@ValidTime", model.ValidTime);
            DBAccessor.AddParameters(6, "@DiscountCode", model.DiscountCode);
            DBAccessor.AddParameters(7, "@DiscountName", model.DiscountName);
            DBAccessor.AddParameters(8, "@DiscountTypeID", model.DiscountTypeID);
            DBAccessor.AddParameters(9, "@Medium", model.Medium);
            DBAccessor.AddParameters(10, "@DiscountContent", model.DiscountContent);
            DBAccessor.AddParameters(11, "@RecvTime", model.RecvTime);
            DBAccessor.AddParameters(12, "@Remark", model.Remark);
            // SQL pairs columns with values by position, so the VALUES list must keep the same
            // order as the column list.
            int count = DBAccessor.ExecuteNonQuery(@"INSERT INTO [dbo].[Park_DiscountBindInfo]
               ([ParkingCode]
               ,[DiscountID]
               ,[BusinessID]
               ,[PlateNo]
               ,[Count]
               ,[ValidTime]
               ,[DiscountCode]
               ,[DiscountName]
               ,[DiscountTypeID]
               ,[Medium]
               ,[DiscountContent]
               ,[RecvTime]
               ,[Remark])
         VALUES
               (@ParkingCode
               ,@DiscountID
               ,@BusinessID
               ,@PlateNo
               ,@Count
               ,@ValidTime
               ,@DiscountCode
               ,@DiscountName
               ,@DiscountTypeID
               ,@Medium
               ,@DiscountContent
               ,@RecvTime
               ,@Remark)");
            DBAccessor.ClearParameters();
            // A one-row insert reports 1, which gives true, and 0 rows gives false. If the insert
            // throws, the exception leaves this method before ClearParameters runs.
            return count > 0;
        }

        #endregion
    }
}
