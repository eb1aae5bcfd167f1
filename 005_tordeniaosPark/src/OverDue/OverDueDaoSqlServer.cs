/*
 * Saves and reads overdue-vehicle records in Park_OverDueInfo, keyed by plate number. Save loads
 * six named parameters into the shared DBAccessor and runs one batch that inserts the plate when
 * it is absent and updates it otherwise. It then clears the parameters. ProcessResultSet maps a
 * result row back to an OverDueModel when this class is passed as a row processor.
 */
using System;
using System.Data;
using tordenia.os.Pub;
using tordenia.os.Util;

namespace tordenia.os.Park.OverDue
{
    public class OverDueDaoSqlServer : DaoBase, OverDueDao, DBResultSetProcessor
    {
        #region DBResultSetProcessor 成员

        ///<summary> 
        ///实现DBResultSetProcessor接口
        ///</summary> 
        public object ProcessResultSet(DataRow row)
        {
            // No DBNull check is made, so each of these columns needs a value in the row; Prevent
            // is written by Save but not read back here.
            var item = new OverDueModel
            {
                PlateNo = Convert.ToString(row["PlateNo"]),
                PlateColor = Convert.ToInt32(row["PlateColor"]),
                CardInId = Convert.ToInt32(row["CardInId"]),
                OverDueCount = Convert.ToInt32(row["OverDueCount"]),
                UnPay = Convert.ToInt32(row["UnPay"]),
                RecvTime = Convert.ToDateTime(row["RecvTime"]),
            };
            return item;
        }

        #endregion

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Save(OverDueModel model)
        {
            // The count passed here must match the six slots filled at indexes 0 to 5.
            DBAccessor.CreateParameters(6);
            DBAccessor.AddParameters(0, "@PlateNo", model.PlateNo);
            DBAccessor.AddParameters(1, "@PlateColor", model.PlateColor);
            DBAccessor.AddParameters(2, "@OverDueCount", model.OverDueCount);
            DBAccessor.AddParameters(3, "@UnPay", model.UnPay);
            DBAccessor.AddParameters(4, "@Prevent", model.Prevent);
            // RecvTime is always the time of saving, not a value taken from the model.
            DBAccessor.AddParameters(5, "@RecvTime", DateTime.Now);

            // A new row copies CardInId from Park_InData by matching LicensePlate, which gives
            // NULL when no such row exists and fails when more than one matches. The update branch
            // leaves CardInId as it was.
            int nRet = DBAccessor.ExecuteNonQuery(
            @"if not exists (select 1 from Park_OverDueInfo where PlateNo=@PlateNo)
	            INSERT INTO [dbo].[Park_OverDueInfo]
                       ([PlateNo]
                       ,[CardInId]
                       ,[PlateColor]
                       ,[OverDueCount]
                       ,[UnPay]
                       ,[Prevent]
                       ,[RecvTime])
                 VALUES
                       (@PlateNo
                       ,(select CardInID from Park_InData where LicensePlate=@PlateNo)
                       ,@PlateColor
                       ,@OverDueCount
                       ,@UnPay
                       ,@Prevent
                       ,@RecvTime)
            else
	            UPDATE [dbo].[Park_OverDueInfo]
               SET [PlateColor] = @PlateColor
                  ,[OverDueCount] = @OverDueCount
                  ,[UnPay] = @UnPay
                  ,[Prevent] =@Prevent
                  ,[RecvTime] = @RecvTime
	              where [PlateNo]=@PlateNo");

            // Clearing here keeps these six parameters from reaching the next command on the
            // shared accessor.
            DBAccessor.ClearParameters();
            // True only when the batch reports at least one affected row.
            return (nRet > 0);
        }
    }
}
