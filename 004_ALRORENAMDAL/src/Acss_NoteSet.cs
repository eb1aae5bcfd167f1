/*
 * Reads and writes rows of the Acss_NoteSet table through DbHelperMSSQL, in the same shape as the
 * other data-access classes here. Per-table stored procedures (_ADD, _Update, _Delete, _GetModel,
 * _GetList) handle single rows and full lists. The shared Pageation procedure handles filtered,
 * ordered pages. A row holds a controller number, a note type and message, a date range and daily
 * time window, seven weekday flags, a remark, creator and last-modifier stamps, and download time
 * and flag. Each call builds its own parameter array, so the class keeps no state between calls.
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
	/// 数据访问类:Acss_NoteSet
	/// </summary>
    public class Acss_NoteSet : IAcss_NoteSet
	{
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool  Exists()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Acss_NoteSet");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long  Add(ALROREN.AM.Entity.Acss_NoteSet model)
		{
			int result = 0;
			// All 24 parameters are matched to model properties purely by array index: @AutoID is
			// 0, @Monday is 10 through @Sunday at 16, and @DownloadFlag is 23. Inserting or
			// removing an entry shifts every later index in both the declaration and the
			// assignments. Sizes bound the text: ControllerNo up to 20 characters, Message 128,
			// Remark 50.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@NoteType", SqlDbType.SmallInt,2),
					new SqlParameter("@Message", SqlDbType.VarChar,128),
					new SqlParameter("@StDate", SqlDbType.DateTime),
					new SqlParameter("@EndDate", SqlDbType.DateTime),
					new SqlParameter("@IsAll", SqlDbType.Bit,1),
					new SqlParameter("@OnceADay", SqlDbType.Bit,1),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Monday", SqlDbType.Bit,1),
					new SqlParameter("@Tuesday", SqlDbType.Bit,1),
					new SqlParameter("@Wednesday", SqlDbType.Bit,1),
					new SqlParameter("@Thursday", SqlDbType.Bit,1),
					new SqlParameter("@Friday", SqlDbType.Bit,1),
					new SqlParameter("@Saturday", SqlDbType.Bit,1),
					new SqlParameter("@Sunday", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@DownloadTime", SqlDbType.DateTime),
					new SqlParameter("@DownloadFlag", SqlDbType.Bit,1)};
			// The key is BigInt and output-only; the _ADD procedure writes the new row's key into
			// it.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.NoteType;
			parameters[3].Value = model.Message;
			parameters[4].Value = model.StDate;
			parameters[5].Value = model.EndDate;
			parameters[6].Value = model.IsAll;
			parameters[7].Value = model.OnceADay;
			parameters[8].Value = model.StTime;
			parameters[9].Value = model.EndTime;
			// The seven weekday flags are sent as separate Bit parameters, one per day, in
			// Monday-to-Sunday order matching indices 10 to 16.
			parameters[10].Value = model.Monday;
			parameters[11].Value = model.Tuesday;
			parameters[12].Value = model.Wednesday;
			parameters[13].Value = model.Thursday;
			parameters[14].Value = model.Friday;
			parameters[15].Value = model.Saturday;
			parameters[16].Value = model.Sunday;
			parameters[17].Value = model.Remark;
			parameters[18].Value = model.COperID;
			parameters[19].Value = model.CDateTime;
			parameters[20].Value = model.LMOperID;
			parameters[21].Value = model.LMDateTime;
			parameters[22].Value = model.DownloadTime;
			parameters[23].Value = model.DownloadFlag;

			DbHelperMSSQL.RunProcedure("Acss_NoteSet_ADD",parameters,out result);
            // The output is read after the call, turned into text and parsed with Convert.ToInt32
            // before being widened to the method's long return type.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ALROREN.AM.Entity.Acss_NoteSet model)
		{
			int result = 0;
			// Same parameter list and order as Add, so a change to one list has to be repeated in
			// the other to keep indices aligned.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@NoteType", SqlDbType.SmallInt,2),
					new SqlParameter("@Message", SqlDbType.VarChar,128),
					new SqlParameter("@StDate", SqlDbType.DateTime),
					new SqlParameter("@EndDate", SqlDbType.DateTime),
					new SqlParameter("@IsAll", SqlDbType.Bit,1),
					new SqlParameter("@OnceADay", SqlDbType.Bit,1),
					new SqlParameter("@StTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@Monday", SqlDbType.Bit,1),
					new SqlParameter("@Tuesday", SqlDbType.Bit,1),
					new SqlParameter("@Wednesday", SqlDbType.Bit,1),
					new SqlParameter("@Thursday", SqlDbType.Bit,1),
					new SqlParameter("@Friday", SqlDbType.Bit,1),
					new SqlParameter("@Saturday", SqlDbType.Bit,1),
					new SqlParameter("@Sunday", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@DownloadTime", SqlDbType.DateTime),
					new SqlParameter("@DownloadFlag", SqlDbType.Bit,1)};
			// @AutoID is an input here, carrying the key of the row the model came from.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.NoteType;
			parameters[3].Value = model.Message;
			parameters[4].Value = model.StDate;
			parameters[5].Value = model.EndDate;
			parameters[6].Value = model.IsAll;
			parameters[7].Value = model.OnceADay;
			parameters[8].Value = model.StTime;
			parameters[9].Value = model.EndTime;
			parameters[10].Value = model.Monday;
			parameters[11].Value = model.Tuesday;
			parameters[12].Value = model.Wednesday;
			parameters[13].Value = model.Thursday;
			parameters[14].Value = model.Friday;
			parameters[15].Value = model.Saturday;
			parameters[16].Value = model.Sunday;
			parameters[17].Value = model.Remark;
			parameters[18].Value = model.COperID;
			parameters[19].Value = model.CDateTime;
			parameters[20].Value = model.LMOperID;
			parameters[21].Value = model.LMDateTime;
			parameters[22].Value = model.DownloadTime;
			parameters[23].Value = model.DownloadFlag;
			
			DbHelperMSSQL.RunProcedure("Acss_NoteSet_Update",parameters,out result);
			// True only when the count returned through result is positive; zero or a negative
			// value gives false.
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
			// The key is passed as BigInt, matching the long argument, so any long value can be
			// sent.
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Acss_NoteSet_Delete",parameters,out result) ;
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
		public ALROREN.AM.Entity.Acss_NoteSet GetModel(long AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = AutoID;

			IDataReader dr =DbHelperMSSQL.RunProcedure("Acss_NoteSet_GetModel",parameters) ;
			try
			{
			// Only the first returned row becomes an entity. With no row, null is returned, and
			// callers have to handle it.
			if (dr.Read())
			{
				return new ALROREN.AM.Entity.Acss_NoteSet(dr) ; 
			}

			return null ;
			} 
			finally
			{
				// The finally block disposes the reader whether an entity, null or an exception
				// leaves the try block.
				if (dr != null) dr.Dispose() ;
			}
		}
	    /// <summary>
		/// 获得数据列表
		/// </summary>        
		public IList<ALROREN.AM.Entity.Acss_NoteSet> GetList()
		{
			
			// No arguments are sent to _GetList. The using block disposes the reader even if
			// building an entity throws partway through.
			SqlParameter[] parameters = new SqlParameter[]{
													};
			IList<ALROREN.AM.Entity.Acss_NoteSet> list = new List<ALROREN.AM.Entity.Acss_NoteSet>();
			using (IDataReader dr = DbHelperMSSQL.RunProcedure("Acss_NoteSet_GetList", parameters))
			{
				while (dr.Read())
				{
					list.Add(new ALROREN.AM.Entity.Acss_NoteSet(dr));
				}
			}
			return list;
		}

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<ALROREN.AM.Entity.Acss_NoteSet> GetList( int PageSize, int PageIndex,string Where,string OrderBy, ref int RecordCount)
		{
            // A blank or missing filter is replaced by " where 2>1 ", a condition true for every
            // row. For example, Where = "  " yields a page drawn from the whole table. The default
            // includes the where keyword itself.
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
            // Table, select list and key column are fixed to Acss_NoteSet, "*" and "AutoID";
            // callers choose only page size, page number, filter and ordering.
            parameters[3].Value = "Acss_NoteSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<ALROREN.AM.Entity.Acss_NoteSet> Acss_NoteSetlist = new List<ALROREN.AM.Entity.Acss_NoteSet>();
			// The result set is expected to hold page rows in Tables[0] and the total count in
			// Tables[1].Rows[0][0]. If ds is null, an empty list comes back and RecordCount is
			// left as passed.
			if (ds != null)
			{
                if (ds.Tables[0] != null)
				{
                    Acss_NoteSetlist = ALROREN.AM.Entity.Acss_NoteSet.GetList(ds.Tables[0]);

				}
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
				
			}
			return Acss_NoteSetlist;
		}
	}
}
