/*
 * Stages imported uptown-structure rows in the Pub_UptownStructImport table and moves them on to
 * the structure table. Add uses a stored procedure with an output key, while Update, Delete and
 * the reads build SQL text run through DbHelperMSSQL. SaveImportListToUptownStructure hands the
 * staged rows to Pub_SaveImportListToUptownStruct in one transaction and reduces the outcome to a
 * status code. Reads fill each entity with SetFieldsValue from a DataRow.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using MELTERIA.Interface;
using MELTERIA.Entity;

namespace MELTERIA.DAL
{
	/// <summary>
	/// 数据访问类:Pub_UptownStructImport
	/// </summary>
	public class Pub_UptownStructImport:IPub_UptownStructImport
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(MELTERIA.Entity.Pub_UptownStructImport model)
		{
			int result = 0;
			// Parameters take their values in their initializers, so the field-to-parameter
			// mapping is read in one place. @AutoId is BigInt and output-only.
			SqlParameter[] parameters = {
                    new SqlParameter("@AutoId",SqlDbType.BigInt,8){Direction =ParameterDirection.Output},
                    new SqlParameter("@FullName",SqlDbType.VarChar,64){Value = model.FullName},
                    new SqlParameter("@code",SqlDbType.VarChar,64){Value = model.Code},
                    new SqlParameter("@codePath",SqlDbType.VarChar,500){Value = model.CodePath},
                    new SqlParameter("@CID",SqlDbType.Int){Value = model.CID},
                    new SqlParameter("@PID",SqlDbType.Int){Value = model.PID},
                    new SqlParameter("@PCode",SqlDbType.VarChar,64){Value = model.PCode},
                    new SqlParameter("@PIDS",SqlDbType.VarChar,256){Value = model.PIDS},
                    new SqlParameter("@ModuleID",SqlDbType.SmallInt){Value = model.ModuleID},
                    new SqlParameter("@Remark",SqlDbType.VarChar,50){Value = model.Remark},
                    new SqlParameter("@ObjectID",SqlDbType.Int){Value = model.ObjectID},
                    new SqlParameter("@sysAutoID",SqlDbType.Int){Value = model.sysAutoId}
            };
			DbHelperMSSQL.RunProcedure("Pub_UptownStructImport_ADD", parameters, out result);
            // Convert.ToInt32 narrows the BigInt key, so a key beyond the int range would overflow
            // here.
            return Convert.ToInt32(parameters[0].Value);
		}

        /// <summary>
        /// 将导入临时表中的数据移到小区结构表
        /// </summary>
        /// <returns></returns>
        public int SaveImportListToUptownStruct()
        {
            try
            {
                // The whole move runs as one procedure inside ExecuteSqlTran's transaction.
                string sql = " execute Pub_SaveImportListToUptownStruct ";
                DbHelperMSSQL.ExecuteSqlTran(new List<string> { sql });
                return 0; //表示 操作成功
            }
            catch (Exception)
            {
                // Every exception maps to 1 and its detail is dropped, so callers see only 0 for
                // success and 1 for failure.
                return 1; //表示 操作失败
            }
            
        }
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Pub_UptownStructImport model)
		{
			//更新语句
            DataTable dt = DbHelperMSSQL.Query("select * from Pub_UptownStructImport where 1<>1").Tables[0];
            List<SqlParameter> parameters;
            // The query above uses "where 1<>1", so it returns no rows but still carries the
            // table's column schema. GetUpdateCommandText builds the UPDATE text and its
            // parameters from those columns, keyed on autoid.
            StringBuilder updateSql = model.GetUpdateCommandText(dt,false,"autoid",out parameters);
			// The Hashtable pairs the SQL text with its parameter array for the transactional run.
			DbHelperMSSQL.ExecuteSqlTran(new Hashtable()
			{
				{updateSql.ToString(),parameters.ToArray()},
			});
			// true is returned whenever ExecuteSqlTran returns, whatever number of rows changed.
			return true;
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoId)
        {
            string sql = string.Format("delete from Pub_UptownStructImport where autoId = {0}", AutoId);
            // The key is formatted into the SQL text as a number. The result is true when
            // ExecuteSqlTran's return value is above zero.
            return DbHelperMSSQL.ExecuteSqlTran(new List<string> { sql }) > 0;
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public MELTERIA.Entity.Pub_UptownStructImport GetModel(long AutoId)
		{

            string sql = string.Format("select * from Pub_UptownStructImport where autoId = {0}", AutoId);
			DataSet ds =DbHelperMSSQL.Query(sql);
            // A missing DataSet, missing table or empty table all give null.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return null;
            MELTERIA.Entity.Pub_UptownStructImport model = new MELTERIA.Entity.Pub_UptownStructImport();
            model.SetFieldsValue(ds.Tables[0].Rows[0]);
			return model;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<MELTERIA.Entity.Pub_UptownStructImport> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			if (string.IsNullOrWhiteSpace(Where))
			{
				// Same always-true default as the other paged lists, so Pageation always gets a
				// where clause.
				Where = " where 2>1 ";
			}
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable",  SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField",  SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy",  SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID",  SqlDbType.VarChar, 8000)			};
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			parameters[3].Value = "Pub_UptownStructImport";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "AutoID";

			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

			IList<MELTERIA.Entity.Pub_UptownStructImport> list = new List<MELTERIA.Entity.Pub_UptownStructImport>();
			if (ds != null)
			{
				// Unlike the door-set list, each row is mapped here through SetFieldsValue rather
				// than a static converter.
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					MELTERIA.Entity.Pub_UptownStructImport model = new MELTERIA.Entity.Pub_UptownStructImport();
                    model.SetFieldsValue(dr);
                    list.Add(model);
				}
				// The total count comes from the second result table. RecordCount is left
				// unchanged when ds is null.
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return list;
		}
		
		   /// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<MELTERIA.Entity.Pub_UptownStructImport> GetList()
		{
            List<MELTERIA.Entity.Pub_UptownStructImport> list = new List<MELTERIA.Entity.Pub_UptownStructImport>();
            string sql = "select * from Pub_UptownStructImport ";
			DataSet ds =DbHelperMSSQL.Query(sql);
            // With no data, the method returns the empty list it created, never null.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) return list;
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				MELTERIA.Entity.Pub_UptownStructImport model = new MELTERIA.Entity.Pub_UptownStructImport();
                model.SetFieldsValue(dr);
                list.Add(model);
			}
			return list;
		}
	}
}
