/*
 * Allocates new card numbers and inserts parking card rows into SQL Server by building SQL text.
 * GetNewCardNo reads the stored maximum card number from Sys_InfoSet, adds one, lets the private
 * overload step past numbers for which Exists reports true, and writes the result back with an
 * insert or an update. The lock on _lockNewCardNo makes this read, increment and write run one
 * caller at a time within the process. AddParkCardInfo builds the VALUES list for SQL_INSERT_PARK,
 * quoting text through SqlText.
 */
using System;
using System.Text;
using TordeNia.Common;
using TordeNia.Common.Data;
using ALROREN.Center.Comm.Data;
namespace ALROREN.Pub.Card {
    public class CardDaoCsSqlServer : CardDaoSqlServer {
        /// <summary>
        /// The {0} placeholder receives the list built in AddParkCardInfo, so these fifteen columns
        /// must stay in the same order as the fifteen values appended there.
        /// </summary>
        private const string SQL_INSERT_PARK = @"
            INSERT INTO Park_CardInfo
                       (CardNo
                        ,ParkCardTypeID,ParkCardTypeStr,CardGroupType,CardGroupTypeStr,MonthTariff,TariffName
                        ,StoredLtdCarTypeID,TimeLtdCarTypeID
                        ,UserGroupID,ParkingArea,ExpiryDate,AllGrant,GrantID,HasBasement)
                 VALUES
                       ({0})";
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="db"></param>
        public CardDaoCsSqlServer(DbContext db) : base(db) { }
        /// <summary>
        /// 获取新卡号
        /// </summary>
        /// <returns></returns>
        public override string GetNewCardNo() {
            // Without the lock, two callers could read the same MaxCardNo and both return the same
            // number.
            lock (_lockNewCardNo) {
                bool isInsert = false;
                const string sql = "Select ItemValue from Sys_InfoSet where SysType='System' and ItemName='MaxCardNo'";
                string cardNo = Db.GetSingle<string>(sql);
                // A null or empty value means there is no row yet, so numbering starts at
                // MinCardNo and the row is inserted rather than updated.
                if (string.IsNullOrEmpty(cardNo)) {
                    cardNo = MinCardNo;
                    isInsert = true;
                }
                else {
                    long parseNo = 0;
                    // The stored value is incremented numerically, for example "1005" becomes
                    // "1006". A value that is not a long restarts from MinCardNo. Leading zeros
                    // are not kept, so "0042" becomes "43".
                    if (long.TryParse(cardNo, out parseNo)) {
                        parseNo++;
                        cardNo = parseNo.ToString();
                    }
                    else {
                        cardNo = MinCardNo;
                    }
                }
                // The number is checked for use before it is saved, so the stored maximum is the
                // number actually handed out.
                cardNo = GetNewCardNo(cardNo);
                if (isInsert) {
                    Db.Excute(string.Format("insert into Sys_InfoSet(SysType,ItemName,ItemValue) values('System','MaxCardNo','{0}')", cardNo));
                }
                else {
                    Db.Excute(string.Format("update Sys_InfoSet set ItemValue='{0}' where SysType='System' and ItemName='MaxCardNo'", cardNo));
                }
                return cardNo;
            }
        }
        /// <summary>
        /// Recursion moves forward one number at a time until Exists reports the number free. For
        /// example, if 1006 is taken and 1007 is free, "1006" returns "1007". A value that is not a
        /// long jumps to MinCardNo and continues from there.
        /// </summary>
        private string GetNewCardNo(string cardNo) {
            if (!Exists(cardNo)) {
                return cardNo;
            }
            long noTemp = 0;
            if (long.TryParse(cardNo, out noTemp)) {
                noTemp++;
                cardNo = noTemp.ToString();
            }
            else {
                cardNo = MinCardNo;
            }
            return GetNewCardNo(cardNo);
        }
        public override int AddParkCardInfo(ParkCardModel parkCardInfo) {
            var strFile = new StringBuilder();
            // Text columns are wrapped in single quotes and escaped, while ID columns go in
            // unquoted as numbers.
            strFile.AppendFormat("'{0}'", SqlText(parkCardInfo.CardNo));
            strFile.AppendFormat(",{0}", parkCardInfo.ParkCardTypeID);
            strFile.AppendFormat(",'{0}'", SqlText(parkCardInfo.ParkCardType));
            strFile.AppendFormat(",{0}", parkCardInfo.CardGroupTypeID);
            strFile.AppendFormat(",'{0}'", SqlText(parkCardInfo.CardGroupType));
            strFile.AppendFormat(",{0}", parkCardInfo.MonthTariffID);
            strFile.AppendFormat(",'{0}'", SqlText(parkCardInfo.MonthTariff));
            strFile.AppendFormat(",{0}", parkCardInfo.StoredLtdCarTypeID);
            strFile.AppendFormat(",{0}", parkCardInfo.TimeLtdCarTypeID);
            strFile.AppendFormat(",{0}", parkCardInfo.GroupID);
            strFile.AppendFormat(",'{0}'", SqlText(parkCardInfo.ParkingArea));
            strFile.AppendFormat(",{0}", TSqlBuilder.GetValue4SqlServer(parkCardInfo.ExpiryDate));
            // A nullable flag becomes 1 only when it has a value and that value is true, so both
            // null and false store 0.
            strFile.AppendFormat(",{0}", (parkCardInfo.AllGrant.HasValue && parkCardInfo.AllGrant.Value) ? 1 : 0);
            strFile.AppendFormat(",{0}", parkCardInfo.GrantID);
            strFile.AppendFormat(",{0}", (parkCardInfo.HasBasement.HasValue && parkCardInfo.HasBasement.Value) ? 1 : 0);
            return Db.Excute(string.Format(SQL_INSERT_PARK, strFile.ToString()));
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value) {
            // Doubling each quote keeps text inside the SQL literal, so "it's" becomes "it''s".
            // Convert.ToString turns null into an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
