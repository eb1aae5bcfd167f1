/*
 * Reads and writes rows of the Acss_LineSetD table through DbHelperMSSQL. Most calls go to stored
 * procedures named after the table plus an action suffix (_ADD, _Update, _Delete, _GetModel,
 * _GetList). Paging goes through the shared Pageation procedure. Each method builds a fresh
 * SqlParameter array, copies entity properties into it by position, runs the call, and returns a
 * key, a bool, or entities built by the Acss_LineSetD entity from a reader or DataTable. The class
 * holds no fields, so calls share no state and may come in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
using ALROREN.AM.Interface;
using ALROREN.AM.Entity;
namespace ALROREN.AM.DAL
{
	/// <summary>
	/// 数据访问类:Acss_LineSetD
	/// </summary>
	public class Acss_LineSetD:IAcss_LineSetD
	{
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool  Exists()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Acss_LineSetD");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(ALROREN.AM.Entity.Acss_LineSetD model)
		{
			int result = 0;
			// Each array position is tied to the assignments below: index 0 is @AutoID, index 1 is
			// @LineID, and so on. Adding a parameter means renumbering every later index. The
			// SmallInt columns take only -32768 to 32767, and DoorNo as TinyInt takes only 0 to
			// 255.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@LineID", SqlDbType.SmallInt,2),
					new SqlParameter("@SeqNo", SqlDbType.SmallInt,2),
					new SqlParameter("@DelayMins", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// @AutoID is output-only and gets no value here; the _ADD procedure fills it with the
			// new row's key.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.LineID;
			parameters[2].Value = model.SeqNo;
			parameters[3].Value = model.DelayMins;
			parameters[4].Value = model.ControllerNo;
			parameters[5].Value = model.DoorNo;
			parameters[6].Value = model.COperID;
			parameters[7].Value = model.CDateTime;
			parameters[8].Value = model.LMOperID;
			parameters[9].Value = model.LMDateTime;

            DbHelperMSSQL.RunProcedure("Acss_LineSetD_ADD", parameters, out result);
            // The output value can be read only after RunProcedure returns; it is turned into text
            // and parsed to give the returned key.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_LineSetD model)
		{
			int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@LineID", SqlDbType.SmallInt,2),
					new SqlParameter("@SeqNo", SqlDbType.SmallInt,2),
					new SqlParameter("@DelayMins", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// Here @AutoID is an input carrying the model's existing key, while Add uses it as an
			// output.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.LineID;
			parameters[2].Value = model.SeqNo;
			parameters[3].Value = model.DelayMins;
			parameters[4].Value = model.ControllerNo;
			parameters[5].Value = model.DoorNo;
			parameters[6].Value = model.COperID;
			parameters[7].Value = model.CDateTime;
			parameters[8].Value = model.LMOperID;
			parameters[9].Value = model.LMDateTime;
			
			DbHelperMSSQL.RunProcedure("Acss_LineSetD_Update",parameters,out result);
			// The outcome depends only on the count handed back through result: any positive value
			// gives true, and zero or a negative value gives false.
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
			int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Acss_LineSetD_Delete",parameters,out result) ;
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
		/// 得到一个对象实体
		/// </summary>
		public ALROREN.AM.Entity.Acss_LineSetD GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = AutoID;

			IDataReader dr =DbHelperMSSQL.RunProcedure("Acss_LineSetD_GetModel",parameters) ;
			try
			{
			// Only the first row is read. With no row, the method returns null, so callers must
			// check for null.
			if (dr.Read())
			{
				return new ALROREN.AM.Entity.Acss_LineSetD(dr) ; 
			}

			return null ;
			} 
			finally
			{
				// Runs on the entity path, the null path, and when the entity constructor throws,
				// so the reader is always disposed.
				if (dr != null) dr.Dispose() ;
			}
		}
	    /// <summary>
		/// 获得数据列表
		/// </summary>        
		public IList<ALROREN.AM.Entity.Acss_LineSetD> GetList()
		{
			
			// The array is empty because _GetList is called with no arguments; each row it returns
			// becomes one entity.
			SqlParameter[] parameters = new SqlParameter[]{
													};
			IList<ALROREN.AM.Entity.Acss_LineSetD> list = new List<ALROREN.AM.Entity.Acss_LineSetD>();
			using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_LineSetD_GetList", parameters))
			{
				while (dr.Read())
				{
					list.Add(new ALROREN.AM.Entity.Acss_LineSetD(dr));
				}
			}
			return list;
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<ALROREN.AM.Entity.Acss_LineSetD> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A null, empty or blank filter becomes " where 2>1 ", which is true for every row, so
            // the page covers the whole table. This default carries its own where keyword.
            if (String.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField",SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy",SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID",SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "Acss_LineSetD";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_LineSetD> Acss_LineSetDlist = new List<ALROREN.AM.Entity.Acss_LineSetD>();
            // Tables[0] holds the page rows and Tables[1] a single cell with the total count. If
            // ds is null, the list stays empty and RecordCount keeps the value the caller passed
            // in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    Acss_LineSetDlist = ALROREN.AM.Entity.Acss_LineSetD.GetList(ds.Tables[0]);

                }
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            }
            return Acss_LineSetDlist;
        }
	}
}
