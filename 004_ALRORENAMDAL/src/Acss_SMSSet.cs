/*
 * Reads and writes rows of the Acss_SMSSet table through DbHelperMSSQL. A row carries a control
 * ID, user number, message text, send time, send flag and workstation number, keyed by a BigInt
 * AutoID. Per-table stored procedures handle add, update, delete, single fetch and full listing,
 * while the shared Pageation procedure returns filtered pages plus a total count. Each method
 * builds its parameters fresh and maps results into Acss_SMSSet entities, so calls share no state.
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
	/// 数据访问类:Acss_SMSSet
	/// </summary>
    public class Acss_SMSSet : IAcss_SMSSet
	{
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool  Exists()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Acss_SMSSet");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long  Add(ALROREN.AM.Entity.Acss_SMSSet model)
		{
			int result = 0;
			// Parameters are matched to model fields only by position: 0 @AutoID, 1 @ControlID, 2
			// @UserNo, 3 @Message, 4 @SendTime, 5 @SendFlag, 6 @WorkStationNo. Limits follow the
			// declared sizes: UserNo 10 characters, Message 128, WorkStationNo 20.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ControlID", SqlDbType.SmallInt,2),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@Message", SqlDbType.VarChar,128),
					new SqlParameter("@SendTime", SqlDbType.DateTime),
					new SqlParameter("@SendFlag", SqlDbType.Bit,1),
                    new SqlParameter("@WorkStationNo", SqlDbType.VarChar, 20)};
			// Output-only key slot that the _ADD procedure fills with the new row's AutoID.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.ControlID;
			parameters[2].Value = model.UserNo;
			parameters[3].Value = model.Message;
			parameters[4].Value = model.SendTime;
			parameters[5].Value = model.SendFlag;
            parameters[6].Value = model.WorkStationNo;

            DbHelperMSSQL.RunProcedure("Acss_SMSSet_ADD", parameters, out result);
            // Read only after the procedure has run; the value is parsed from text and returned as
            // a long.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_SMSSet model)
		{
			int result = 0;
			// Same seven parameters in the same order as Add, so both lists must change together.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ControlID", SqlDbType.SmallInt,2),
					new SqlParameter("@UserNo", SqlDbType.VarChar,10),
					new SqlParameter("@Message", SqlDbType.VarChar,128),
					new SqlParameter("@SendTime", SqlDbType.DateTime),
					new SqlParameter("@SendFlag", SqlDbType.Bit,1),
                    new SqlParameter("@WorkStationNo", SqlDbType.VarChar, 20)};
			// Sends the model's existing key as an input value.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControlID;
			parameters[2].Value = model.UserNo;
			parameters[3].Value = model.Message;
			parameters[4].Value = model.SendTime;
			parameters[5].Value = model.SendFlag;
            parameters[6].Value = model.WorkStationNo;
			
			DbHelperMSSQL.RunProcedure("Acss_SMSSet_Update",parameters,out result);
			// The bool reflects only the count handed back through result: positive means true,
			// anything else false.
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
		public bool Delete(long AutoID)
		{
			int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Acss_SMSSet_Delete",parameters,out result) ;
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
		public ALROREN.AM.Entity.Acss_SMSSet GetModel(long AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

			IDataReader dr =DbHelperMSSQL.RunProcedure("Acss_SMSSet_GetModel",parameters) ;
			try
			{
			// Takes the first returned row only; if there is none, the method returns null.
			if (dr.Read())
			{
				return new ALROREN.AM.Entity.Acss_SMSSet(dr) ; 
			}

			return null ;
			} 
			finally
			{
				// Disposes the reader on every exit from the try block, including the null return.
				if (dr != null) dr.Dispose() ;
			}
		}
	    /// <summary>
		/// 获得数据列表
		/// </summary>        
		public IList<ALROREN.AM.Entity.Acss_SMSSet> GetList()
		{
			
			// Called without arguments; each returned row is turned into an entity until the
			// reader is exhausted.
			SqlParameter[] parameters = new SqlParameter[]{
													};
			IList<ALROREN.AM.Entity.Acss_SMSSet> list = new List<ALROREN.AM.Entity.Acss_SMSSet>();
			using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_SMSSet_GetList", parameters))
			{
				while (dr.Read())
				{
					list.Add(new ALROREN.AM.Entity.Acss_SMSSet(dr));
				}
			}
			return list;
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_SMSSet> GetList( int PageSize, int PageIndex,string Where,string OrderBy, ref int RecordCount)
		{
            // A null or whitespace filter becomes " where 2>1 ", which matches every row. The
            // default carries its own where keyword.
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
            parameters[3].Value = "Acss_SMSSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_SMSSet> Acss_SMSSetlist = new List<ALROREN.AM.Entity.Acss_SMSSet>();
			// Page rows come from Tables[0] and the total count from the single cell of Tables[1].
			// With a null ds, the list is empty and RecordCount keeps its incoming value.
			if (ds != null)
			{
                if (ds.Tables[0] != null)
				{
                    Acss_SMSSetlist = ALROREN.AM.Entity.Acss_SMSSet.GetList(ds.Tables[0]);

				}
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
				
			}
			return Acss_SMSSetlist;
		}
	}
}
