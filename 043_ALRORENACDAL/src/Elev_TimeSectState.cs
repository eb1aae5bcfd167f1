/*
 * Moves Elev_TimeSectState rows between the database and the Elev_TimeSectState entity, using
 * DbHelperMSSQL stored procedures plus one inline count query. Each row carries a ControllerNo, a
 * WeekNo and six numbered slots. Each slot has a start and end DateTime, a State string, a Status
 * number and a longer State2n string, and audit fields for the creator and last modifier follow.
 * Add and Update send every field and read back either the new AutoID or the reported record
 * count. Single, full and paged reads rebuild entities from reader rows or DataSet tables, and no
 * state is kept between calls.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using ALROREN.AC.Entity;
using ALROREN.AC.Interface;

namespace ALROREN.AC.DAL
{
    /// <summary>
    /// 限制数据访问类:Elev_TimeSectState
    /// </summary>
    public class Elev_TimeSectState : IElev_TimeSectState
    {
        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <returns></returns>
		public bool Exists()
		{
			// The count query filters on AutoID only, bound through a parameter rather than
			// concatenated into the text.
			var strSql = new StringBuilder();
			strSql.Append("select count(1) from Elev_TimeSectState");
			strSql.Append(" where AutoID=@AutoID ");
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = 0;

			return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
		}

	
	   
        /// <summary>
        /// 增加一条数据
        /// </summary>
		public int Add(ALROREN.AC.Entity.Elev_TimeSectState model)
		{
			int recordcounts = 0;
            // Parameters are declared in blocks: the six Start/End/State triples, then the audit
            // fields, then the six Status values, then the six State2n strings. The value
            // assignments below follow exactly this index order.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@State1", SqlDbType.VarChar,255),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@State2", SqlDbType.VarChar,255),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@State3", SqlDbType.VarChar,255),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@State4", SqlDbType.VarChar,255),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@State5", SqlDbType.VarChar,255),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@State6", SqlDbType.VarChar,255),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@Status1", SqlDbType.SmallInt,2),
					new SqlParameter("@Status2", SqlDbType.SmallInt,2),
					new SqlParameter("@Status3", SqlDbType.SmallInt,2),
					new SqlParameter("@Status4", SqlDbType.SmallInt,2),
					new SqlParameter("@Status5", SqlDbType.SmallInt,2),
					new SqlParameter("@Status6", SqlDbType.SmallInt,2),
					new SqlParameter("@State21", SqlDbType.VarChar,512),
					new SqlParameter("@State22", SqlDbType.VarChar,512),
					new SqlParameter("@State23", SqlDbType.VarChar,512),
					new SqlParameter("@State24", SqlDbType.VarChar,512),
					new SqlParameter("@State25", SqlDbType.VarChar,512),
					new SqlParameter("@State26", SqlDbType.VarChar,512)};
			// AutoID is left without a value and marked as output, so the procedure supplies the
			// key and writes it back into this parameter.
			parameters[0].Direction = ParameterDirection.Output;
			// Each index must stay paired with the parameter declared at the same position.
			// Inserting a field into the array without shifting every later index would send
			// values under the wrong names.
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.WeekNo;
			// In slot n, Start n and End n are DateTime values, while State n is capped at 255
			// characters and State2n at 512.
			parameters[3].Value = model.Start1;
			parameters[4].Value = model.End1;
			parameters[5].Value = model.State1;
			parameters[6].Value = model.Start2;
			parameters[7].Value = model.End2;
			parameters[8].Value = model.State2;
			parameters[9].Value = model.Start3;
			parameters[10].Value = model.End3;
			parameters[11].Value = model.State3;
			parameters[12].Value = model.Start4;
			parameters[13].Value = model.End4;
			parameters[14].Value = model.State4;
			parameters[15].Value = model.Start5;
			parameters[16].Value = model.End5;
			parameters[17].Value = model.State5;
			parameters[18].Value = model.Start6;
			parameters[19].Value = model.End6;
			parameters[20].Value = model.State6;
			parameters[21].Value = model.COperID;
			parameters[22].Value = model.CDateTime;
			parameters[23].Value = model.LMOperID;
			parameters[24].Value = model.LMDateTime;
			// The six Status values are sent as SmallInt, so each must fit in -32768..32767.
			parameters[25].Value = model.Status1;
			parameters[26].Value = model.Status2;
			parameters[27].Value = model.Status3;
			parameters[28].Value = model.Status4;
			parameters[29].Value = model.Status5;
			parameters[30].Value = model.Status6;
			parameters[31].Value = model.State21;
			parameters[32].Value = model.State22;
			parameters[33].Value = model.State23;
			parameters[34].Value = model.State24;
			parameters[35].Value = model.State25;
			parameters[36].Value = model.State26;

			DbHelperMSSQL.RunProcedure("Elev_TimeSectState_ADD", parameters, ref recordcounts);
            // Returns the key the procedure wrote into the output parameter. As a SmallInt it lies
            // within -32768..32767, and a DBNull output would reach Convert.ToInt32 as an empty
            // string and throw a FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());

		} 
		
		
	    /// <summary>
        /// 更新set一条数据
        /// </summary>
		public bool Update(ALROREN.AC.Entity.Elev_TimeSectState model)
		{
			int recordcounts = 0;
            // This array is declared in a different order from Add's, with AutoID first and the
            // start, end and state fields of slots 1 and 2 at the end. The assignments below
            // follow this array's own order, not Add's, so any edit must be checked against these
            // declarations.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@State2", SqlDbType.VarChar,255),
					new SqlParameter("@State22", SqlDbType.VarChar,512),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@State3", SqlDbType.VarChar,255),
					new SqlParameter("@State23", SqlDbType.VarChar,512),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@State4", SqlDbType.VarChar,255),
					new SqlParameter("@State24", SqlDbType.VarChar,512),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@State5", SqlDbType.VarChar,255),
					new SqlParameter("@State25", SqlDbType.VarChar,512),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@State6", SqlDbType.VarChar,255),
					new SqlParameter("@State26", SqlDbType.VarChar,512),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@Status1", SqlDbType.SmallInt,2),
					new SqlParameter("@Status2", SqlDbType.SmallInt,2),
					new SqlParameter("@Status3", SqlDbType.SmallInt,2),
					new SqlParameter("@Status4", SqlDbType.SmallInt,2),
					new SqlParameter("@Status5", SqlDbType.SmallInt,2),
					new SqlParameter("@Status6", SqlDbType.SmallInt,2),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@State1", SqlDbType.VarChar,255),
					new SqlParameter("@State21", SqlDbType.VarChar,512),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime)};
			// AutoID is an input value here, sent as SmallInt as in every other method that uses
			// it.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.State2;
			parameters[2].Value = model.State22;
			parameters[3].Value = model.Start3;
			parameters[4].Value = model.End3;
			parameters[5].Value = model.State3;
			parameters[6].Value = model.State23;
			parameters[7].Value = model.Start4;
			parameters[8].Value = model.End4;
			parameters[9].Value = model.State4;
			parameters[10].Value = model.State24;
			parameters[11].Value = model.ControllerNo;
			parameters[12].Value = model.Start5;
			parameters[13].Value = model.End5;
			parameters[14].Value = model.State5;
			parameters[15].Value = model.State25;
			parameters[16].Value = model.Start6;
			parameters[17].Value = model.End6;
			parameters[18].Value = model.State6;
			parameters[19].Value = model.State26;
			parameters[20].Value = model.COperID;
			parameters[21].Value = model.CDateTime;
			parameters[22].Value = model.WeekNo;
			parameters[23].Value = model.LMOperID;
			parameters[24].Value = model.LMDateTime;
			parameters[25].Value = model.Status1;
			parameters[26].Value = model.Status2;
			parameters[27].Value = model.Status3;
			parameters[28].Value = model.Status4;
			parameters[29].Value = model.Status5;
			parameters[30].Value = model.Status6;
			parameters[31].Value = model.Start1;
			parameters[32].Value = model.End1;
			parameters[33].Value = model.State1;
			parameters[34].Value = model.State21;
			parameters[35].Value = model.Start2;
			parameters[36].Value = model.End2;

			// True only when RunProcedure writes a positive count into recordcounts; a count of
			// zero gives false.
			DbHelperMSSQL.RunProcedure("Elev_TimeSectState_Update",parameters,ref recordcounts);
            if (recordcounts > 0)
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
			int recordcounts = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2)			};
			// The int argument is sent as SmallInt, so only values from -32768 to 32767 fit the
			// parameter type; 40000, for example, does not.
			parameters[0].Value = AutoID;

			DbHelperMSSQL.RunProcedure("Elev_TimeSectState_Delete",parameters,ref recordcounts);
            if (recordcounts > 0)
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
        public ALROREN.AC.Entity.Elev_TimeSectState GetModel(int AutoID)
		{
			
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = AutoID;

			// The using block disposes the reader whichever branch returns. Only the first row is
			// read, and no row yields null, so callers must check for null.
			using (IDataReader dataReader=DbHelperMSSQL.RunProcedure("Elev_TimeSectState_GetModel",parameters)) {
                if (dataReader.Read())
                {
 					return new ALROREN.AC.Entity.Elev_TimeSectState(dataReader);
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
		public IList<ALROREN.AC.Entity.Elev_TimeSectState> GetList()
        {
			// No parameters are sent. Every returned row becomes one entity, in the order the
			// reader delivers them, and an empty result gives an empty list, never null.
			SqlParameter[] parameters = new SqlParameter[]{};
            var list=new List<ALROREN.AC.Entity.Elev_TimeSectState>();
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Elev_TimeSectState_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new ALROREN.AC.Entity.Elev_TimeSectState(dataReader));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public IList<ALROREN.AC.Entity.Elev_TimeSectState> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank Where becomes an always-true where clause, so the paging procedure selects
            // every row. Any other text is passed unchanged and needs its own where keyword.
            if (string.IsNullOrWhiteSpace(Where)) {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000)	,
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)	};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table name, selected columns and the AutoID key column are fixed; only the
            // condition, order and page values come from the caller.
            parameters[3].Value = "Elev_TimeSectState";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            // This is the same Pageation procedure Elev_GrantM calls, with the same seven
            // parameters, and the DataSet it fills is named "ds".
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<ALROREN.AC.Entity.Elev_TimeSectState> list=new List<ALROREN.AC.Entity.Elev_TimeSectState>();
            // Without a DataSet, the result is an empty list and RecordCount keeps its incoming
            // value.
            if (ds!=null) {
                if (ds.Tables[0] != null) {
                    list = ALROREN.AC.Entity.Elev_TimeSectState.GetList(ds.Tables[0]);
                }
                // The total comes from the first cell of the second table. With a total of 23 and
                // PageSize 10, for example, the caller can show three pages.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }
	}
}
