/*
 * Keeps the Park_InOutRedList table of plate numbers with remarks and operator stamps, keyed by
 * AutoID. Reads and writes use parameterised SQL text run through DbHelperMSSQL. The paged list is
 * the exception and goes through the Pageation procedure, as Park_BusinessSet does. Add and Update
 * do not look for duplicate plates; that check lives in the plate overload of Exists. The class
 * has no fields, so calls share no state.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using PELVOTO.Interface;
using PELVOTO.Entity;
using System.Collections.Generic;


namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_InOutRedList
    /// </summary>
    public class Park_InOutRedList : IPark_InOutRedList
    {
        
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists()
        {
            // ' where 1=1 ' is always true and no parameters are bound, so the answer depends only
            // on whether the table holds any rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Park_InOutRedList");
            strSql.Append(" where 1=1 ");
            SqlParameter[] parameters = {
			};

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 是否存在相同的车牌记录
        /// </summary>
        public bool Exists(bool isEdit,long atuoID,string plateNo)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@PlateNo", SqlDbType.VarChar,100)
			};
            // A null plate is sent as an empty string, so it is compared with empty PlateNo values
            // instead of being passed as null.
            parameters[0].Value = plateNo ?? string.Empty;
            // For a new record, any row with this plate counts.
            if (!isEdit)
            {
                string sql = "select COUNT(1) from Park_InOutRedList where PlateNo=@PlateNo";
                return DbHelperMSSQL.Exists(sql, parameters);
            }
            else
            {
                // For an edit, the record's own row is excluded. Editing AutoID 7 with plate 'X'
                // ignores row 7 and reports only other rows holding 'X'.
                string sql = string.Format("select COUNT(1) from Park_InOutRedList where PlateNo=@PlateNo and AutoID <> {0}", atuoID);
                return DbHelperMSSQL.Exists(sql, parameters);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(PELVOTO.Entity.Park_InOutRedList model)
        {
            // AutoID is left out of the column list and no ID is read back, so callers cannot get
            // the new key from this method.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Park_InOutRedList(");
            // The embedded \r\n and spaces are only whitespace inside the SQL text.
            strSql.Append("[PlateNo],[Remark]\r\n                ,[COperID],[CDateTime],[LMOperID],[LMDateTime] ");
            strSql.Append(") values (");
            strSql.Append("@PlateNo,@Remark\r\n            ,@COperID,@CDateTime,@LMOperID,@LMDateTime");
            strSql.Append(") ");
            SqlParameter[] parameters = {
					new SqlParameter("@PlateNo", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.PlateNo;
            parameters[1].Value = model.Remark;
            parameters[2].Value = model.COperID;
            parameters[3].Value = model.CDateTime;
            parameters[4].Value = model.LMOperID;
            parameters[5].Value = model.LMDateTime;

            DbHelperMSSQL.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_InOutRedList model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Park_InOutRedList set ");
            strSql.Append(" PlateNo = @PlateNo , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" COperID = @COperID , ");
            strSql.Append(" CDateTime = @CDateTime , ");
            strSql.Append(" LMOperID = @LMOperID , ");
            strSql.Append(" LMDateTime = @LMDateTime ");
            // Every column is overwritten, the creation fields included, so the model must carry
            // the original COperID and CDateTime to keep them.
            strSql.Append(" where AutoID=@AutoID  ");
            SqlParameter[] parameters = {
					new SqlParameter("@PlateNo", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@COperID", SqlDbType.Int),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.Int),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AutoID", SqlDbType.Int)};
            parameters[0].Value = model.PlateNo;
            parameters[1].Value = model.Remark;
            parameters[2].Value = model.COperID;
            parameters[3].Value = model.CDateTime;
            parameters[4].Value = model.LMOperID;
            parameters[5].Value = model.LMDateTime;
            parameters[6].Value = model.AutoID;

            // Returns true when at least one row matched AutoID and false for an unknown ID.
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
        public bool Delete(long id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Park_InOutRedList ");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)
			};
            parameters[0].Value = id;

            // Returns false when no row has this AutoID.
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
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_InOutRedList GetModel(long id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *  ");
            strSql.Append("  from Park_InOutRedList ");
            strSql.Append(" where AutoID=@AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int)
			};
            parameters[0].Value = id;

            // This reader is wrapped in using, so it is closed here on either path.
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                // Only the first matching row is read. The result is null when the AutoID is not
                // found.
                if (reader.Read())
                {
                    return new PELVOTO.Entity.Park_InOutRedList(reader);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_InOutRedList> GetList()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from  Park_InOutRedList  ");
            IList<PELVOTO.Entity.Park_InOutRedList> list = new List<PELVOTO.Entity.Park_InOutRedList>();
            // The null is cast so the call binds to the SqlParameter[] overload of ExecuteReader,
            // and no parameters are sent.
            using (IDataReader reader = DbHelperMSSQL.ExecuteReader(strSql.ToString(), (SqlParameter[])null))
            {
                while (reader.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_InOutRedList(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_InOutRedList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize",SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)
					         };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            // Uses the same blank-filter rule as Park_BusinessSet: ' where 2>1 ' is sent whenever
            // Where is blank or whitespace.
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            parameters[2].Value = Where;
            parameters[3].Value = "Park_InOutRedList";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;

            // AutoID is named as the key column for the paging procedure.
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_InOutRedList> result = new List<PELVOTO.Entity.Park_InOutRedList>();
            // Table 0 gives the page of rows and the first cell of table 1 gives the total count.
            // A null ds leaves the list empty and RecordCount unchanged.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    result = PELVOTO.Entity.Park_InOutRedList.GetList(ds.Tables[0]);
                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return result;
        }

        #endregion  BasicMethod
    }
}
