/*
 * Reads and writes card records in a SQL Server database through a DbContext. The shared
 * Pub_CardInfo table holds the common data, and the parking, door-access and elevator tables hang
 * off it by the same CardNo. Every statement is built as text: constant templates fix the column
 * lists, and string.Format or StringBuilder fills in values, with most text values passed through
 * EscapeSql. Query methods turn DataTable rows into models through the private Convert helpers,
 * which leave a property at its default when its column is DBNull. GetNewCardNo keeps a running
 * card number in Sys_InfoSet under a static lock. The attendance methods read door records that
 * UpdateIoRecordByFstname can later flag through uploadstatus, which drops them from later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Data;
using TordeNia.Common.Data;
using ALROREN.Center.Comm.Data;

namespace ALROREN.Pub.Card
{
    /// <summary>
    /// SQL Server implementation of CardDao. It holds no state beyond the DbContext and the shared
    /// lock, so several instances over the same DbContext behave alike, apart from GetNewCardNo,
    /// which serialises on a lock shared by every instance.
    /// </summary>
    public class CardDaoSqlServer : CardDao
    {
        #region 构造

        /// <summary>
        /// The context is stored without a check, so a null here only fails when the first query
        /// runs.
        /// </summary>
        public CardDaoSqlServer(DbContext db)
        {
            _db = db;
        }

        #endregion


        #region 属性
        /// <summary>
        /// Every query and update in this class goes through this one context; the class opens no
        /// connections or transactions of its own.
        /// </summary>
        private DbContext _db;
        protected DbContext Db { get { return _db; } }
        /// <summary>
        /// Read from AppSettings on each access, so a config change is seen without rebuilding the
        /// object. Besides being the first number handed out, its length sets the padding width
        /// that GetNewCardNo uses when the stored counter is shorter than this value.
        /// </summary>
        protected string MinCardNo
        {
            get
            {
                string minCardNo = ConfigurationManager.AppSettings["MinCardNo"];
                if (string.IsNullOrEmpty(minCardNo))
                {
                    // Used when the MinCardNo key is missing or empty; with this default the
                    // minimum is ten digits long, so the padding in GetNewCardNo works to a width
                    // of nine digits after the leading "1".
                    return "1000000000";
                }
                else
                    return minCardNo;
            }
        }
        /// <summary>
        /// Static, so the read-increment-write in GetNewCardNo is serialised across every instance
        /// of this class in the process. It does not coordinate with other processes that write the
        /// same Sys_InfoSet row.
        /// </summary>
        protected static object _lockNewCardNo = new object();
        #endregion

        #region SQL

        /// <summary>
        /// Shared head for the card lookups; callers append their own WHERE clause. SyncType and
        /// SyncVersion are constant zero columns so ConvertToCardInfo can read them. CardMaterialID
        /// is the numeric material, and CardMaterial is its text from Sys_TypeList for LangID 1.
        /// Park_CarInfo c supplies no column and is joined only so callers can filter on
        /// c.LicensePlateNo and c.LicensePlateNo2. Both joins are LEFT, so cards without a parking
        /// row or car still appear, and a card with several car rows comes back once per car.
        /// </summary>
        private const string SQL_SELECT = @"
            SELECT a.CardNo,a.CardID,a.NumNo,a.UserNo
                  ,a.CardMaterial AS CardMaterialID,a.CardStatus,a.IssueDateTime,a.StartDateTime,a.IssueOperID
                  ,a.RelateCardID,a.RelateCardNo,a.Remark
                  ,0 AS SyncType,0 AS SyncVersion
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID=1 AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,b.ParkCardTypeID
              FROM Pub_CardInfo a
         LEFT JOIN Park_CardInfo b
                ON a.CardNo = b.CardNo
         LEFT JOIN Park_CarInfo c
                ON a.CardNo = c.CardNo";

        /// <summary>
        /// Column names match what ConvertToParkCardInfo reads. GetParkCardInfo appends only a
        /// CardNo filter, so the row is returned whatever the card's status in Pub_CardInfo.
        /// </summary>
        private const string SQL_SELECT_PARK = @"
            SELECT CardNo
                  ,ParkCardTypeID,ParkCardTypeStr,CardGroupType,CardGroupTypeStr,MonthTariff,TariffName
                  ,StoredLtdCarTypeID,TimeLtdCarTypeID,DiscountSetAutoID
                  ,UserGroupID,ParkingArea,ExpiryDate,AllGrant,GrantID,ParkGrantName,HasBasement
              FROM Park_CardInfo";

        /// <summary>
        /// Column names match what ConvertToAcssCardInfo reads; GetAcssCardInfo appends only a
        /// CardNo filter.
        /// </summary>
        private const string SQL_SELECT_ACSS = @"
            SELECT CardNo
                  ,CardTypeID,AcssCardTypeStr,StartDate,IssueDateTime,ExpiryDate,AllGrant,GrantID,GrantStr,AcssGrantName
                  ,UserGroupID,LMDateTime
              FROM Acss_CardInfo";


        /// <summary>
        /// Column names match what ConvertToElevCardInfo reads, including the eight fixed grant
        /// columns GrantID1 to GrantID8.
        /// </summary>
        private const string SQL_SELECT_ELEV = @"
            SELECT CardNo,CardTypeID,CardStatus,StartDate,ExpiryDate,IssueDateTime
                  ,GrantID1,GrantID2,GrantID3,GrantID4,GrantID5,GrantID6,GrantID7,GrantID8
                  ,LMOperID,LMDateTime
              FROM Elev_CardInfo";

        /// <summary>
        /// {0} receives one comma-separated list of sixteen SQL literals built by AddCardInfo.
        /// Their order must match this column list exactly, because nothing maps a value to a
        /// column by name.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Pub_CardInfo
                       (CardNo,CardID,NumNo,UserNo
                       ,CardMaterial,CardMaterialStr,CardStatus,CardStatusStr
                       ,IssueDateTime,StartDateTime,ExpiryDateTime,ChangeDateTime,IssueOperID
                       ,RelateCardID,RelateCardNo,Remark)
                 VALUES
                       ({0})";

        /// <summary>
        /// {0} receives eighteen literals from AddParkCardInfo, in this column order, ending with
        /// uploadstatus.
        /// </summary>
        private const string SQL_INSERT_PARK = @"
            INSERT INTO Park_CardInfo
                       (CardNo
                        ,ParkCardTypeID,ParkCardTypeStr,CardGroupType,CardGroupTypeStr,MonthTariff,TariffName
                        ,StoredLtdCarTypeID,TimeLtdCarTypeID,DiscountSetAutoID
                        ,UserGroupID,ParkingArea,ExpiryDate,AllGrant,GrantID,ParkGrantName,HasBasement,uploadstatus)
                 VALUES
                       ({0})";

        /// <summary>
        /// {0} receives twelve literals from AddAcssCardInfo, in this column order, ending with
        /// LMDateTime.
        /// </summary>
        private const string SQL_INSERT_ACSS = @"
            INSERT INTO Acss_CardInfo
                       (CardNo
                        ,CardTypeID,AcssCardTypeStr,StartDate,IssueDateTime,ExpiryDate,AllGrant,GrantID,GrantStr,AcssGrantName
                        ,UserGroupID,LMDateTime)
                 VALUES
                       ({0})";

        /// <summary>
        /// {0} receives sixteen literals from AddElevCardInfo, in this column order; LMOperID and
        /// LMDateTime come last.
        /// </summary>
        private const string SQL_INSERT_ELEV = @"
            INSERT INTO Elev_CardInfo
                       (CardNo,CardTypeID,CardStatus,StartDate,ExpiryDate,IssueDateTime
                        ,GrantID1,GrantID2,GrantID3,GrantID4,GrantID5,GrantID6,GrantID7,GrantID8
                        ,LMOperID,LMDateTime)
                 VALUES
                       ({0})";

        /// <summary>
        /// {0} takes five values in the order GroupName, GroupTypeId, GroupBerth, MaxChargeOfMonth,
        /// Remark, as built by AddUserGroupM.
        /// </summary>
        private const string SQL_INSERT_UserGroupM = @"
            INSERT INTO Park_UserGroupM
                       (GroupName,GroupTypeId,GroupBerth,MaxChargeOfMonth,Remark)
                 VALUES
                       ({0})";

        /// <summary>
        /// {0} is a list of seven literals in the column order shown, from LicensePlateNo to
        /// LMDateTime.
        /// </summary>
        private const string SQL_INSERT_CAR = @"
            INSERT INTO Park_CarInfo
                       (LicensePlateNo
                       ,BrandID
                       ,CardNo
                       ,COperID
                       ,CDateTime
                       ,LMOperID
                       ,LMDateTime)
                 VALUES
                       ({0})";

        /// <summary>
        /// {0} is the number of days and is used four times. A row qualifies when its material is
        /// 7, its status is not 6, it was issued more than that many days ago, and its CardID or
        /// CardNo has no door, parking-in or in-out record within the same number of days. With 30
        /// days, a card issued 40 days ago whose last door record is 35 days old is returned; one
        /// with a record 10 days old is not.
        /// </summary>
        private const string SQL_SELECT_EXPIRE_QRCODE_CARD = @"
            SELECT a.CardNo,a.CardID,a.NumNo,a.UserNo
                  ,a.CardMaterial AS CardMaterialID,a.CardStatus,a.IssueDateTime,a.StartDateTime,a.IssueOperID
                  ,a.RelateCardID,a.RelateCardNo,a.Remark
                  ,0 AS SyncType,0 AS SyncVersion
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID=1 AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,b.ParkCardTypeID
              FROM Pub_CardInfo a
         LEFT JOIN Park_CardInfo b
                ON a.CardNo = b.CardNo
         LEFT JOIN Park_CarInfo c
                ON a.CardNo = c.CardNo
             WHERE a.CardMaterial = 7
               AND a.CardStatus <> 6
               AND dateadd(day,{0},a.IssueDateTime)<getdate()
               AND a.CardID NOT IN (select distinct CardID FROM Acss_IORecord WHERE dateadd(day,{0},IODateTime)>=getdate())
               AND a.CardNo NOT IN (select distinct CardNo FROM Park_InData WHERE dateadd(day,{0},InDateTime)>=getdate())
               AND a.CardNo NOT IN (select distinct CardNo FROM Park_InOutData WHERE dateadd(day,{0},InDateTime)>=getdate())";

        /// <summary>
        /// The INNER JOIN limits this to cards that have a parking row. A card is returned once its
        /// parking ExpiryDate is earlier than the server's current time and its status is not 6.
        /// </summary>
        private const string SQL_SELECT_EXPIRE_PARK_CARD = @"
            SELECT a.CardNo,a.CardID,a.NumNo,a.UserNo
                  ,a.CardMaterial AS CardMaterialID,a.CardStatus,a.IssueDateTime,a.StartDateTime,a.IssueOperID
                  ,a.RelateCardID,a.RelateCardNo,a.Remark
                  ,0 AS SyncType,0 AS SyncVersion
                  ,(SELECT ItemValue FROM Sys_TypeList WHERE LangID=1 AND SysType = 'CardMaterial' AND ItemID = a.CardMaterial) AS CardMaterial
                  ,b.ParkCardTypeID
              FROM Pub_CardInfo a
        INNER JOIN Park_CardInfo b
                ON a.CardNo = b.CardNo
             WHERE a.CardStatus <> 6
               AND b.ExpiryDate<getdate()";

        /// <summary>
        /// Door records for the attendance export. {0} and {1} bound the whole period; {2} to {3}
        /// and {4} to {5} are the morning and afternoon windows. Outside a window the CASE yields
        /// '' in a datetime column, which SQL Server returns as 1900-01-01;
        /// ConvertBrarivexIoRecordModel turns that back into null. The att subquery takes departments
        /// with CheckAttendance = 1 plus up to four levels of their child departments. Rows deeper
        /// than that are not matched. Only OpenMode 1 records from attendance controllers whose
        /// uploadstatus is null or 0 are returned, newest collected first.
        /// </summary>
        private const string SQL_BRARIVEX_GETIORECORD = @"          
          SELECT c.UserNo, a.AutoID,d.DeptName,h.DutyName,c.FstName,c.IdentityNo,c.Birthday,a.IODateTime,(case when a.IODateTime > '{2}' and a.IODateTime <='{3}' then a.IODateTime else '' end) AmIoTime ,
			(case when a.IODateTime > '{4}' and a.IODateTime < '{5}' then a.IODateTime else '' end) PmIoTime
              FROM Acss_IORecord a
         LEFT JOIN Pub_CardInfo b ON a.CardID=b.CardID
         LEFT JOIN Pub_Hr_User c ON b.UserNo=c.UserNo
         LEFT JOIN Pub_HR_Duty h on c.DutyID = h.DutyID
        LEFT JOIN Pub_HR_Dept d on c.DeptID = d.DeptID and d.OrgType <> 1
        INNER JOIN Acss_Controller f ON a.ControllerNo=f.ControllerNo
         INNER JOIN (
                            SELECT * FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1
             UNION ALL
             SELECT a.* FROM dbo.Pub_HR_Dept a
             INNER JOIN (SELECT DeptID FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1) p1 ON a.PDeptID = p1.DeptID
             UNION ALL
             SELECT b.* FROM dbo.Pub_HR_Dept b
             INNER JOIN (
                                     SELECT a.* FROM dbo.Pub_HR_Dept a
                                     INNER JOIN (SELECT DeptID FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1) p1 ON a.PDeptID = p1.DeptID
                             ) p2 ON b.PDeptID = p2.DeptID
             UNION ALL 
             SELECT c.* FROM dbo.Pub_HR_Dept c
             INNER JOIN (
                             SELECT b.* FROM dbo.Pub_HR_Dept b
                             INNER JOIN (
                                             SELECT a.* FROM dbo.Pub_HR_Dept a
                                             INNER JOIN (SELECT DeptID FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1) p1 ON a.PDeptID = p1.DeptID
                                     ) p2 ON b.PDeptID = p2.DeptID
                     ) p3 ON c.PDeptID = p3.DeptID
                     UNION ALL 
                     SELECT d.* FROM dbo.Pub_HR_Dept d
                     INNER JOIN (
                             SELECT c.* FROM dbo.Pub_HR_Dept c
                             INNER JOIN (
                                     SELECT b.* FROM dbo.Pub_HR_Dept b
                                     INNER JOIN (
                                                     SELECT a.* FROM dbo.Pub_HR_Dept a
                                                     INNER JOIN (SELECT DeptID FROM dbo.Pub_HR_Dept WHERE CheckAttendance = 1) p1 ON a.PDeptID = p1.DeptID
                                             ) p2 ON b.PDeptID = p2.DeptID
                             ) p3 ON c.PDeptID = p3.DeptID
                    ) p4 ON d.PDeptID = p4.DeptID
              ) att ON c.OrgID = att.DeptID  WHERE 1=1 AND a.OpenMode = 1 AND f.CheckAttendance = 1
              and a.IODateTime > '{0}' and a.IODateTime<'{1}' AND (a.uploadstatus is null OR a.uploadstatus = 0)  ORDER BY a.CollectDateTime DESC              
              ";

        /// <summary>
        /// Names come only from users whose OrgID is itself a CheckAttendance = 1 department;
        /// unlike the record query, child departments are not included. DISTINCT folds users who
        /// share a FstName into one entry.
        /// </summary>
        private const string SQL_BRARIVEX_GETUSER = @"          
          select distinct FstName from Pub_HR_User where OrgID in (select DeptID from Pub_HR_Dept where CheckAttendance = 1)       
              ";

        /// <summary>
        /// {0} is the card number and {1} the reason, both already escaped by CancelCard. The
        /// UPDATE only touches a card whose status is not yet 6, so a second cancel of the same
        /// card updates nothing and ends in the RaisError with severity 18. On success, Park_InData
        /// rows for this card with CardMaterial 4 get the plate as their CardNo. A Pub_CardOperate
        /// row of type 3 and a Sys_OperLog row are then written, both with operator 0.
        /// </summary>
        private const string SQL_CARD_CANCEL = @"
            declare @isOk bit;
            set @isOk=1;
            if(@isOk=1)
            begin
                   UPDATE Pub_CardInfo SET CardStatus=6,CardStatusStr='注销',ClearReason='{1}'
                    WHERE CardStatus<>6
                      AND CardNo='{0}';
                if(@@RowCount=0)
                       RaisError('卡不存在',18,1);
                else
                    begin
                      --已在场内的车牌，注销后更改为临时车
                      update Park_InData set CardNo=LicensePlate where CardNo='{0}' and CardMaterial=4
                      insert into Pub_CardOperate(CardNo,OperDateTime,CardOperType,OperID,ClearReason) values('{0}',getdate(),3,0,'{1}')
                      INSERT INTO Sys_OperLog(OperID,OperDateTime,WorkStationNo,LogID1,LogID2,LogID3
                                ,Description,OperResult,ErrorID,ErrorDesc)
                           VALUES(0,getdate(),'数据服务','10030102',6,2
                                ,'卡注销,注销凭证类型(1:车牌,2:卡号,3:用户编号,4:手机号):2,凭证:{0}',0,0,null);
                    end
                  SELECT @@RowCount;
            end
            else
                  SELECT 0;";

        #endregion

        #region 公共

        /// <summary>
        /// 卡是否存在
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public bool Exists(string cardNo)
        {
            // COUNT over every row with this CardNo, cancelled ones included; compare ExistsCardID
            // and ExistsNumNo, which ignore status 6.
            string strSql = string.Format("SELECT COUNT(CardNo) FROM Pub_CardInfo WHERE CardNo='{0}'", EscapeSql(cardNo));
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 收费卡判断
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool IsChargeCard(string id)
        {
            // The same id is tried both as the card's CardID and as a plate in Park_CarInfo.
            // Either way, the parking card type must be 20 and the card status 3; the AND binds
            // inside each OR branch, so the status test applies to both.
            string strSql = string.Format(@"select COUNT(A.CardNo) from Park_CardInfo A
                                        Inner Join Pub_CardInfo B on A.CardNo=B.CardNo
                                        Left Join Park_CarInfo C on B.CardNo=C.CardNo
                                        WHERE (A.ParkCardTypeID=20 and CardID='{0}' or A.ParkCardTypeID=20 and C.LicensePlateNo='{0}') and CardStatus = 3", EscapeSql(id));
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 查询持卡数量
        /// </summary>
        /// <param name="userno"></param>
        /// <returns></returns>
        public bool GetCardCountByUserNo(string userno)
        {
            // Returns true when the user holds any card at all, cancelled ones included, not the
            // number of cards.
            string strSql = string.Format("select count(cardno) from pub_cardinfo where userno ='{0}'", EscapeSql(userno));
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 卡片编号是否已存在
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public bool ExistsCardID(string cardID)
        {
            // Cards with status 6 are left out, so a CardID freed by cancelling a card counts as
            // unused.
            string strSql = string.Format("SELECT COUNT(CardID) FROM Pub_CardInfo WHERE CardID='{0}' and CardStatus<>6", EscapeSql(cardID));
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 卡物理号是否已存在
        /// </summary>
        /// <param name="numNo"></param>
        /// <returns></returns>
        public bool ExistsNumNo(string numNo)
        {
            // As with ExistsCardID, cards with status 6 are skipped, so a physical number can be
            // reused after a cancel.
            string strSql = string.Format("SELECT COUNT(NumNo) FROM Pub_CardInfo WHERE NumNo='{0}' and CardStatus<>6", EscapeSql(numNo));
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 指定的收费方案ID是否存在
        /// </summary>
        /// <param name="tariffID"></param>
        /// <returns></returns>
        public bool ExistsTariffID(int tariffID)
        {
            string strSql = string.Format("SELECT COUNT(TariffID) FROM Park_MonthTariff WHERE TariffID={0}", tariffID);
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// Counts tariffs tied to the car type; true as soon as there is one.
        /// </summary>
        public bool ExistsTariffByCartypeId(short carTypeId)
        {
            string strSql = string.Format("SELECT COUNT(TariffID) FROM Park_MonthTariff WHERE CarTypeID={0}", carTypeId);
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// Adds a tariff with only a name and car type, leaving the other columns to their database
        /// defaults; it returns whatever Db.Excute reports, not the new TariffID, which
        /// GetTariffIdByCarTypeId can look up afterwards.
        /// </summary>
        public int AddTariffId(string tariffName,short carTypeId)
        {
            var strSql = string.Format("INSERT INTO park_monthtariff (TariffName,CarTypeID) VALUES ('{0}',{1})",EscapeSql(tariffName),carTypeId);
            var result = Db.Excute(strSql);

            return result;
        }

        /// <summary>
        /// 区域是否存在
        /// </summary>
        /// <param name="parkingArea"></param>
        /// <returns></returns>
        public bool ExistsParkingArea(string parkingArea)
        {
            // Unlike its neighbours, this puts the area through TSqlBuilder.GetValue4SqlServer
            // inside the quotes rather than EscapeSql.
            string strSql = string.Format("SELECT COUNT(AreaNo) FROM Park_AreaParams WHERE AreaNo='{0}'", TSqlBuilder.GetValue4SqlServer(parkingArea));
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 指定的存储型车类是否存在
        /// </summary>
        /// <param name="chargeCarType"></param>
        /// <returns></returns>
        public bool ExistsStoredLtdCarTypeID(int chargeCarType)
        {
            string strSql = string.Format("SELECT COUNT(CarTypeID) FROM Park_CarType WHERE StoredLtd=1 and CarTypeID={0}", chargeCarType);
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 指定的计时制车类是否存在
        /// </summary>
        /// <param name="chargeCarType"></param>
        /// <returns></returns>
        public bool ExistsTimeLtdCarTypeID(int chargeCarType)
        {
            string strSql = string.Format("SELECT COUNT(CarTypeID) FROM Park_CarType WHERE TimeLtd=1 and CarTypeID={0}", chargeCarType);
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 指定的优惠设置是否存在
        /// </summary>
        /// <param name="discountSetID"></param>
        /// <returns></returns>
        public bool ExistsDiscountSet(int discountSetID)
        {
            string strSql = string.Format("SELECT COUNT(AutoID) FROM Park_DiscountSet WHERE AutoID={0}", discountSetID);
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 指定的优惠设置是否存在
        /// </summary>
        /// <param name="businessID"></param>
        /// <param name="discountID"></param>
        /// <returns></returns>
        public bool ExistsDiscountSet(int businessID, int discountID)
        {
            string strSql = string.Format("SELECT COUNT(AutoID) FROM Park_DiscountSet WHERE businessID={0} and discountID={1}", businessID, discountID);
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 得到一则卡片基础信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public CardModel GetCardInfo(string cardNo)
        {
            CardModel cardInfo = null;

            // Only the first row is used. Because of the car join in SQL_SELECT, a card with
            // several car rows still resolves to that single card.
            var strSql = string.Format(@"{0} WHERE a.CardNo='{1}' and a.CardStatus<>6;", SQL_SELECT,EscapeSql(cardNo));
            var row = _db.QueryTable(strSql);
            if (row != null && row.Rows.Count > 0)
            {
                cardInfo = ConvertToCardInfo(row.Rows[0]);
            }

            return cardInfo;
        }

        /// <summary>
        /// 按卡端编号查询卡片基础信息
        /// </summary>
        /// <param name="numNo"></param>
        /// <returns></returns>
        public CardModel GetCardInfoByNumNo(string numNo)
        {
            CardModel cardInfo = null;

            // Matches the full physical number exactly; GetCardInfoByShortNumNo is the suffix
            // search.
            string strSql = string.Format(@"{0} WHERE a.NumNo='{1}' and a.CardStatus<>6;", SQL_SELECT, EscapeSql(numNo));
            DataTable row = _db.QueryTable(strSql);
            if (row != null && row.Rows.Count > 0)
            {
                cardInfo = ConvertToCardInfo(row.Rows[0]);
            }

            return cardInfo;
        }

        /// <summary>
        /// Suffix search: LIKE '%x' matches every live card whose NumNo ends with the given digits.
        /// A single distinct CardNo gives that card, even across several joined rows. More than one
        /// distinct card throws, and no match gives null. For example, "123" matching both
        /// "0000123" and "9123" throws.
        /// </summary>
        public CardModel GetCardInfoByShortNumNo(string numNo)
        {
            CardModel cardInfo = null;

            string strSql = string.Format(@"{0} WHERE a.NumNo LIKE '%{1}' and a.CardStatus<>6;", SQL_SELECT, EscapeSql(numNo));
            DataTable row = _db.QueryTable(strSql);
            // ToTable(true, "CardNo") builds a distinct list of card numbers, so duplicate rows
            // from the car join are not mistaken for two cards.
            if (row != null && row.Rows.Count > 0 && row.DefaultView.ToTable(true, "CardNo").Rows.Count == 1)
            {
                cardInfo = ConvertToCardInfo(row.Rows[0]);
            }
            else if (row != null && row.Rows.Count > 1)
            {
                // Reached when the rows belong to at least two different CardNo values, since a
                // single CardNo was taken by the branch above.
                throw new Exception("卡号不唯一");
            }

            return cardInfo;
        }

        /// <summary>
        /// 按卡ID/车牌查询卡片
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public CardModel GetCardInfoByLicensePlate(string licensePlate)
        {
            CardModel cardInfo = null;

            // Material 4 cards carry the plate in CardID, so they are matched there. Any other
            // material is matched through Park_CarInfo on either plate column. Cancelled cards are
            // excluded and only the first matching row is converted.
            string strSql = string.Format(@"{0} 
                     WHERE ((a.CardMaterial=4 AND a.CardID='{1}') OR (a.CardMaterial<>4 AND (c.LicensePlateNo='{1}' OR c.LicensePlateNo2='{1}'))) and a.CardStatus<>6;", SQL_SELECT, EscapeSql(licensePlate));
            DataTable row = _db.QueryTable(strSql);
            if (row != null && row.Rows.Count > 0)
            {
                cardInfo = ConvertToCardInfo(row.Rows[0]);
            }

            return cardInfo;
        }

        /// <summary>
        /// Returns an empty list, never null, when the user has no live card. A card appears once
        /// per joined row, so a card with two car rows is listed twice.
        /// </summary>
        public List<CardModel> GetCardInfosByUserNo(string userNo)
        {
            List<CardModel> cardInfoList = new List<CardModel>();

            string sql = string.Format(@"{0} WHERE a.UserNo='{1}' and a.CardStatus<>6;", SQL_SELECT, EscapeSql(userNo));
            DataTable data = _db.QueryTable(sql);
            if (data != null && data.Rows.Count > 0)
            {
                foreach (DataRow row in data.Rows)
                {
                    cardInfoList.Add(ConvertToCardInfo(row));
                }
            }

            return cardInfoList;
        }

        /// <summary>
        /// validDays is formatted as an integer straight into the four dateadd calls of the
        /// template; the list is empty when nothing qualifies.
        /// </summary>
        public List<CardModel> GetQrcodeCardInfos(int validDays)
        {
            List<CardModel> cardInfoList = new List<CardModel>();

            string sql = string.Format(SQL_SELECT_EXPIRE_QRCODE_CARD, validDays);
            DataTable data = Db.QueryTable(sql);
            if (data != null && data.Rows.Count > 0)
            {
                foreach (DataRow row in data.Rows)
                {
                    cardInfoList.Add(ConvertToCardInfo(row));
                }
            }

            return cardInfoList;
        }

        /// <summary>
        /// Takes no arguments and compares against the database server's clock, not this machine's.
        /// </summary>
        public List<CardModel> GetExpireParkCardInfos()
        {
            List<CardModel> cardInfoList = new List<CardModel>();

            DataTable data = Db.QueryTable(SQL_SELECT_EXPIRE_PARK_CARD);
            if (data != null && data.Rows.Count > 0)
            {
                foreach (DataRow row in data.Rows)
                {
                    cardInfoList.Add(ConvertToCardInfo(row));
                }
            }

            return cardInfoList;
        }

        /// <summary>
        /// The six strings go inside quotes and are compared with IODateTime, so each must be text
        /// SQL Server can convert to a datetime. The morning window is start-exclusive and
        /// end-inclusive; the afternoon window is exclusive at both ends. Each DataRow becomes one
        /// model through ConvertBrarivexIoRecordModel.
        /// </summary>
        public List<BrarivexIoRecordModel> GetBrarivexIoRecordModels(string start, string end,string amFirst,string amLast,string pmFirst, string pmLast)
        {
            List<BrarivexIoRecordModel> BrarivexIoRecordList = new List<BrarivexIoRecordModel>();

            string sql = string.Format(SQL_BRARIVEX_GETIORECORD,EscapeSql(start),EscapeSql(end),EscapeSql(amFirst),EscapeSql(amLast),EscapeSql(pmFirst),EscapeSql(pmLast));
            DataTable data = Db.QueryTable(sql);
            if (data != null && data.Rows.Count > 0)
            {
                foreach (DataRow row in data.Rows)
                {
                    BrarivexIoRecordList.Add(ConvertBrarivexIoRecordModel(row));
                }
            }

            return BrarivexIoRecordList;
        }

        /// <summary>
        /// The six parameters do not reach the query; the result depends only on the current users
        /// and departments. Each name passes through ConvertBrarivexUser, so a null FstName appears
        /// as an empty string.
        /// </summary>
        public List<string> GetUser(string start, string end, string amFirst, string amLast, string pmFirst, string pmLast)
        {
            List<string> user = new List<string>();

            DataTable data = Db.QueryTable(SQL_BRARIVEX_GETUSER);
            if (data != null && data.Rows.Count > 0)
            {
                foreach (DataRow row in data.Rows)
                {
                    user.Add(ConvertBrarivexUser(row));
                }
            }

            return user;
        }

        /// <summary>
        /// Sets UploadedAttendance on one record by AutoID. The record query filters on
        /// uploadstatus, not on this column, so this call alone does not remove a record from
        /// GetBrarivexIoRecordModels.
        /// </summary>
        public int UpdateBrarivexIoRecordModel(long autoId)
        {
            string sql = string.Format("update Acss_IORecord set UploadedAttendance = 1 where autoid = {0}",autoId);
            int result = Db.Excute(sql);
            return result;
        }

        /// <summary>
        /// Flags every door record for every card held by users with this FstName, so all of them
        /// drop out of the next GetBrarivexIoRecordModels call. Users who share a name are flagged
        /// together.
        /// </summary>
        public int UpdateIoRecordByFstname(string fstName)
        {
            string sql = string.Format("update Acss_IORecord set uploadstatus = 1 where CardID in (select a.CardID from Pub_CardInfo a inner join Pub_HR_User b on a.UserNo = b.UserNo where b.FstName = '{0}')",EscapeSql(fstName));
            int result = Db.Excute(sql);
            return result;
        }

        /// <summary>
        /// 得到一则车场专用卡片信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public ParkCardModel GetParkCardInfo(string cardNo)
        {
            ParkCardModel parkCardInfo = null;

            // The filter is on CardNo alone; null is returned when the card has no parking row.
            string strSql = string.Format(@"{0} WHERE CardNo='{1}';",SQL_SELECT_PARK,EscapeSql(cardNo));
            DataTable row = _db.QueryTable(strSql);
            if (row != null && row.Rows.Count > 0)
            {
                parkCardInfo = ConvertToParkCardInfo(row.Rows[0]);
            }

            return parkCardInfo;
        }

        /// <summary>
        /// 得到一则门禁专用卡片信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public AcssCardModel GetAcssCardInfo(string cardNo)
        {
            AcssCardModel acssCardInfo = null;

            // Null is returned when the card has no door-access row.
            string strSql = string.Format(@"{0} WHERE CardNo='{1}';", SQL_SELECT_ACSS, EscapeSql(cardNo));
            DataTable row = _db.QueryTable(strSql);
            if (row != null && row.Rows.Count > 0)
            {
                acssCardInfo = ConvertToAcssCardInfo(row.Rows[0]);
            }

            return acssCardInfo;
        }

        /// <summary>
        /// 得到一则电梯专用卡片信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public ElevCardModel GetElevCardInfo(string cardNo)
        {
            ElevCardModel elevCardInfo = null;

            // Null is returned when the card has no elevator row.
            string strSql = string.Format(@"{0} WHERE CardNo='{1}';", SQL_SELECT_ELEV, EscapeSql(cardNo));
            DataTable row = _db.QueryTable(strSql);
            if (row != null && row.Rows.Count > 0)
            {
                elevCardInfo = ConvertToElevCardInfo(row.Rows[0]);
            }

            return elevCardInfo;
        }

        /// <summary>
        /// 得到当前最大卡号
        /// </summary>
        /// <returns></returns>
        public string GetMaxCardNo()
        {
            // Covers every row, cancelled cards included. GetNewCardNo uses it only when
            // Sys_InfoSet holds no counter yet.
            return Db.GetSingle<string>("SELECT MAX(CardNo) FROM Pub_CardInfo");
        }
        
        /// <summary>
        /// 获取新的卡号
        /// </summary>
        /// <returns></returns>
        public virtual string GetNewCardNo()
        {
            // The read of the counter and the write of the new value must not interleave.
            // Otherwise two callers in this process could read the same value and hand out the
            // same number.
            lock (_lockNewCardNo)
            {
                // Records whether the Sys_InfoSet row is missing, which later decides between
                // INSERT and UPDATE.
                bool isNew = false;
                // The stored counter is the last number handed out, not the next free one.
                string maxCardNo = Db.GetSingle<string>("Select ItemValue from Sys_InfoSet where SysType='System' and ItemName='MaxCardNo'");
                if (string.IsNullOrEmpty(maxCardNo))
                {
                    // With no counter stored, the highest existing CardNo seeds it, and the row
                    // will be inserted rather than updated.
                    maxCardNo = GetMaxCardNo();
                    isNew = true;
                }

                if (string.IsNullOrEmpty(maxCardNo))
                {
                    // Nothing stored and no cards yet: the configured minimum is returned itself,
                    // without incrementing, and becomes the stored counter.
                    maxCardNo = MinCardNo;
                }
                else
                {
                    long cardNo = 0;
                    // Worked numbers: a stored "1000000005" gives "1000000006". A stored value
                    // shorter than MinCardNo, such as "57" with a ten-digit minimum, gives "1"
                    // plus 58 padded to nine digits, "1000000058". A value that is not a long
                    // restarts at MinCardNo.
                    if (long.TryParse(maxCardNo, out cardNo))
                    {
                        cardNo++;
                        maxCardNo = maxCardNo.Length >= MinCardNo.Length ? cardNo.ToString() : "1" + cardNo.ToString().PadLeft(MinCardNo.Length - 1, '0');
                    }
                    else
                    {
                        maxCardNo = MinCardNo;
                    }
                }

                // Both branches store the value about to be returned, so the next call starts from
                // it.
                if (isNew)
                {
                    Db.Excute(string.Format("insert into Sys_InfoSet(SysType,ItemName,ItemValue) values('System','MaxCardNo','{0}')", maxCardNo));
                }
                else
                {
                    Db.Excute(string.Format("update Sys_InfoSet set ItemValue='{0}' where SysType='System' and ItemName='MaxCardNo'", maxCardNo));
                }

                return maxCardNo;
            }
        }

        /// <summary>
        /// 得到指定的月租收费方案名称
        /// </summary>
        /// <param name="monthTariffID"></param>
        /// <returns></returns>
        public string GetMonthTariffName(int monthTariffID)
        {
            return Db.GetSingle<string>(string.Format("select TariffName from Park_MonthTariff where TariffID={0}", monthTariffID));
        }

        /// <summary>
        /// TOP 1 has no ORDER BY, so when several default car types have tariffs, any one of them
        /// may be picked. Any exception, including a failed conversion to short, yields 0.
        /// </summary>
        public int GetDefaultMonthTariffID()
        {
            try
            {
                return Db.GetSingle<short>(@"select top 1 a.TariffID from Park_MonthTariff a, Park_CarType b where a.CarTypeID=b.CarTypeID and b.DefaultCharge=1");
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// GetSingle picks the value when several tariffs share the car type; nothing here orders
        /// them.
        /// </summary>
        public short GetTariffIdByCarTypeId(short carTypeId)
        {
            short result = Db.GetSingle<short>(string.Format("SELECT TariffID FROM Park_MonthTariff WHERE CarTypeID = {0}", carTypeId));
            return result;
        }

        /// <summary>
        /// 得到指定的车场权限名称
        /// </summary>
        /// <param name="grantID"></param>
        /// <returns></returns>
        public string GetParkGrantName(int grantID)
        {
            return Db.GetSingle<string>(string.Format("select GrantName from Park_GrantM where AutoID={0}", grantID));
        }

        /// <summary>
        /// The placeholders are out of argument order: {0} is groupId, {1} is cardNo and {2} is
        /// groupTypeId.
        /// </summary>
        public int UpdateUserGroupId(string cardNo,int groupId,int groupTypeId)
        {
            string sql = string.Format("UPDATE Park_CardInfo SET UserGroupId = {0},CardGroupType = {2} WHERE CardNo = '{1}'",groupId,EscapeSql(cardNo),groupTypeId);
            return Db.Excute(sql);
        }

        /// <summary>
        /// The value is read as a short, so the column must fit that type for the conversion to
        /// succeed.
        /// </summary>
        public short GetCardGroupType(string cardNo)
        {
            string sql = string.Format("SELECT CardGroupType FROM Park_CardInfo WHERE CardNo = '{0}'",EscapeSql(cardNo));
            return Db.GetSingle<short>(sql);
        }

        /// <summary>
        /// 得到指定的门禁权限名称
        /// </summary>
        /// <param name="grantID"></param>
        /// <returns></returns>
        public string GetAcssGrantName(int grantID)
        {
            return Db.GetSingle<string>(string.Format("select GrantName from Acss_GrantM where AutoID={0}", grantID));
        }

        /// <summary>
        /// Counts parking cards in the group with group type 1 and card status 3 that have a
        /// Park_InData row. A card with two such rows is counted twice, because the join is not
        /// made distinct.
        /// </summary>
        public int GetUsedBerthNum(int groupID)
        {
            string strSql = string.Format(@"Select count(A.CardNo) 
                            From Park_CardInfo A
                            Inner Join Pub_CardInfo B on A.CardNo=B.CardNo
                            Inner Join Park_InData C on A.CardNo=C.CardNo
                            where A.CardGroupType=1
                            and B.CardStatus=3
                            and A.UserGroupID={0}", groupID);
            return Db.GetSingle<int>(strSql);
        }

        /// <summary>
        /// 绑定车辆/卡片到指定的车主
        /// </summary>
        /// <param name="userNo"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public int BindUser(string userNo,string licensePlate)
        {
            // {0} is the plate and {1} is the user number, the reverse of the parameter order. A
            // material 4 card is matched on CardID alone. Any other card must be linked through
            // Park_CarInfo by LicensePlateNo; LicensePlateNo2 is not checked here, unlike
            // GetCardInfoByLicensePlate.
            string strSql = string.Format(@"
		        UPDATE Pub_CardInfo SET UserNo='{1}'
                  FROM Pub_CardInfo a,Park_CarInfo d
                 WHERE (a.CardMaterial=4 AND a.CardID='{0}') 
			        OR (a.CardNo=d.CardNo AND a.CardMaterial<>4 AND d.LicensePlateNo='{0}')", EscapeSql(licensePlate), EscapeSql(userNo));
            return Db.Excute(strSql);
        }

        /// <summary>
        /// Writes only the shared Pub_CardInfo row; the parking, access and elevator rows are
        /// separate calls with the same CardNo.
        /// </summary>
        public int AddCardInfo(CardModel cardInfo)
        {
            StringBuilder sb = new StringBuilder();
            // A null string turns into an empty literal '' here, because EscapeSql returns null
            // and string.Format renders null as nothing.
            sb.AppendFormat("'{0}'", EscapeSql(cardInfo.CardNo));
            sb.AppendFormat(",'{0}'", EscapeSql(cardInfo.CardID));
            sb.AppendFormat(",'{0}'", EscapeSql(cardInfo.NumNo));
            sb.AppendFormat(",'{0}'", EscapeSql(cardInfo.UserNo));
            sb.AppendFormat(",{0}", cardInfo.CardMaterialID);
            sb.AppendFormat(",'{0}'", EscapeSql(cardInfo.CardMaterial));
            sb.AppendFormat(",{0}", cardInfo.Status);
            sb.AppendFormat(",'{0}'", EscapeSql(cardInfo.StatusStr));
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(cardInfo.IssueDate));
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(cardInfo.StartDate));
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(cardInfo.ExpiryDate));
            // ChangeDateTime is stamped with this machine's clock, not the server's.
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(DateTime.Now));
            // IssueOperID is always written as 0; the operator held by the model is not stored.
            sb.AppendFormat(",{0}", 0);
            sb.AppendFormat(",'{0}'", EscapeSql(cardInfo.RelateCardID));
            sb.AppendFormat(",'{0}'", EscapeSql(cardInfo.RelateCardNo));
            sb.AppendFormat(",'{0}'", EscapeSql(cardInfo.Remark));

            return Db.Excute(string.Format(SQL_INSERT, sb.ToString()));
        }

        /// <summary>
        /// 增加用于停车场的卡片信息
        /// </summary>
        /// <param name="parkCardInfo"></param>
        /// <returns></returns>
        public virtual int AddParkCardInfo(ParkCardModel parkCardInfo)
        {
            // Virtual so a subclass can replace how the parking row is written.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("'{0}'", EscapeSql(parkCardInfo.CardNo));
            sb.AppendFormat(",{0}", parkCardInfo.ParkCardTypeID);
            sb.AppendFormat(",'{0}'", EscapeSql(parkCardInfo.ParkCardType));
            sb.AppendFormat(",{0}", parkCardInfo.CardGroupTypeID);
            sb.AppendFormat(",'{0}'", EscapeSql(parkCardInfo.CardGroupType));
            sb.AppendFormat(",{0}", parkCardInfo.MonthTariffID);
            sb.AppendFormat(",'{0}'", EscapeSql(parkCardInfo.MonthTariff));
            sb.AppendFormat(",{0}", parkCardInfo.StoredLtdCarTypeID);
            sb.AppendFormat(",{0}", parkCardInfo.TimeLtdCarTypeID);
            sb.AppendFormat(",{0}", parkCardInfo.DiscountSetID);
            sb.AppendFormat(",{0}", parkCardInfo.GroupID);
            sb.AppendFormat(",'{0}'", EscapeSql(parkCardInfo.ParkingArea));
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(parkCardInfo.ExpiryDate));
            // Nullable flags are written as bits: null and false both become 0.
            sb.AppendFormat(",{0}", parkCardInfo.AllGrant.HasValue && parkCardInfo.AllGrant.Value ? 1 : 0);
            sb.AppendFormat(",{0}", parkCardInfo.GrantID);
            sb.AppendFormat(",'{0}'", EscapeSql(parkCardInfo.GrantName));
            sb.AppendFormat(",{0}", parkCardInfo.HasBasement.HasValue && parkCardInfo.HasBasement.Value ? 1 : 0);
            // uploadstatus starts at 1 for every new parking row; UpdateParkCardInfo leaves this
            // column untouched.
            sb.AppendFormat(",{0}", 1);

            return Db.Excute(string.Format(SQL_INSERT_PARK, sb.ToString()));
        }

        public int InsertAcssIorecord(string fstName,string amFirstTime,string amLastTime,string pmFirstTime,string pmLastTime)
        {
            // All five values are stored as quoted text, so the times keep whatever format the
            // caller passes in.
            string sql = string.Format("insert into Acss_IoRecord_Mid(FstName,AmFirstIoTime,AmLastIoTime,PmFirstIoTime,PmLastIoTime) values('{0}','{1}','{2}','{3}','{4}')",EscapeSql(fstName),EscapeSql(amFirstTime),EscapeSql(amLastTime),EscapeSql(pmFirstTime),EscapeSql(pmLastTime));
            int result = Db.Excute(sql);
            return result;
        }

        /// <summary>
        /// 增加用于门禁系统的卡片信息
        /// </summary>
        /// <param name="acssCardInfo"></param>
        /// <returns></returns>
        public int AddAcssCardInfo(AcssCardModel acssCardInfo)
        {
            StringBuilder sb = new StringBuilder();
            // The values follow the twelve columns of SQL_INSERT_ACSS in order; the model's
            // UpdateDate is not used, because LMDateTime is always stamped with the current time.
            sb.AppendFormat("'{0}'", EscapeSql(acssCardInfo.CardNo));
            sb.AppendFormat(",{0}", acssCardInfo.CardTypeID);
            sb.AppendFormat(",'{0}'", EscapeSql(acssCardInfo.CardType));
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(acssCardInfo.StartDate));
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(acssCardInfo.IssueDate));
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(acssCardInfo.ExpiryDate));
            sb.AppendFormat(",{0}", acssCardInfo.AllGrant.HasValue && acssCardInfo.AllGrant.Value ? 1 : 0);
            sb.AppendFormat(",{0}", acssCardInfo.GrantID);
            sb.AppendFormat(",'{0}'", EscapeSql(acssCardInfo.GrantStr));
            sb.AppendFormat(",'{0}'", EscapeSql(acssCardInfo.GrantName));
            sb.AppendFormat(",{0}", acssCardInfo.GroupID);
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(DateTime.Now));

            return Db.Excute(string.Format(SQL_INSERT_ACSS, sb.ToString()));
        }

        /// <summary>
        /// 增加用于电梯系统的卡片信息
        /// </summary>
        /// <param name="elevCardInfo"></param>
        /// <returns></returns>
        public int AddElevCardInfo(ElevCardModel elevCardInfo)
        {
            StringBuilder sb = new StringBuilder();
            // The values follow the sixteen columns of SQL_INSERT_ELEV; note that ExpiryDate comes
            // before IssueDate here, matching that column list.
            sb.AppendFormat("'{0}'", EscapeSql(elevCardInfo.CardNo));
            sb.AppendFormat(",{0}", elevCardInfo.CardTypeID);
            sb.AppendFormat(",{0}", elevCardInfo.CardStatus);
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(elevCardInfo.StartDate));
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(elevCardInfo.ExpiryDate));
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(elevCardInfo.IssueDate));
            sb.AppendFormat(",{0}", elevCardInfo.GrantID1);
            sb.AppendFormat(",{0}", elevCardInfo.GrantID2);
            sb.AppendFormat(",{0}", elevCardInfo.GrantID3);
            sb.AppendFormat(",{0}", elevCardInfo.GrantID4);
            sb.AppendFormat(",{0}", elevCardInfo.GrantID5);
            sb.AppendFormat(",{0}", elevCardInfo.GrantID6);
            sb.AppendFormat(",{0}", elevCardInfo.GrantID7);
            sb.AppendFormat(",{0}", elevCardInfo.GrantID8);
            // The model's UpdateOperID fills LMOperID, while the date beside it is always now.
            sb.AppendFormat(",{0}", elevCardInfo.UpdateOperID);
            sb.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(DateTime.Now));

            return Db.Excute(string.Format(SQL_INSERT_ELEV, sb.ToString()));
        }

        /// <summary>
        /// 修改卡片信息(公共信息)
        /// </summary>
        /// <param name="cardInfo"></param>
        /// <returns></returns>
        public int UpdateCardInfo(CardModel cardInfo)
        {
            // Every column in the SET list is overwritten, so a property the caller left null
            // becomes an empty string or whatever TSqlBuilder writes for it. IssueOperID is not
            // part of the update.
            StringBuilder sbSql = new StringBuilder("UPDATE Pub_CardInfo SET ");
            sbSql.AppendFormat("CardID='{0}'", EscapeSql(cardInfo.CardID));
            sbSql.AppendFormat(",NumNo='{0}'", EscapeSql(cardInfo.NumNo));
            sbSql.AppendFormat(",UserNo='{0}'", EscapeSql(cardInfo.UserNo));
            sbSql.AppendFormat(",CardMaterial={0}", cardInfo.CardMaterialID);
            sbSql.AppendFormat(",CardMaterialStr='{0}'", EscapeSql(cardInfo.CardMaterial));
            sbSql.AppendFormat(",CardStatus={0}", cardInfo.Status);
            sbSql.AppendFormat(",CardStatusStr='{0}'", EscapeSql(cardInfo.StatusStr));
            sbSql.AppendFormat(",IssueDateTime={0}", TSqlBuilder.GetValue4SqlServer(cardInfo.IssueDate));
            sbSql.AppendFormat(",StartDateTime={0}", TSqlBuilder.GetValue4SqlServer(cardInfo.StartDate));
            sbSql.AppendFormat(",ExpiryDateTime={0}", TSqlBuilder.GetValue4SqlServer(cardInfo.ExpiryDate));
            // ChangeDateTime is reset to this machine's time on each update.
            sbSql.AppendFormat(",ChangeDateTime={0}", TSqlBuilder.GetValue4SqlServer(DateTime.Now));
            sbSql.AppendFormat(",RelateCardID='{0}'", EscapeSql(cardInfo.RelateCardID));
            sbSql.AppendFormat(",RelateCardNo='{0}'", EscapeSql(cardInfo.RelateCardNo));
            sbSql.AppendFormat(",Remark='{0}'", EscapeSql(cardInfo.Remark));
            sbSql.AppendFormat(" WHERE CardNo='{0}'", EscapeSql(cardInfo.CardNo));

            return Db.Excute(sbSql.ToString());
        }

        public int UpdateByGroupId(int groupId, ParkUserGroupMModel userGroupM)
        {
            // GroupTypeId is not in the SET list, so an existing group keeps its type whatever the
            // model carries.
            StringBuilder sbSql = new StringBuilder("UPDATE Park_UserGroupM SET ");
            sbSql.AppendFormat("GroupName='{0}'",EscapeSql(userGroupM.GroupName));
            sbSql.AppendFormat(",GroupBerth={0}", userGroupM.GroupBerth);
            sbSql.AppendFormat(",MaxChargeOfMonth={0}", userGroupM.MaxChargeOfMonth);
            sbSql.AppendFormat(",Remark='{0}'", EscapeSql(userGroupM.Remark));
            sbSql.AppendFormat(" WHERE GroupId = {0}", groupId);

            return Db.Excute(sbSql.ToString());
        }

        /// <summary>
        /// 修改卡片信息(停车场专用信息)
        /// </summary>
        /// <param name="parkCardInfo"></param>
        /// <returns></returns>
        public int UpdateParkCardInfo(ParkCardModel parkCardInfo)
        {
            // Rewrites every parking column from the model, nullable flags as 0 when null;
            // uploadstatus keeps its stored value.
            StringBuilder sbSql = new StringBuilder("UPDATE Park_CardInfo SET ");
            sbSql.AppendFormat("ParkCardTypeID={0}", parkCardInfo.ParkCardTypeID);
            sbSql.AppendFormat(",ParkCardTypeStr='{0}'", EscapeSql(parkCardInfo.ParkCardType));
            sbSql.AppendFormat(",CardGroupType={0}", parkCardInfo.CardGroupTypeID);
            sbSql.AppendFormat(",CardGroupTypeStr='{0}'", EscapeSql(parkCardInfo.CardGroupType));
            sbSql.AppendFormat(",MonthTariff={0}", parkCardInfo.MonthTariffID);
            sbSql.AppendFormat(",TariffName='{0}'", EscapeSql(parkCardInfo.MonthTariff));
            sbSql.AppendFormat(",StoredLtdCarTypeID={0}", parkCardInfo.StoredLtdCarTypeID);
            sbSql.AppendFormat(",TimeLtdCarTypeID={0}", parkCardInfo.TimeLtdCarTypeID);
            sbSql.AppendFormat(",DiscountSetAutoID={0}", parkCardInfo.DiscountSetID);
            sbSql.AppendFormat(",UserGroupID={0}", parkCardInfo.GroupID);
            sbSql.AppendFormat(",ParkingArea='{0}'", EscapeSql(parkCardInfo.ParkingArea));
            sbSql.AppendFormat(",ExpiryDate={0}", TSqlBuilder.GetValue4SqlServer(parkCardInfo.ExpiryDate));
            sbSql.AppendFormat(",AllGrant={0}", parkCardInfo.AllGrant.HasValue && parkCardInfo.AllGrant.Value ? 1 : 0);
            sbSql.AppendFormat(",GrantID={0}", parkCardInfo.GrantID);
            sbSql.AppendFormat(",ParkGrantName='{0}'", EscapeSql(parkCardInfo.GrantName));
            sbSql.AppendFormat(",HasBasement={0}", parkCardInfo.HasBasement.HasValue && parkCardInfo.HasBasement.Value ? 1 : 0);
            // Keyed by CardNo alone; zero rows change if the card has no parking row, and no row
            // is inserted in that case.
            sbSql.AppendFormat(" WHERE CardNo='{0}'", EscapeSql(parkCardInfo.CardNo));

            return Db.Excute(sbSql.ToString());
        }

        /// <summary>
        /// 修改卡片信息(门禁专用信息)
        /// </summary>
        /// <param name="acssCardInfo"></param>
        /// <returns></returns>
        public int UpdateAcssCardInfo(AcssCardModel acssCardInfo)
        {
            // Rewrites every access column and stamps LMDateTime with the current time; no row is
            // created when the card has none.
            StringBuilder sbSql = new StringBuilder("UPDATE Acss_CardInfo SET ");
            sbSql.AppendFormat("CardTypeID={0}", acssCardInfo.CardTypeID);
            sbSql.AppendFormat(",AcssCardTypeStr='{0}'", EscapeSql(acssCardInfo.CardType));
            sbSql.AppendFormat(",StartDate={0}", TSqlBuilder.GetValue4SqlServer(acssCardInfo.StartDate));
            sbSql.AppendFormat(",IssueDateTime={0}", TSqlBuilder.GetValue4SqlServer(acssCardInfo.IssueDate));
            sbSql.AppendFormat(",ExpiryDate={0}", TSqlBuilder.GetValue4SqlServer(acssCardInfo.ExpiryDate));
            sbSql.AppendFormat(",AllGrant={0}", acssCardInfo.AllGrant.HasValue && acssCardInfo.AllGrant.Value ? 1 : 0);
            sbSql.AppendFormat(",GrantID={0}", acssCardInfo.GrantID);
            sbSql.AppendFormat(",GrantStr='{0}'", EscapeSql(acssCardInfo.GrantStr));
            sbSql.AppendFormat(",AcssGrantName='{0}'", EscapeSql(acssCardInfo.GrantName));
            sbSql.AppendFormat(",UserGroupID={0}", acssCardInfo.GroupID);
            sbSql.AppendFormat(",LMDateTime={0}", TSqlBuilder.GetValue4SqlServer(DateTime.Now));
            sbSql.AppendFormat(" WHERE CardNo='{0}'", EscapeSql(acssCardInfo.CardNo));

            return Db.Excute(sbSql.ToString());
        }

        /// <summary>
        /// 修改卡片信息(电梯专用信息)
        /// </summary>
        /// <param name="elevCardInfo"></param>
        /// <returns></returns>
        public int UpdateElevCardInfo(ElevCardModel elevCardInfo)
        {
            // Rewrites all eight grant columns, so a grant left at its default in the model
            // overwrites the stored one.
            StringBuilder sbSql = new StringBuilder("UPDATE Elev_CardInfo SET ");
            sbSql.AppendFormat("CardTypeID={0}", elevCardInfo.CardTypeID);
            sbSql.AppendFormat(",CardStatus={0}", elevCardInfo.CardStatus);
            sbSql.AppendFormat(",StartDate={0}", TSqlBuilder.GetValue4SqlServer(elevCardInfo.StartDate));
            sbSql.AppendFormat(",IssueDateTime={0}", TSqlBuilder.GetValue4SqlServer(elevCardInfo.IssueDate));
            sbSql.AppendFormat(",ExpiryDate={0}", TSqlBuilder.GetValue4SqlServer(elevCardInfo.ExpiryDate));
            sbSql.AppendFormat(",GrantID1={0}", elevCardInfo.GrantID1);
            sbSql.AppendFormat(",GrantID2={0}", elevCardInfo.GrantID2);
            sbSql.AppendFormat(",GrantID3={0}", elevCardInfo.GrantID3);
            sbSql.AppendFormat(",GrantID4={0}", elevCardInfo.GrantID4);
            sbSql.AppendFormat(",GrantID5={0}", elevCardInfo.GrantID5);
            sbSql.AppendFormat(",GrantID6={0}", elevCardInfo.GrantID6);
            sbSql.AppendFormat(",GrantID7={0}", elevCardInfo.GrantID7);
            sbSql.AppendFormat(",GrantID8={0}", elevCardInfo.GrantID8);
            sbSql.AppendFormat(",LMDateTime={0}", TSqlBuilder.GetValue4SqlServer(DateTime.Now));
            sbSql.AppendFormat(" WHERE CardNo='{0}'", EscapeSql(elevCardInfo.CardNo));

            return Db.Excute(sbSql.ToString());
        }

        /// <summary>
        /// 修改卡下车牌
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="newLicensePlate"></param>
        /// <returns></returns>
        public int UpdateLicensePlate(string cardNo,string newLicensePlate)
        {
            // Both CardID and NumNo take the new plate. Park_CarInfo is not changed here, so
            // plate-based lookups through the car table still see the old plate.
            string strSql = string.Format(@"
		        UPDATE Pub_CardInfo SET CardID='{1}',NumNo='{1}'
                 WHERE CardNo='{0}'", EscapeSql(cardNo), EscapeSql(newLicensePlate));
            return Db.Excute(strSql);
        }

        /// <summary>
        /// 注销卡
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public int CancelCard(string cardNo,string reason)
        {
            // A null reason is turned into an empty string before escaping, so the script never
            // receives an empty placeholder for {1}.
            return Db.Excute(string.Format(SQL_CARD_CANCEL, EscapeSql(cardNo), EscapeSql(reason == null ? string.Empty : reason)));
        }

        /// <summary>
        /// 删除卡片基础信息
        /// </summary>
        /// <param name="cardinfo"></param>
        /// <returns></returns>
        public int DeleteCard(CardModel cardinfo)
        {
            // Only the shared row is deleted; the parking, access and elevator rows for the same
            // CardNo stay unless removed separately, such as with DeleteParkCard.
            string strSql = string.Format("DELETE FROM Pub_CardInfo WHERE CardNo ='{0}'", EscapeSql(cardinfo.CardNo));
            return Db.Excute(strSql);
        }

        /// <summary>
        /// 删除停车场专用信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public int DeleteParkCard(string cardNo)
        {
            // Deletes only the parking row for the card; the Pub_CardInfo row is left in place.
            string strSql = string.Format("DELETE FROM Park_CardInfo WHERE CardNo ='{0}'", EscapeSql(cardNo));
            return Db.Excute(strSql);
        }

        /// <summary>
        /// 根据车牌获取卡号
        /// </summary>
        /// <param name="licenseplate"></param>
        /// <returns></returns>
        public string GetCardNoByLicenseplate(String licenseplate)
        {
            // Looks only at LicensePlateNo; the second plate column is not searched.
            string strSql = string.Format("SELECT CardNo FROM Park_CarInfo WHERE LicensePlateNo='{0}'", EscapeSql(licenseplate));
            return Db.GetSingle<string>(strSql);
        }

        public string GetCardNoByUserNo(string userNo)
        {
            // Cancelled cards are not excluded; when a user has several cards, GetSingle decides
            // which CardNo comes back.
            string strSql = string.Format("SELECT CardNo FROM Pub_CardInfo WHERE UserNo = '{0}'", EscapeSql(userNo));
            return Db.GetSingle<string>(strSql);
        }

        public string GetCardNoByFstName(string userNo)
        {
            // Despite its name, this filters on user number exactly like GetCardNoByUserNo.
            string strSql = string.Format("select cardno from pub_cardinfo where userno = '{0}'", EscapeSql(userNo));
            string result = Db.GetSingle<string>(strSql);
            return result;
        }

        /// <summary>
        /// 判断分组是否已存在
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public bool ExistsGroupName(string groupName)
        {
            // Exact match on the name; a group with the same name but different case or spacing
            // follows the database collation.
            string strSql = string.Format("select count(1) from Park_UserGroupM where GroupName = '{0}'", EscapeSql(groupName));
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 判断分组是否已存在
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public bool ExistsGroupId(int groupId)
        {
            // True when a group with this id exists.
            string strSql = string.Format("select count(1) from Park_UserGroupM where GroupId = {0}", groupId);
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// 增加车主分组
        /// </summary>
        /// <param name="parkUserGroupM"></param>
        /// <returns></returns>
        public int AddUserGroupM(ParkUserGroupMModel parkUserGroupM)
        {
            StringBuilder sb = new StringBuilder();
            // These two text values go through TSqlBuilder.GetValue4SqlServer inside quotes rather
            // than EscapeSql, unlike the other insert builders.
            sb.AppendFormat("'{0}'", TSqlBuilder.GetValue4SqlServer(parkUserGroupM.GroupName));
            sb.AppendFormat(",{0}", parkUserGroupM.GroupTypeId);
            sb.AppendFormat(",{0}", parkUserGroupM.GroupBerth);
            sb.AppendFormat(",{0}", parkUserGroupM.MaxChargeOfMonth);
            sb.AppendFormat(",'{0}'", TSqlBuilder.GetValue4SqlServer(parkUserGroupM.Remark));

            return Db.Excute(string.Format(SQL_INSERT_UserGroupM, sb.ToString()));
        }
        /// <summary>
        /// 根据车主分组名称，获取车主分组ID
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public short GetGroupId(string groupName)
        {
            // The id is read as a short; when several groups share a name, GetSingle decides which
            // id comes back.
            string strSql = string.Format("SELECT GroupId FROM Park_UserGroupM WHERE GroupName = '{0}'", EscapeSql(groupName));
            return Db.GetSingle<short>(strSql);
        }

        /// <summary>
        /// 查询车主分组信息
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public ParkUserGroupMModel GetUserGroupModel(int groupId)
        {
            ParkUserGroupMModel parkUserGroupM = null;

            // GroupBerth is not selected, so the returned model keeps its default for it.
            string strSql = string.Format(@"SELECT GroupId,GroupName,MaxChargeOfMonth,Remark,GroupTypeId FROM Park_UserGroupM WHERE GroupId={0};", groupId);
            var row = _db.QueryTable(strSql);
            if (row != null && row.Rows.Count > 0)
            {
                parkUserGroupM = ConvertToUserGroupMInfo(row.Rows[0]);
            }

            return parkUserGroupM;
        }

        public int DeleteUserGroupM(int groupId)
        {
            // Removes the group row only; Park_CardInfo rows that still point at this id are not
            // changed here, which IsUserGroupId can check first.
            string strSql = string.Format("DELETE FROM Park_UserGroupM WHERE GroupId = {0}", groupId);
            return Db.Excute(strSql);
        }

        public short GetCardStatus(string cardNo)
        {
            // The status is returned as a short for any card, cancelled ones included.
            string strSql = string.Format("SELECT CardStatus FROM Pub_CardInfo WHERE CardNo = '{0}'", EscapeSql(cardNo));
            return Db.GetSingle<short>(strSql);
        }

        /// <summary>
        /// True while any parking card still references the group.
        /// </summary>
        public bool IsUserGroupId(int groupId)
        {
            string strSql = string.Format("SELECT COUNT(CardNo) FROM Park_CardInfo WHERE UserGroupId = {0}", groupId);
            int result = Db.GetSingle<int>(strSql);

            return result > 0;
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a T-SQL '...' literal; for example
        /// it's becomes it''s. Null stays null, which string.Format then prints as nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 模型转换

        /// <summary>
        /// A null FstName becomes an empty string instead of DBNull.
        /// </summary>
        private string ConvertBrarivexUser(DataRow row)
        {
            string fstName = "";
            if (DBNull.Value != row["FstName"])
            {
                fstName = Convert.ToString(row["FstName"]);
            }
            return fstName;
        }

        /// <summary>
        /// Every nullable column is checked before conversion, so missing user, department or duty
        /// data from the LEFT JOINs leaves those properties unset.
        /// </summary>
        private BrarivexIoRecordModel ConvertBrarivexIoRecordModel(DataRow row)
        {
            BrarivexIoRecordModel brarivexIoRecord = new BrarivexIoRecordModel();
            if (DBNull.Value != row["AutoID"])
            {
                brarivexIoRecord.AutoID = Convert.ToInt64(row["AutoID"]);
            }
            if (DBNull.Value != row["UserNo"])
            {
                brarivexIoRecord.UserNo = Convert.ToString(row["UserNo"]);
            }
            if (DBNull.Value != row["DeptName"])
            {
                brarivexIoRecord.DeptName = Convert.ToString(row["DeptName"]);
            }
            if (DBNull.Value != row["DutyName"])
            {
                brarivexIoRecord.DutyName = Convert.ToString(row["DutyName"]);
            }
            if (DBNull.Value != row["FstName"])
            {
                brarivexIoRecord.FstName = Convert.ToString(row["FstName"]);
            }
            if (DBNull.Value != row["IdentityNo"])
            {
                brarivexIoRecord.IdentityNo = Convert.ToString(row["IdentityNo"]);
            }
            if (DBNull.Value != row["Birthday"])
            {
                brarivexIoRecord.Birthday = Convert.ToDateTime(row["Birthday"]);
            }
            if (DBNull.Value != row["IODateTime"])
            {
                brarivexIoRecord.IODateTime = Convert.ToDateTime(row["IODateTime"]);
            }

            // A blank window value comes back as 1900-01-01 and is treated the same as no time.
            // The comparison is made on the date value, so it does not depend on the culture.
            if (DBNull.Value != row["AmIoTime"] && Convert.ToDateTime(row["AmIoTime"]) != new DateTime(1900, 1, 1))
            {
                brarivexIoRecord.AmIoTime = Convert.ToDateTime(row["AmIoTime"]);
            }
            else
            {
                brarivexIoRecord.AmIoTime = null;
            }
            if (DBNull.Value != row["PmIoTime"] && Convert.ToDateTime(row["PmIoTime"]) != new DateTime(1900, 1, 1))
            {
                brarivexIoRecord.PmIoTime = Convert.ToDateTime(row["PmIoTime"]);
            }
            else
            {
                brarivexIoRecord.PmIoTime = null;
            }
            
            return brarivexIoRecord;
        }

        /// <summary>
        /// 将数据记录转换为成卡片对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private CardModel ConvertToCardInfo(DataRow row)
        {
            // Built from a SQL_SELECT row; columns the query does not return, such as
            // ExpiryDateTime, stay at the model's defaults.
            CardModel cardInfo = new CardModel();
            // These two columns are the constant zeros from the query, so no DBNull check is
            // needed.
            cardInfo.SyncType = Convert.ToInt32(row["SyncType"]);
            cardInfo.SyncVersion = Convert.ToInt32(row["SyncVersion"]);
            // Convert.ToString turns DBNull into an empty string, so these text fields are never
            // DBNull, only empty.
            cardInfo.CardNo = Convert.ToString(row["CardNo"]);
            cardInfo.UserNo = Convert.ToString(row["UserNo"]);
            cardInfo.CardID = Convert.ToString(row["CardID"]);
            cardInfo.NumNo = Convert.ToString(row["NumNo"]);
            if (DBNull.Value != row["CardMaterialID"])
            {
                cardInfo.CardMaterialID = Convert.ToInt32(row["CardMaterialID"]);
            }
            cardInfo.CardMaterial = Convert.ToString(row["CardMaterial"]);
            if (DBNull.Value != row["IssueOperID"])
            {
                cardInfo.IssueOperID = Convert.ToInt32(row["IssueOperID"]);
            }
            if (DBNull.Value != row["IssueDateTime"])
            {
                cardInfo.IssueDate = Convert.ToDateTime(row["IssueDateTime"]);
            }
            if (DBNull.Value != row["StartDateTime"])
            {
                cardInfo.StartDate = Convert.ToDateTime(row["StartDateTime"]);
            }
            cardInfo.RelateCardID = Convert.ToString(row["RelateCardID"]);
            cardInfo.RelateCardNo = Convert.ToString(row["RelateCardNo"]);
            cardInfo.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["CardStatus"])
            {
                cardInfo.Status = Convert.ToInt32(row["CardStatus"]);
            }

            // Always given a parking model, even for cards with no parking row; only
            // ParkCardTypeID is filled, and only when the LEFT JOIN found a row.
            cardInfo.ParkCardInfo = new ParkCardModel();
            if (DBNull.Value != row["ParkCardTypeID"])
            {
                cardInfo.ParkCardInfo.ParkCardTypeID = Convert.ToInt32(row["ParkCardTypeID"]);
            }

            return cardInfo;
        }

        /// <summary>
        /// 将数据记录转换为车场卡对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ParkCardModel ConvertToParkCardInfo(DataRow row)
        {
            // Each column is set only when it is not DBNull; otherwise the model keeps its own
            // default.
            ParkCardModel parkCardInfo = new ParkCardModel();
            parkCardInfo.CardNo = Convert.ToString(row["CardNo"]);
            if (DBNull.Value != row["ParkCardTypeID"])
            {
                parkCardInfo.ParkCardTypeID = Convert.ToInt32(row["ParkCardTypeID"]);
            }
            if (DBNull.Value != row["ParkCardTypeStr"])
            {
                parkCardInfo.ParkCardType = Convert.ToString(row["ParkCardTypeStr"]);
            }
            if (DBNull.Value != row["CardGroupType"])
            {
                parkCardInfo.CardGroupTypeID = Convert.ToInt32(row["CardGroupType"]);
            }
            if (DBNull.Value != row["CardGroupTypeStr"])
            {
                parkCardInfo.CardGroupType = Convert.ToString(row["CardGroupTypeStr"]);
            }
            if (DBNull.Value != row["MonthTariff"])
            {
                parkCardInfo.MonthTariffID = Convert.ToInt32(row["MonthTariff"]);
            }
            if (DBNull.Value != row["TariffName"])
            {
                parkCardInfo.MonthTariff = Convert.ToString(row["TariffName"]);
            }
            if (DBNull.Value != row["StoredLtdCarTypeID"])
            {
                parkCardInfo.StoredLtdCarTypeID = Convert.ToInt32(row["StoredLtdCarTypeID"]);
            }
            if (DBNull.Value != row["TimeLtdCarTypeID"])
            {
                parkCardInfo.TimeLtdCarTypeID = Convert.ToInt32(row["TimeLtdCarTypeID"]);
            }
            if (DBNull.Value != row["DiscountSetAutoID"])
            {
                parkCardInfo.DiscountSetID = Convert.ToInt32(row["DiscountSetAutoID"]);
            }
            if (DBNull.Value != row["UserGroupID"])
            {
                parkCardInfo.GroupID = Convert.ToInt32(row["UserGroupID"]);
            }
            if (DBNull.Value != row["ParkingArea"])
            {
                parkCardInfo.ParkingArea = Convert.ToString(row["ParkingArea"]);
            }
            if (DBNull.Value != row["ExpiryDate"])
            {
                parkCardInfo.ExpiryDate = Convert.ToDateTime(row["ExpiryDate"]);
            }
            if (DBNull.Value != row["AllGrant"])
            {
                parkCardInfo.AllGrant = Convert.ToBoolean(row["AllGrant"]);
            }
            if (DBNull.Value != row["GrantID"])
            {
                parkCardInfo.GrantID = Convert.ToInt32(row["GrantID"]);
            }
            if (DBNull.Value != row["ParkGrantName"])
            {
                parkCardInfo.GrantName = Convert.ToString(row["ParkGrantName"]);
            }
            if (DBNull.Value != row["HasBasement"])
            {
                parkCardInfo.HasBasement = Convert.ToBoolean(row["HasBasement"]);
            }

            return parkCardInfo;
        }
        
        /// <summary>
        /// 将数据记录转换为门禁卡对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private AcssCardModel ConvertToAcssCardInfo(DataRow row)
        {
            // The same pattern as the parking conversion: DBNull columns leave the model's
            // defaults in place.
            AcssCardModel acssCardInfo = new AcssCardModel();
            acssCardInfo.CardNo = Convert.ToString(row["CardNo"]);
            if (DBNull.Value != row["CardTypeID"])
            {
                acssCardInfo.CardTypeID = Convert.ToInt32(row["CardTypeID"]);
            }
            if (DBNull.Value != row["AcssCardTypeStr"])
            {
                acssCardInfo.CardType = Convert.ToString(row["AcssCardTypeStr"]);
            }
            if (DBNull.Value != row["StartDate"])
            {
                acssCardInfo.StartDate = Convert.ToDateTime(row["StartDate"]);
            }
            if (DBNull.Value != row["IssueDateTime"])
            {
                acssCardInfo.IssueDate = Convert.ToDateTime(row["IssueDateTime"]);
            }
            if (DBNull.Value != row["ExpiryDate"])
            {
                acssCardInfo.ExpiryDate = Convert.ToDateTime(row["ExpiryDate"]);
            }
            if (DBNull.Value != row["AllGrant"])
            {
                acssCardInfo.AllGrant = Convert.ToBoolean(row["AllGrant"]);
            }
            if (DBNull.Value != row["GrantID"])
            {
                acssCardInfo.GrantID = Convert.ToInt32(row["GrantID"]);
            }
            if (DBNull.Value != row["GrantStr"])
            {
                acssCardInfo.GrantStr = Convert.ToString(row["GrantStr"]);
            }
            if (DBNull.Value != row["AcssGrantName"])
            {
                acssCardInfo.GrantName = Convert.ToString(row["AcssGrantName"]);
            }

            if (DBNull.Value != row["UserGroupID"])
            {
                acssCardInfo.GroupID = Convert.ToInt32(row["UserGroupID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                acssCardInfo.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            return acssCardInfo;
        }

        /// <summary>
        /// 将数据记录转换为电梯卡对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ElevCardModel ConvertToElevCardInfo(DataRow row)
        {
            // Reads all eight grant columns separately; a null grant leaves its property at the
            // model's default.
            ElevCardModel elevCardInfo = new ElevCardModel();
            elevCardInfo.CardNo = Convert.ToString(row["CardNo"]);
            if (DBNull.Value != row["CardTypeID"])
            {
                elevCardInfo.CardTypeID = Convert.ToInt32(row["CardTypeID"]);
            }
            if (DBNull.Value != row["CardStatus"])
            {
                elevCardInfo.CardStatus = Convert.ToInt32(row["CardStatus"]);
            }
            if (DBNull.Value != row["StartDate"])
            {
                elevCardInfo.StartDate = Convert.ToDateTime(row["StartDate"]);
            }
            if (DBNull.Value != row["IssueDateTime"])
            {
                elevCardInfo.IssueDate = Convert.ToDateTime(row["IssueDateTime"]);
            }
            if (DBNull.Value != row["ExpiryDate"])
            {
                elevCardInfo.ExpiryDate = Convert.ToDateTime(row["ExpiryDate"]);
            }
            if (DBNull.Value != row["GrantID1"])
            {
                elevCardInfo.GrantID1 = Convert.ToInt32(row["GrantID1"]);
            }
            if (DBNull.Value != row["GrantID2"])
            {
                elevCardInfo.GrantID2 = Convert.ToInt32(row["GrantID2"]);
            }
            if (DBNull.Value != row["GrantID3"])
            {
                elevCardInfo.GrantID3 = Convert.ToInt32(row["GrantID3"]);
            }
            if (DBNull.Value != row["GrantID4"])
            {
                elevCardInfo.GrantID4 = Convert.ToInt32(row["GrantID4"]);
            }
            if (DBNull.Value != row["GrantID5"])
            {
                elevCardInfo.GrantID5 = Convert.ToInt32(row["GrantID5"]);
            }
            if (DBNull.Value != row["GrantID6"])
            {
                elevCardInfo.GrantID6 = Convert.ToInt32(row["GrantID6"]);
            }
            if (DBNull.Value != row["GrantID7"])
            {
                elevCardInfo.GrantID7 = Convert.ToInt32(row["GrantID7"]);
            }
            if (DBNull.Value != row["GrantID8"])
            {
                elevCardInfo.GrantID8 = Convert.ToInt32(row["GrantID8"]);
            }
            if (DBNull.Value != row["LMOperID"])
            {
                elevCardInfo.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                elevCardInfo.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }

            return elevCardInfo;
        }

        /// <summary>
        /// 车主分组表转换
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ParkUserGroupMModel ConvertToUserGroupMInfo(DataRow row)
        {
            ParkUserGroupMModel parkUserGroupM = new ParkUserGroupMModel();
            // GroupId is converted without a DBNull check, so the row must carry a value there.
            parkUserGroupM.GroupId = Convert.ToInt32(row["GroupId"]);
            if (DBNull.Value != row["GroupName"])
            {
                parkUserGroupM.GroupName = Convert.ToString(row["GroupName"]);
            }
            if (DBNull.Value != row["MaxChargeOfMonth"])
            {
                parkUserGroupM.MaxChargeOfMonth = Convert.ToInt32(row["MaxChargeOfMonth"]);
            }
            if (DBNull.Value != row["Remark"])
            {
                parkUserGroupM.Remark = Convert.ToString(row["Remark"]);
            }
            if (DBNull.Value != row["GroupTypeId"])
            {
                parkUserGroupM.GroupTypeId = Convert.ToInt32(row["GroupTypeId"]);
            }

            return parkUserGroupM;
        }

        #endregion
    }
}
