/*
 * Reads and writes person records in SQL Server by building SQL text with string.Format, embedding
 * each string argument after passing it through GetFieldValueSql. Queries start from SQL_GET, a
 * person-to-card left join, and append their own where clause. The class passes itself to
 * DBAccessor.Query as the row processor, so ProcessResultSet turns every returned row into a
 * PersonInfoModel. Single-person lookups take the first row of the result and return null when
 * there is none.
 */
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio.PersonInfo
{
    /// <summary>
    /// SqlServer 人员信息Dao实现
    /// </summary>
    public class PersonInfoDaoSqlServer : DaoBase, PersonInfoDao, DBResultSetProcessor
    {
        /// <summary>
        /// PersonID must be non-null, since Convert.ToInt32 throws on DBNull. Convert.ToString
        /// turns DBNull into an empty string, so a person with no card gets CardNo "". The three
        /// checked columns keep the model's defaults when they are null.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
	        PersonInfoModel person = new PersonInfoModel();
	        person.PersonID = System.Convert.ToInt32(row["PersonID"]);
	        person.DeviceID = System.Convert.ToString(row["DeviceID"]);
            person.Identification = System.Convert.ToString(row["Identification"]);
            person.Name = System.Convert.ToString(row["Name"]);
	        person.CardNo = System.Convert.ToString(row["CardNo"]);
            if (row["CDateTime"] != System.DBNull.Value)
            {
                person.CDateTime = System.Convert.ToDateTime(row["CDateTime"]);
            }
            if (row["LMDateTime"] != System.DBNull.Value)
            {
                person.LMDateTime = System.Convert.ToDateTime(row["LMDateTime"]);
            }
            if (row["UserNo"] != System.DBNull.Value)
            {
                person.UserNo = System.Convert.ToString(row["UserNo"]);
            }
            return person;
        }

        /// <summary>
        /// The left join keeps persons who have no card. A person with several cards yields one row
        /// per card, so the single-person lookups return only whichever row comes first.
        /// </summary>
        private const string SQL_GET = @"
                        select a.PersonID,a.DeviceID,a.Identification,a.Name,a.CDateTime,a.LMDateTime,b.CardNo,a.UserNo
                        from Torbevio_PersonInfo a left join Torbevio_CardInfo b on a.PersonID=b.PersonID";

        /// <summary>
	    /// 是否存在指定设备编号与身份标识的人员
	    /// </summary>
        public bool ExistsPersonInfo(string deviceId, string identification)
        {
	        var ret = DBAccessor.ExecuteScalar(string.Format("select count(*) from Torbevio_PersonInfo where deviceId='{0}' and identification='{1}'",
								        GetFieldValueSql(deviceId),GetFieldValueSql(identification)));
	        // A null or DBNull scalar counts as not found; otherwise any count above zero means
	        // the pair exists.
	        return ret != null && ret != System.DBNull.Value && System.Convert.ToInt32(ret.ToString()) > 0;
        }
        /// <summary>
	    /// 全部区域人员信息
	    /// </summary>
        public List<PersonInfoModel> GetPersonInfoList()
        {
	        return DBAccessor.Query<PersonInfoModel>(SQL_GET, this);
        }
        /// <summary>
	    /// 指定设备编号的人员信息列表
	    /// </summary>
        public List<PersonInfoModel> GetPersonInfoList(string deviceId)
        {
	        return DBAccessor.Query<PersonInfoModel>(string.Format("{0} where a.deviceId='{1}'", SQL_GET,GetFieldValueSql(deviceId)), this);
        }
        /// <summary>
	    /// 指定人员编号的人员信息
	    /// </summary>
        public PersonInfoModel GetPersonInfo(int personId)
        {
	        // personId is an int and goes into the text unquoted.
	        var ret = DBAccessor.Query<PersonInfoModel>(string.Format("{0} where a.personId={1}", SQL_GET, personId), this);
	        return (ret == null || ret.Count == 0) ? null : ret[0];
        }
        /// <summary>
	    /// 指定设备编号与身份标识的人员信息
	    /// </summary>
        public PersonInfoModel GetPersonInfo(string deviceId, string identification)
        {
	        var ret = DBAccessor.Query<PersonInfoModel>(string.Format("{0} where a.deviceId='{1}' and a.identification='{2}'",
								        SQL_GET, GetFieldValueSql(deviceId), GetFieldValueSql(identification)), this);
	        return (ret == null || ret.Count == 0) ? null : ret[0];
        }
        /// <summary>
	    /// 指定卡号的人员信息
	    /// </summary>
        public PersonInfoModel GetPersonInfoByCardNo(string cardNo)
        {
	        var ret = DBAccessor.Query<PersonInfoModel>(string.Format("{0} where b.cardNo='{1}'", SQL_GET, GetFieldValueSql(cardNo)), this);
	        return (ret == null || ret.Count == 0) ? null : ret[0];
        }
        /// <summary>
	    /// 指定UUID的人员信息
	    /// </summary>
        public PersonInfoModel GetPersonInfoByUUID(string uuid)
        {
	        // Adds a face-info join on top of SQL_GET; the where on cc.UUID keeps only persons
	        // with a matching face row.
	        var ret = DBAccessor.Query<PersonInfoModel>(string.Format("{0} left join Torbevio_FaceInfo cc on a.PersonID=cc.PersonID where cc.UUID='{1}'", SQL_GET, GetFieldValueSql(uuid)), this);
	        return (ret == null || ret.Count == 0) ? null : ret[0];
        }

        /// <summary>
	    /// 添加人员信息
	    /// </summary>
        public int AddPersonInfo(PersonInfoModel person)
        {
	        // PersonID is not inserted, and both timestamps come from the server's getdate()
	        // rather than from the model.
	        var sql = string.Format("insert into Torbevio_PersonInfo(DeviceID,Identification,Name,CDateTime,LMDateTime,UserNo) " +
                                    "values('{0}','{1}','{2}',getdate(),getdate(),'{3}')", 
										                GetFieldValueSql(person.DeviceID), 
										                GetFieldValueSql(person.Identification), 
										                GetFieldValueSql(person.Name),
                                                        GetFieldValueSql(person.UserNo));
	        // The new identity value is written back into the passed model as well as returned.
	        person.PersonID = (int)DBAccessor.ExecuteIdentity(sql);
	        DBAccessor.ClearParameters();
	        return person.PersonID;
        }
        /// <summary>
	    /// 更新人员信息
	    /// </summary>
        public int UpdatePersonInfo(PersonInfoModel person)
        {
	        // Placeholder {0} is PersonID and the columns start at {1}. CDateTime is left as is
	        // and LMDateTime is reset. The return is the affected-row count, which is 0 when no
	        // such person exists.
	        var sql = string.Format("update Torbevio_PersonInfo set DeviceID='{1}',Identification='{2}',Name='{3}',LMDateTime=getdate(),UserNo = '{4}' where PersonID={0}", 
										                person.PersonID, 
										                GetFieldValueSql(person.DeviceID), 
										                GetFieldValueSql(person.Identification), 
										                GetFieldValueSql(person.Name),
                                                        GetFieldValueSql(person.UserNo));
	        return DBAccessor.ExecuteNonQuery(sql);
        }
        /// <summary>
	    /// 删除指定设备编号与身份标识的人员信息
	    /// </summary>
        public int DeletePersonInfo(string deviceId, string identification)
        {
	        // Removes only rows from Torbevio_PersonInfo; this statement touches no card or face
	        // rows.
	        return DBAccessor.ExecuteNonQuery(string.Format("delete from Torbevio_PersonInfo where deviceId='{0}' and identification='{1}'",
						        GetFieldValueSql(deviceId),GetFieldValueSql(identification)));
        }
    }
}
