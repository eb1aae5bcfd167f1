/*
 * Reads and writes the PLS_ParkLotGroupStatus table, which holds the current state of each parking
 * group: status, licence plate, entry time, image path, bound spot and camera address. Each method
 * builds parameterised SQL or names a stored procedure and hands it to the static DbHelperSQL
 * helper, so the class keeps no state between calls. The delete methods also close matching open
 * rows in PLS_ParkLotGroupHisStatus, and one update writes to park_indata. Rows are turned into
 * entities through the Entity.PLS_ParkLotGroupStatus constructors that take a data reader or a
 * DataRow.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.DAL
{
	/// <summary>
	/// 数据访问类：PLS_ParkLotGroupStatus
	/// </summary>
	public class PLS_ParkLotGroupStatus:IPLS_ParkLotGroupStatus
	{
		public PLS_ParkLotGroupStatus()
		{}
        #region  BasicMethod

        /// <summary>
        /// 是否已经存在
        /// </summary>
        public bool Exists(string groupNo, string parkLotNo, int autoID=0)
        {
            // Reports whether a row already has this GroupNo and ParkLotNo pair. A positive autoID
            // leaves that row out of the check, so a row being edited is not counted against
            // itself. For example, with autoID 7 and row 7 holding the same pair, the result is
            // false unless some other row also holds it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_ParkLotGroupStatus");
            strSql.Append(" where (GroupNo=@GroupNo and ParkLotNo=@ParkLotNo) ");

            // Zero or a negative autoID takes the else branch, which checks every row and sends no
            // @AutoID parameter.
            if (autoID > 0)
            {
                strSql.Append(" and AutoID<>@AutoID ");
                SqlParameter[] planparameters = new SqlParameter[]{
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20),			
				    new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
                    new SqlParameter("@AutoID", SqlDbType.Int,4)			
        			};
                planparameters[0].Value = groupNo;
                planparameters[1].Value = parkLotNo;
                planparameters[2].Value = autoID;
                return DbHelperSQL.Exists(strSql.ToString(), planparameters);
            }
            else
            {
                SqlParameter[] planparameters = new SqlParameter[]{
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20),			
				    new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)			
        			};
                planparameters[0].Value = groupNo;
                planparameters[1].Value = parkLotNo;
                return DbHelperSQL.Exists(strSql.ToString(), planparameters);
            }       
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Entity.PLS_ParkLotGroupStatus model)
		{
			// Inserts every column except AutoID and returns the new AutoID, or 0 when nothing
			// comes back.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PLS_ParkLotGroupStatus(");
            strSql.Append("GroupNo,Status,LicensePlateNo,InDate,ImgDataPath,ParkLotNo,ParkLotNoUpdateTime,GroupCameraIP)");
			strSql.Append(" values (");
            strSql.Append("@GroupNo,@Status,@LicensePlateNo,@InDate,@ImgDataPath,@ParkLotNo,@ParkLotNoUpdateTime,@GroupCameraIP)");
			// The select runs in the same batch as the insert, so the identity value the insert
			// generated comes back as the single scalar read by GetSingle.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ParkLotNoUpdateTime", SqlDbType.DateTime),
                    new SqlParameter("@GroupCameraIP", SqlDbType.VarChar,15)};
			parameters[0].Value = model.GroupNo;
			parameters[1].Value = model.Status;
			parameters[2].Value = model.LicensePlateNo;
			parameters[3].Value = model.InDate;
			parameters[4].Value = model.ImgDataPath;
			parameters[5].Value = model.ParkLotNo;
			parameters[6].Value = model.ParkLotNoUpdateTime;
            parameters[7].Value = model.GroupCameraIP;
			
			object newId = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// Callers can treat 0 as "no id returned", because identity values produced by the
			// insert are read here and converted with Convert.ToInt32.
			if (newId == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(newId);
			}
		}

        /// <summary>
        /// 更新处理状态
        /// </summary>
        public bool Update(Entity.PLS_ParkLotGroupStatus model)
        {
            // Overwrites every column of the row found by AutoID with the model's values, nulls
            // included, and returns true only when at least one row was changed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkLotGroupStatus set ");
            strSql.Append(" GroupNo = @GroupNo , ");
            strSql.Append(" Status = @Status , ");
            strSql.Append(" LicensePlateNo = @LicensePlateNo , ");
            strSql.Append(" InDate = @InDate , ");
            strSql.Append(" ImgDataPath = @ImgDataPath , ");
            strSql.Append(" ParkLotNo = @ParkLotNo , ");
            strSql.Append(" ParkLotNoUpdateTime = @ParkLotNoUpdateTime,");
            strSql.Append(" GroupCameraIP = @GroupCameraIP");
            strSql.Append(" where AutoID=@AutoID ");
            // AutoID sits first in this array, so every index below is one higher than in Add; the
            // Value assignments must follow this array order.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@ParkLotNoUpdateTime", SqlDbType.DateTime),
                    new SqlParameter("@GroupCameraIP", SqlDbType.VarChar,15)};
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.GroupNo;
            parameters[2].Value = model.Status;
            parameters[3].Value = model.LicensePlateNo;
            parameters[4].Value = model.InDate;
            parameters[5].Value = model.ImgDataPath;
            parameters[6].Value = model.ParkLotNo;
            parameters[7].Value = model.ParkLotNoUpdateTime;
            parameters[8].Value = model.GroupCameraIP;
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// CLIENT 更新处理状态
        /// </summary>
        public int UpdateForVideo(Entity.PLS_ParkLotGroupStatus model,bool controlDeviceByPartner)
        {
            // Hands the update to the stored procedure PLS_ParkLotGroupStatus_Update and returns
            // the Result column of its first returned row. ControlDeviceByPartner is passed as a
            // bit beside the model fields, and the model's ParkLotNo is not sent.
            SqlParameter[] parameters = {
	    			new SqlParameter("@GroupNo", SqlDbType.VarChar,20),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@InDate", SqlDbType.DateTime),
					new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128),
                    new SqlParameter("@ControlDeviceByPartner", SqlDbType.Bit),
                    new SqlParameter("@GroupCameraIP", SqlDbType.VarChar,15)};
            parameters[0].Value = model.GroupNo;
            parameters[1].Value = model.Status;
            parameters[2].Value = model.LicensePlateNo;
            parameters[3].Value = model.InDate;
            parameters[4].Value = model.ImgDataPath;
            parameters[5].Value = controlDeviceByPartner;
            parameters[6].Value = model.GroupCameraIP;

            // The result stays 0 when the procedure returns no dataset or an empty first table.
            int state = 0;
            DataSet ds = DbHelperSQL.RunProcedure("PLS_ParkLotGroupStatus_Update", parameters, "ds");
            if(ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count >0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                state = Convert.ToInt32(row["Result"]);
                // Only when Result is 2 is the caller's model changed: its ParkLotNo is replaced
                // with the spot the procedure returned, so callers read the bound spot from the
                // model after the call.
                if (state == 2)
                {
                    model.ParkLotNo = Convert.ToString(row["ParkLotNo"]);
                }
            }
            return state;
        }

        /// <summary>
        /// 根据ID更新车位
        /// </summary>
        public bool UpdateParkLot(int autoID,string parkLotNo)
        {
            // Sets the spot of one row by AutoID. ParkLotNoUpdateTime takes the database server's
            // clock through getdate(), not the caller's. Returns true when a row matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkLotGroupStatus set");
            strSql.Append(" ParkLotNo = @ParkLotNo,ParkLotNoUpdateTime = getdate()");
            strSql.Append(" where AutoID = @AutoID");
            SqlParameter[] parameters = {
	          		new SqlParameter("@AutoID", SqlDbType.BigInt),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)
                                        };
            parameters[0].Value = autoID;
            parameters[1].Value = parkLotNo;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 根据车牌号更新正确的车位在停时间
        /// </summary>
        public bool UpdateCarPlaceParkIndata(string licensePlate,string groupNo,string imgPath,string Indate)
        {
            // Runs two separate commands that are not wrapped in a transaction. The first calls
            // the procedure GetDateFromCWYD; its row count is ignored. The second writes to
            // park_indata, and only its row count decides the return value.
            SqlParameter[] procParameters ={
                                        new SqlParameter("@CardNo", SqlDbType.VarChar),
                                        new SqlParameter("@ImgDataPath", SqlDbType.VarChar),
                                        new SqlParameter("@InDate", SqlDbType.VarChar)
                                        };
            // Null arguments are sent as empty strings, so the procedure always receives all three
            // values. The entry time is passed as text, not as a DateTime.
            procParameters[0].Value = licensePlate ?? string.Empty;
            procParameters[1].Value = imgPath ?? string.Empty;
            procParameters[2].Value = Indate ?? string.Empty;
            // The "@CardNo=@CardNo" form binds each named procedure parameter to the command
            // parameter with the same name, so the order of the array does not matter here.
            DbHelperSQL.ExecuteSql("Exec  GetDateFromCWYD  @CardNo=@CardNo,@ImgDataPath=@ImgDataPath,@InDate=@InDate", procParameters);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update park_indata set CarPlace=@CarPlace where LicensePlate=@LicensePlate");
            SqlParameter[] parameters ={
	                                    new SqlParameter("@CarPlace", SqlDbType.VarChar,200),
					                    new SqlParameter("@LicensePlate", SqlDbType.VarChar,50)
                                        };
            // CarPlace receives the group number, not a spot number, for every park_indata row
            // with this plate.
            parameters[0].Value = groupNo;
            parameters[1].Value = licensePlate;          
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows > 0;
        }

        /// <summary>
        /// 根据车位编号删除
        /// </summary>
        public int DeleteByParkLotNo(string groupNo, string parkLotNo)
        {
            // Sends one batch that first deletes the current row for this group and spot. It then
            // closes every history row for the same pair that is still at Status 1, setting Status
            // to 0, stamping OutDate with server time and clearing OutImgDataPath.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_ParkLotGroupStatus");
            strSql.Append(" where GroupNo = @GroupNo and ParkLotNo = @ParkLotNo;");

            //把历史车辆状态都更新
            strSql.Append("update PLS_ParkLotGroupHisStatus set");
            strSql.Append(" Status=0, OutDate=getdate(),OutImgDataPath=null");
            strSql.Append(" where GroupNo = @GroupNo and ParkLotNo = @ParkLotNo and Status=1");

            SqlParameter[] parameters = {
	          		new SqlParameter("@GroupNo", SqlDbType.VarChar,20),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)
                                        };
            parameters[0].Value = groupNo;
            parameters[1].Value = parkLotNo;

            // The returned number is what DbHelperSQL.ExecuteSql reports for the whole
            // two-statement batch, not just the delete.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 根据车牌删除
        /// </summary>
        public int DeleteByPlateNo(string plateNo, string outImgDataPath)
        {
            // Works like DeleteByParkLotNo, but matches on licence plate in both statements and
            // records the exit image path on the closed history rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_ParkLotGroupStatus");
            strSql.Append(" where LicensePlateNo=@LicensePlateNo;");

            //把历史车辆状态都更新
            strSql.Append("update PLS_ParkLotGroupHisStatus set");
            strSql.Append(" Status=0, OutDate=getdate(),OutImgDataPath=@ImgDataPath");
            strSql.Append(" where LicensePlateNo=@LicensePlateNo and Status=1");

            SqlParameter[] parameters = {
	          		new SqlParameter("@LicensePlateNo", SqlDbType.VarChar,50),
					new SqlParameter("@ImgDataPath", SqlDbType.VarChar,128)
                                        };
            parameters[0].Value = plateNo;
            // A SqlParameter whose Value is null is not sent at all, so null is turned into DBNull
            // to store SQL NULL. The cast to object lets ?? combine a string with DBNull.
            parameters[1].Value = (object)outImgDataPath ?? DBNull.Value;

            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 清理掉已经出场的数据
        /// </summary>
        public int DeleteOutData()
        {
            // Removes current-state rows whose plate no longer appears in Park_InData. By SQL NOT
            // IN rules, rows with a NULL LicensePlateNo never match and are kept. If any
            // Park_InData.LicensePlate is NULL, the subquery makes NOT IN match nothing and no row
            // is deleted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from PLS_ParkLotGroupStatus where LicensePlateNo not in (select LicensePlate from Park_InData)");
            return DbHelperSQL.ExecuteSql(strSql.ToString());
        }
        
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoID)
        {
            // autoID is an int, so the concatenated text can only contain digits and an optional
            // minus sign. The single statement goes through ExecuteSqlTran, and the method returns
            // true when the reported count is above 0.
            List<string> insertSql = new List<string>();
            insertSql.Add("delete from PLS_ParkLotGroupStatus where AutoID=" + autoID.ToString());
            int rows = DbHelperSQL.ExecuteSqlTran(insertSql);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.PLS_ParkLotGroupStatus GetModel(int autoID)
        {
            // The parameterised query built here is used only when autoID is not 0.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from PLS_ParkLotGroupStatus ");
            strSql.Append(" where AutoID=@AutoID");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = autoID;


            // autoID 0 returns the row with the greatest ParkLotNo instead of looking up an id.
            // The ordering compares text, so "9" ranks above "10".
            if (autoID == 0)
            {
                // The using block disposes the reader even when the method returns from inside it.
                using (SqlDataReader reader = DbHelperSQL.ExecuteReader("select top 1  * from PLS_ParkLotGroupStatus order by ParkLotNo desc ", null))
                {
                    if (reader.Read())
                    {
                        return new Entity.PLS_ParkLotGroupStatus(reader);
                    }
                }
            }
            else
            {
                using (SqlDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
                {
                    if (reader.Read())
                    {
                        return new Entity.PLS_ParkLotGroupStatus(reader);
                    }
                }
            }

            // Returns null when the chosen query yields no row.
            return null;
        }

        /// <summary>
        /// 根据设备号得到一个对象实体
        /// </summary>
        public Entity.PLS_ParkLotGroupStatus GetModel(string parkLotNo)
        {
            // Matches on ParkLotNo alone, across all groups. Exists only guards the group and spot
            // pair, so several rows can share a spot number; with no order by, which of them comes
            // back is left to the database.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from PLS_ParkLotGroupStatus ");
            strSql.Append(" where ParkLotNo=@ParkLotNo");
            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = parkLotNo;

            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (reader.Read())
                {
                    return new Entity.PLS_ParkLotGroupStatus(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// 列表
        /// </summary>
        public IList<Entity.PLS_ParkLotGroupStatus> GetList()
        {
            // Loads the whole table unfiltered, building one entity per reader row; an empty table
            // gives an empty list, never null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from PLS_ParkLotGroupStatus ");

            IList<Entity.PLS_ParkLotGroupStatus> list = new List<Entity.PLS_ParkLotGroupStatus>();
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), null))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkLotGroupStatus(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 列表
        /// </summary>
        public IList<Entity.PLS_ParkLotGroupStatus> GetListByGroupNo(string groupNo)
        {
            // Same as GetList, but limited to one group; a null groupNo is sent as a null
            // parameter value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from  PLS_ParkLotGroupStatus where groupNo=@groupNo ");

            SqlParameter[] parameters = {
					new SqlParameter("@groupNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = groupNo;
            IList<Entity.PLS_ParkLotGroupStatus> list = new List<Entity.PLS_ParkLotGroupStatus>();
            using (IDataReader reader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkLotGroupStatus(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 得到没有绑定车位的未支付的车辆列表
        /// </summary>
        public IList<Entity.PLS_ParkLotGroupStatus> GetUnbindParkLotList(string groupNo, string parkLotNo)
        {
            // Returns rows in the group that have a non-empty plate and either no spot with an
            // entry time in the last two minutes, or the given spot. For example, InDate 10:00:00
            // checked at 10:01:30 gives 10:02:00 >= now and is included, but not at 10:02:01.
            // Results are sorted by plate.
            string sql = "select * from PLS_ParkLotGroupStatus where groupNo=@GroupNo and isnull(LicensePlateNo,'')<>'' and ((isnull(ParkLotNo,'')='' and DATEADD(MI,2,InDate)>=GETDATE()) or ParkLotNo=@ParkLotNo) order by LicensePlateNo asc";
            SqlParameter[] parameters = {
					new SqlParameter("@GroupNo", SqlDbType.VarChar,20),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)			};
            // Nulls become empty strings, so an empty parkLotNo also matches rows whose ParkLotNo
            // is '' (not NULL) whatever their age.
            parameters[0].Value = groupNo ?? string.Empty;
            parameters[1].Value = parkLotNo ?? string.Empty;
            
            IList<Entity.PLS_ParkLotGroupStatus> list = new List<Entity.PLS_ParkLotGroupStatus>();
            using (IDataReader reader = DbHelperSQL.ExecuteReader(sql, parameters))
            {
                while (reader.Read())
                {
                    list.Add(new Entity.PLS_ParkLotGroupStatus(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表(比DataTable效率高，推荐使用)
        /// </summary>
        public IList<Entity.PLS_ParkLotGroupStatus> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // Fetches one page through the stored procedure UP_GetRecordByPage, naming this table
            // and AutoID as its key field. The where text is passed to the procedure unchanged as
            // strWhere; IsReCount and OrderType are both sent as 0.
            SqlParameter[] parameters = {
                                            new SqlParameter("@tblName", SqlDbType.VarChar, 255),
                                            new SqlParameter("@fldName", SqlDbType.VarChar,255),
					                        new SqlParameter("@PageSize", SqlDbType.Int),
					                        new SqlParameter("@PageIndex", SqlDbType.Int),
					                        new SqlParameter("@IsReCount", SqlDbType.Bit),
					                        new SqlParameter("@OrderType", SqlDbType.Bit),
					                        new SqlParameter("@strWhere", SqlDbType.VarChar,1000),
                                        };
            parameters[0].Value = "PLS_ParkLotGroupStatus";
            parameters[1].Value = "AutoID";
            parameters[2].Value = pageSize;
            parameters[3].Value = pageIndex;
            parameters[4].Value = 0;
            parameters[5].Value = 0;
            parameters[6].Value = where;

            DataSet ds = DbHelperSQL.RunProcedure("UP_GetRecordByPage", parameters, "ds");

            IList<Entity.PLS_ParkLotGroupStatus> list = new List<Entity.PLS_ParkLotGroupStatus>();
            // recordCount is assigned only when a dataset comes back; otherwise the caller's value
            // is left as it was.
            if (ds != null && ds.Tables[0] != null)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    list.Add(new Entity.PLS_ParkLotGroupStatus(ds.Tables[0].Rows[i]));
                }
                // The total comes from the first cell of the second result table, so the procedure
                // must return that table along with the page rows.
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

		#endregion

	}
}
