/*
 * Reads and writes rows of Park_DodgingToll on SQL Server, building each statement as text with
 * string.Format and running it through DBAccessor. Values from the model pass through
 * GetFieldValueSql before they are placed in the SQL, strings go inside single quotes, and empty
 * dates are written as NULL. InsertOrder builds both an UPDATE and an INSERT and lets SQL Server
 * pick one with IF EXISTS on CardInOutId. GetDodgingTolls builds a WHERE clause from the fields of
 * a condition model that are set, and ProcessResultSet turns each returned row back into a model.
 * Exists and UpdateDodgingTollStatus find a row by its pay order number and mark it paid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.DodgingToll
{
    /*
     *   逃费订单DAO-SQLServer  
     */
    public class DodgingTollDaoSqlServer : DaoBase, DodgingTollDao, DBResultSetProcessor
    {
        private const string SQL_INSERT
            = @"
            INSERT INTO Park_DodgingToll(AreaID,CardInOutId, CardNo, LicensePlate, InDateTime, OutDateTime, Photo_In, Photo_Out, InControllerNo, OutControllerNo, ParkTime
                  ,TotalAmount,PaidAmount,DodgingTollAmount, PayStatus, PayOrder, PayAmount, PayDateTime, PayType)";
        /// <summary>
        /// Placeholders {0} to {18}; {0} appears both in SET and in WHERE. The date placeholders
        /// have no quotes, so the caller passes either the word null or what GetFieldValueSql
        /// returns for the date.
        /// </summary>
        private const string SQL_UPDATE
            = @"
            UPDATE Park_DodgingToll SET CardInOutId={0}, CardNo='{1}', LicensePlate='{2}', InDateTime={3}, OutDateTime={4}, Photo_In='{5}', Photo_Out='{6}', InControllerNo='{7}', OutControllerNo='{8}', ParkTime={9}
                  ,TotalAmount={10}, PaidAmount={11}, DodgingTollAmount={12}, PayStatus={13}, PayOrder='{14}', PayAmount={15}, PayDateTime={16}, PayType={17}
             WHERE CardInOutId={0} AND AreaID={18};";

        /*
         *   添加流水
         *   CardInOutId=卡片出入场密钥,CardNo=卡号,LicensePlate=车牌,InDateTime=入场时间, OutDateTime=出场时间, Photo_In=入场图片, Photo_Out=出场图片
         *   InControllerNo=入场控制器编号, OutControllerNo=出场控制器编号, ParkTime=停车时长
         */
        public int InsertOrder(DodgingTollModel order)
        {
            // Both statements are built on every call, and SQL Server picks one with the IF EXISTS
            // test below.
            string insert = GetInsertSql(order);
            string update = GetUpdateSql(order);
            // The existence test and the chosen UPDATE or INSERT run as one batch in one round
            // trip.
            string sql=string.Format("IF EXISTS(SELECT CardInOutId FROM Park_DodgingToll WHERE CardInOutId={0} ) {1} else {2}",order.CardInOutId,update,insert);
            // Returns the number of rows changed by whichever branch ran.
            return DBAccessor.ExecuteNonQuery(sql);
        }
        /*
         *   获取逃费订单
         *   condition=查询条件
         *   return=逃费订单列表
         */
        public List<DodgingTollModel> GetDodgingTolls(DodgingTollModel condition)
        {
            string where = GetWhere(condition);
            // A null condition gives an empty WHERE, so every row of the table is returned; this
            // object maps each row through ProcessResultSet.
            return DBAccessor.Query<DodgingTollModel>(string.Format(" SELECT * FROM Park_DodgingToll {0} ", where), this, 0);
        }
        /*
         *   是否有逃费账单
         *   order=逃费账单号
         *   return=True有;Fasle没有
         */
        public bool Exists(string order)
        {
            // 是否有逃费账单
            object payOrder = DBAccessor.ExecuteScalar(string.Format("SELECT PayOrder FROM Park_DodgingToll WHERE PayOrder='{0}' AND PayStatus = 0", GetFieldValueSql(order)));
            
            return null != payOrder && DBNull.Value != payOrder;
        }
        /*
         *   更新逃费账单支付状态
         *   orderNo=账单编号
         *   aredId=车场编号
         *   payTime=付款时间
         *   payType=付款方式
         *   return=大于0操作成功，其他操作失败
         */
        public int UpdateDodgingTollStatus(string orderNo, int aredId, DateTime payTime, PayType payType)
        {
            // Sets PayStatus to 1. payTime goes into the quoted literal as DateTime's default text
            // for the current culture, and ToString("D") writes the enum's numeric value.
            return DBAccessor.ExecuteNonQuery(
                string.Format(
                    "UPDATE Park_DodgingToll SET PayStatus = 1,PayDateTime = '{2}',PayType = {3} WHERE PayOrder = '{0}' AND AreaID = {1}",
                    GetFieldValueSql(orderNo),
                    aredId,
                    payTime,
                    payType.ToString("D")
                )
            );
        }
        /*
         *   获取查询条件
         *   从查询条件模型获取查询条件字符串
         *   condition=查询条件
         *   return=查询条件字符串
         */
        private string GetWhere(DodgingTollModel condition)
        {
            if (null == condition)
            {
                // Returns no clause at all instead of "WHERE 1=1", so GetDodgingTolls applies no
                // filter.
                return string.Empty;
            }
            // The always-true start lets every filter below be added with a leading AND, whichever
            // ones are set.
            string reslut = "WHERE 1=1";
            // 车牌
            if (!string.IsNullOrWhiteSpace(condition.LicensePlate))
            {
                reslut += string.Format(" AND LicensePlate = '{0}'", GetFieldValueSql(condition.LicensePlate));
            }
            // 入场时间
            if (!DateUtil.IsEmpty(condition.InTimeStart))
            {
                reslut += string.Format(" AND InDateTime>={0}", GetFieldValueSql(condition.InTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.InTimeEnd))
            {
                // Adding one second and comparing with < makes the end second inclusive; an end of
                // 10:00:00 becomes InDateTime < 10:00:01, which keeps rows up to 10:00:00.999.
                reslut += string.Format(" AND InDateTime<{0}", GetFieldValueSql(condition.InTimeEnd.AddSeconds(1)));
            }
            // 离场时间
            if (!DateUtil.IsEmpty(condition.OutTimeStart))
            {
                reslut += string.Format(" AND OutDateTime>={0}", GetFieldValueSql(condition.OutTimeStart));
            }
            if (!DateUtil.IsEmpty(condition.OutTimeEnd))
            {
                reslut += string.Format(" AND OutDateTime<{0}", GetFieldValueSql(condition.OutTimeEnd.AddSeconds(1)));
            }
            // 车场编号
            if (condition.AreaID > -1)
            {
                reslut += string.Format(" AND AreaID={0}", condition.AreaID);
            }
            // 支付状态
            if (condition.PayStatus != -2)
            {
                reslut += string.Format(" AND PayStatus = {0}", condition.PayStatus);
            }
            // 支付单号
            if (!string.IsNullOrWhiteSpace(condition.PayOrder))
            {
                reslut += string.Format(" AND PayOrder = '{0}'", GetFieldValueSql(condition.PayOrder));
            }

            return reslut;
        }
        /*
         *   获取添加Sql
         *   order=订单对象
         *   return=Sql语句
         */
        protected string GetInsertSql(DodgingTollModel order)
        {
            // Values are appended in the same order as the INSERT column list written at the end
            // of this method; a change to one needs the same change to the other.
            StringBuilder values = new StringBuilder();
            values.Append("").Append(order.AreaID).Append(",");
            values.Append("").Append(order.CardInOutId).Append(",");
            values.Append("'").Append(GetFieldValueSql(order.CardNo)).Append("',");
            values.Append("'").Append(GetFieldValueSql(order.LicensePlate)).Append("',");
            // An empty date is written as NULL instead of as a date literal.
            if (DateUtil.IsEmpty(order.InDateTime))
            {
                values.Append("null,");
            }
            else
            {
                values.Append(GetFieldValueSql(order.InDateTime)).Append(",");
            }
            if (DateUtil.IsEmpty(order.OutDateTime))
            {
                values.Append("null,");
            }
            else
            {
                values.Append(GetFieldValueSql(order.OutDateTime)).Append(",");
            }
            values.Append("'").Append(GetFieldValueSql(order.Photo_In)).Append("',");
            values.Append("'").Append(GetFieldValueSql(order.Photo_Out)).Append("',");
            values.Append("'").Append(GetFieldValueSql(order.InControllerNo)).Append("',");
            values.Append("'").Append(GetFieldValueSql(order.OutControllerNo)).Append("',");
            values.Append("").Append(order.ParkTime).Append(",");
            // Amounts use two fixed decimals, so 12.5 becomes 12.50.
            values.Append("").Append(order.TotalAmount.ToString("F2")).Append(",");
            values.Append("").Append(order.PaidAmount.ToString("F2")).Append(",");
            values.Append("").Append(order.DodgingTollAmount.ToString("F2")).Append(",");
            values.Append("").Append(order.PayStatus).Append(",");
            values.Append("'").Append(GetFieldValueSql(order.PayOrder)).Append("',");//PayOrder
            values.Append("").Append(order.PayAmount.ToString("F2")).Append(",");
            if (DateUtil.IsEmpty(order.PayDateTime))
            {
                values.Append("null,");
            }
            else
            {
                values.Append(GetFieldValueSql(order.PayDateTime)).Append(",");
            }
            // The last value is PayType as its numeric enum value, with no trailing comma before
            // VALUES closes.
            values.Append("").Append(order.PayType.ToString("D")).Append("");
            return string.Format(@"
            INSERT INTO Park_DodgingToll(AreaID,CardInOutId, CardNo, LicensePlate, InDateTime, OutDateTime, Photo_In, Photo_Out, InControllerNo, OutControllerNo, ParkTime
                  ,TotalAmount,PaidAmount,DodgingTollAmount, PayStatus, PayOrder, PayAmount, PayDateTime, PayType) VALUES({0});", values.ToString());
        }
        /*
         *   获取更新Sql
         *   order=订单对象
         *   return=Sql语句
         */
        protected string GetUpdateSql(DodgingTollModel order)
        {
            // Unlike GetInsertSql, the amounts here go straight to string.Format without "F2", so
            // they keep their own decimal places.
            string sql =string.Format(SQL_UPDATE,
                order.CardInOutId,
                GetFieldValueSql(order.CardNo),
                GetFieldValueSql(order.LicensePlate),
                DateUtil.IsEmpty(order.InDateTime) ? "null" : GetFieldValueSql(order.InDateTime),
                DateUtil.IsEmpty(order.OutDateTime) ? "null" : GetFieldValueSql(order.OutDateTime),
                GetFieldValueSql(order.Photo_In),
                GetFieldValueSql(order.Photo_Out),
                GetFieldValueSql(order.InControllerNo),
                GetFieldValueSql(order.OutControllerNo),
                order.ParkTime,
                order.TotalAmount,
                order.PaidAmount,
                order.DodgingTollAmount,
                order.PayStatus,
                GetFieldValueSql(order.PayOrder),
                order.PayAmount,
                DateUtil.IsEmpty(order.PayDateTime) ? "null" : GetFieldValueSql(order.PayDateTime),
                order.PayType.ToString("D"),
                order.AreaID);
            return sql;
        }
        /*
         *   处理查询结果集
         *   DBResultSetProcessor.ProcessResultSet
         */
        public object ProcessResultSet(DataRow row)
        {
            // Only columns that are not NULL are assigned; the others keep the model's default
            // values.
            DodgingTollModel model = new DodgingTollModel();
            if (DBNull.Value != row["CardInOutId"])
            {
                model.CardInOutId = Convert.ToInt64(row["CardInOutId"]);
            }
            if (DBNull.Value != row["AreaID"])
            {
                model.AreaID = Convert.ToInt32(row["AreaID"]);
            }
            if (DBNull.Value != row["CardNo"])
            {
                model.CardNo = Convert.ToString(row["CardNo"]);
            }
            if (DBNull.Value != row["LicensePlate"])
            {
                model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            }
            if (DBNull.Value != row["InDateTime"])
            {
                model.InDateTime = Convert.ToDateTime(row["InDateTime"]);
            }
            if (DBNull.Value != row["OutDateTime"])
            {
                model.OutDateTime = Convert.ToDateTime(row["OutDateTime"]);
            }
            if (DBNull.Value != row["Photo_In"])
            {
                model.Photo_In = Convert.ToString(row["Photo_In"]);
            }
            if (DBNull.Value != row["Photo_Out"])
            {
                model.Photo_Out = Convert.ToString(row["Photo_Out"]);
            }
            if (DBNull.Value != row["InControllerNo"])
            {
                model.InControllerNo = Convert.ToString(row["InControllerNo"]);
            }
            if (DBNull.Value != row["OutControllerNo"])
            {
                model.OutControllerNo = Convert.ToString(row["OutControllerNo"]);
            }
            if (DBNull.Value != row["ParkTime"])
            {
                model.ParkTime = Convert.ToInt32(row["ParkTime"]);
            }
            if (DBNull.Value != row["TotalAmount"])
            {
                model.TotalAmount = Convert.ToDecimal(row["TotalAmount"]);
            }
            if (DBNull.Value != row["PaidAmount"])
            {
                model.PaidAmount = Convert.ToDecimal(row["PaidAmount"]);
            }
            if (DBNull.Value != row["DodgingTollAmount"])
            {
                model.DodgingTollAmount = Convert.ToDecimal(row["DodgingTollAmount"]);
            }
            if (DBNull.Value != row["PayStatus"])
            {
                // PayStatus is read as a 16-bit integer, and PayType below is cast from the stored
                // integer to the enum.
                model.PayStatus = Convert.ToInt16(row["PayStatus"]);
            }
            if (DBNull.Value != row["PayOrder"])
            {
                model.PayOrder = Convert.ToString(row["PayOrder"]);
            }
            if (DBNull.Value != row["PayAmount"])
            {
                model.PayAmount = Convert.ToDecimal(row["PayAmount"]);
            }
            if (DBNull.Value != row["PayDateTime"])
            {
                model.PayDateTime = Convert.ToDateTime(row["PayDateTime"]);
            }
            if (DBNull.Value != row["PayType"])
            {
                model.PayType = (PayType)Convert.ToInt32(row["PayType"]);
            }
            return model;
        }
    }
}
