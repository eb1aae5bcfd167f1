using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// SQL Server access for exit events. The class also serves as the row mapper for its own paged
    /// query.
    /// </summary>
    public class ParkOutEventDaoSqlServer : DaoBase, ParkOutEventDao,DBResultSetProcessor
    {

        /// <summary>
        /// Ends without a WHERE, because GetWhere output is appended straight after it.
        /// </summary>
        protected const string SQL_GET = @"
                SELECT AutoID,AreaID,ControllerNo,ControllerName,DeviceID,LicensePlate,EventID,EventTime
                       ,EventType,EventValue,CardInID,Remark,CDateTime
                  FROM Cat_ParkOutEvent";

        /// <summary>
        ///使用该查询加空格+条件+空格+ ") AS tempCat_ParkOutEvent" 
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                 SELECT (ROW_NUMBER() OVER(ORDER BY EventID DESC,EventTime DESC)) AS RowNum,AutoID,AreaID,ControllerNo,ControllerName,DeviceID,LicensePlate,EventID,EventTime
                       ,EventType,EventValue,CardInID,Remark,CDateTime";

        private string SQL_INSERT = @"
                            INSERT INTO Cat_ParkOutEvent
                                       (AreaID,ControllerNo,ControllerName,DeviceID,LicensePlate,EventID,EventTime
                                       ,EventType,EventValue,CardInID,Remark,CDateTime)
                                 VALUES(
                                       @AreaID,@ControllerNo,@ControllerName,@DeviceID,@LicensePlate,@EventID,@EventTime
                                       ,@EventType,@EventValue,@CardInID,@Remark,@CDateTime)";


        #region DBResultSetProcessor 成员

        /// <summary>
        /// Maps one row. Only CardInID and CDateTime are checked for NULL and are then left at the
        /// model defaults. A NULL in any int or date column makes Convert throw, while NULL text
        /// columns become empty strings.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            ParkOutEventModel ret = new ParkOutEventModel();

            /// 自增ID
            ret.AutoID = Convert.ToInt32(row["AutoId"]);

            /// 停车场ID
            ret.AreaID = Convert.ToInt32(row["AreaID"]);

            /// 出口编号
            ret.ControllerNo = Convert.ToString(row["ControllerNo"]);

            /// 出口名称
            ret.ControllerName = Convert.ToString(row["ControllerName"]);

            /// 设备ID
            ret.DeviceID = Convert.ToInt32(row["DeviceID"]);

            /// 识别的车牌
            ret.LicensePlate = Convert.ToString(row["LicensePlate"]);

            /// CAT定义的解析出口车牌ID标识
            ret.EventID = Convert.ToInt32(row["EventID"]);

            /// 识别时间
            ret.EventTime = Convert.ToDateTime(row["EventTime"]);

            /// 事件类型
            ret.EventType = Convert.ToInt32(row["EventType"]);

            /// 事件取值
            ret.EventValue = Convert.ToInt32(row["EventValue"]);

            /// 备注
            ret.Remark = Convert.ToString(row["Remark"]);
            
            /// 入口事件ID
            if (DBNull.Value != row["CardInID"])
            {
                ret.CardInID = Convert.ToInt64(row["CardInID"]);
            }
            
            /// 创建时间
            if (DBNull.Value != row["CDateTime"])
            {
                ret.CreateTime = (Convert.ToDateTime(row["CDateTime"]));
            }

            return ret;
        }

        #endregion

        #region ParkOutEventDao Members

        /// <summary>
        /// 查询出场事件记录的条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected String GetWhere(ParkOutEventModel condition)
        {
            // A null condition gives an empty string, so the query matches every row. Numeric
            // filters apply only when greater than 0, so 0 means any value.
            StringBuilder sb = new StringBuilder();
           
            // "1=1" lets every following filter start with AND.
            if( null != condition)
            { sb.Append(" WHERE 1=1");  	
                if( condition.AutoID > 0)
                    { sb.Append(" AND AutoID=").Append(condition.AutoID); }
                if( condition.AreaID > 0)
                    { sb.Append(" AND AreaID=").Append(condition.AreaID); }
                // ControllerNo must match exactly. ControllerName and LicensePlate below match
                // anywhere in the column through LIKE '%value%'.
                if (!string.IsNullOrEmpty(condition.ControllerNo))
                    { sb.Append(" AND ControllerNo='").Append(GetFieldValueSql(condition.ControllerNo)).Append("'"); }
                if (!string.IsNullOrEmpty(condition.ControllerName))
                    { sb.Append(" AND ControllerName like '%").Append(GetFieldValueSql(condition.ControllerName)).Append("%'"); }
                if( condition.DeviceID > 0)
                    { sb.Append(" AND DeviceID=").Append(condition.DeviceID); }
                if (!string.IsNullOrEmpty(condition.LicensePlate))
                    { sb.Append(" AND LicensePlate like '%").Append(GetFieldValueSql(condition.LicensePlate)).Append("%'"); }
                if (condition.EventID > 0)
                    { sb.Append(" AND EventID=").Append(condition.EventID); }
                // Both time bounds are inclusive, and either one can be given alone.
                if (condition.EventTimeStart != null)
                    { sb.Append(" AND EventTime >= ").Append(GetFieldValueSql(condition.EventTimeStart.Value)); }
                if (condition.EventTimeEnd != null)
                    { sb.Append(" AND EventTime <= ").Append(GetFieldValueSql(condition.EventTimeEnd.Value)); }
                if( condition.EventType > 0)
                    { sb.Append(" AND EventType=").Append(condition.EventType); }
                // EventValue uses > -1 rather than > 0 because 0 is a real value to filter on.
                // Pass -1 to skip this filter.
                if (condition.EventValue > -1)
                    { sb.Append(" AND EventValue=").Append(condition.EventValue); }
            }
 
            return  sb.ToString();
        }
         

         /// <summary>
         /// 查询符合条件的出场事件记录集合
         /// </summary>
         /// <param name="condition"></param>
         /// <param name="queryFormat"></param>
         /// <returns></returns>
        public virtual DBQueryResult<ParkOutEventModel> GetParkOutEventList(ParkOutEventModel condition, DBQueryFormat queryFormat)
        {
             // The count and the page query share one WHERE text, so the total matches the rows
             // being paged.
             string sql_where = GetWhere(condition);

             string sql_count = String.Format("SELECT COUNT(1) AS rownum FROM Cat_ParkOutEvent {0}",
              sql_where);

             // Wraps the base query as a derived table so the outer select can add RowNum, ordered
             // by EventID and then EventTime, both descending. For example, with AreaID 3 the
             // inner part reads "... FROM Cat_ParkOutEvent WHERE 1=1 AND AreaID=3".
             string sql_query = string.Format("{0} FROM ({1} {2}) AS tempCat_ParkOutEvent",
                 SQL_GET_WITH_ROWNUM, SQL_GET, sql_where);


            return DBAccessor.QueryWithFormat<ParkOutEventModel>(sql_count, sql_query, this, queryFormat);
        }

         /// <summary>
         /// 添加出场事件记录
         /// </summary>
         /// <param name="model"></param>
         /// <returns></returns>
         public virtual long AddParkOutEvent(ParkOutEventModel model)
         {
             // Reserves twelve slots. Each idx++ below fills the next one, so the count must equal
             // the number of AddParameters calls.
             DBAccessor.CreateParameters(12);
             int idx = 0;
             DBAccessor.AddParameters(idx++, "@AreaID", model.AreaID);
             DBAccessor.AddParameters(idx++, "@ControllerNo", model.ControllerNo);
             DBAccessor.AddParameters(idx++, "@ControllerName", model.ControllerName);
             DBAccessor.AddParameters(idx++, "@DeviceID", model.DeviceID);
             DBAccessor.AddParameters(idx++, "@LicensePlate", model.LicensePlate);
             DBAccessor.AddParameters(idx++, "@EventID", model.EventID);
             DBAccessor.AddParameters(idx++, "@EventTime", model.EventTime);
             DBAccessor.AddParameters(idx++, "@EventType", model.EventType);
             DBAccessor.AddParameters(idx++, "@EventValue", model.EventValue);
             DBAccessor.AddParameters(idx++, "@CardInID", model.CardInID);
             DBAccessor.AddParameters(idx++, "@Remark", model.Remark);
             DBAccessor.AddParameters(idx++, "@CDateTime", model.CreateTime);
             // The new identity value is written back into the model as well as returned.
             model.AutoID = DBAccessor.ExecuteIdentity(SQL_INSERT);
             // DBAccessor holds the parameters between calls, so they are cleared before the next
             // command builds its own.
             DBAccessor.ClearParameters();
             return model.AutoID;
         }


         /// <summary>
         /// 按车牌汇总出场事件
         /// </summary>
         /// <param name="condition"></param>
         /// <returns></returns>
         public virtual List<ParkOutEventModel> TotalParkOutEventByLicensePlate(ParkOutEventModel condition)
         {
             DBAccessor.CreateParameters(12);
             int idx = 0;
             DBAccessor.AddParameters(idx++, "@AreaID", condition.AreaID);
             DBAccessor.AddParameters(idx++, "@ControllerNo", condition.ControllerNo);
             DBAccessor.AddParameters(idx++, "@ControllerName", condition.ControllerName);
             DBAccessor.AddParameters(idx++, "@DeviceID", condition.DeviceID);
             DBAccessor.AddParameters(idx++, "@LicensePlate", condition.LicensePlate);
             DBAccessor.AddParameters(idx++, "@EventID", condition.EventID);
             DBAccessor.AddParameters(idx++, "@EventTime", condition.EventTime);
             DBAccessor.AddParameters(idx++, "@EventType", condition.EventType);
             DBAccessor.AddParameters(idx++, "@EventValue", condition.EventValue);
             DBAccessor.AddParameters(idx++, "@CardInID", condition.CardInID);
             DBAccessor.AddParameters(idx++, "@Remark", condition.Remark);
             DBAccessor.AddParameters(idx++, "@CDateTime", condition.CreateTime);
             List<ParkOutEventModel> models = DBAccessor.Query<ParkOutEventModel>(CommandType.StoredProcedure, SQL_INSERT, new TotalByLicensePlateDBResultSetProcessor(), 0);
             DBAccessor.ClearParameters();
             return models;
         }


         /// <summary>
         /// 按出口汇总出场事件
         /// </summary>
         /// <param name="condition"></param>
         /// <returns></returns>
         public virtual List<ParkOutEventTotalModel> TotalParkOutEventByController(ParkOutEventModel condition)
         {
             DBAccessor.CreateParameters(12);
             int idx = 0;
             DBAccessor.AddParameters(idx++, "@AreaID", condition.AreaID);
             DBAccessor.AddParameters(idx++, "@ControllerNo", condition.ControllerNo);
             DBAccessor.AddParameters(idx++, "@ControllerName", condition.ControllerName);
             DBAccessor.AddParameters(idx++, "@DeviceID", condition.DeviceID);
             DBAccessor.AddParameters(idx++, "@LicensePlate", condition.LicensePlate);
             DBAccessor.AddParameters(idx++, "@EventID", condition.EventID);
             DBAccessor.AddParameters(idx++, "@EventTime", condition.EventTime);
             DBAccessor.AddParameters(idx++, "@EventType", condition.EventType);
             DBAccessor.AddParameters(idx++, "@EventValue", condition.EventValue);
             DBAccessor.AddParameters(idx++, "@CardInID", condition.CardInID);
             DBAccessor.AddParameters(idx++, "@Remark", condition.Remark);
             DBAccessor.AddParameters(idx++, "@CDateTime", condition.CreateTime);
             List<ParkOutEventTotalModel> models = DBAccessor.Query<ParkOutEventTotalModel>(CommandType.StoredProcedure, SQL_INSERT, new TotalByControllerDBResultSetProcessor(), 0);
             DBAccessor.ClearParameters();
             return models;
         }


         #endregion


         #region DBResultSetProcessor 成员
         
         /// <summary>
         /// 车牌汇总后结果集
         /// </summary>
         private class TotalByLicensePlateDBResultSetProcessor : DBResultSetProcessor
         {

             /// <summary>
             /// Reads a summary row that must contain an IsOK column. None of these columns is
             /// null-checked.
             /// </summary>
             public object ProcessResultSet(DataRow row)
             {

                

                 return new ParkOutEventModel()
                 {
                     AreaID = Convert.ToInt32(row["AreaID"]),
                     ControllerNo = Convert.ToString(row["ControllerNo"]),
                     ControllerName = Convert.ToString(row["ControllerName"]),
                     LicensePlate = Convert.ToString(row["LicensePlate"]),
                     EventID = Convert.ToInt32(row["EventID"]),
                     EventTime = Convert.ToDateTime(row["EventTime"]),

                     IsOK = Convert.ToBoolean(row["IsOK"])
                 };
             }
         }


         /// <summary>
         /// 按出口收费成功率汇总后结果集
         /// </summary>
         private class TotalByControllerDBResultSetProcessor : DBResultSetProcessor
         {

             /// <summary>
             /// Every count column must be non-null, because Convert.ToInt32 throws on DBNull.
             /// </summary>
             public object ProcessResultSet(DataRow row)
             {



                 return new ParkOutEventTotalModel()
                 {
                     AreaID = Convert.ToInt32(row["AreaID"]),
                     ControllerName = Convert.ToString(row["ControllerName"]),
                     Total = Convert.ToInt32(row["Total"]),
                     OKTotal = Convert.ToInt32(row["OKTotal"]),
                     NoOKTotal = Convert.ToInt32(row["NoOKTotal"]),
                     TimeoutTotal = Convert.ToInt32(row["TimeoutTotal"]),
                     NoRightTotal = Convert.ToInt32(row["NoRightTotal"]),
                     NoFeeTotal = Convert.ToInt32(row["NoFeeTotal"]),
                     InvalidFeeTotal = Convert.ToInt32(row["InvalidFeeTotal"]),
                     NoInTotal = Convert.ToInt32(row["NoInTotal"]),
                     NoOpenGateTotal = Convert.ToInt32(row["NoOpenGateTotal"])
                 };
             }
         }

         #endregion
     }

}
