/*
 * Stores one card per person in the Torbevio_CardInfo table, using the inherited DBAccessor to run
 * SQL built with string.Format. The class is also its own row mapper: the query methods pass this
 * to DBAccessor.Query, which maps each DataRow through ProcessResultSet. Creation and modification
 * times are set by the database with getdate() and not taken from the model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;
namespace tordenia.os.Custom.TorbeVio.CardInfo
{
    /// <summary>
    /// CardInfo数据库访问类
    /// </summary>
    public class CardInfoDaoSqlServer : DaoBase, CardInfoDao, DBResultSetProcessor
    {
        /// <summary>
        ///sql查询语句
        /// </summary>
        private const string SQL_GET = "select PersonID,CardNo,CDateTime,LMDateTime from Torbevio_CardInfo";
        /// <summary>
        /// PersonID and CardNo are converted directly. The two timestamps are checked for DBNull
        /// first and keep the model's default when the column is null.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            CardInfoModel info = new CardInfoModel();
            info.PersonID = Convert.ToInt32(row["PersonID"]);
            info.CardNo = Convert.ToString(row["CardNo"]);
            if (DBNull.Value != row["CDateTime"])
            {
                info.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                info.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            }
            return info;
        }
        /// <summary>
        /// 指定人员的卡片是否已存在
        /// </summary>
        /// <param name="personId">人员编号</param>
        public bool ExistsCardInfo(int personId)
        {
            // Counts the person's rows. A null or DBNull scalar is treated as no card, and any
            // count above 0, duplicates included, returns true.
            object result = DBAccessor.ExecuteScalar(string.Format("select count(*) from Torbevio_CardInfo where personId={0}", personId));
            return (result != null && result != DBNull.Value && Convert.ToInt32(result.ToString()) > 0);
        }
        /// <summary>
        /// 获取所有卡片列表
        /// </summary>
        public List<CardInfoModel> GetCardInfoList()
        {
            return DBAccessor.Query<CardInfoModel>(SQL_GET, this, 0);
        }
        /// <summary>
        /// 根据PersonID获取卡片信息
        /// </summary>
        /// <param name="personId">PersonID</param>
        /// <returns></returns>
        public CardInfoModel GetCardInfo(int personId)
        {
            // When several rows share the PersonID, the first row returned wins; no rows gives
            // null.
            List<CardInfoModel> rs = DBAccessor.Query<CardInfoModel>(SQL_GET + string.Format(" where personId={0}", personId), this, 0);
            if (null == rs || 0 == rs.Count)
            {
                return null;
            }
            else
            {
                return rs[0];
            }
        }
        /// <summary>
        /// 添加卡片到数据库
        /// </summary>
        /// <param name="cardInfo">卡片信息</param>
        public int AddCardInfo(CardInfoModel cardInfo)
        {
            // CardNo passes through GetFieldValueSql before it is placed between quotes. Both
            // timestamps come from getdate(), so the model's CDateTime and LMDateTime are ignored.
            string sql = string.Format(@"insert into Torbevio_CardInfo(PersonID,CardNo,CDateTime,LMDateTime) values({0},'{1}',getdate(),getdate())",
                cardInfo.PersonID,
                GetFieldValueSql(cardInfo.CardNo));
            // The value from ExecuteIdentity is written back into cardInfo.PersonID and also
            // returned, so the caller's object is changed.
            cardInfo.PersonID = (int)DBAccessor.ExecuteIdentity(sql);
            DBAccessor.ClearParameters();
            return cardInfo.PersonID;
        }
        /// <summary>
        /// 更新数据库中的卡片信息
        /// </summary>
        /// <param name="person">卡片信息</param>
        public int UpdateCardInfo(CardInfoModel person)
        {
            // Only CardNo and LMDateTime change; CDateTime keeps the value set at insert.
            string sql = string.Format(@"update Torbevio_CardInfo set CardNo='{1}',LMDateTime=getdate() where PersonID={0}",
                person.PersonID,
                GetFieldValueSql(person.CardNo));
            return person.PersonID = DBAccessor.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 删除指定的设备唯一号和识别号的人员的卡片
        /// </summary>
        /// <param name="deviceId">设备唯一号</param>
        /// <param name="identification">系统识别号</param>
        public int DeleteCardInfo(string deviceId, string identification)
        {
            // Matches cards through Torbevio_PersonInfo, so a card whose person row is already gone
            // is not removed by this overload.
            return DBAccessor.ExecuteNonQuery(string.Format(@"delete from Torbevio_CardInfo where PersonID in (select PersonID from Torbevio_PersonInfo where deviceId='{0}' and identification='{1}')", GetFieldValueSql(deviceId), GetFieldValueSql(identification)));
        }
        /// <summary>
        /// 删除指定的personId的卡片
        /// </summary>
        /// <param name="personId">人员编号</param>
        public int DeleteCardInfo(int personId)
        {
            // Deletes by PersonID alone without consulting Torbevio_PersonInfo, so it also removes
            // cards whose person row is already gone.
            return DBAccessor.ExecuteNonQuery(string.Format(@"delete from Torbevio_CardInfo where PersonID={0}", personId));
        }
    }
}
