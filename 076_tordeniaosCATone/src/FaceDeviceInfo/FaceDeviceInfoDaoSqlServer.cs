/*
 * Stores and reads face recognition device rows in Cat_FaceDeviceInfo through the inherited
 * DBAccessor, joining Cat_AreaParams on AreaID so each read model also carries AreaName. Reads
 * append a filter to SQL_GET, or for paged lists to the ROW_NUMBER variant, and pass this object
 * to the accessor, whose row callback ProcessResultSet maps each DataRow to a model. Writes are
 * built as SQL text by GetInsertSql and GetUpdateSql. ExistsFaceDeviceInfo instead uses the
 * accessor's indexed parameters and clears them after use. Devices are identified by AutoID, by
 * the pair AreaID and DeviceNo, or by UnifiedCode.
 */
#region using

using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;

#endregion

namespace tordenia.os.CATone.FaceDeviceInfo
{
    /// <summary>
    /// 人脸识别设备数据层接口定义与实现的类。
    /// MsSql数据库
    /// </summary>
    public class FaceDeviceInfoDaoSqlServer : DaoBase, FaceDeviceInfoDao, DBResultSetProcessor
    {
        #region Sql Const 

        /// <summary>
        /// 获取人脸识别设备的sql
        /// </summary>
        private const string SQL_GET = @"
                SELECT a.AutoID,a.AreaID,a.DeviceNo,a.DeviceName,a.Address,a.SerialNo,a.IOFlag,a.ModuleType,a.UnifiedCode
                       ,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime
                       ,b.AreaName
                  FROM Cat_FaceDeviceInfo a
             LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";

        /// <summary>
        /// 获取带序号的人脸识别设备的sql
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                SELECT (ROW_NUMBER() OVER(ORDER BY a.AutoID)) AS RowNum
                       ,a.AutoID,a.AreaID,a.DeviceNo,a.DeviceName,a.Address,a.SerialNo,a.IOFlag,a.ModuleType,a.UnifiedCode
                       ,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime
                       ,b.AreaName
                  FROM Cat_FaceDeviceInfo a 
             LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";

        /// <summary>
        /// 插入人脸识别设备的sql
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_FaceDeviceInfo(AreaID,DeviceNo,DeviceName,Address,SerialNo,IOFlag,ModuleType,UnifiedCode
                        ,CUserID,CDateTime,LMUserID,LMDateTime)
            VALUES({0});";

        #endregion

        #region public method

        /// <summary>
        /// 对比设备是否已经存在
        /// </summary>
        public virtual bool ExistsFaceDeviceInfo(int areaId, string deviceNo)
        {
            // The accessor holds the parameters between calls. They are created for two slots,
            // filled by index, used by ExecuteScalar and then cleared so they do not carry over
            // into the next statement run on the same accessor.
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@DeviceNo", deviceNo);
            object result = DBAccessor.ExecuteScalar(
                "select count(*) from Cat_FaceDeviceInfo where AreaID=@AreaID and DeviceNo=@DeviceNo");
            DBAccessor.ClearParameters();

            // Treats a null or DBNull scalar as not existing; any count above zero, for example 2
            // duplicate rows, gives true.
            return result != null && result != System.DBNull.Value && Convert.ToInt32(result) > 0;
        }

        public virtual bool ExistsUnifiedCode(string unifiedCode)
        {
            // Performs the same count check as ExistsFaceDeviceInfo, but puts the code into the
            // SQL text instead of passing it as a parameter, so no parameter cleanup follows.
            object result = DBAccessor.ExecuteScalar(
                string.Format("select count(*) from Cat_FaceDeviceInfo where unifiedCode='{0}'", GetFieldValueSql(unifiedCode)));

            return result != null && result != System.DBNull.Value && Convert.ToInt32(result) > 0;
        }

        /// <summary>
        /// 获取人脸识别设备对象
        /// </summary>
        public virtual FaceDeviceInfoModel GetFaceDeviceInfo(long autoId)
        {
            string sql = string.Format("{0} WHERE a.AutoID={1}", SQL_GET, autoId);
            List<FaceDeviceInfoModel> list = DBAccessor.Query<FaceDeviceInfoModel>(sql, this);

            // Returns the first mapped row, or null when the accessor gives a null or empty list.
            return (list != null && list.Count != 0) ? list[0] : null;
        }

        public virtual FaceDeviceInfoModel GetFaceDeviceInfoByUnifiedCode(string unifiedCode)
        {
            string sql = string.Format("{0} WHERE a.UnifiedCode='{1}'", SQL_GET, GetFieldValueSql(unifiedCode));
            List<FaceDeviceInfoModel> list = DBAccessor.Query<FaceDeviceInfoModel>(sql, this);

            return (list != null && list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// 获取人脸识别设备对象
        /// </summary>
        public virtual FaceDeviceInfoModel GetFaceDeviceInfo(int areaId, string deviceNo)
        {
            string sql = string.Format("{0} WHERE a.AreaID={1} and a.DeviceNo='{2}'", SQL_GET, areaId, GetFieldValueSql(deviceNo));
            List<FaceDeviceInfoModel> list = DBAccessor.Query<FaceDeviceInfoModel>(sql, this);

            return (list != null && list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// Runs the same query as GetFaceDeviceInfoByUnifiedCode, so both methods return the same
        /// device for the same code.
        /// </summary>
        public virtual FaceDeviceInfoModel GetFaceDeviceInfo(string unifiedCode)
        {
            string sql = string.Format("{0} WHERE a.UnifiedCode='{1}'", SQL_GET, GetFieldValueSql(unifiedCode));
            List<FaceDeviceInfoModel> list = DBAccessor.Query<FaceDeviceInfoModel>(sql, this);

            return (list != null && list.Count != 0) ? list[0] : null;
        }

        public virtual DBQueryResult<FaceDeviceInfoModel> GetFaceDeviceList(FaceDeviceInfoModel model
            , DBQueryFormat queryFormat = null)
        {
            // The count query and the row query share one WHERE text, so the total and the rows
            // come from the same filter. The count query repeats the LEFT JOIN so the conditions
            // prefixed with a. still resolve.
            string where = GetWhere(model);

            string countQuery = string.Format(@"SELECT count(a.AutoID) FROM Cat_FaceDeviceInfo a 
             LEFT JOIN Cat_AreaParams b ON a.AreaID=b.AreaID {0}", where); 
            // Uses the variant with RowNum, numbered by AutoID, and passes it together with the
            // count query and queryFormat (which defaults to null) to QueryWithFormat.
            string formatQuery = string.Format("{0} {1}", SQL_GET_WITH_ROWNUM, where);

            return DBAccessor.QueryWithFormat<FaceDeviceInfoModel>(countQuery, formatQuery, this, queryFormat);
        }

        public virtual List<FaceDeviceInfoModel> GetFaceDeviceList(int areaId)
        {
            string sql = string.Format("{0} WHERE a.AreaID={1}", SQL_GET, areaId);
            return DBAccessor.Query<FaceDeviceInfoModel>(sql, this);
        }

        /// <summary>
        /// 增加人脸识别设备对象
        /// </summary>
        public virtual long AddFaceDeviceInfo(FaceDeviceInfoModel thirdPlatform)
        {
            // One now value fills whichever of the two dates is empty, so a new row gets equal
            // create and modify times unless the caller set them.
            DateTime now = DateTime.Now;
            if (DateUtil.IsEmpty(thirdPlatform.CreateDate))
                thirdPlatform.CreateDate = now;
            if (DateUtil.IsEmpty(thirdPlatform.UpdateDate))
                thirdPlatform.UpdateDate = now;

            // The result of ExecuteIdentity is written back onto the model as its AutoID, so the
            // caller's object holds the new key as well as receiving it as the return value.
            thirdPlatform.AutoID = DBAccessor.ExecuteIdentity(GetInsertSql(thirdPlatform));
            DBAccessor.ClearParameters();

            return thirdPlatform.AutoID;
        }

        /// <summary>
        /// 更新人脸识别设备对象
        /// </summary>
        public virtual int UpdateFaceDeviceInfo(FaceDeviceInfoModel thirdPlatform)
        {
            // Only UpdateDate reaches the statement, as LMDateTime. CreateDate is filled on the
            // model, but GetUpdateSql does not write CDateTime.
            DateTime now = DateTime.Now;
            if (DateUtil.IsEmpty(thirdPlatform.CreateDate))
                thirdPlatform.CreateDate = now;
            if (DateUtil.IsEmpty(thirdPlatform.UpdateDate))
                thirdPlatform.UpdateDate = now;

            var sql = GetUpdateSql(thirdPlatform);
            
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public virtual int UpdateFaceDeviceUnifiedCode(int areaId, string deviceNo, string unifiedCode, int opUserId)
        {
            // Arguments map by index, not by order of appearance: {0} AreaID and {1} DeviceNo pick
            // the row, {2} sets the code, {3} the operator and {4} the current time as LMDateTime.
            string sql = string.Format(@"UPDATE Cat_FaceDeviceInfo SET unifiedCode='{2}',LMUserID={3},LMDateTime={4} WHERE AreaID={0} and DeviceNo='{1}'"
                , areaId, GetFieldValueSql(deviceNo), GetFieldValueSql(unifiedCode)
                , opUserId, GetFieldValueSql(DateTime.Now));

            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 根据指定的主键删除一个人脸识别设备对象.
        /// </summary>
        public virtual int DeleteFaceDeviceInfo(long autoId)
        {
            string sql = string.Format("DELETE FROM Cat_FaceDeviceInfo WHERE AutoID = {0};", autoId);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        public virtual int DeleteFaceDeviceInfoByArea(int areaId)
        {
            // Removes every device in the area in one statement and returns the accessor's result
            // for it.
            string sql = string.Format("DELETE FROM Cat_FaceDeviceInfo WHERE AreaID = {0};", areaId);

            return DBAccessor.ExecuteNonQuery(sql);
        }

        #endregion

        #region protected method

        /// <summary>
        /// Builds the VALUES list in the same order as the SQL_INSERT columns, twelve values in
        /// all. Null or empty strings become SQL null, text is quoted after GetFieldValueSql, and
        /// the IDs, flags and dates go in unquoted. Unlike AddFaceDeviceInfo, this method does not
        /// fill empty dates itself.
        /// </summary>
        protected string GetInsertSql(FaceDeviceInfoModel FaceDeviceInfo)
        {
            StringBuilder sb = new StringBuilder("");
            sb.Append(FaceDeviceInfo.AreaID).Append(",");
            if (String.IsNullOrEmpty(FaceDeviceInfo.DeviceNo))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(FaceDeviceInfo.DeviceNo)).Append("',");
            if (String.IsNullOrEmpty(FaceDeviceInfo.DeviceName))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(FaceDeviceInfo.DeviceName)).Append("',");
            if (String.IsNullOrEmpty(FaceDeviceInfo.Address))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(FaceDeviceInfo.Address)).Append("',");
            if (String.IsNullOrEmpty(FaceDeviceInfo.SerialNo))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(FaceDeviceInfo.SerialNo)).Append("',");
            sb.Append("").Append(FaceDeviceInfo.IOFlag).Append(",");
            sb.Append("").Append(FaceDeviceInfo.ModuleType).Append(",");

            if (String.IsNullOrEmpty(FaceDeviceInfo.UnifiedCode))
                sb.Append("null,");
            else
                sb.Append("'").Append(GetFieldValueSql(FaceDeviceInfo.UnifiedCode)).Append("',");

            sb.Append("").Append(FaceDeviceInfo.CreateOperID).Append(",");
            sb.Append(GetFieldValueSql(FaceDeviceInfo.CreateDate)).Append(",");
            sb.Append("").Append(FaceDeviceInfo.UpdateOperID).Append(",");
            sb.Append(GetFieldValueSql(FaceDeviceInfo.UpdateDate)).Append("");

            return string.Format(SQL_INSERT, sb.ToString());
        }

        /// <summary>
        /// Rewrites every column except AutoID, AreaID, DeviceNo, CUserID and CDateTime. AreaID and
        /// DeviceNo only select the row, so a device cannot be moved to another area or number
        /// through this statement.
        /// </summary>
        protected string GetUpdateSql(FaceDeviceInfoModel thirdPlatform)
        {
            StringBuilder sb = new StringBuilder("UPDATE Cat_FaceDeviceInfo SET ");
            if (String.IsNullOrEmpty(thirdPlatform.DeviceName))
                sb.Append("DeviceName=null,");
            else
                sb.Append("DeviceName='").Append(GetFieldValueSql(thirdPlatform.DeviceName)).Append("',");
            if (String.IsNullOrEmpty(thirdPlatform.Address))
                sb.Append("Address=null,");
            else
                sb.Append("Address='").Append(GetFieldValueSql(thirdPlatform.Address)).Append("',");
            if (String.IsNullOrEmpty(thirdPlatform.SerialNo))
                sb.Append("SerialNo=null,");
            else
                sb.Append("SerialNo='").Append(GetFieldValueSql(thirdPlatform.SerialNo)).Append("',");
            sb.Append("IOFlag=").Append(thirdPlatform.IOFlag).Append(",");
            sb.Append("ModuleType=").Append(thirdPlatform.ModuleType).Append(",");

            if (String.IsNullOrEmpty(thirdPlatform.UnifiedCode))
                sb.Append("UnifiedCode=null,");
            else
                sb.Append("UnifiedCode='").Append(GetFieldValueSql(thirdPlatform.UnifiedCode)).Append("',");

            sb.Append("LMUserID=").Append(thirdPlatform.UpdateOperID).Append(",");
            sb.Append("LMDateTime=").Append(GetFieldValueSql(thirdPlatform.UpdateDate)).Append("");
            sb.AppendFormat(" WHERE AreaID={0} AND DeviceNo='{1}'", thirdPlatform.AreaID, GetFieldValueSql(thirdPlatform.DeviceNo));
            return sb.ToString();
        }
        #endregion

        #region DBResultSetProcessor Members

        /// <summary>
        /// 处理DataRow
        /// </summary>
        /// <param name="row">要处理的数据行</param>
        /// <returns>包装的结果对象</returns>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            FaceDeviceInfoModel FaceDeviceInfo = new FaceDeviceInfoModel();

            // AutoID and AreaID have no DBNull check and must be non-null. AreaName comes from the
            // LEFT JOIN, so a device without an area row gets an empty name, because
            // Convert.ToString maps DBNull to an empty string.
            FaceDeviceInfo.AutoID = Convert.ToInt64(row["AutoID"]);
            FaceDeviceInfo.AreaID = Convert.ToInt32(row["AreaID"]);
            FaceDeviceInfo.AreaName = Convert.ToString(row["AreaName"]);
            FaceDeviceInfo.DeviceNo = Convert.ToString(row["DeviceNo"]);
            FaceDeviceInfo.DeviceName = Convert.ToString(row["DeviceName"]);
            FaceDeviceInfo.Address = Convert.ToString(row["Address"]);
            FaceDeviceInfo.SerialNo = Convert.ToString(row["SerialNo"]);
            // Numeric, user and date columns are assigned only when not DBNull; otherwise the
            // model keeps its defaults.
            if (System.DBNull.Value != row["IOFlag"])
                FaceDeviceInfo.IOFlag = Convert.ToInt32(row["IOFlag"]);
            if (System.DBNull.Value != row["ModuleType"])
                FaceDeviceInfo.ModuleType = Convert.ToInt32(row["ModuleType"]);

            FaceDeviceInfo.UnifiedCode = Convert.ToString(row["UnifiedCode"]);

            if (System.DBNull.Value != row["CUserID"])
                FaceDeviceInfo.CreateOperID = Convert.ToInt32(row["CUserID"]);
            if (System.DBNull.Value != row["CDateTime"])
                FaceDeviceInfo.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            if (System.DBNull.Value != row["LMUserID"])
                FaceDeviceInfo.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            if (System.DBNull.Value != row["LMDateTime"])
                FaceDeviceInfo.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);

            return FaceDeviceInfo;
        }

        #endregion

        /// <summary>
        /// A null model returns an empty string, so the list query runs unfiltered. Otherwise the
        /// clause starts with where 1=1 so that each filter can simply be appended with and.
        /// </summary>
        private string GetWhere(FaceDeviceInfoModel model)
        {
            if (null == model) return string.Empty;

            string where = "where 1=1";
            // Zero counts as a real area, so a model with AreaID 0 filters to area 0; a negative
            // AreaID skips the area filter.
            if (model.AreaID >= 0)
            {
                where += string.Format(" and a.AreaID={0}", model.AreaID);
            }

            if (!string.IsNullOrWhiteSpace(model.DeviceNo))
            {
                where += string.Format(" and a.DeviceNo='{0}'", GetFieldValueSql(model.DeviceNo));
            }

            // DeviceName matches as a substring through like with % on both sides, while the other
            // text fields need an exact match.
            if (!string.IsNullOrWhiteSpace(model.DeviceName))
            {
                where += string.Format(" and a.DeviceName like '%{0}%'", GetFieldValueSql(model.DeviceName));
            }

            if (!string.IsNullOrWhiteSpace(model.Address))
            {
                where += string.Format(" and a.Address='{0}'", GetFieldValueSql(model.Address));
            }

            if (!string.IsNullOrWhiteSpace(model.SerialNo))
            {
                where += string.Format(" and a.SerialNo='{0}'", GetFieldValueSql(model.SerialNo));
            }

            // IOFlag and ModuleType filter only when above zero, so 0 means any value. For
            // example, AreaID 3 with DeviceNo empty and IOFlag 0 gives where 1=1 and a.AreaID=3.
            if (model.IOFlag > 0)
            {
                where += string.Format(" and a.IOFlag={0}", model.IOFlag);
            }

            if (model.ModuleType > 0)
            {
                where += string.Format(" and a.ModuleType={0}", model.ModuleType);
            }

            if (!string.IsNullOrWhiteSpace(model.UnifiedCode))
            {
                where += string.Format(" and a.UnifiedCode='{0}'", GetFieldValueSql(model.UnifiedCode));
            }

            return where;
        }
     
    }
}
