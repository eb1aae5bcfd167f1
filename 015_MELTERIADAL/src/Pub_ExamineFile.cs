/*
 * Keeps Pub_ExamineFile rows, each pairing an AudioNo with a file name, a path and an info text,
 * under an integer AutoID. The AutoID comes back from the database on insert. Add, Update, Delete,
 * GetModel and the plain list call stored procedures named after the table. Exists uses an inline
 * count query, and the paged list uses the shared Pageation procedure. Parameter arrays are built
 * per call and filled by index, and rows are mapped to entities by the entity's reader constructor
 * or its static GetList.
 */
using MELTERIA.Entity;
using MELTERIA.Interface;
using TordeNia.CardSystem.Function;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Pub_ExamineFile
    /// <summary>

	public class Pub_ExamineFile:IPub_ExamineFile
	{
		/// <summary>
		/// No fields; calls share nothing.
		/// </summary>
		public Pub_ExamineFile()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AutoID)
		{
			// Counts rows matching the AutoID, which is passed as an Int parameter, and returns
			// DbHelperMSSQL.Exists's answer.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Pub_ExamineFile");
            strSql.Append(" where ");
            strSql.Append(" AutoID = @AutoID  ");
            SqlParameter[] parameters =
            {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;
            return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_ExamineFile model)
        {
            int result = 0;
            SqlParameter[] parameters =
            {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,20),
					new SqlParameter("@FileName", SqlDbType.NVarChar,64),
					new SqlParameter("@FilePath", SqlDbType.NVarChar,64),
					new SqlParameter("@FileInfo", SqlDbType.NVarChar,64)};
            // AutoID is an output parameter and gets no value here. Pub_ExamineFile_ADD fills it,
            // and Add returns it.
            parameters[0].Direction = ParameterDirection.Output;

            parameters[1].Value = model.AudioNo;
            // The three file fields are NVarChar(64), while AudioNo is VarChar(20).
            parameters[2].Value = model.FileName;
            parameters[3].Value = model.FilePath;
            parameters[4].Value = model.FileInfo;
            DbHelperMSSQL.RunProcedure("Pub_ExamineFile_ADD", parameters, out result);
            // The new AutoID is converted to int through its string form; the out result is not
            // read.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Pub_ExamineFile model)
        {
            int result = 0;
            SqlParameter[] parameters =
            {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@AudioNo", SqlDbType.VarChar,20),
					new SqlParameter("@FileName", SqlDbType.NVarChar,64),
					new SqlParameter("@FilePath", SqlDbType.NVarChar,64),
					new SqlParameter("@FileInfo", SqlDbType.NVarChar,64)};
            // In Update, AutoID is an input and selects which row the other four values replace.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.AudioNo;
            parameters[2].Value = model.FileName;
            parameters[3].Value = model.FilePath;
            parameters[4].Value = model.FileInfo;
            DbHelperMSSQL.RunProcedure("Pub_ExamineFile_Update", parameters, out result);
            // Update returns true only when the out result from RunProcedure is greater than zero.
            if (result > 0)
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
		public bool Delete(int AutoID)
		{
			int result=0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
			// Delete returns true only when the out result is above zero; zero or less gives
			// false.
			parameters[0].Value = AutoID;
			DbHelperMSSQL.RunProcedure("Pub_ExamineFile_Delete",parameters,out result);
			if (result>0)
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
		public MELTERIA.Entity.Pub_ExamineFile GetModel(int AutoID)
        {

            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)			};
            parameters[0].Value = AutoID;

            // The reader is disposed on exit from the block. Only the first row is read, and null
            // means no row has this AutoID.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_ExamineFile_GetModel", parameters))
            {
                if (dataReader.Read())
                {
                    return new MELTERIA.Entity.Pub_ExamineFile(dataReader);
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
		public IList<MELTERIA.Entity.Pub_ExamineFile> GetList()
        {
            SqlParameter[] parameters =
            {

            };
            IList<MELTERIA.Entity.Pub_ExamineFile> list = new List<MELTERIA.Entity.Pub_ExamineFile>();

            // The procedure takes no arguments. Each row adds one entity, and no rows leave the
            // list empty rather than null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Pub_ExamineFile_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new MELTERIA.Entity.Pub_ExamineFile(dataReader));

                }

            }
            return list;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Pub_ExamineFile> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                // A blank filter becomes an always-true clause, so Pageation always receives a
                // clause that begins with where.
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters =
            {
                    new SqlParameter("@PageSize",SqlDbType.Int,4),
                    new SqlParameter("@PageIndex",SqlDbType.Int,4),
                    new SqlParameter("@Condition",SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                     new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                     new SqlParameter("@TableID",SqlDbType.VarChar,8000),
            };
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // The table name, all columns and AutoID as key column are fixed here. The caller
            // supplies only paging, the filter and the order.
            parameters[3].Value = "Pub_ExamineFile";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            IList<MELTERIA.Entity.Pub_ExamineFile> list = new List<MELTERIA.Entity.Pub_ExamineFile>();
            // Table 0 carries the page rows and table 1 the total count. If no DataSet returns,
            // the list stays empty and RecordCount keeps the caller's value.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                    list = MELTERIA.Entity.Pub_ExamineFile.GetList(ds.Tables[0]);
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

		#endregion

	}
} 
