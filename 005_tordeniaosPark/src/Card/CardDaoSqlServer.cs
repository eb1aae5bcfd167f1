/*
 * Reads and writes parking cards that are stored across two SQL Server tables, Pub_CardInfo for
 * general card data and Park_CardInfo for parking data, joined on CardNo. Queries format SQL_GET
 * with the language ID and append WHERE fragments from GetWhereByID or GetWhere. Each query passes
 * this object as the row processor, so DBAccessor calls ProcessResultSet once per row.
 * ProcessResultSet calls lazily created time-section, tariff, car and user DAOs, so one loaded
 * card can trigger several more queries. Writes go through AddCard, which runs two upserts,
 * through SaveCard, which uses a transaction, and through several flag and expiry updates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Common;
using tordenia.os.Park.Car;
using tordenia.os.Park.Tariff;
using tordenia.os.Park.TimeSect;
using tordenia.os.Util;
using tordenia.os.Pub.User;

namespace tordenia.os.Park.Card
{
    /// <summary>
    /// 卡Dao实现类（SqlServer版）
    /// </summary>
    public class CardDaoSqlServer : DaoBase, CardDao, DBResultSetProcessor
    {
        #region SQL语句

        private const string SQL_UPDATE_PUB_CARD =
            @"
    if not exists(select * from Pub_CardInfo where CardNo=@CardNo)
       INSERT INTO Pub_CardInfo(CardNo,CardID,NumNo,UserNo
                  ,CardMaterial,CardStatus,IssueDateTime,StartDateTime,IssueOperID
                  ,RelateCardID,RelateCardNo,Remark)
           VALUES (@CardNo,@CardID,@NumNo,@UserNo
                  ,@CardMaterial,@CardStatus,@IssueDateTime,@StartDateTime,@IssueOperID
                  ,@RelateCardID,@RelateCardNo,@Remark)
    else
           UPDATE Pub_CardInfo SET CardID=@CardID,NumNo=@NumNo,UserNo=@UserNo
                  ,CardMaterial=@CardMaterial,CardStatus=@CardStatus,IssueDateTime=@IssueDateTime,StartDateTime=@StartDateTime,IssueOperID=@IssueOperID
                  ,RelateCardID=@RelateCardID,RelateCardNo=@RelateCardNo,Remark=@Remark
            WHERE CardNo=@CardNo";

        private const string SQL_ADD_PARK_CARD = @"
    if not exists(select * from Park_CardInfo where CardNo=@CardNo)
       INSERT INTO Park_CardInfo(CardNo,ParkCardTypeID,CardGroupType
                  ,UserGroupID,IsMasterCard,Reserved,ParkingArea,AreaTime
                  ,TimeGroupID,HasPsw,Psw,GrantID,MonthTariff
                  ,IfOwe,ExpiryDate,SuspendDateTime,AllGrant
                  ,HasBasement,BasementExpiry,TimeLtdCarTypeID,SumFree,CurFree
                  ,ClearDateTime,StoredLtdCarTypeID)
           VALUES (@CardNo,@ParkCardTypeID,@CardGroupType
                  ,@UserGroupID,@IsMasterCard,@Reserved,@ParkingArea,@AreaTime
                  ,@TimeGroupID,@HasPsw,@Psw,@GrantID,@MonthTariff
                  ,@IfOwe,@ExpiryDate,@SuspendDateTime,@AllGrant
                  ,@HasBasement,@BasementExpiry,@TimeLtdCarTypeID,@SumFree,@CurFree
                  ,@ClearDateTime,@StoredLtdCarTypeID)
    else
           UPDATE Park_CardInfo SET CardNo=@CardNo,ParkCardTypeID=@ParkCardTypeID,CardGroupType=@CardGroupType
                  ,UserGroupID=@UserGroupID,IsMasterCard=@IsMasterCard,Reserved=@Reserved,ParkingArea=@ParkingArea,AreaTime=@AreaTime
                  ,TimeGroupID=@TimeGroupID,HasPsw=@HasPsw,Psw=@Psw,GrantID=@GrantID,MonthTariff=@MonthTariff
                  ,IfOwe=@IfOwe,ExpiryDate=@ExpiryDate,SuspendDateTime=@SuspendDateTime,AllGrant=@AllGrant
                  ,HasBasement=@HasBasement,BasementExpiry=@BasementExpiry,TimeLtdCarTypeID=@TimeLtdCarTypeID,SumFree=@SumFree,CurFree=@CurFree
                  ,ClearDateTime=@ClearDateTime,StoredLtdCarTypeID=@StoredLtdCarTypeID
            WHERE CardNo=@CardNo";

        /// <summary>
        /// Base card query, with no WHERE, so callers append one. The aliases are the column names
        /// ProcessResultSet reads. SyncType, SyncVersion and OpenAmount are constant 0, and
        /// SourceUserNo and PreSuspendDate are constant null. {0} receives Config.LangID, which
        /// picks the display names from Sys_TypeList in that language. Park_CarInfo c adds no
        /// columns, but WHERE fragments can test c.LicensePlateNo through it. A card that matches
        /// several Park_CarInfo rows yields one result row per match.
        /// </summary>
        private const string SQL_GET =
            @"
            SELECT a.AutoID,a.CardNo,a.CardID,a.NumNo,a.UserNo
                  ,a.CardMaterial AS CardMaterialID,a.CardStatus,a.IssueDateTime,a.StartDateTime,a.IssueOperID
                  ,a.RelateCardID,a.RelateCardNo,null AS SourceUserNo,a.Remark
                  ,0 AS SyncType,0 AS SyncVersion,b.ParkCardTypeID,b.CardGroupType AS CardGroupTypeID
                  ,b.UserGroupID AS GroupID,b.IsMasterCard,b.Reserved,b.ParkingArea,b.AreaTime
                  ,b.TimeGroupID,b.HasPsw AS HasPassword,b.Psw AS Password,b.GrantID,b.MonthTariff AS MonthTariffID
                  ,b.IfOwe,b.ExpiryDate,null AS PreSuspendDate,b.SuspendDateTime,b.AllGrant
                  ,b.HasBasement,b.BasementExpiry,b.TimeLtdCarTypeID,b.SumFree,b.CurFree
                  ,b.ClearDateTime,0 AS OpenAmount,b.StoredLtdCarTypeID
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'FuncCardType' AND ItemID = b.ParkCardTypeID) AS ParkCardType
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardGroupType' AND ItemID = b.CardGroupType) AS CardGroupType
                  ,(SELECT GroupName FROM Park_UserGroupM WHERE GroupID = b.UserGroupID) AS GroupName
                  ,(SELECT TariffName FROM Park_MonthTariff WHERE TariffID = b.MonthTariff) AS MonthTariff
              FROM Pub_CardInfo a
        INNER JOIN Park_CardInfo b
                ON a.CardNo = b.CardNo
         LEFT JOIN Park_CarInfo c
                ON a.CardNo = c.CardNo";

        /// <summary>
        /// Same query as SQL_GET with TOP {1}. Callers pass the language ID and the row count as
        /// the two format arguments, and may append ORDER BY after their WHERE.
        /// </summary>
        private const string SQL_GET_TOP =
            @"
            SELECT Top {1} a.AutoID,a.CardNo,a.CardID,a.NumNo,a.UserNo
                  ,a.CardMaterial AS CardMaterialID,a.CardStatus,a.IssueDateTime,a.StartDateTime,a.IssueOperID
                  ,a.RelateCardID,a.RelateCardNo,null AS SourceUserNo,a.Remark
                  ,0 AS SyncType,0 AS SyncVersion,b.ParkCardTypeID,b.CardGroupType AS CardGroupTypeID
                  ,b.UserGroupID AS GroupID,b.IsMasterCard,b.Reserved,b.ParkingArea,b.AreaTime
                  ,b.TimeGroupID,b.HasPsw AS HasPassword,b.Psw AS Password,b.GrantID,b.MonthTariff AS MonthTariffID
                  ,b.IfOwe,b.ExpiryDate,null AS PreSuspendDate,b.SuspendDateTime,b.AllGrant
                  ,b.HasBasement,b.BasementExpiry,b.TimeLtdCarTypeID,b.SumFree,b.CurFree
                  ,b.ClearDateTime,0 AS OpenAmount,b.StoredLtdCarTypeID
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'FuncCardType' AND ItemID = b.ParkCardTypeID) AS ParkCardType
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID = {0} AND SysType = 'CardGroupType' AND ItemID = b.CardGroupType) AS CardGroupType
                  ,(SELECT GroupName FROM Park_UserGroupM WHERE GroupID = b.UserGroupID) AS GroupName
                  ,(SELECT TariffName FROM Park_MonthTariff WHERE TariffID = b.MonthTariff) AS MonthTariff
              FROM Pub_CardInfo a
        INNER JOIN Park_CardInfo b
                ON a.CardNo = b.CardNo
         LEFT JOIN Park_CarInfo c
                ON a.CardNo = c.CardNo";

        /// <summary>
        /// Selects only CardStatus over the same joins and aliases as SQL_GET. GetWhereByID
        /// fragments that refer to a. or c. therefore apply unchanged. It has no WHERE of its own.
        /// </summary>
        private const string SQL_GET_STATUS = "SELECT a.CardStatus " +
                                              @"
              FROM Pub_CardInfo a
        INNER JOIN Park_CardInfo b
                ON a.CardNo = b.CardNo
         LEFT JOIN Park_CarInfo c
                ON a.CardNo = c.CardNo";

        /// <summary>
        /// Subquery text placed inside IN (...) to map a person number to the UserNo values in
        /// Pub_HR_User. {0} must already be escaped by the caller.
        /// </summary>
        private const string SQL_GET_USER_NO = "SELECT UserNo " +
                                               @"FROM Pub_HR_User WHERE PersonNo = '{0}'";

        /// <summary>
        /// SQL_GET restricted to the Visitor and VisitorMember card types. The "D" format writes
        /// each enum as its integer value. This text already contains a WHERE, so callers append "
        /// AND ..." fragments, and GetWhere's output chains on directly. The string is rebuilt on
        /// every read.
        /// </summary>
        private string SqlGetMember { get { return string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE (b.ParkCardTypeID = {0} OR b.ParkCardTypeID = {1})", ParkCardType.Visitor.ToString("D"), ParkCardType.VisitorMember.ToString("D")); } }

        private TimeSectDao _timeSectDao;
        /// <summary>
        /// Created on first read through ObjectFactory with this DAO's connection string, then
        /// reused. ProcessResultSet uses it to resolve TimeGroup text.
        /// </summary>
        private TimeSectDao TimeSectDao
        {
            get
            {
                if (_timeSectDao == null)
                {
                    _timeSectDao = ObjectFactory.GetDao<TimeSectDao>(_connectString);
                }
                return _timeSectDao;
            }
        }

        private TariffDao _tariffDao;
        /// <summary>
        /// Lazily created like TimeSectDao. ProcessResultSet uses it to compute EffectiveTimes for
        /// StoredValue cards.
        /// </summary>
        private TariffDao TariffDao
        {
            get
            {
                if (_tariffDao == null)
                {
                    _tariffDao = ObjectFactory.GetDao<TariffDao>(_connectString);
                }
                return _tariffDao;
            }
        }

        private CarDao _carDao;
        /// <summary>
        /// Lazily created. ProcessResultSet uses it to attach CarInfo for every row that has a
        /// CardNo.
        /// </summary>
        private CarDao CarDao
        {
            get
            {
                if (_carDao == null)
                {
                    _carDao = ObjectFactory.GetDao<CarDao>(_connectString);
                }
                return _carDao;
            }
        }

        private UserDao _userDao;
        /// <summary>
        /// Lazily created. ProcessResultSet uses it to attach UserInfo for every row that has a
        /// UserNo.
        /// </summary>
        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<UserDao>(_connectString);
                }
                return _userDao;
            }
        }
        
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public CardDaoSqlServer()
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="connectString"></param>
        public CardDaoSqlServer(string connectString)
        {
            // The lazy DAO properties read this value when they first create their DAOs, so it
            // must be set before any query that loads rows.
            _connectString = connectString;
        }

        #region 数据解析处理回调函数

        /// <summary>
        /// 数据解析处理
        /// </summary>
        /// <param name="row">数据记录</param>
        /// <returns>实体对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Each column read is guarded by a DBNull check, so a NULL leaves the CardModel
            // default in place. Every column named here must exist in the row, so removing an
            // alias from SQL_GET or SQL_GET_TOP makes this method throw.
            CardModel model = new CardModel();

            // SQL_GET selects SyncType and SyncVersion as constant 0, so rows from this class's
            // queries always give 0 here.
            if (DBNull.Value != row["SyncType"])
            {
                model.SyncType = Convert.ToInt32(row["SyncType"]);
            }

            if (DBNull.Value != row["SyncVersion"])
            {
                model.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            }

            if (DBNull.Value != row["CardNo"])
            {
                model.CardNo = Convert.ToString(row["CardNo"]);
            }

            if (DBNull.Value != row["UserNo"])
            {
                model.UserNo = Convert.ToString(row["UserNo"]);
            }

            if (DBNull.Value != row["CardID"])
            {
                model.CardID = Convert.ToString(row["CardID"]);
            }

            if (DBNull.Value != row["NumNo"])
            {
                // The NumNo column maps to CardCode. AddCard writes CardCode back to @NumNo, so
                // the two stay paired.
                model.CardCode = Convert.ToString(row["NumNo"]);
            }

            if (DBNull.Value != row["AutoID"])
            {
                model.AutoId = Convert.ToInt32(row["AutoID"]);
            }

            if (DBNull.Value != row["CardMaterialID"])
            {
                model.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            }
            // The display-name columns are converted without a DBNull check. Convert.ToString
            // returns an empty string for DBNull.Value, so a missing Sys_TypeList or lookup row
            // yields "" rather than null.
            model.CardMaterial = Convert.ToString(row["CardMaterial"]);

            if (DBNull.Value != row["ParkCardTypeID"])
            {
                model.ParkCardTypeID = Convert.ToInt32(row["ParkCardTypeID"]);
            }
            model.ParkCardType = Convert.ToString(row["ParkCardType"]);

            if (DBNull.Value != row["CardGroupTypeID"])
            {
                model.CardGroupTypeID = Convert.ToInt32(row["CardGroupTypeID"]);
            }
            model.CardGroupType = Convert.ToString(row["CardGroupType"]);

            if (DBNull.Value != row["GroupID"])
            {
                model.GroupID = Convert.ToInt32(row["GroupID"]);
            }
            model.GroupName = Convert.ToString(row["GroupName"]);

            if (DBNull.Value != row["IsMasterCard"])
            {
                model.IsMasterCard = Convert.ToBoolean(row["IsMasterCard"]);
            }

            if (DBNull.Value != row["Reserved"])
            {
                model.Reserved = Convert.ToBoolean(row["Reserved"]);
            }

            if (DBNull.Value != row["ParkingArea"])
            {
                model.ParkingArea = Convert.ToString(row["ParkingArea"]);
            }

            if (DBNull.Value != row["AreaTime"])
            {
                model.AreaTime = Convert.ToInt32(row["AreaTime"]);
            }

            if (DBNull.Value != row["TimeGroupID"])
            {
                model.TimeGroupID = Convert.ToInt32(row["TimeGroupID"]);
                // Makes one extra query per row that has a time group. A null result gives an
                // empty TimeGroup string instead of throwing.
                TimeSectModel timeSect = TimeSectDao.GetTimeSectMaster(model.TimeGroupID);
                model.TimeGroup = timeSect == null ? string.Empty : timeSect.ToString();
            }

            if (DBNull.Value != row["HasPassword"])
            {
                model.HasPassword = Convert.ToBoolean(row["HasPassword"]);
            }

            if (DBNull.Value != row["Password"])
            {
                model.Password = Convert.ToString(row["Password"]);
            }

            if (DBNull.Value != row["GrantID"])
            {
                model.GrantID = Convert.ToInt32(row["GrantID"]);
            }

            if (DBNull.Value != row["MonthTariffID"])
            {
                model.MonthTariffID = Convert.ToInt32(row["MonthTariffID"]);
            }

            // Unlike the other display names, MonthTariff is guarded, so a card with no matching
            // tariff keeps the model's default value rather than "".
            if (DBNull.Value != row["MonthTariff"])
            {
                model.MonthTariff = Convert.ToString(row["MonthTariff"]);
            }

            if (DBNull.Value != row["IfOwe"])
            {
                model.IfOwe = Convert.ToBoolean(row["IfOwe"]);
            }

            if (DBNull.Value != row["AllGrant"])
            {
                model.AllGrant = Convert.ToBoolean(row["AllGrant"]);
            }

            if (DBNull.Value != row["HasBasement"])
            {
                model.HasBasement = Convert.ToBoolean(row["HasBasement"]);
            }

            if (DBNull.Value != row["BasementExpiry"])
            {
                model.BasementExpiry = Convert.ToDateTime(row["BasementExpiry"]);
            }
            else
            {
                // A NULL BasementExpiry becomes a fixed 1990-01-01 value, not the DateTime
                // default.
                model.BasementExpiry = new DateTime(1990, 1, 1);
            }

            if (DBNull.Value != row["TimeLtdCarTypeID"])
            {
                model.TimeLtdCarTypeID = Convert.ToInt32(row["TimeLtdCarTypeID"]);
            }

            if (DBNull.Value != row["StoredLtdCarTypeID"])
            {
                model.StoredLtdCarTypeID = Convert.ToInt32(row["StoredLtdCarTypeID"]);
            }

            if (DBNull.Value != row["SumFree"])
            {
                model.SumFree = Convert.ToInt32(row["SumFree"]);
            }

            if (DBNull.Value != row["CurFree"])
            {
                model.CurFree = Convert.ToInt32(row["CurFree"]);
            }            

            if (DBNull.Value != row["ClearDateTime"])
            {
                model.ClearDate = Convert.ToDateTime(row["ClearDateTime"]);
            }

            // OpenAmount is selected as constant 0, so this always sets 0 for these queries.
            if (DBNull.Value != row["OpenAmount"])
            {
                model.OpenAmount = Convert.ToDecimal(row["OpenAmount"]);
            }            

            // Runs after CardGroupTypeID and ParkCardTypeID are filled above, because it depends
            // on both. Monthly cards get the fixed "00000000". StoredValue cards pass
            // ParkCardTypeID to the tariff lookup, and a missing tariff gives "". Every other
            // group leaves EffectiveTimes unset.
            switch (model.CardGroupTypeID)
            {
                case (int) tordenia.os.Common.CardGroupType.Monthly: // 固定车卡
                    model.EffectiveTimes = "00000000";
                    break;

                case (int) tordenia.os.Common.CardGroupType.StoredValue:
                    TariffModel tariff = TariffDao.GetTariffMasterByCarType(model.ParkCardTypeID);
                    model.EffectiveTimes = tariff == null ? string.Empty : tariff.GetEffectiveTimes();
                    break;
            }

            if (DBNull.Value != row["IssueOperID"])
            {
                model.IssueOperID = Convert.ToInt32(row["IssueOperID"]);
            }

            if (DBNull.Value != row["IssueDateTime"])
            {
                model.IssueDate = Convert.ToDateTime(row["IssueDateTime"]);
            }

            if (DBNull.Value != row["StartDateTime"])
            {
                model.StartDate = Convert.ToDateTime(row["StartDateTime"]);
            }

            if (DBNull.Value != row["ExpiryDate"])
            {
                model.ExpiryDate = Convert.ToDateTime(row["ExpiryDate"]);
            }

            // PreSuspendDate is selected as a constant null, so this branch is not taken for rows
            // from these queries. The same holds for SourceUserNo below.
            if (DBNull.Value != row["PreSuspendDate"])
            {
                model.PreSuspendDate = Convert.ToDateTime(row["PreSuspendDate"]);
            }

            if (DBNull.Value != row["SuspendDateTime"])
            {
                model.SuspendDate = Convert.ToDateTime(row["SuspendDateTime"]);
            }

            if (DBNull.Value != row["RelateCardID"])
            {
                model.RelateCardID = Convert.ToString(row["RelateCardID"]);
            }

            if (DBNull.Value != row["RelateCardNo"])
            {
                model.RelateCardNo = Convert.ToString(row["RelateCardNo"]);
            }

            if (DBNull.Value != row["SourceUserNo"])
            {
                model.SourceUserNo = Convert.ToString(row["SourceUserNo"]);
            }

            if (DBNull.Value != row["Remark"])
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }

            if (DBNull.Value != row["CardStatus"])
            {
                model.Status = Convert.ToInt32(row["CardStatus"]);
            }

            // These lookups run per row. A list of N cards can cost up to 2N extra queries, plus
            // the time-section and tariff lookups above.
            if (!string.IsNullOrEmpty(model.CardNo))// 对应的车辆信息对象
            {
                model.CarInfo = CarDao.GetCarByCardNo(model.CardNo);
            }
            if (!string.IsNullOrEmpty(model.UserNo)) // 对应的用户信息对象
            {
                model.UserInfo = UserDao.GetUser(model.UserNo);
            }

            return model;
        }
        #endregion

        #region CardDao接口成员

        /// <summary>
        /// 更新卡信息(无则新增，有则更新)
        /// </summary>
        /// <param name="model">卡实体</param>
        /// <returns>执行结果</returns>
        public int AddCard(CardModel model)
        {
            // Writes Pub_CardInfo first and Park_CardInfo second, reusing the same parameter
            // collection. Each CreateParameters size must equal the number of indexes filled after
            // it: 12 here (0–11) and 24 below (0–23).
            DBAccessor.CreateParameters(12);
            DBAccessor.AddParameters(0, "@CardNo", model.CardNo);
            DBAccessor.AddParameters(1, "@CardID", model.CardID);
            DBAccessor.AddParameters(2, "@NumNo", model.CardCode);
            DBAccessor.AddParameters(3, "@UserNo", model.UserNo);
            DBAccessor.AddParameters(4, "@CardMaterial", model.CardMaterialID);
            DBAccessor.AddParameters(5, "@CardStatus", model.Status);
            DBAccessor.AddParameters(6, "@IssueDateTime", model.IssueDate);
            DBAccessor.AddParameters(7, "@StartDateTime", model.StartDate);
            DBAccessor.AddParameters(8, "@IssueOperID", model.IssueOperID);
            DBAccessor.AddParameters(9, "@RelateCardID", model.RelateCardID);
            DBAccessor.AddParameters(10, "@RelateCardNo", model.RelateCardNo);
            DBAccessor.AddParameters(11, "@Remark", model.Remark);
            // The row count from this statement is discarded. Clearing the parameters before the
            // second set keeps the names from the first statement out of the next command.
            DBAccessor.ExecuteNonQuery(SQL_UPDATE_PUB_CARD);
            DBAccessor.ClearParameters();
            DBAccessor.CreateParameters(24);
            DBAccessor.AddParameters(0, "@ParkCardTypeID", model.ParkCardTypeID);
            DBAccessor.AddParameters(1, "@CardGroupType", model.CardGroupTypeID);
            DBAccessor.AddParameters(2, "@UserGroupID", model.GroupID);
            DBAccessor.AddParameters(3, "@IsMasterCard", model.IsMasterCard);
            DBAccessor.AddParameters(4, "@Reserved", model.Reserved);
            DBAccessor.AddParameters(5, "@ParkingArea", model.ParkingArea);
            DBAccessor.AddParameters(6, "@AreaTime", model.AreaTime);
            DBAccessor.AddParameters(7, "@TimeGroupID", model.TimeGroupID);
            DBAccessor.AddParameters(8, "@HasPsw", model.HasPassword);
            DBAccessor.AddParameters(9, "@Psw", model.Password);
            DBAccessor.AddParameters(10, "@GrantID", model.GrantID);
            DBAccessor.AddParameters(11, "@MonthTariff", model.MonthTariffID);
            DBAccessor.AddParameters(12, "@IfOwe", model.IfOwe);

            // Dates that DateUtil.IsEmpty reports as empty are sent as null, so the column stores
            // NULL rather than a placeholder date. The same rule applies to SuspendDate,
            // BasementExpiry and ClearDate below.
            if (DateUtil.IsEmpty(model.ExpiryDate))
            {
                DBAccessor.AddParameters(13, "@ExpiryDate", null);
            }
            else
            {
                DBAccessor.AddParameters(13, "@ExpiryDate", model.ExpiryDate);
            }

            if (DateUtil.IsEmpty(model.SuspendDate))
            {
                DBAccessor.AddParameters(14, "@SuspendDateTime", null);
            }
            else
            {
                DBAccessor.AddParameters(14, "@SuspendDateTime", model.SuspendDate);
            }            
            DBAccessor.AddParameters(15, "@AllGrant", model.AllGrant);
            DBAccessor.AddParameters(16, "@HasBasement", model.HasBasement);

            if (DateUtil.IsEmpty(model.BasementExpiry))
            {
                DBAccessor.AddParameters(17, "@BasementExpiry", null);
            }
            else
            {
                DBAccessor.AddParameters(17, "@BasementExpiry", model.BasementExpiry);
            }
            DBAccessor.AddParameters(18, "@TimeLtdCarTypeID", model.TimeLtdCarTypeID);
            DBAccessor.AddParameters(19, "@SumFree", model.SumFree);
            DBAccessor.AddParameters(20, "@CurFree", model.CurFree);

            if (DateUtil.IsEmpty(model.ClearDate))
            {
                DBAccessor.AddParameters(21, "@ClearDateTime", null);
            }
            else
            {
                DBAccessor.AddParameters(21, "@ClearDateTime", model.ClearDate);
            }
            DBAccessor.AddParameters(22, "@StoredLtdCarTypeID", model.StoredLtdCarTypeID);
            // CardNo fills the last slot of the 24 created above. The upsert needs it both for the
            // existence check and for the WHERE.
            DBAccessor.AddParameters(23, "@CardNo", model.CardNo);
            // The return value reflects only the Park_CardInfo statement, not the Pub_CardInfo
            // one.
            int result = DBAccessor.ExecuteNonQuery(SQL_ADD_PARK_CARD);
            DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 删除所有卡
        /// </summary>
        /// <returns>执行结果</returns>
        public int DeleteAllCards()
        {
            // Deletes only Park_CardInfo rows. Pub_CardInfo rows stay, but every query here uses
            // an INNER JOIN, so those cards then stop appearing in any result.
            return DBAccessor.ExecuteNonQuery("delete from Park_CardInfo");
        }

        /// <summary>
        /// 获取卡版本（SyncVersion）
        /// </summary>
        /// <returns>卡版本</returns>
        public int GetVersion()
        {
            // MAX over an empty table, or over all-NULL values, returns NULL, which comes back as
            // DBNull and maps to 0.
            object version = DBAccessor.ExecuteScalar("SELECT MAX(SyncVersion) FROM Park_CardInfo");
            return version == null || DBNull.Value == version ? 0 : Convert.ToInt32(version);
        }

        /// <summary>
        /// 根据卡卡号获取卡
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡</returns>
        public CardModel GetCard(string cardNo)
        {
            // Excludes cards whose CardStatus is 6. The value is passed through
            // SqlUtil.GetValue4SqlServer before it is placed in quotes. If several rows match,
            // only the first is returned, with no ORDER BY.
            string sql = string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE a.CardStatus<>6 AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(cardNo));
            List<CardModel> list = DBAccessor.Query<CardModel>(sql, this);
            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// 根据卡卡号获取卡
        /// </summary>
        /// <param name="cardNos">卡号列表</param>
        /// <returns>卡</returns>
        public List<CardModel> GetCards(List<string> cardNos)
        {
            // Null or empty input returns null rather than an empty list, so callers must check
            // for null.
            if (cardNos == null || !cardNos.Any())
            {
                return null;
            }
            // Each number is escaped and quoted before Distinct, so duplicates collapse. For
            // example, ["A","A","O'B"] becomes 'A','O''B'. Unlike GetCard, this applies no
            // CardStatus filter.
            IEnumerable<string> distinctCardNos = cardNos.Select(p => "'" + EscapeSqlValue(p) + "'").Distinct();
            string sql = string.Format("{0} where a.CardNo in({1})", string.Format(SQL_GET, Config.LangID), string.Join(",", distinctCardNos));
            return DBAccessor.Query<CardModel>(sql, this);
        }

        /// <summary>
        /// 根据用户编号获取卡
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <returns>卡</returns>
        public CardModel GetCardByUserNo(string userNo)
        {
            // A user with several cards gets whichever row the database returns first.
            string sql = string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE a.CardStatus<>6 AND a.UserNo = '{0}'", SqlUtil.GetValue4SqlServer(userNo));
            List<CardModel> list = DBAccessor.Query<CardModel>(sql, this);
            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// 根据短卡号获取卡
        /// </summary>
        /// <param name="cardCode">短卡号</param>
        /// <returns>卡</returns>
        public CardModel GetCardByShortCardCode(string cardCode)
        {
            // LIKE '%code' matches any NumNo ending with the code. For example, "123" matches both
            // "00123" and "99123". More than one match throws instead of picking one, and no match
            // returns null.
            string sql = string.Format(SQL_GET, Config.LangID) + string.Format(" WHERE a.CardStatus<>6 AND a.NumNo LIKE '%{0}'", SqlUtil.GetValue4SqlServer(cardCode));
            List<CardModel> list = DBAccessor.Query<CardModel>(sql, this);
            if (list != null && list.Count > 1)
            {
                throw new Exception("卡号不唯一");
            }
            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// 根据识别号及识别号类型获取卡
        /// </summary>
        /// <param name="id">识别号</param>
        /// <param name="idType">识别号类型</param>
        /// <returns>卡</returns>
        public CardModel GetCardByID(string id, IDType idType)
        {
            // PersonNo is resolved here through a subquery on Pub_HR_User, because GetWhereByID
            // returns null for that type.
            string sql = null;
            if (idType == IDType.PersonNo)
            {
                sql = string.Format("{0} WHERE a.CardStatus<>6 AND a.UserNo IN ({1})", string.Format(SQL_GET, Config.LangID), string.Format(SQL_GET_USER_NO, EscapeSqlValue(id)));
            }
            else
            {
                // Every other IDType goes through GetWhereByID, which throws for types it does not
                // handle.
                sql = string.Format(SQL_GET, Config.LangID) + " WHERE a.CardStatus<>6 " + GetWhereByID(id, idType);
            }
            List<CardModel> list = DBAccessor.Query<CardModel>(sql, this);
            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// 获取卡列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>卡列表</returns>
        public List<CardModel> GetCardList(CardConditionModel condition)
        {
            // "WHERE 1=1" gives GetWhere's fragments, which all begin with " AND", a clause to
            // attach to, even when the first filter is absent.
            string sql = string.Format(SQL_GET, Config.LangID) + " WHERE 1=1 " + GetWhere(condition);
            return DBAccessor.Query<CardModel>(sql, this);
        }

        /// <summary>
        /// 获取自指定版本后的卡列表
        /// </summary>
        /// <param name="syncVersion">指定版本号</param>
        /// <returns>自指定版本后的卡列表</returns>
        public List<CardModel> GetCardListAfter(int syncVersion)
        {
            // Delegates to the limited variant with a count of 0.
            return GetSpecCountCardListAfter(syncVersion, 0);
        }

        /// <summary>
        /// 根据SyncVersion获取指定记录条数的卡列表
        /// </summary>
        /// <param name="syncVersion">指定版本号</param>
        /// <param name="maxReturnCount">要返回的记录条数</param>
        /// <returns>自指定版本后的卡列表</returns>
        public List<CardModel> GetSpecCountCardListAfter(int syncVersion, int maxReturnCount)
        {
            CardConditionModel condition = new CardConditionModel();
            condition.SyncVersion = syncVersion;
            // Only SyncVersion is set. GetWhere adds "b.SyncVersion > n" only when n > 0, so a
            // version of 0 returns every card without a version filter.
            string sql = string.Format(SQL_GET, Config.LangID) + " WHERE 1=1 " + GetWhere(condition);
            return DBAccessor.Query<CardModel>(sql, this, maxReturnCount);
        }

        /// <summary>
        /// 根据卡卡号获取期租卡
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡</returns>
        public CardModel GetMemberCard(string cardNo)
        {
            // Thin wrapper that looks the member card up by CardNo.
            return GetMemberCardByID(cardNo, IDType.CardNo);
        }

        /// <summary>
        /// 根据用户编号获取期租卡
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <returns>卡</returns>
        public CardModel GetMemberCardByUserNo(string userNo)
        {
            // Thin wrapper that looks the member card up by UserNo.
            return GetMemberCardByID(userNo, IDType.UserNo);
        }

        /// <summary>
        /// 根据卡号及卡号类型获取期租卡
        /// </summary>
        /// <param name="id">卡号或用户编号</param>
        /// <param name="idType">卡号类型</param>
        /// <returns>卡</returns>
        public CardModel GetMemberCardByID(string id, IDType idType)
        {
            string sql = null;
            if (idType == IDType.PersonNo)
            {
                // SqlGetMember already holds a WHERE, so these conditions are joined with AND.
                sql = string.Format("{0} AND a.CardStatus<>6 AND a.UserNo IN ({1})", SqlGetMember, string.Format(SQL_GET_USER_NO, EscapeSqlValue(id)));
            }
            else
            {
                sql = SqlGetMember + " AND a.CardStatus<>6 " + GetWhereByID(id, idType);
            }
            List<CardModel> list = DBAccessor.Query<CardModel>(sql, this);
            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// 获取期租卡列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>卡列表</returns>
        public List<CardModel> GetMemberCardList(CardConditionModel condition)
        {
            // A null condition makes GetWhere return "", which yields every Visitor and
            // VisitorMember card.
            return DBAccessor.Query<CardModel>(SqlGetMember + GetWhere(condition), this);
        }

        /// <summary>
        /// 获取自指定版本后的期租卡列表
        /// </summary>
        /// <param name="syncVersion">指定版本号</param>
        /// <returns>自指定版本后的期租卡列表</returns>
        public List<CardModel> GetMemberCardListAfter(int syncVersion)
        {
            return GetSpecCountMemberCardListAfter(syncVersion, 0);
        }

        /// <summary>
        /// 根据SyncVersion获取指定记录条数的期租卡列表
        /// </summary>
        /// <param name="syncVersion">指定版本号</param>
        /// <param name="maxReturnCount">要返回的记录条数</param>
        /// <returns>自指定版本后的期租卡列表</returns>
        public List<CardModel> GetSpecCountMemberCardListAfter(int syncVersion, int maxReturnCount)
        {
            CardConditionModel condition = new CardConditionModel();
            condition.SyncVersion = syncVersion;
            // Same SyncVersion rule as GetSpecCountCardListAfter, applied on top of the
            // member-type filter.
            return DBAccessor.Query<CardModel>(SqlGetMember + GetWhere(condition), this, maxReturnCount);
        }

        /// <summary>
        /// 获取默认的月租费率Id
        /// </summary>
        /// <returns></returns>
        public int GetDefaultMonthTariffID()
        {
            try
            {
                // Takes the TariffID of a month tariff whose car type has DefaultCharge=1. With
                // several such tariffs and no ORDER BY, the database decides which one comes
                // first. No row, or any exception, gives 0.
                object tariffId = DBAccessor.ExecuteScalar(@"select top 1 a.TariffID from Park_MonthTariff a, Park_CarType b where a.CarTypeID=b.CarTypeID and b.DefaultCharge=1");
                return tariffId == null || tariffId == DBNull.Value ? 0 : Convert.ToInt32(tariffId);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 根据用户编号获取卡状态
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <returns>卡状态</returns>
        public string GetCardStatusByUserNo(string userNo)
        {
            // Wrapper that looks up the status by UserNo.
            return GetCardStatusByID(userNo, IDType.UserNo);
        }

        /// <summary>
        /// 根据卡卡号获取卡状态
        /// </summary>
        /// <param name="cardNo">卡号</param>
        /// <returns>卡状态</returns>
        public string GetCardStatus(string cardNo)
        {
            // Wrapper that looks up the status by CardNo.
            return GetCardStatusByID(cardNo, IDType.CardNo);
        }

        /// <summary>
        /// 根据卡号及卡号类型获取卡状态
        /// </summary>
        /// <param name="id">卡号或用户编号</param>
        /// <param name="idType">卡号类型</param>
        /// <returns>卡状态</returns>
        public string GetCardStatusByID(string id, IDType idType)
        {
            string sql = null;
            if (idType == IDType.PersonNo)
            {
                sql = string.Format("{0} AND a.CardStatus<>6 AND a.UserNo IN ({1})", SQL_GET_STATUS, string.Format(SQL_GET_USER_NO, EscapeSqlValue(id)));
            }
            else
            {
                sql = SQL_GET_STATUS + " WHERE a.CardStatus<>6 " + GetWhereByID(id, idType);
            }
            // ExecuteScalar reads the first column of the first row. No row or NULL gives an empty
            // string, and otherwise the numeric status is returned as text, for example 3 becomes
            // "3".
            object status = DBAccessor.ExecuteScalar(sql);
            return status == null || DBNull.Value == status ? string.Empty : status.ToString();
        }

        /// <summary>
        /// 获取所有发行的短卡号
        /// </summary>
        /// <returns>短卡号数组</returns>
        public string[] GetValidCardNumNos()
        {
            // Returns NumNo for cards with CardStatus 3 that also have a Park_CardInfo row.
            return DBAccessor.QueryArray<string>("SELECT a.NumNo FROM Pub_CardInfo a, Park_CardInfo b WHERE a.CardNo = b.CardNo AND a.CardStatus=3", 0);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote, so O'B becomes O''B. A null value becomes an empty
            // string, so a null id compares against ''.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据识别号类型获取查询条件
        /// </summary>
        /// <param name="id">识别号</param>
        /// <param name="idType">识别号类型</param>
        /// <returns>查询条件</returns>
        private string GetWhereByID(string id, IDType idType)
        {
            // Returns a fragment starting with " AND" that callers add after an existing WHERE.
            // The id is passed through SqlUtil.GetValue4SqlServer once, before any case uses it.
            string where = null;
            id = SqlUtil.GetValue4SqlServer(id);
            switch (idType)
            {
                case IDType.UserNo:
                    where = string.Format(" AND a.UserNo = '{0}'", id);
                    break;

                case IDType.CardNo:
                    where = string.Format(" AND a.CardNo = '{0}'", id);
                    break;

                case IDType.CardCode:
                    where = string.Format(" AND a.NumNo = '{0}'", id);
                    break;

                // PersonNo leaves the fragment null. Callers handle that type themselves through
                // the SQL_GET_USER_NO subquery.
                case IDType.PersonNo:
                    break;

                // When CardMaterial is 4, the id is compared with CardID. For any other material
                // it is compared with both plate columns of the joined Park_CarInfo row c.
                case IDType.LicensePlate:
                    where = string.Format(" AND ((a.CardMaterial=4 AND a.CardID='{0}') OR (a.CardMaterial<>4 AND (c.LicensePlateNo='{0}' OR c.LicensePlateNo2='{0}')))", id);
                    break;

                default:
                    // The message carries the enum's numeric value because of the "D" format.
                    throw new Exception(string.Format("不支持的识别号类型{0}。", idType.ToString("D")));
            }
            return where;
        }        
        
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>查询条件</returns>
        private string GetWhere(CardConditionModel condition)
        {
            // A null condition yields no filter at all. Each filter that is set appends " AND
            // ...", so the result composes after "WHERE 1=1" or after SqlGetMember's WHERE.
            if (condition == null)
            {
                return string.Empty;
            }
            string where = string.Empty;

            // Numeric filters apply only when greater than 0, so 0 means no filter. SyncType and
            // SyncVersion are tested on Park_CardInfo (b).
            if (condition.SyncType > 0)
            {
                where += string.Format(" AND b.SyncType = {0}", condition.SyncType);
            }

            if (condition.SyncVersion > 0)
            {
                where += string.Format(" AND b.SyncVersion > {0}", condition.SyncVersion);
            }

            if (!string.IsNullOrEmpty(condition.CardNo))
            {
                where += string.Format(" AND a.CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            }

            if (!string.IsNullOrEmpty(condition.UserNo))
            {
                where += string.Format(" AND a.UserNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.UserNo));
            }

            if (!string.IsNullOrEmpty(condition.CardID))
            {
                where += string.Format(" AND a.CardID = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardID));
            }

            if (!string.IsNullOrEmpty(condition.CardCode))
            {
                where += string.Format(" AND a.NumNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardCode));
            }

            // SqlUtil.GetSqlWhere builds a condition for the column from the list, and an empty
            // result skips the filter. Parentheses keep the fragment a single term within the AND
            // chain. CardGroupTypeIDs, CardMaterialIDs and Statuses follow the same rule.
            string typeWhere = SqlUtil.GetSqlWhere("b.ParkCardTypeID", condition.ParkCardTypeIDs);
            if (!string.IsNullOrEmpty(typeWhere))
            {
                where += string.Format(" AND ({0})", typeWhere);
            }

            string groupWhere = SqlUtil.GetSqlWhere("b.CardGroupType", condition.CardGroupTypeIDs);
            if (!string.IsNullOrEmpty(groupWhere))
            {
                where += string.Format(" AND ({0})", groupWhere);
            }

            if (condition.GroupID > 0)
            {
                where += string.Format(" AND b.UserGroupID = {0}", condition.GroupID);
            }

            // Nullable flags filter only when they have a value, and are written as 1 or 0. For
            // example, IsMasterCard = false adds "b.IsMasterCard = 0".
            if (condition.IsMasterCard != null)
            {
                where += string.Format(" AND b.IsMasterCard = {0}", condition.IsMasterCard.Value ? 1 : 0);
            }

            if (condition.Reserved != null)
            {
                where += string.Format(" AND b.Reserved = {0}", condition.Reserved.Value ? 1 : 0);
            }

            if (!string.IsNullOrEmpty(condition.ParkingArea))
            {
                where += string.Format(" AND b.ParkingArea = '{0}'", SqlUtil.GetValue4SqlServer(condition.ParkingArea));
            }

            if (condition.HasPassword != null)
            {
                where += string.Format(" AND b.HasPsw = {0}", condition.HasPassword.Value ? 1 : 0);
            }

            if (condition.MonthTariffID > 0)
            {
                where += string.Format(" AND b.MonthTariff = {0}", condition.MonthTariffID);
            }

            if (condition.IfOwe != null)
            {
                where += string.Format(" AND b.IfOwe = {0}", condition.IfOwe.Value ? 1 : 0);
            }

            if (condition.AllGrant != null)
            {
                where += string.Format(" AND b.AllGrant = {0}", condition.AllGrant.Value ? 1 : 0);
            }

            if (condition.HasBasement != null)
            {
                where += string.Format(" AND b.HasBasement = {0}", condition.HasBasement.Value ? 1 : 0);
            }

            // Style 120 renders the column as yyyy-mm-dd hh:mi:ss text. The match is therefore
            // exact to the second and depends on DateUtil.Format producing that same layout. The
            // other date filters below use the same comparison.
            if (!DateUtil.IsEmpty(condition.BasementExpiry))
            {
                where += string.Format(" AND CONVERT(varchar,b.BasementExpiry,120) = '{0}'", DateUtil.Format(condition.BasementExpiry));
            }

            if (condition.TimeLtdCarTypeID > 0)
            {
                where += string.Format(" AND b.TimeLtdCarTypeID = {0}", condition.TimeLtdCarTypeID);
            }

            if (condition.StoredLtdCarTypeID > 0)
            {
                where += string.Format(" AND b.StoredLtdCarTypeID = {0}", condition.StoredLtdCarTypeID);
            }

            string materialIdWhere = SqlUtil.GetSqlWhere("a.CardMaterial", condition.CardMaterialIDs);
            if (!string.IsNullOrEmpty(materialIdWhere))
            {
                where += string.Format(" AND ({0})", materialIdWhere);
            }

            if (!DateUtil.IsEmpty(condition.IssueDate))
            {
                where += string.Format(" AND CONVERT(varchar,a.IssueDateTime,120) = '{0}'", DateUtil.Format(condition.IssueDate));
            }

            if (!DateUtil.IsEmpty(condition.StartDate))
            {
                where += string.Format(" AND CONVERT(varchar,a.StartDateTime,120) = '{0}'", DateUtil.Format(condition.StartDate));
            }

            if (!DateUtil.IsEmpty(condition.ExpiryDate))
            {
                where += string.Format(" AND CONVERT(varchar,b.ExpiryDate,120) = '{0}'", DateUtil.Format(condition.ExpiryDate));
            }

            if (!DateUtil.IsEmpty(condition.SuspendDate))
            {
                where += string.Format(" AND CONVERT(varchar,b.SuspendDateTime,120) = '{0}'", DateUtil.Format(condition.SuspendDate));
            }

            string statusWhere = SqlUtil.GetSqlWhere("a.CardStatus", condition.Statuses);
            if (!string.IsNullOrEmpty(statusWhere))
            {
                where += string.Format(" AND ({0})", statusWhere);
            }

            return where;
        }

        #endregion

        /// <summary>
        /// 更新固定车卡的有效期
        /// </summary>
        /// <param name="expiryDate">时间</param>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        public bool UpdateParkCardInfo(DateTime expiryDate, string cardNo)
        {
            // Updates ExpiryDate only for cards with ParkCardTypeID 26. The date text comes from
            // DateTime.ToString() under the current culture, unlike the fixed format in
            // UpdateParkCardInfoSendFlag. Returns true when at least one row changes.
            string cmd = "UPDATE Park_CardInfo SET ExpiryDate='" + expiryDate + "' where ParkCardTypeID=26 and CardNo='" + EscapeSqlValue(cardNo) + "' ";
            int result = DBAccessor.ExecuteNonQuery(cmd);
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新车卡信息发卡是否已发送
        /// </summary>
        /// <param name="expiryDate">失效时间</param>
        /// <param name="cardNo">卡号</param>
        /// <returns></returns>
        public bool UpdateParkCardInfoSendFlag(DateTime expiryDate, string cardNo)
        {
            // HasSend is set only if the stored ExpiryDate equals the given value to the second. A
            // card whose expiry was changed after the read is therefore not flagged.
            string cmd = string.Format("UPDATE Park_CardInfo SET HasSend=1 where ExpiryDate='{0}' and ParkCardTypeID=26 and CardNo='{1}'", expiryDate.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSqlValue(cardNo));
            int result = DBAccessor.ExecuteNonQuery(cmd);
            if (result > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取待上传的卡用户信息对象列表
        /// </summary>
        /// <returns>待上传的卡用户信息对象列表</returns>
        public List<CardModel> GetUploadCarUserInfoList(ParkCardType cardType)
        {
            // Selects pending uploads: cards of the given type with CardStatus 3 and HasSend still
            // NULL. A card with CardMaterial 4 qualifies on its own, and any other card only if a
            // Park_CarInfo row exists for it. UpdateUploadCarUser later sets HasSend, which
            // removes the card from this list.
            string where00 = string.Format(SQL_GET, Config.LangID);
            string where0 = string.Format("{0} WHERE ((a.CardMaterial=4) OR (a.CardMaterial<>4 and a.CardNo in (select CardNo from Park_CarInfo))) and a.CardStatus=3 and b.ParkCardTypeID={1} and b.HasSend is null", where00, cardType.ToString("D"));
            return DBAccessor.Query<CardModel>(where0, this);
        }

        /// <summary>
        /// 更新已上传信息
        /// </summary>
        /// <param name="cardNo"></param>
        public bool UpdateUploadCarUser(string cardNo)
        {
            // Unlike UpdateUploadCarUserHistory, this only touches cards with ParkCardTypeID 26.
            string cmd = string.Format("UPDATE Park_CardInfo SET HasSend=1 where ParkCardTypeID=26 and CardNo='{0}'", EscapeSqlValue(cardNo));
            int result = DBAccessor.ExecuteNonQuery(cmd);
            if (result > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取指定条数的待上传卡信息
        /// </summary>
        /// <param name="cardType"></param>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        public List<CardModel> GetUploadCarUserListDataCount(ParkCardType cardType, int dataCount)
        {
            // Same filter with TOP dataCount, oldest IssueDateTime first. For example, with
            // dataCount 50 a call returns the 50 oldest pending cards. After UpdateUploadCarUser
            // marks them, the next call returns the following 50.
            string where00 = string.Format(SQL_GET_TOP, Config.LangID, dataCount);
            string where0 = string.Format(@"{0} WHERE ((a.CardMaterial=4) OR (a.CardMaterial<>4 and a.CardNo in (select CardNo from Park_CarInfo))) and a.CardStatus=3 and b.ParkCardTypeID={1} and b.HasSend is null order by a.IssueDateTime asc", where00, cardType.ToString("D"));
            return DBAccessor.Query<CardModel>(where0, this);
        }

        /// <summary>
        /// Returns up to dataCount cards of the given type with IssueDateTime greater than
        /// beginDate and no later than endDate, and with uploaded still NULL. There is no ORDER BY,
        /// so which rows TOP keeps is up to the database. UpdateUploadCarUserHistory sets the flag
        /// that removes a card from later calls.
        /// </summary>
        public List<CardModel> GetUploadCarUserHistory(ParkCardType cardType, int dataCount, DateTime beginDate, DateTime endDate)
        {
            string where00 = string.Format(SQL_GET_TOP, Config.LangID, dataCount);
            string where0 = string.Format(@"{0} WHERE b.uploaded is null and a.IssueDateTime >'{1}' and a.IssueDateTime <='{2}' and b.ParkCardTypeID={3} ", where00, beginDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.ToString("yyyy-MM-dd HH:mm:ss"), cardType.ToString("D"));
            return DBAccessor.Query<CardModel>(where0, this);
        }

        /// <summary>
        /// 更新历史数据上传成功标志
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public bool UpdateUploadCarUserHistory(string cardNo)
        {
            // A null cardNo throws here because Replace is called on it directly. This update is
            // not limited to a card type.
            string cmd = string.Format(" update Park_CardInfo set uploaded =1 WHERE cardNo = '{0}' ", cardNo.Replace("'", "''"));
            int result = DBAccessor.ExecuteNonQuery(cmd);
            return result == 0 ? false : true;
        }

        /// <summary>
        /// Saves a card in one transaction, keyed by the user's IdentityNo and the car's
        /// LicensePlate, and returns false instead of throwing. model.UserInfo and model.CarInfo
        /// must be set. A null for either throws inside the try, which rolls back and returns
        /// false.
        /// </summary>
        public bool SaveCard(CardModel model)
        {
            try
            {
                DBAccessor.BeginTransaction();

                // Resolves the user's UserNo from the identity number. With no matching user,
                // nothing is written.
                string where = string.Format("select top 1 UserNo from Pub_HR_User where IdentityNo='{0}'", EscapeSqlValue(model.UserInfo.IdentityNo));
                object postNoObj = DBAccessor.ExecuteScalar(where);
                if (postNoObj == null)
                {
                    DBAccessor.RollbackTransaction();
                    return false;
                }

                where = string.Format("SELECT 1 FROM Pub_CardInfo WHERE CardNo='{0}'", EscapeSqlValue(model.CardNo));
                // Checks only Pub_CardInfo to decide whether the card is new.
                object existing = DBAccessor.ExecuteScalar(where);
                if (existing == null)
                {
                    where = string.Format("INSERT INTO Pub_CardInfo(CardNo, CardID, NumNo,UserNo, CardStatus,IssueDateTime,StartDateTime, CardMaterialStr) \r\n" +
                                                   "VALUES('{0}','{1}', '{1}', '{2}',3,'{3}','{4}', 4)", EscapeSqlValue(model.CardNo), EscapeSqlValue(model.CarInfo.LicensePlate), EscapeSqlValue(Convert.ToString(postNoObj)), model.IssueDate, model.StartDate);
                    // The new card uses the license plate as both CardID and NumNo, status 3, and
                    // 4 in CardMaterialStr. The issue and start dates are embedded through
                    // DateTime's default ToString.
                    DBAccessor.ExecuteNonQuery(where);

                    where = string.Format("INSERT INTO Park_CardInfo(CardNo,ParkCardTypeID, SuspendDateTime) VALUES('{0}', 26, '{1}')", EscapeSqlValue(model.CardNo), model.SuspendDate);
                    // The Park_CardInfo row gets ParkCardTypeID 26 and the suspend date. Every
                    // other column takes its database default.
                    DBAccessor.ExecuteNonQuery(where);

                    where = string.Format("update Park_CarInfo set CardNo='{0}' where LicensePlateNo='{1}' ", 
                                                        EscapeSqlValue(model.CardNo),
                                                        EscapeSqlValue(model.CarInfo.LicensePlate));
                    // Links the car row with this plate to the new card number.
                    DBAccessor.ExecuteNonQuery(where);
                }
                else
                {
                    where = string.Format("update Park_CarInfo set CardNo='{0}' where LicensePlateNo='{1}'", 
                                                        EscapeSqlValue(model.CardNo),
                                                        EscapeSqlValue(model.CarInfo.LicensePlate));
                    // For an existing card, relinks the car and then refreshes the user's mobile
                    // and first name. Gender is set to the fixed value 1.
                    DBAccessor.ExecuteNonQuery(where);

                    where = string.Format("update Pub_HR_User set Mobile='{0}', Gender=1, FstName='{1}' where IdentityNo='{2}'", 
                                                        EscapeSqlValue(model.UserInfo.Mobile),
                                                        EscapeSqlValue(model.UserInfo.FstName),
                                                        EscapeSqlValue(model.UserInfo.IdentityNo));
                    DBAccessor.ExecuteNonQuery(where);

                    where = string.Format("UPDATE Pub_CardInfo SET CardStatus={1} WHERE CardNo='{0}'", EscapeSqlValue(model.CardNo), model.Status);
                    // Only the status is updated on Pub_CardInfo. Dates and Park_CardInfo are left
                    // as they were.
                    DBAccessor.ExecuteNonQuery(where);
                }

                // Commits only after every statement on the chosen branch has run. Any exception
                // before this point reaches the rollback below.
                DBAccessor.CommitTransaction();
                return true;
            }
            catch (Exception)
            {
                // Rolls back everything written since BeginTransaction and reports failure as
                // false. The exception itself is discarded.
                DBAccessor.RollbackTransaction();
                return false;
            }
        }
    }
}
