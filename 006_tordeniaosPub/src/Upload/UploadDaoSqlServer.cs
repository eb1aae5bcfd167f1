/*
 * Manages the Pub_Upload queue of changes waiting to be sent elsewhere. The GetUnupload methods
 * select pending rows for particular table names, and DBAccessor maps each one through
 * ProcessResultSet. After a successful upload, SaveUploadSuccess or SaveUploadSuccessByPkv copies
 * the rows into Pub_UploadHistory with status 1 and deletes them from the queue. DeleteRepeatData
 * trims duplicate entries, and InsertUploadUserData adds one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Pub.Upload
{
    /// <summary>
    /// 上传记录Dao实现
    /// </summary>
    public class UploadDaoSqlServer : DaoBase, UploadDao, DBResultSetProcessor
    {
        /// <summary>
        /// The select list uses alias AA but FROM names none. Every query must therefore append "
        /// AA" right after the table name, as each "{0} AA ..." format below does.
        /// </summary>
        private const string SQL_GET =
            @"SELECT AA.AutoID,AA.Customer,AA.TableName,AA.PK,AA.PKV,AA.Action,AA.UploadStatus,AA.InDate,AA.Data FROM Pub_Upload";

        /// <summary>
        /// Placeholder {0} receives the row count taken from maxCount.
        /// </summary>
        private const string SQL_GET_TOP =
            @"SELECT TOP {0} AA.AutoID,AA.Customer,AA.TableName,AA.PK,AA.PKV,AA.Action,AA.UploadStatus,AA.InDate,AA.Data FROM Pub_Upload";

        /// <summary>
        /// Placeholder {0} is the status written to history and {1} is the AutoID. The
        /// INSERT...SELECT and the DELETE run as one batch, copying the row before removing it.
        /// </summary>
        private const string SQL_MOVE =
            @"
                                        INSERT INTO Pub_UploadHistory
                                                   (Customer,TableName,PK,PKV,Action,UploadStatus,InDate,Data)
                                        SELECT Customer,TableName,PK,PKV,Action,{0},InDate,Data
                                          FROM Pub_Upload
                                         WHERE AutoID={1}
                                        DELETE FROM Pub_Upload
                                         WHERE AutoID={1}";

        /// <summary>
        /// This does the same move keyed by table name and PKV. It moves every queued row with that
        /// pair, not just one.
        /// </summary>
        private const string SQL_MOVE_BY_PKV =
            @"
                                        INSERT INTO Pub_UploadHistory
                                                   (Customer,TableName,PK,PKV,Action,UploadStatus,InDate,Data)
                                        SELECT Customer,TableName,PK,PKV,Action,{0},InDate,Data
                                          FROM Pub_Upload
                                         WHERE TableName='{1}' AND PKV='{2}'
                                        DELETE FROM Pub_Upload
                                         WHERE TableName='{1}' AND PKV='{2}'";

        /// <summary>
        /// Placeholder {0} receives eight comma-separated values in the listed column order.
        /// </summary>
        private const string SQL_UploadInsert =
            "INSERT INTO Pub_Upload(Customer,TableName,PK,PKV,Action,UploadStatus,InDate,Data) VALUES ({0})";

        /// <summary>
        /// 处理数据集
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // A NULL UploadStatus reads as false. The other integer and date columns are converted
            // without a DBNull check, and Convert.ToInt32 and ToDateTime throw on DBNull, so those
            // columns need values.
            return new UploadModel
            {
                AutoId = Convert.ToInt32(row["AutoID"]),
                Customer = Convert.ToString(row["Customer"]),
                TableName = Convert.ToString(row["TableName"]),
                PK = Convert.ToString(row["PK"]),
                PKV = Convert.ToString(row["PKV"]),
                Action = Convert.ToInt32(row["Action"]),
                UploadStatus = !Convert.IsDBNull(row["UploadStatus"]) && Convert.ToBoolean(row["UploadStatus"]),
                InDate = Convert.ToDateTime(row["InDate"]),
                Data = Convert.ToString(row["Data"]),
            };
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public DBType DBType
        {
            get
            {
                return _dbType;
            }
            set
            {
                _dbType = value;
            }
        }

        private DBType _dbType;

        /// <summary>
        /// 保存上传成功
        /// </summary>
        /// <param name="uploadModel"></param>
        /// <returns></returns>
        public int SaveUploadSuccess(UploadModel uploadModel)
        {
            // Moves the single queue row with this AutoId into history with status 1.
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_MOVE, 1, uploadModel.AutoId));
        }

        /// <summary>
        ///  根据表名和主键值保存上传成功
        /// </summary>
        /// <param name="uploadModel"></param>
        /// <returns></returns>
        public int SaveUploadSuccessByPkv(UploadModel uploadModel)
        {
            // Table name and PKV are escaped before being placed inside the quoted conditions of
            // SQL_MOVE_BY_PKV.
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_MOVE_BY_PKV, 1,
                SqlUtil.GetValue4SqlServer(uploadModel.TableName), SqlUtil.GetValue4SqlServer(uploadModel.PKV)));
        }

        /// <summary>
        /// 删除重复的旧数据，保留新数据。
        /// </summary>
        /// <returns></returns>
        public int DeleteRepeatData()
        {
            // Among rows sharing TableName, PKV and Action, only the highest AutoId survives.
            // Example: AutoIds 5 and 9 both with 'Pub_HR_User', 'U01', Action 1, so 5 is deleted
            // and 9 kept. The method returns the rows deleted.
            return DBAccessor.ExecuteNonQuery(@"
                DELETE FROM Pub_Upload WHERE AutoId IN
                (
	                SELECT a.AutoId FROM Pub_Upload a,
	                (
		                SELECT MAX(AutoId) AS AutoId,TableName,PKV,Action FROM Pub_Upload 
		                WHERE TableName+PKV+CAST(Action AS varchar) IN 
		                (
			                SELECT TableName+PKV+CAST(Action AS varchar) 
			                FROM Pub_Upload 
			                GROUP BY TableName+PKV+CAST(Action AS varchar) 
			                HAVING COUNT(TableName+PKV+CAST(Action AS varchar))>1
		                )
		                GROUP BY TableName,PKV,Action
	                ) AS b
	                WHERE a.AutoId<>b.AutoId AND a.TableName=b.TableName AND a.PKV=b.PKV AND a.Action=b.Action
                )");
        }

        /// <summary>
        /// 得到未上传的VIP会员列表（会员表(未删除数据) 或 车卡表）
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadVipMemberList()
        {
            // Only UploadStatus exactly 0 matches here; NULL does not. Card-table rows are always
            // included. User rows are included only when keyed by UserNo, with Action other than
            // 2, and with that user owning at least one Pub_CardInfo row.
            string sql = string.Format(
                @"{0} AA WHERE UploadStatus={1} 
                AND (TableName='Pub_CardInfo' 
                OR TableName='Park_CardInfo' 
                OR (TableName='Pub_HR_User' 
                    AND PK='UserNo' 
                    AND Action<>2 
                    AND EXISTS(SELECT A.UserNo FROM Pub_HR_User A,Pub_CardInfo B WHERE A.UserNo=B.UserNo AND A.UserNo=AA.PKV)))", SQL_GET, 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }

        /// <summary>
        /// 得到未上传的设备列表。
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadDeviceList(int maxCount = 0)
        {
            string sqlGet = null;
            // A maxCount of 0 or less, the default, means no row limit.
            if (maxCount > 0)
            {
                sqlGet = string.Format(SQL_GET_TOP, maxCount);
            }
            else
            {
                sqlGet = SQL_GET;
            }
            // The ORDER BY puts the oldest entries first, so with a limit the N oldest pending
            // device rows are returned.
            string sql = string.Format(
                @"{0} AA WHERE UploadStatus={1} 
                AND (TableName='Park_Controller' 
                OR TableName='Pub_PCSet' 
                OR TableName='Park_VideoSet') ORDER BY InDate", sqlGet, 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }

        /// <summary>
        /// 得到未上传的设备新增列表。
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadNewDeviceList()
        {
            // Only queue entries whose Action is 0 are returned.
            string sql = string.Format(
                @"{0} AA WHERE Action=0 AND UploadStatus={1} 
                AND (TableName='Park_Controller' 
                OR TableName='Pub_PCSet' 
                OR TableName='Park_VideoSet')", SQL_GET, 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }

        /// <summary>
        /// 得到未上传的地图列表。
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadPlsMapList()
        {
            string sql = string.Format(
                @"{0} AA WHERE UploadStatus={1} 
                AND TableName='PLS_MapInfo'", SQL_GET, 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }

        /// <summary>
        /// 得到未上传的地图图片列表。
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadPlsNavMapList()
        {
            // The inner join keeps only entries whose PKV matches a PLS_NetMapObject with HasPIC =
            // 1. The AA. prefixes are needed because both tables appear in FROM.
            string sql = string.Format(
                @"{0} AA,PLS_NetMapObject BB 
                WHERE AA.PKV=BB.NetMapObjectNo 
                  AND BB.HasPIC=1 
                  AND AA.UploadStatus={1} 
                  AND AA.TableName='PLS_NetMapObject'", SQL_GET, 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }

        /// <summary>
        /// 得到外协单位数据上传列表。
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadCompanyList()
        {
            string sql = string.Format(
                @"{0} AA WHERE UploadStatus={1} 
                AND TableName='Pub_ExamineCompany'", SQL_GET, 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }

        /// <summary>
        /// 得到访客数据上传列表。
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadGuestList()
        {
            string sql = string.Format(
                @"{0} AA WHERE UploadStatus={1} 
                AND TableName='Pub_ExamineUser'", SQL_GET, 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }

        /// <summary>
        /// 得到用户数据上传列表。
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadUserList()
        {
            // Returns pending user rows for any Action; the overload below restricts them to one
            // Action value.
            string sql = string.Format(
                @"{0} AA WHERE UploadStatus={1} 
                AND TableName='Pub_HR_User'", SQL_GET, 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }

        /// <summary>
        /// 得到用户数据上传列表。
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadUserList(int action)
        {
            string sql = string.Format(@"{0} AA WHERE UploadStatus={1} 
                AND TableName='Pub_HR_User' AND Action={2}", SQL_GET, 0, action);
            return DBAccessor.Query<UploadModel>(sql, this);
        }


        /// <summary>
        ///  插入用户的上传信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool InsertUploadUserData(UploadModel model)
        {
            #region 生成数据列表
            // The values are appended in SQL_UploadInsert's column order. The four text fields are
            // escaped, while Action, UploadStatus and InDate appear as their default ToString text
            // inside quotes. Data is always ''.
            StringBuilder strDatas = new StringBuilder();
            strDatas.Append("'").Append(SqlUtil.GetValue4SqlServer(model.Customer)).Append("',");
            strDatas.Append("'").Append(SqlUtil.GetValue4SqlServer(model.TableName)).Append("',");
            strDatas.Append("'").Append(SqlUtil.GetValue4SqlServer(model.PK)).Append("',");
            strDatas.Append("'").Append(SqlUtil.GetValue4SqlServer(model.PKV)).Append("',");
            strDatas.Append("'").Append(model.Action).Append("',");
            strDatas.Append("'").Append(model.UploadStatus).Append("',");
            strDatas.Append("'").Append(model.InDate).Append("',");
            strDatas.Append("'").Append(string.Empty).Append("'");
            #endregion

            // The result is true when at least one row was inserted.
            bool result = DBAccessor.ExecuteNonQuery(string.Format(SQL_UploadInsert, strDatas.ToString())) != 0 ? true : false;

            return result;
        }

        /// <summary>
        /// 得到部门数据上传列表。
        /// </summary>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadDeptList()
        {
            // ISNULL makes a NULL UploadStatus count as 0, so never-set rows are included, unlike
            // the queries that test UploadStatus = 0 directly.
            string sql = string.Format(
                @"{0} AA WHERE isnull(UploadStatus,0)={1} 
                AND TableName='Pub_HR_Dept'", SQL_GET, 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }

        /// <summary>
        /// 获得上传信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="maxCount">数量</param>
        /// <returns></returns>
        public List<UploadModel> GetUnuploadInfos(string tableName, int maxCount)
        {
            string sqlGet = null;
            if (maxCount > 0)
            {
                sqlGet = string.Format(SQL_GET_TOP, maxCount);
            }
            else
            {
                sqlGet = SQL_GET;
            }
            // The table name is escaped, and NULL status again counts as pending; maxCount above 0
            // applies TOP.
            string sql = string.Format(
                @"{0} AA where TableName='{1}' and ISNULL(UploadStatus, 0)={2}",
                sqlGet, SqlUtil.GetValue4SqlServer(tableName), 0);
            return DBAccessor.Query<UploadModel>(sql, this);
        }
    }
}
