/*
 * Manages whitelist rows, each tying a ParkLotNo to a LicensePlateNo with enable and expiry times,
 * daily validity times, a Status and a DownloadStatus flag. Writes go to the PLS_ParkLotWhiteList
 * table, while reads come from the VW_PLS_ParkLotWhiteList view through the shared SQL_SELECT
 * text, which also yields ParkLotName. Deleting only sets Status to 2, and writes stamp
 * UpdateDateTime with the server's getdate(). The DownloadStatus updates flag rows one at a time,
 * by status or by detection device. The filtered list turns an entity used as a query template
 * into a where clause and passes it to the paged list, which calls the Pageation stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_ParkLotWhiteList
    /// </summary>
    public class PLS_ParkLotWhiteList : IPLS_ParkLotWhiteList
    {
        /// <summary>
        /// Shared column list for every single-row and full-list read. Callers append their own
        /// where clause to it, so it must never contain one.
        /// </summary>
        private const string SQL_SELECT = @"SELECT AutoID,ParkLotNo,ParkLotName,LicensePlateNo,EnableDateTime,ExpireDateTime,ValidTimeBegin,ValidTimeEnd,Status,DownloadStatus,CreateDateTime,UpdateDateTime,Remark
            FROM VW_PLS_ParkLotWhiteList";

        public PLS_ParkLotWhiteList()
        {
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int autoId, string parkLotNo)
        {
            // True when another row with Status 1 already uses the ParkLotNo. The AutoID!= test
            // leaves out the row's own id, so an edited row does not match itself. For example,
            // Exists(5, 'P01') is true only if a row other than 5, with Status 1, has ParkLotNo
            // 'P01'.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_ParkLotWhiteList");
            strSql.Append(" where Status=1");
            strSql.Append(" and ParkLotNo = @ParkLotNo");
            strSql.Append(" and AutoID!=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
                    new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)
			};
            parameters[0].Value = autoId;
            parameters[1].Value = parkLotNo;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into PLS_ParkLotWhiteList(");
            strSql.Append("ParkLotNo,LicensePlateNo,EnableDateTime,ExpireDateTime,ValidTimeBegin,ValidTimeEnd,Status,DownloadStatus,CreateDateTime,UpdateDateTime,Remark");
            strSql.Append(") values (");
            // CreateDateTime and UpdateDateTime take the server's getdate(), so no model value is
            // used for them. The trailing select @@IDENTITY returns the new AutoID.
            strSql.Append("@ParkLotNo,@LicensePlateNo,@EnableDateTime,@ExpireDateTime,@ValidTimeBegin,@ValidTimeEnd,@Status,@DownloadStatus,getdate(),getdate(),@Remark");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@EnableDateTime", SqlDbType.DateTime),
					new SqlParameter("@ExpireDateTime", SqlDbType.DateTime),
					new SqlParameter("@ValidTimeBegin", SqlDbType.DateTime),
					new SqlParameter("@ValidTimeEnd", SqlDbType.DateTime),
					new SqlParameter("@Status", SqlDbType.SmallInt,2),
					new SqlParameter("@DownloadStatus", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,20)};
            parameters[0].Value = model.ParkLotNo;
            parameters[1].Value = model.LicensePlateNo;
            parameters[2].Value = model.EnableDateTime;
            parameters[3].Value = model.ExpireDateTime;
            parameters[4].Value = model.ValidTimeBegin;
            parameters[5].Value = model.ValidTimeEnd;
            parameters[6].Value = model.Status;
            parameters[7].Value = model.DownloadStatus;
            parameters[8].Value = model.Remark;

            object newId = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result gives 0; otherwise the identity value is converted to int.
            return newId == null ? 0 : Convert.ToInt32(newId);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model)
        {
            StringBuilder strSql = new StringBuilder();
            // CreateDateTime is left untouched and UpdateDateTime is set to server time. Every
            // other listed column is overwritten from the model.
            strSql.Append("update PLS_ParkLotWhiteList set");
            strSql.Append(" ParkLotNo = @ParkLotNo,");
            strSql.Append(" LicensePlateNo = @LicensePlateNo,");
            strSql.Append(" EnableDateTime = @EnableDateTime,");
            strSql.Append(" ExpireDateTime = @ExpireDateTime,");
            strSql.Append(" ValidTimeBegin = @ValidTimeBegin,");
            strSql.Append(" ValidTimeEnd = @ValidTimeEnd,");
            strSql.Append(" Status = @Status,");
            strSql.Append(" DownloadStatus = @DownloadStatus,");
            strSql.Append(" UpdateDateTime = getdate(),");
            strSql.Append(" Remark = @Remark");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
                    new SqlParameter("@AutoID", SqlDbType.Int,4),                    
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@EnableDateTime", SqlDbType.DateTime),
					new SqlParameter("@ExpireDateTime", SqlDbType.DateTime),
					new SqlParameter("@ValidTimeBegin", SqlDbType.DateTime),
					new SqlParameter("@ValidTimeEnd", SqlDbType.DateTime),
					new SqlParameter("@Status", SqlDbType.SmallInt,2),
					new SqlParameter("@DownloadStatus", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,20)};
            parameters[0].Value = model.AutoID;            
            parameters[1].Value = model.ParkLotNo;
            parameters[2].Value = model.LicensePlateNo;
            parameters[3].Value = model.EnableDateTime;
            parameters[4].Value = model.ExpireDateTime;
            parameters[5].Value = model.ValidTimeBegin;
            parameters[6].Value = model.ValidTimeEnd;
            parameters[7].Value = model.Status;
            parameters[8].Value = model.DownloadStatus;
            parameters[9].Value = model.Remark;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // False when no row has the model's AutoID.
            return rows > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoID)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            // The row stays in the table: Status becomes 2, so the row drops out of the Status=1
            // lookups, and DownloadStatus becomes 0, so it is flagged as not yet downloaded.
            int rows = DbHelperSQL.ExecuteSql("Update PLS_ParkLotWhiteList set Status=2,DownloadStatus=0,UpdateDateTime=getdate() where AutoID=@AutoID", parameters);
            return rows > 0;
        }

        /// <summary>
        /// 更新下载状态
        /// </summary>
        public bool UpdateDownloadStatus(int autoID, int downloadStatus)
        {
            // Changes the flag for a single row and stamps UpdateDateTime, returning false when
            // the AutoID is unknown.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkLotWhiteList set");
            strSql.Append(" DownloadStatus=@DownloadStatus,UpdateDateTime=getdate()");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
                    new SqlParameter("@AutoID", SqlDbType.Int,4),
                    new SqlParameter("@DownloadStatus", SqlDbType.Bit,downloadStatus)
            };
            parameters[0].Value = autoID;
            // Only the value 1 maps to true: 1 stores a set bit, while 0, 2 or any other number
            // stores a cleared bit.
            parameters[1].Value = downloadStatus == 1;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 根据状态更新下载状态
        /// </summary>
        public bool UpdateDownloadStatusByStatus(int status, int downloadStatus)
        {
            // Changes DownloadStatus on every row with the given Status in one statement. The
            // result is true if at least one row matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkLotWhiteList set");
            strSql.Append(" DownloadStatus=@DownloadStatus,UpdateDateTime=getdate()");
            strSql.Append(" where Status=@Status"); 

            SqlParameter[] parameters = {
                    new SqlParameter("@Status", SqlDbType.Int,4),
                    new SqlParameter("@DownloadStatus", SqlDbType.Bit)
            };
            parameters[0].Value = status;
            parameters[1].Value = downloadStatus == 1;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// Sets DownloadStatus on rows with the given Status whose ParkLotNo is listed for device
        /// devNo in PLS_ParkLotDetectionDevItem, joined to PLS_ParkLotDetectionDev by DevNo.
        /// </summary>
        public bool UpdateDownloadStatusByDev(string devNo, int status, int downloadStatus)
        {
            // Only rows of alias a are changed. A whitelist row linked to the device by several
            // item rows still counts as one affected row.
            string strSql = @"
	            update PLS_ParkLotWhiteList set DownloadStatus=@DownloadStatus,UpdateDateTime=getdate()
	              from PLS_ParkLotWhiteList a,PLS_ParkLotDetectionDevItem b, PLS_ParkLotDetectionDev c 
	             where a.ParkLotNo=b.ParkLotNo and b.DevNo=c.DevNo and a.Status=@Status and c.DevNo=@DevNo";

            SqlParameter[] parameters = {
                    new SqlParameter("@DevNo", SqlDbType.VarChar,20),
                    new SqlParameter("@Status", SqlDbType.SmallInt,status),
                    new SqlParameter("@DownloadStatus", SqlDbType.Bit)
            };
            parameters[0].Value = devNo;
            parameters[1].Value = status;
            // As in the other flag updates, only downloadStatus 1 becomes true.
            parameters[2].Value = downloadStatus == 1;

            int rows = DbHelperSQL.ExecuteSql(strSql, parameters);
            return rows > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList GetModel(int autoID)
        {

            // Reads from the view by AutoID whatever the Status, so rows with Status 2 are still
            // returned. An unknown id gives null.
            StringBuilder strSql = new StringBuilder(SQL_SELECT);
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;

            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (reader.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList(reader);
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList GetModel(string parkLotNo)
        {

            StringBuilder strSql = new StringBuilder(SQL_SELECT);
            // Finds the row with Status 1 for a lot. If several match, the first one the server
            // returns is used.
            strSql.Append(" where ParkLotNo=@ParkLotNo and Status=1");
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)		};
            parameters[0].Value = parkLotNo;

            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (reader.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList(reader);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 根据停车场名字得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList GetModelByParkLotName(string parkLotName)
        {

            StringBuilder strSql = new StringBuilder(SQL_SELECT);
            // Works like the ParkLotNo lookup but matches on ParkLotName, which only the view
            // provides.
            strSql.Append(" where ParkLotName=@ParkLotName and Status=1");
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotName", SqlDbType.VarChar,20)		};
            parameters[0].Value = parkLotName;

            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (reader.Read())
                {
                    return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList(reader);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList()
        {            
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> list = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList>();
            // Returns every view row, including those with Status 2, in no set order. An empty
            // view gives an empty list.
            using (IDataReader reader = DbHelperSQL.ExecuteReader(SQL_SELECT, null))
            {
                while (reader.Read())
                {
                    list.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList(int pageSize, int pageIndex, TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model, ref int recordCount)
        {
            // The condition starts as '1=1' so that each filter can be added with a leading ' and
            // '. Each value is rendered by DbHelperSQL.GetFieldValueSql. For example, a ParkLotNo,
            // Status 1 and AutoIDs 3 and 7 produce: 1=1 and ParkLotNo=… and Status=1 and (
            // AutoID=… or AutoID=…).
            StringBuilder condition = new StringBuilder("1=1");
            string orderBy = "order by ParkLotName";
            if (model != null)
            {
                if (!string.IsNullOrEmpty(model.ParkLotNo))
                {
                    condition.AppendFormat(" and ParkLotNo={0}", DbHelperSQL.GetFieldValueSql(model.ParkLotNo));
                }

                if (!string.IsNullOrEmpty(model.ParkLotName))
                {
                    condition.AppendFormat(" and ParkLotName={0}", DbHelperSQL.GetFieldValueSql(model.ParkLotName));
                }

                if (!string.IsNullOrEmpty(model.LicensePlateNo))
                {
                    condition.AppendFormat(" and LicensePlateNo={0}", DbHelperSQL.GetFieldValueSql(model.LicensePlateNo));
                }

                if (!string.IsNullOrEmpty(model.Keyword))
                {
                    // A single Keyword value is matched against both ParkLotName and
                    // LicensePlateNo. Its LIKE form comes from GetFieldValueLikeSql and is used
                    // twice through {0}.
                    condition.AppendFormat(" and (ParkLotName like {0} or LicensePlateNo like {0})", DbHelperSQL.GetFieldValueLikeSql(model.Keyword));
                } 
                
                // A Status of -1 means no status filter, so every status, including 2, is listed.
                // Any other number is written straight into the clause.
                if (model.Status != -1)
                {
                    condition.AppendFormat(" and Status={0}", model.Status);
                }

                // DownloadStatus is nullable here: null skips the filter, and a value restricts
                // the list to rows with that flag.
                if (model.DownloadStatus.HasValue)
                {
                    condition.AppendFormat(" and DownloadStatus={0}", DbHelperSQL.GetFieldValueSql(model.DownloadStatus.Value));
                }
                // Builds an OR list of ids, joining entries with ' or'. When ids are given, the
                // order changes to Status descending, then ParkLotName.
                if (model.AutoIDs != null && model.AutoIDs.Count > 0)
                {
                    var subCondition = new StringBuilder();
                    foreach (var s in model.AutoIDs)
                    {
                        if (subCondition.Length > 0)
                        {
                            subCondition.Append(" or");
                        }
                        subCondition.AppendFormat(" AutoID={0}", DbHelperSQL.GetFieldValueSql(s));
                    }
                    condition.AppendFormat(" and ({0})", subCondition);
                    orderBy = "order by Status desc,ParkLotName";
                }
            }

            // A null model gives the bare '1=1' condition, ordered by ParkLotName.
            return GetList(pageSize, pageIndex, condition.ToString(), orderBy, ref recordCount);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            // Unlike PLS_Category, this overload adds ' where ' itself, so callers pass only the
            // condition. Blank input falls back to the always-true ' where 2>1 '.
            if (!string.IsNullOrWhiteSpace(where))
            {
                parameters[2].Value = " where " + where;
            }
            else
            {
                parameters[2].Value = " where 2>1 ";
            }
            // Paging runs on the view, so ParkLotName is available for filtering and sorting.
            parameters[3].Value = "VW_PLS_ParkLotWhiteList";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> list = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList>();
            // Table 0 holds the page and the first cell of table 1 holds the total count. If the
            // data set is null, the list stays empty and recordCount keeps the caller's value.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList.GetList(ds.Tables[0]);
                }
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }


        #endregion  BasicMethod
    }
}
