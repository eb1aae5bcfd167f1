/*
 * Reads and writes the vehicle in/out blacklist table with parameterised SQL through
 * DbHelperMSSQL. Exists checks for duplicate plates, and Add and AddHistory insert the same
 * thirteen columns into the live and history tables. Update rewrites every column of one row,
 * Delete removes a row, and DelSetStatus only flags it. Update and DelSetStatus also set
 * UploadStatus to 0 in the SQL itself. Reads return entities built from a data reader, or from the
 * DataSet of the shared "Pageation" procedure. The class has no fields, so each call stands alone.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;

namespace PELVOTO.DAL
{
    /// <summary>
    /// 进出场黑名单表
    /// </summary>
    public class Park_InOutBlackList : Interface.IPark_InOutBlackList
    {
        #region Exists

        /// <summary>
        /// 是否存在
        /// </summary>
        public bool Exists()
        {
            // Counts every row, so the result depends only on whether the table holds any rows at
            // all.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_InOutBlackList");

            strSql.Append(" where 1=1 ");

            // The query has no placeholders, so an empty parameter array is passed.
            SqlParameter[] parameters = {
					};

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 编辑时验证数据是否存在
        /// </summary>
        /// <param name="isEdit">是否为编辑</param>
        /// <param name="atuoID">编辑时的ID</param>
        /// <param name="plateNo">车牌号</param>
        /// <returns></returns>
        public bool Exists(bool isEdit, long atuoID, string plateNo)
        {
            // For a new record, any row with the same plate counts as a duplicate.
            if (!isEdit)
            {
                string cmdText = "select COUNT(1) from Park_InOutBlackList where PlateNo=@PlateNo";
                SqlParameter[] parameters = {
					new SqlParameter("@PlateNo", SqlDbType.VarChar,100)
				};
                // A null plate is sent as an empty string, so the parameter always has a value and
                // matches only rows whose PlateNo is empty.
                parameters[0].Value = plateNo ?? string.Empty;
                return DbHelperMSSQL.Exists(cmdText, parameters);
            }
            else
            {
                // When editing, the edited row is left out by AutoID, so saving a record with its
                // unchanged plate does not find itself. Example: editing row 5 with plate X, where
                // only row 5 has X, gives a count of 0.
                string cmdText = "select COUNT(1) from Park_InOutBlackList where PlateNo=@PlateNo and AutoID <> @AutoID";
                SqlParameter[] parameters = {
					new SqlParameter("@PlateNo", SqlDbType.VarChar,100),
					new SqlParameter("@AutoID", SqlDbType.BigInt)
				};
                parameters[0].Value = plateNo ?? string.Empty;
                // The id of the row being edited, taken from the atuoID argument as it stands.
                parameters[1].Value = atuoID;
                return DbHelperMSSQL.Exists(cmdText, parameters);
            }
        }

        #endregion  Exists

        #region Add

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(PELVOTO.Entity.Park_InOutBlackList model)
        {
            // The column list and the values list must stay in the same order. The embedded \r\n
            // is only whitespace to SQL Server.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Park_InOutBlackList(");
            strSql.Append("[PlateNo],[BlackType],[StartDateTime],[EndDateTime],[BlackHintID],[Remark],[IsDelete]\r\n                ,[COperID],[CDateTime],[LMOperID],[LMDateTime],[DelOperID],[DelDateTime] ");
            strSql.Append(") values (");
            strSql.Append("@PlateNo,@BlackType,@StartDateTime,@EndDateTime,@BlackHintID,@Remark,@IsDelete\r\n            ,@COperID,@CDateTime,@LMOperID,@LMDateTime,@DelOperID,@DelDateTime");
            strSql.Append(") ");

            // PlateNo is typed up to 100 characters and Remark up to 200. IsDelete is a SmallInt,
            // not a Bit.
            SqlParameter[] parameters = {
					new SqlParameter("@PlateNo", SqlDbType.VarChar,100),
					new SqlParameter("@BlackType", SqlDbType.Int),
					new SqlParameter("@StartDateTime", SqlDbType.DateTime),
					new SqlParameter("@EndDateTime", SqlDbType.DateTime),
					new SqlParameter("@BlackHintID", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@IsDelete", SqlDbType.SmallInt),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@DelOperID", SqlDbType.Int),
					new SqlParameter("@DelDateTime", SqlDbType.DateTime)};
            // Values are assigned by index, so indices 0–12 must follow the array order above;
            // swapping two indices would write a value into the wrong column.
            parameters[0].Value = model.PlateNo;
            parameters[1].Value = model.BlackType;
            parameters[2].Value = model.StartDateTime;
            parameters[3].Value = model.EndDateTime;
            parameters[4].Value = model.BlackHintID;
            parameters[5].Value = model.Remark;
            parameters[6].Value = model.IsDelete;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;
            parameters[11].Value = model.DelOperID;
            parameters[12].Value = model.DelDateTime;

            // The affected-row count is not read, so the caller gets no success flag from Add.
            DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条黑名单历史记录
        /// </summary>
        public void AddHistory(PELVOTO.Entity.Park_InOutBlackList model)
        {
            // Uses the same column set and order as Add, but targets Park_InOutBlackListHistory,
            // so one entity can be copied into history unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Park_InOutBlackListHistory(");
            strSql.Append("[PlateNo],[BlackType],[StartDateTime],[EndDateTime],[BlackHintID],[Remark],[IsDelete]\r\n                ,[COperID],[CDateTime],[LMOperID],[LMDateTime],[DelOperID],[DelDateTime] ");
            strSql.Append(") values (");
            strSql.Append("@PlateNo,@BlackType,@StartDateTime,@EndDateTime,@BlackHintID,@Remark,@IsDelete\r\n            ,@COperID,@CDateTime,@LMOperID,@LMDateTime,@DelOperID,@DelDateTime");
            strSql.Append(") ");

            SqlParameter[] parameters = {
					new SqlParameter("@PlateNo", SqlDbType.VarChar,100),
					new SqlParameter("@BlackType", SqlDbType.Int),
					new SqlParameter("@StartDateTime", SqlDbType.DateTime),
					new SqlParameter("@EndDateTime", SqlDbType.DateTime),
					new SqlParameter("@BlackHintID", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@IsDelete", SqlDbType.SmallInt),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@DelOperID", SqlDbType.Int),
					new SqlParameter("@DelDateTime", SqlDbType.DateTime),
                    new SqlParameter("@UploadStatus", SqlDbType.Bit,1)
            };
            // Indices 0–12 mirror Add exactly, so a change to one method's column order must be
            // made in both.
            parameters[0].Value = model.PlateNo;
            parameters[1].Value = model.BlackType;
            parameters[2].Value = model.StartDateTime;
            parameters[3].Value = model.EndDateTime;
            parameters[4].Value = model.BlackHintID;
            parameters[5].Value = model.Remark;
            parameters[6].Value = model.IsDelete;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;
            parameters[11].Value = model.DelOperID;
            parameters[12].Value = model.DelDateTime;
            parameters[13].Value = false;

            DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion  Add

        #region Update

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_InOutBlackList model)
        {
            // Every column is overwritten from the model, including the creator and delete fields.
            // The caller must therefore pass a fully loaded entity, such as one from GetModel, or
            // those columns get whatever the model holds.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Park_InOutBlackList set ");
            strSql.Append(" PlateNo = @PlateNo , ");
            strSql.Append(" BlackType = @BlackType , ");
            strSql.Append(" StartDateTime = @StartDateTime , ");
            strSql.Append(" EndDateTime = @EndDateTime , ");
            strSql.Append(" BlackHintID = @BlackHintID , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" IsDelete = @IsDelete , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime, ");
            strSql.Append(" DelOperID = @DelOperID , ");
            strSql.Append(" DelDateTime = @DelDateTime, ");
            // UploadStatus is not taken from the model; every update sets it to 0.
            strSql.Append(" UploadStatus = 0 ");
            // The row is chosen by AutoID, which is not among the updated columns, so the key
            // never changes.
            strSql.Append(" where AutoID=@AutoID  ");

            SqlParameter[] parameters = {
					new SqlParameter("@PlateNo", SqlDbType.VarChar,100),
					new SqlParameter("@BlackType", SqlDbType.Int),
					new SqlParameter("@StartDateTime", SqlDbType.DateTime),
					new SqlParameter("@EndDateTime", SqlDbType.DateTime),
					new SqlParameter("@BlackHintID", SqlDbType.Int),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@IsDelete", SqlDbType.SmallInt),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@DelOperID", SqlDbType.Int),
					new SqlParameter("@DelDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoID", SqlDbType.Int)
            };
            parameters[0].Value = model.PlateNo;
            parameters[1].Value = model.BlackType;
            parameters[2].Value = model.StartDateTime;
            parameters[3].Value = model.EndDateTime;
            parameters[4].Value = model.BlackHintID;
            parameters[5].Value = model.Remark;
            parameters[6].Value = model.IsDelete;
            parameters[7].Value = model.COperID;
            parameters[8].Value = model.CDateTime;
            parameters[9].Value = model.LMOperID;
            parameters[10].Value = model.LMDateTime;
            parameters[11].Value = model.DelOperID;
            parameters[12].Value = model.DelDateTime;
            // AutoID is last at index 13, after the thirteen SET values, matching the where
            // placeholder.
            parameters[13].Value = model.AutoID;

            // Returns true when at least one row matched. An AutoID with no row gives false.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion  Update

        #region Delete

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long id)
        {

            // Removes the row for good. DelSetStatus instead keeps the row and flags it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Park_InOutBlackList ");
            strSql.Append(" where AutoID=@AutoID ");

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)
			};
            parameters[0].Value = id;

            // Returns false when no row has this id.
            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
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
        /// 删除一条数据
        /// </summary>
        public bool DelSetStatus(long id)
        {

            StringBuilder strSql = new StringBuilder();
            // Soft delete: sets IsDelete to 1 and UploadStatus to 0. DelOperID and DelDateTime are
            // left as they were.
            strSql.Append("update Park_InOutBlackList set IsDelete=1,UploadStatus = 0  ");
            strSql.Append(" where AutoID=@AutoID ");

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)
			};
            parameters[0].Value = id;

            int rows = DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion  Delete

        #region GetModel

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_InOutBlackList GetModel(long id)
        {

            // Uses select * so the entity constructor reads the columns straight from the reader.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from Park_InOutBlackList ");
            strSql.Append(" where AutoID=@AutoID ");

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)
			};
            parameters[0].Value = id;

            // The using block disposes the reader on both return paths.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            if (dr.Read())
            {
                // Only the first returned row is mapped.
                return new PELVOTO.Entity.Park_InOutBlackList(dr);
            }
            else
            {
                // Returns null when no row has this id, so callers must check before use.
                return null;
            }
        }

        #endregion  GetModel

        #region GetList

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_InOutBlackList> GetList()
        {
            // Reads the whole table with no filter, including rows already flagged with
            // IsDelete=1.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from  Park_InOutBlackList  ");
            IList<PELVOTO.Entity.Park_InOutBlackList> list = new List<PELVOTO.Entity.Park_InOutBlackList>();
            // The null is cast so the call resolves to the ExecuteReader overload that takes
            // SqlParameter[].
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader(strSql.ToString(), (SqlParameter[])null))
            while (dr.Read())
            {
                list.Add(new PELVOTO.Entity.Park_InOutBlackList(dr));
            }
            // Returns an empty list, never null, when the table has no rows.
            return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize">每页显示的条数</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="Where">查询条件</param>
        /// <param name="OrderBy">排序</param>
        /// <param name="RecordCount">查询得到的记录总数</param>
        public IList<PELVOTO.Entity.VW_Park_InOutBlackList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank condition becomes an always-true clause that includes the "where" keyword,
            // so a caller's condition must start with "where" too.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
			};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Pages over the VW_Park_InOutBlackList view, not the base table, with AutoID as
            // @TableID, and maps rows to the view entity.
            parameters[3].Value = "VW_Park_InOutBlackList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.VW_Park_InOutBlackList> list = new List<PELVOTO.Entity.VW_Park_InOutBlackList>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // If the first table is null, the empty list created above is returned.
                    list = PELVOTO.Entity.VW_Park_InOutBlackList.GetList(ds.Tables[0]);
                }
                // The total comes from the first cell of the second result table. When the DataSet
                // is null, RecordCount keeps the caller's value.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

        #endregion  GetList

    }
}
