/*
 * Reads and writes rows of the Cat_CardBind table, where each row ties a card number in an area to
 * a card type, a plate, a user and authorization data. Integer and enum values are put into the
 * SQL text with string.Format, and string values are bound as named parameters on DBAccessor.
 * Every method that binds parameters first creates the slots, then fills them by index, runs the
 * statement and clears them, because the parameter set stays on DBAccessor between calls. Queries
 * pass this object to DBAccessor.Query as the row mapper, so each CardBindModel is built by
 * ProcessResultSet.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Data;
using tordenia.os.Common;

namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// DAO级别的卡绑定服务
    /// </summary>
    public class CardBindDaoSqlServer : DaoBase, CardBindDao, DBResultSetProcessor
    {
        #region SQL字符串

        /// <summary>
        /// Column list used by every query in this class. Callers append their own WHERE clause, so
        /// this text must end without one.
        /// </summary>
        private const string SQL_GET = "SELECT AreaID,CardNo,CardType,LicensePlate,UserID,CardFuncType,AuthType,AuthMobile,AuthPassword,CDateTime,LMDateTime" +
                                       " FROM Cat_CardBind";

        private const string SQL_GET_STORE = "SELECT AreaID,CardNo,CardType,LicensePlate,UserID,CardFuncType,AuthType,AuthMobile,AuthPassword,CDateTime,LMDateTime" +
                                       " FROM Cat_CardBind";

        #endregion 结束

        #region DBResultSetProcessor 接口实现

        /// <summary>
        /// Maps one result row to a CardBindModel. AreaID, CardNo, CardFuncType, LicensePlate,
        /// AuthMobile and AuthPassword are read without a DBNull check. The other columns are
        /// checked first, and a NULL leaves that property at the model's starting value.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            CardBindModel cardBind = new CardBindModel();
            // Convert.ToInt32 throws InvalidCastException on DBNull, so this column and
            // CardFuncType must not be NULL in the table.
            cardBind.AreaId = Convert.ToInt32(row["AreaID"]);
            cardBind.CardNo = Convert.ToString(row["CardNo"]);
            cardBind.CardFuncType = (CatCardFuncType)Convert.ToInt32(row["CardFuncType"]);
            if (row["CardType"] != DBNull.Value)
            {
                cardBind.CardType = (ParkCardType)Convert.ToInt32(row["CardType"]);
            }
            // Convert.ToString turns DBNull into an empty string, so a NULL plate, mobile or
            // password comes back as "" rather than null.
            cardBind.LicensePlate = Convert.ToString(row["LicensePlate"]);
            if (row["UserID"] != DBNull.Value)
            {
                cardBind.UserId = Convert.ToInt32(row["UserID"]);
            }
            if (row["AuthType"] != DBNull.Value)
            {
                cardBind.AuthType = (CardAuthType)Convert.ToInt32(row["AuthType"]);
            }
            cardBind.AuthMobile = Convert.ToString(row["AuthMobile"]);
            cardBind.AuthPassword = Convert.ToString(row["AuthPassword"]);
            if (row["CDateTime"] != DBNull.Value)
            {
                cardBind.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (row["LMDateTime"] != DBNull.Value)
            {
                cardBind.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            return cardBind;
        }

        #endregion 结束

        #region CardBindDao 接口实现

        /// <summary>
        /// 绑定卡信息
        /// </summary>
        /// <param name="cardBind">卡信息实体</param>
        /// <returns>成功绑定记录</returns>
        public virtual int BindCard(CardBindModel cardBind)
        {
            // Upserts one binding in a single statement: a row with this AreaID and CardNo is
            // updated if it exists, otherwise a new row is inserted. Both branches use the same
            // timestamp text, so an insert gets equal CDateTime and LMDateTime. An update changes
            // only LMDateTime and keeps the original CDateTime. Returns the row count from
            // ExecuteNonQuery.
            string currDateSql = GetFieldValueSql(DateTime.Now);
            string updateSql = "UPDATE Cat_CardBind SET CardType={1}," +
                               "LicensePlate=@LicensePlate,UserID={2},CardFuncType={3},AuthType={4},AuthMobile=@AuthMobile,AuthPassword=@AuthPassword,LMDateTime={5} " +
                               "WHERE AreaID={0} AND CardNo=@CardNo";
            // Enum values are cast to int and written with the D format, so the SQL holds the
            // plain number: a CardType whose value is 20 becomes CardType=20. AreaId and UserId go
            // in as integers the same way.
            string u_Sql = string.Format(updateSql, cardBind.AreaId, ((int)cardBind.CardType).ToString("D"), cardBind.UserId,
                ((int)cardBind.CardFuncType).ToString("D"), ((int)cardBind.AuthType).ToString("D"), currDateSql);

            string insertSql = "INSERT INTO Cat_CardBind(AreaID,CardNo,CardType,LicensePlate,UserID,CardFuncType,AuthType,AuthMobile,AuthPassword,CDateTime,LMDateTime) " +
                               "VALUES({0}, @CardNo, {1}, @LicensePlate, {2}, {3}, {4}, @AuthMobile, @AuthPassword, {5}, {5})";
            string i_Sql = string.Format(insertSql, cardBind.AreaId, ((int)cardBind.CardType).ToString("D"), cardBind.UserId,
                ((int)cardBind.CardFuncType).ToString("D"), ((int)cardBind.AuthType).ToString("D"), currDateSql);

            //生成SQL语句
            string executeSql = "IF EXISTS(SELECT CardNo FROM Cat_CardBind WHERE AreaID={0} AND CardNo=@CardNo) {1} else {2}";
            // Nests the already formatted UPDATE and INSERT texts into the IF EXISTS template. For
            // AreaId 3 the result reads IF EXISTS(SELECT CardNo FROM Cat_CardBind WHERE AreaID=3
            // AND CardNo=@CardNo) UPDATE ... else INSERT ..., with @CardNo shared by the check and
            // both branches.
            string sql = string.Format(executeSql, cardBind.AreaId, u_Sql, i_Sql);
            // Four slots match the four named string parameters used across the check and both
            // branches. The indexes 0 to 3 below must stay within this count.
            DBAccessor.CreateParameters(4);
            // A null string is bound as an empty string, so a null CardNo is stored and matched as
            // "".
            DBAccessor.AddParameters(0, "@CardNo", cardBind.CardNo == null ? string.Empty : cardBind.CardNo);
            DBAccessor.AddParameters(1, "@LicensePlate", cardBind.LicensePlate == null ? string.Empty : cardBind.LicensePlate);
            DBAccessor.AddParameters(2, "@AuthMobile", cardBind.AuthMobile == null ? string.Empty : cardBind.AuthMobile);
            DBAccessor.AddParameters(3, "@AuthPassword", cardBind.AuthPassword == null ? string.Empty : cardBind.AuthPassword);
            int i = DBAccessor.ExecuteNonQuery(sql);
            // Clears the parameters so the next call on the same DBAccessor does not see these
            // values.
            DBAccessor.ClearParameters();
            return i;
        }

        /// <summary>
        /// 移除卡绑定
        /// </summary>
        /// <param name="parkId">停车场ID</param>
        /// <param name="cardNo">卡ID</param>
        /// <returns>是否成功</returns>
        public int DeleteCardBind(int parkId, string cardNo)
        {
            //生成SQL语句
            string sql = string.Format("DELETE FROM Cat_CardBind WHERE AreaID = {0} AND CardNo = @CardNo",
                parkId);
            // Removes the binding for this area and card number and returns the number of rows
            // deleted, 0 when none matched. A null cardNo is matched as an empty string.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@CardNo", cardNo == null ? string.Empty : cardNo);
            int i = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return i;
        }

        /// <summary>
        /// 查询用户卡绑定信息
        /// </summary>
        /// <param name="parkId">停车场ID</param>
        /// <param name="cardNo">卡ID</param>
        /// <returns>绑定记录</returns>
        public CardBindModel GetCardBind(int parkId, string cardNo)
        {
            //生成SQL语句
            string sql = String.Format("{0} WHERE AreaID = {1} AND CardNo = @CardNo", SQL_GET,
                parkId);
            // Looks up one binding by area and card number. Returns the first mapped row, or null
            // when the query returns null or no rows.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@CardNo", cardNo == null ? string.Empty : cardNo);
            List<CardBindModel> list = DBAccessor.Query<CardBindModel>(sql, this);
            DBAccessor.ClearParameters();
            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// 查询用户卡绑定列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>绑定记录</returns>
        public List<CardBindModel> GetCardBindList(int userId)
        {
            //生成SQL语句
            string sql = String.Format("{0} WHERE userId = {1}", SQL_GET, userId);
            // Returns every binding of the user across all areas. userId is formatted straight
            // into the SQL, so no parameters are created or cleared here.
            return DBAccessor.Query<CardBindModel>(sql, this);
        }

        /// <summary>
        /// 查询用户卡绑定列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>绑定记录</returns>
        public List<CardBindModel> GetStoreCardBindList(int userId)
        {
            //生成SQL语句
            string sql = String.Format("{0} WHERE userId = {1} and cardType = 20", SQL_GET, userId);
            // Same as the user query above, but also limited to rows whose cardType column equals
            // 20.
            return DBAccessor.Query<CardBindModel>(sql, this);
        }

        /// <summary>
        /// 查询用户卡绑定列表
        /// </summary>
        /// <param name="parkId">停车场ID</param>
        /// <param name="userId">用户ID</param>
        /// <returns>绑定记录</returns>
        public List<CardBindModel> GetCardBindList(int parkId, int userId)
        {
            //生成SQL语句
            string sql = String.Format("{0} WHERE userId = {1} AND AreaID = {2}", SQL_GET,
                userId, parkId);
            // Filters by both user and area. The format arguments put userId in {1} and parkId in
            // {2}, so their order must match the placeholders.
            return DBAccessor.Query<CardBindModel>(sql, this);
        }

        /// <summary>
        /// 查询用户卡绑定列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="licensePlate">车牌号</param>
        /// <returns>绑定记录</returns>
        public List<CardBindModel> GetCardBindList(int userId, string licensePlate)
        {
            //生成SQL语句
            string sql = String.Format("{0} WHERE userId = {1} AND licensePlate = @LicensePlate" , SQL_GET, userId);
            // The plate is bound as a parameter, so this overload has to create and clear the
            // parameter set, unlike the integer-only overloads.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@LicensePlate", licensePlate == null ? string.Empty : licensePlate);
            List<CardBindModel> list = DBAccessor.Query<CardBindModel>(sql, this);
            DBAccessor.ClearParameters();
            return list;
        }

        /// <summary>
        /// 修改卡类型
        /// </summary>
        /// <param name="parkId">停车场ID</param>
        /// <param name="cardNo">卡ID</param>
        /// <param name="cardType">卡类型</param>
        /// <returns>是否成功</returns>
        public int UpdateCardType(int parkId, string cardNo, ParkCardType cardType)
        {
            //生成SQL语句
            string sql = string.Format("UPDATE Cat_CardBind SET CardType={1},LMDateTime={2} WHERE AreaID = {0} AND CardNo = @CardNo", 
                parkId, ((int)cardType).ToString("D"),GetFieldValueSql(DateTime.Now));
            // Changes only the card type and LMDateTime of one binding. Returns the affected row
            // count, 0 when the area and card number match nothing.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@CardNo", cardNo == null ? string.Empty : cardNo);
            int i = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return i;
        }

        /// <summary>
        /// 替换UserID
        /// </summary>
        /// <param name="replacedUserId">被替换的用户ID</param>
        /// <param name="replaceUserId">新用户ID</param>
        /// <returns>是否成功</returns>
        public virtual int UpdateUserID(int replacedUserId, int replaceUserId)
        {
            // Moves every binding of replacedUserId to replaceUserId in one statement: {0} is the
            // old id in the WHERE clause and {1} is the new id in SET. Returns the number of rows
            // moved, e.g. 3 when the old user had three bindings.
            string sql = string.Format("UPDATE Cat_CardBind " +
                                       "SET userId={1} WHERE userId={0}", replacedUserId, replaceUserId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion 结束
    }
}
