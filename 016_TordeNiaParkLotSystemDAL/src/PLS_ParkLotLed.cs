/*
 * Keeps the links between parking lots and LED displays in the PLS_ParkLotLed table, where each
 * row has an AutoID, a ParkLotNo and a LedNo. Rows can be checked, added, changed and removed by
 * AutoID, by lot, by LED, or by a lot and LED pair, all through the static DbHelperSQL helper with
 * typed parameters. Lists come from a data reader mapped by the entity's reader constructor, or
 * from the stored procedure Pageation. That procedure pages over either the table or the view
 * VW_PLS_ParkLotLed, and the entity's static GetList converts the first result table. The class
 * keeps no state between calls.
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
	/// 数据访问类:PLS_ParkLotLed
	/// </summary>
	public class PLS_ParkLotLed:IPLS_ParkLotLed
	{

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string parkLot)
		{
			// True when any LED row is linked to this lot, however many there are.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PLS_ParkLotLed");
            strSql.Append(" where ");
            strSql.Append(" ParkLotNo = @ParkLotNo");            

            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20)};
            parameters[0].Value = parkLot;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string ParkLotNo,string LedNo)
        {
            // True only when this exact lot and LED pair is already stored, which lets a caller
            // avoid inserting the same pair twice.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from PLS_ParkLotLed");
            strSql.Append(" where ");
            strSql.Append(" ParkLotNo = @ParkLotNo and LedNo=@LedNo ");

            SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
                     new SqlParameter("@LedNo", SqlDbType.VarChar,20)
            };
            parameters[0].Value = ParkLotNo;
            parameters[1].Value = LedNo;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed model)
		{
			// The INSERT and SELECT @@IDENTITY run in one batch, so the scalar returned is the
			// identity value produced in this session, normally the new AutoID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PLS_ParkLotLed(");
			strSql.Append("ParkLotNo,LedNo");
			strSql.Append(") values (");
			strSql.Append("@ParkLotNo,@LedNo");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@LedNo", SqlDbType.VarChar,20)};
			parameters[0].Value = model.ParkLotNo;
			parameters[1].Value = model.LedNo;

			object newId = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A null scalar becomes 0. Otherwise the identity value, which comes back as a numeric
			// type, is converted: for example 42 becomes the int 42.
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
		/// 更新一条数据
		/// </summary>
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed model)
		{
			// Locates the row by its AutoID, so both ParkLotNo and LedNo can be changed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PLS_ParkLotLed set ");
			strSql.Append(" ParkLotNo = @ParkLotNo , ");
			strSql.Append(" LedNo = @LedNo  ");
			strSql.Append(" where AutoID=@AutoID ");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@LedNo", SqlDbType.VarChar,20)};
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ParkLotNo;
			parameters[2].Value = model.LedNo;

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
        /// Sets the same LedNo on every row of this lot, so a lot with three rows ends up with
        /// three rows holding the same LED; returns true if at least one row changed.
        /// </summary>
        public bool Update(string parkLotNo, string ledNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update PLS_ParkLotLed set ");
            strSql.Append(" LedNo = @LedNo  ");
            strSql.Append(" where ParkLotNo=@ParkLotNo ");
            SqlParameter[] parameters = {

					new SqlParameter("@ParkLotNo", SqlDbType.VarChar,20),
					new SqlParameter("@LedNo", SqlDbType.VarChar,20)};

            parameters[0].Value = parkLotNo;
            parameters[1].Value = ledNo;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
		public bool Delete(int AutoID)
		{
			
			// Deletes the single row with this AutoID; returns false when no row has it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PLS_ParkLotLed ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
			parameters[0].Value = AutoID;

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
        /// LedNo comes first here, the reverse of Exists(ParkLotNo, LedNo), so callers must pass
        /// the arguments in this order.
        /// </summary>
        public bool Delete(string LedNo,string ParkLotNo)
        {

            StringBuilder strSql = new StringBuilder();

            // With both values present, only the matching pair is deleted.
            if (!string.IsNullOrWhiteSpace(LedNo) && !string.IsNullOrWhiteSpace(ParkLotNo))
            {
                strSql.Append("delete from PLS_ParkLotLed ");
                strSql.Append(" where LedNo=@LedNo and ParkLotNo=@ParkLotNo");
            }
            else
            {
                // A blank LedNo deletes every row of the lot. When both values are blank, this
                // branch also runs, with ParkLotNo set to the empty string.
                if (string.IsNullOrWhiteSpace(LedNo))
                {
                    strSql.Append("delete from PLS_ParkLotLed ");
                    strSql.Append(" where   ParkLotNo=@ParkLotNo");
                }
                else
                {
                    strSql.Append("delete from PLS_ParkLotLed ");
                    strSql.Append(" where LedNo=@LedNo "); 
                }
            }
           
            // Both parameters are always bound, even when the SQL uses only one; null becomes the
            // empty string so the parameter still carries a value.
            SqlParameter[] parameters = {
					new SqlParameter("@LedNo", SqlDbType.VarChar),
					new SqlParameter("@ParkLotNo", SqlDbType.VarChar)};
            parameters[0].Value = LedNo ?? string.Empty;
            parameters[1].Value = ParkLotNo ?? string.Empty;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
		public TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed GetModel(int AutoID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AutoID, ParkLotNo, LedNo  ");
			strSql.Append("  from PLS_ParkLotLed ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.Int,4)
			};
			parameters[0].Value = AutoID;

			// The using statement has no braces, so it covers only the following if; the reader is
			// disposed on both the entity return and the null return.
			using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			if(dr.Read())
			{
				return new TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed(dr);
			}
		    
			return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> GetList()
		{
			// Reads every row without ordering and maps each one through the reader constructor.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  * from  PLS_ParkLotLed ");
			IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> list = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed>();
			using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
			while (dr.Read())
			{
				list.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed(dr));

			}

			return list;
		}

        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> GetListByMapNo(string MapNo)
        {
            // Selects LED rows whose lot belongs to the given map in PLS_ParkLotInfo; a null MapNo
            // is sent as the empty string, so it matches only lots with an empty MapNo.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from PLS_ParkLotLed where ParkLotNo in ( select ParkLotNo from PLS_ParkLotInfo where MapNo=@MapNo) ");
            SqlParameter[] parameters = {
					new SqlParameter("@MapNo", SqlDbType.VarChar)};
            parameters[0].Value = MapNo ?? string.Empty;
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> list = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed>();
            using (IDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            while (dr.Read())
            {
                list.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed(dr));

            }
            return list;
        }
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.VW_PLS_ParkLotLed> GetListVW(int PageSize,int PageIndex,string Where,string OrderBy ,ref int RecordCount)
		{
			// Pages over the view VW_PLS_ParkLotLed with the Pageation procedure, using AutoID as
			// the key column and selecting all fields.
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            // The procedure needs a full WHERE clause. For example, "LedNo='L1'" becomes " where
            // LedNo='L1'", and a blank value becomes " where 2>1 ", which matches every row.
            if(!string.IsNullOrWhiteSpace(Where))
            {
                Where=" where "+Where;
            }
            else
            {
                Where=" where 2>1 ";
            }

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "VW_PLS_ParkLotLed";
            parameters[4].Value = "*";
            // OrderBy is passed unchanged as the text of the sort clause.
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds =DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
			IList<TordeNia.ParkLotSystem.Entity.VW_PLS_ParkLotLed> list = new List<VW_PLS_ParkLotLed>();
			
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The whole first table is converted at once by the view entity's static
                    // GetList, which replaces the empty list.
                    list = TordeNia.ParkLotSystem.Entity.VW_PLS_ParkLotLed.GetList(ds.Tables[0]);
                }
                // The total count is read from the first cell of the second result table; if the
                // DataSet is null, RecordCount keeps the caller's value and an empty list is
                // returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            }

			return list;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Works the same way as GetListVW but pages over the PLS_ParkLotLed table itself, so
            // it returns table entities rather than view entities.
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            // The same Where handling as in GetListVW: a caller's condition gets a " where "
            // prefix, and a blank one becomes " where 2>1 ".
            if (!string.IsNullOrWhiteSpace(Where))
            {
                Where = " where " + Where;
            }
            else
            {
                Where = " where 2>1 ";
            }

            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            parameters[3].Value = "PLS_ParkLotLed";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed> list = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed>();

            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = TordeNia.ParkLotSystem.Entity.PLS_ParkLotLed.GetList(ds.Tables[0]);
                }
                // RecordCount is taken from the second result table, as in GetListVW.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());

            }

            return list;
        }

		#endregion  BasicMethod
	}
}
