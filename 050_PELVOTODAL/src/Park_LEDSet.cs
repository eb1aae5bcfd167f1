/*
 * Stores and reads LED display settings rows in the Park_LEDSet table of SQL Server through the
 * shared DbHelperMSSQL helper, as the IPark_LEDSet implementation. Writes, deletes and single-row
 * reads go through named stored procedures whose parameter lists are built here by position. The
 * existence check sends a parameterized count query directly. Reads turn each data row into an
 * entity, either through the entity's reader constructor or through its static GetList over a
 * DataTable. The two paged reads share one generic paging procedure and differ only in the table
 * or view name and the entity type. Each call builds its own parameters and goes through the
 * helper, so nothing is kept between calls.
 */
namespace PELVOTO.DAL
{
	using System;
	using System.Text;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using TordeNia.CardSystem.Function;
	using PELVOTO.Common;
	using PELVOTO.Entity;
	using PELVOTO.Interface;
	
	/// <summary>
	/// Holds no fields; every method builds its own parameter array, so instances carry no state
	/// and methods may be called in any order.
	/// </summary>
	public class Park_LEDSet : IPark_LEDSet
	{
		/// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string LEDNo)
        {
            // The key travels as a parameter rather than being joined into the SQL text, so any
            // characters in LEDNo are compared literally; the query counts matching rows and
            // DbHelperMSSQL.Exists turns that into the returned bool.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from Park_LEDSet");
            strSql.Append(" where ");
            strSql.Append(" LEDNo = @LEDNo  ");
            // The size of 20 matches every other LEDNo parameter in this class; with an explicit
            // size, SqlParameter sends at most 20 characters, so keys that differ only after the
            // 20th character are treated as the same key here.
            SqlParameter[] parameters = {
					new SqlParameter("@LEDNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = LEDNo;

            return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
        }


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Entity.Park_LEDSet model)
		{
			// The procedure's out value lands here but Add never reads it, so the outcome rests
			// only on whether the call throws.
			int result = 0;
			// Each parameter's position in this array is the index used by the assignments below,
			// so adding or removing an entry shifts every later index and both lists must change
			// together; the names must also match the procedure's own parameter names, since
			// stored procedure parameters are bound by name.
			SqlParameter[] parameters = {
					new SqlParameter("@LEDNo", SqlDbType.VarChar,20),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@ControlAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDUsage", SqlDbType.SmallInt,2),
					new SqlParameter("@Baudrate", SqlDbType.SmallInt,2),
					new SqlParameter("@FixedInfo", SqlDbType.VarChar,50),
					new SqlParameter("@LEDLen", SqlDbType.SmallInt,2),
					new SqlParameter("@FstFrontStatic", SqlDbType.VarChar,50),
					new SqlParameter("@FstFrontDynamic", SqlDbType.VarChar,50),
					new SqlParameter("@FstBackStatic", SqlDbType.VarChar,50),
					new SqlParameter("@FstBackDynamic", SqlDbType.VarChar,50),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@LstFrontStatic", SqlDbType.VarChar,50),
					new SqlParameter("@LstFrontDynamic", SqlDbType.VarChar,50),
					new SqlParameter("@LstBackStatic", SqlDbType.VarChar,50),
					new SqlParameter("@LstBackDynamic", SqlDbType.VarChar,50),
					new SqlParameter("@DisplayType", SqlDbType.SmallInt,2),
					new SqlParameter("@DelaySecond", SqlDbType.SmallInt,2),
					new SqlParameter("@ShiftRate", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LEDName", SqlDbType.VarChar,30),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AreaNoList", SqlDbType.VarChar,200),
					new SqlParameter("@Address2", SqlDbType.SmallInt,2),
					new SqlParameter("@FstFrontAreaNo", SqlDbType.VarChar,100),
					new SqlParameter("@FstFrontContent", SqlDbType.SmallInt,2),
					new SqlParameter("@FstBackAreaNo", SqlDbType.VarChar,100),
					new SqlParameter("@FstBackContent", SqlDbType.SmallInt,2),
					new SqlParameter("@LstFrontAreaNo", SqlDbType.VarChar,100),
					new SqlParameter("@LstFrontContent", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDMode", SqlDbType.SmallInt,2),
					new SqlParameter("@LstBackAreaNo", SqlDbType.VarChar,100),
					new SqlParameter("@LstBackContent", SqlDbType.SmallInt,2),
					new SqlParameter("@Address22", SqlDbType.SmallInt,2),
					new SqlParameter("@FixedInfo2", SqlDbType.VarChar,50),
					new SqlParameter("@ShowTime", SqlDbType.Bit,1),
					new SqlParameter("@ArrowPos", SqlDbType.SmallInt,2),
					new SqlParameter("@ArrowOrient", SqlDbType.SmallInt,2),
					new SqlParameter("@NumColor", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDType", SqlDbType.SmallInt,2),
					new SqlParameter("@CommType",SqlDbType.SmallInt,2),
					new SqlParameter("@Channel",SqlDbType.VarChar,16),
					new SqlParameter("@Address",SqlDbType.VarChar,16),
					new SqlParameter("@ConnectType",SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo",SqlDbType.VarChar),
					new SqlParameter("@FourBit",SqlDbType.Bit,1),
					new SqlParameter("@IPAddress",SqlDbType.VarChar,30),
					new SqlParameter("@FontSize",SqlDbType.SmallInt,2),
					new SqlParameter("@FontColorR",SqlDbType.SmallInt,2),
					new SqlParameter("@FontColorG",SqlDbType.SmallInt,2),
					new SqlParameter("@FontColorB",SqlDbType.SmallInt,2)
			};
			// Each entity property is copied into the slot of the same position; for example,
			// index 33 carries LEDMode and index 34 carries LstBackAreaNo, following the
			// declaration order above rather than any grouping by name.
			parameters[0].Value = model.LEDNo;
			parameters[1].Value = model.WorkStationNo;
			parameters[2].Value = model.ControlAddr;
			parameters[3].Value = model.LEDUsage;
			parameters[4].Value = model.Baudrate;
			parameters[5].Value = model.FixedInfo;
			parameters[6].Value = model.LEDLen;
			parameters[7].Value = model.FstFrontStatic;
			parameters[8].Value = model.FstFrontDynamic;
			parameters[9].Value = model.FstBackStatic;
			parameters[10].Value = model.FstBackDynamic;
			parameters[11].Value = model.DeviceID;
			parameters[12].Value = model.LstFrontStatic;
			parameters[13].Value = model.LstFrontDynamic;
			parameters[14].Value = model.LstBackStatic;
			parameters[15].Value = model.LstBackDynamic;
			parameters[16].Value = model.DisplayType;
			parameters[17].Value = model.DelaySecond;
			parameters[18].Value = model.ShiftRate;
			parameters[19].Value = model.Remark;
			parameters[20].Value = model.COperID;
			parameters[21].Value = model.CDateTime;
			parameters[22].Value = model.LEDName;
			parameters[23].Value = model.LMOperID;
			parameters[24].Value = model.LMDateTime;
			parameters[25].Value = model.AreaNoList;
			parameters[26].Value = model.Address2;
			parameters[27].Value = model.FstFrontAreaNo;
			parameters[28].Value = model.FstFrontContent;
			parameters[29].Value = model.FstBackAreaNo;
			parameters[30].Value = model.FstBackContent;
			parameters[31].Value = model.LstFrontAreaNo;
			parameters[32].Value = model.LstFrontContent;
			parameters[33].Value = model.LEDMode;
			parameters[34].Value = model.LstBackAreaNo;
			parameters[35].Value = model.LstBackContent;
			parameters[36].Value = model.Address22;
			parameters[37].Value = model.FixedInfo2;
			parameters[38].Value = model.ShowTime;
			parameters[39].Value = model.ArrowPos;
			parameters[40].Value = model.ArrowOrient;
			parameters[41].Value = model.NumColor;
			parameters[42].Value = model.LEDType;
			parameters[43].Value = model.CommType;
			parameters[44].Value = model.Channel;
			parameters[45].Value = model.Address;
			parameters[46].Value = model.ConnectType;
			parameters[47].Value = model.ControllerNo;
			parameters[48].Value = model.FourBit;
			parameters[49].Value = model.IPAddress;
			parameters[50].Value = model.FontSize;
			parameters[51].Value = model.FontColorR;
			parameters[52].Value = model.FontColorG;
			parameters[53].Value = model.FontColorB;

			// Any exception thrown by the helper or the procedure is caught here and reported only
			// as false, so callers get no detail about why the insert failed.
			try
			{
			  DbHelperMSSQL.RunProcedure("Park_LEDSet_ADD", parameters, out result);
			}
			catch (System.Exception) 
			{
			  return false;
			}
    
             // True means only that no exception escaped the call; it does not confirm that a row
             // was inserted.
             return true;
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Entity.Park_LEDSet model)
		{
			// Unlike in Add, the out value decides the result here and exceptions are not caught,
			// so a failing database call propagates to the caller.
			int result = 0;
			// These are the same 54 parameters in the same order as in Add, so a column change
			// must be made in both arrays and in both assignment blocks.
			SqlParameter[] parameters = {
					new SqlParameter("@LEDNo", SqlDbType.VarChar,20),
					new SqlParameter("@WorkStationNo", SqlDbType.VarChar,20),
					new SqlParameter("@ControlAddr", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDUsage", SqlDbType.SmallInt,2),
					new SqlParameter("@Baudrate", SqlDbType.SmallInt,2),
					new SqlParameter("@FixedInfo", SqlDbType.VarChar,50),
					new SqlParameter("@LEDLen", SqlDbType.SmallInt,2),
					new SqlParameter("@FstFrontStatic", SqlDbType.VarChar,50),
					new SqlParameter("@FstFrontDynamic", SqlDbType.VarChar,50),
					new SqlParameter("@FstBackStatic", SqlDbType.VarChar,50),
					new SqlParameter("@FstBackDynamic", SqlDbType.VarChar,50),
					new SqlParameter("@DeviceID", SqlDbType.SmallInt,2),
					new SqlParameter("@LstFrontStatic", SqlDbType.VarChar,50),
					new SqlParameter("@LstFrontDynamic", SqlDbType.VarChar,50),
					new SqlParameter("@LstBackStatic", SqlDbType.VarChar,50),
					new SqlParameter("@LstBackDynamic", SqlDbType.VarChar,50),
					new SqlParameter("@DisplayType", SqlDbType.SmallInt,2),
					new SqlParameter("@DelaySecond", SqlDbType.SmallInt,2),
					new SqlParameter("@ShiftRate", SqlDbType.SmallInt,2),
					new SqlParameter("@Remark", SqlDbType.VarChar,50),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LEDName", SqlDbType.VarChar,30),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@AreaNoList", SqlDbType.VarChar,200),
					new SqlParameter("@Address2", SqlDbType.SmallInt,2),
					new SqlParameter("@FstFrontAreaNo", SqlDbType.VarChar,100),
					new SqlParameter("@FstFrontContent", SqlDbType.SmallInt,2),
					new SqlParameter("@FstBackAreaNo", SqlDbType.VarChar,100),
					new SqlParameter("@FstBackContent", SqlDbType.SmallInt,2),
					new SqlParameter("@LstFrontAreaNo", SqlDbType.VarChar,100),
					new SqlParameter("@LstFrontContent", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDMode", SqlDbType.SmallInt,2),
					new SqlParameter("@LstBackAreaNo", SqlDbType.VarChar,100),
					new SqlParameter("@LstBackContent", SqlDbType.SmallInt,2),
					new SqlParameter("@Address22", SqlDbType.SmallInt,2),
					new SqlParameter("@FixedInfo2", SqlDbType.VarChar,50),
					new SqlParameter("@ShowTime", SqlDbType.Bit,1),
					new SqlParameter("@ArrowPos", SqlDbType.SmallInt,2),
					new SqlParameter("@ArrowOrient", SqlDbType.SmallInt,2),
					new SqlParameter("@NumColor", SqlDbType.SmallInt,2),
					new SqlParameter("@LEDType", SqlDbType.SmallInt,2),
					new SqlParameter("@CommType",SqlDbType.SmallInt,2),
					new SqlParameter("@Channel",SqlDbType.VarChar,16),
					new SqlParameter("@Address",SqlDbType.VarChar,16),
					new SqlParameter("@ConnectType",SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo",SqlDbType.VarChar),
					new SqlParameter("@FourBit",SqlDbType.Bit,1),
					new SqlParameter("@IPAddress",SqlDbType.VarChar,30),
					new SqlParameter("@FontSize",SqlDbType.SmallInt,2),
					new SqlParameter("@FontColorR",SqlDbType.SmallInt,2),
					new SqlParameter("@FontColorG",SqlDbType.SmallInt,2),
					new SqlParameter("@FontColorB",SqlDbType.SmallInt,2)
			};
			// The assignments mirror those in Add line for line; any mismatch between an index
			// here and the array above would send a value under the wrong parameter name.
			parameters[0].Value = model.LEDNo;
			parameters[1].Value = model.WorkStationNo;
			parameters[2].Value = model.ControlAddr;
			parameters[3].Value = model.LEDUsage;
			parameters[4].Value = model.Baudrate;
			parameters[5].Value = model.FixedInfo;
			parameters[6].Value = model.LEDLen;
			parameters[7].Value = model.FstFrontStatic;
			parameters[8].Value = model.FstFrontDynamic;
			parameters[9].Value = model.FstBackStatic;
			parameters[10].Value = model.FstBackDynamic;
			parameters[11].Value = model.DeviceID;
			parameters[12].Value = model.LstFrontStatic;
			parameters[13].Value = model.LstFrontDynamic;
			parameters[14].Value = model.LstBackStatic;
			parameters[15].Value = model.LstBackDynamic;
			parameters[16].Value = model.DisplayType;
			parameters[17].Value = model.DelaySecond;
			parameters[18].Value = model.ShiftRate;
			parameters[19].Value = model.Remark;
			parameters[20].Value = model.COperID;
			parameters[21].Value = model.CDateTime;
			parameters[22].Value = model.LEDName;
			parameters[23].Value = model.LMOperID;
			parameters[24].Value = model.LMDateTime;
			parameters[25].Value = model.AreaNoList;
			parameters[26].Value = model.Address2;
			parameters[27].Value = model.FstFrontAreaNo;
			parameters[28].Value = model.FstFrontContent;
			parameters[29].Value = model.FstBackAreaNo;
			parameters[30].Value = model.FstBackContent;
			parameters[31].Value = model.LstFrontAreaNo;
			parameters[32].Value = model.LstFrontContent;
			parameters[33].Value = model.LEDMode;
			parameters[34].Value = model.LstBackAreaNo;
			parameters[35].Value = model.LstBackContent;
			parameters[36].Value = model.Address22;
			parameters[37].Value = model.FixedInfo2;
			parameters[38].Value = model.ShowTime;
			parameters[39].Value = model.ArrowPos;
			parameters[40].Value = model.ArrowOrient;
			parameters[41].Value = model.NumColor;
			parameters[42].Value = model.LEDType;
			parameters[43].Value = model.CommType;
			parameters[44].Value = model.Channel;
			parameters[45].Value = model.Address;
			parameters[46].Value = model.ConnectType;
			parameters[47].Value = model.ControllerNo;
			parameters[48].Value = model.FourBit;
			parameters[49].Value = model.IPAddress;
			parameters[50].Value = model.FontSize;
			parameters[51].Value = model.FontColorR;
			parameters[52].Value = model.FontColorG;
			parameters[53].Value = model.FontColorB;

			DbHelperMSSQL.RunProcedure("Park_LEDSet_Update", parameters, out result);
			// A positive out value counts as success; for example, a result of 1 returns true,
			// while 0 or any negative value returns false.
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
        public bool Delete(string LEDNo)
        {
            int result = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@LEDNo", SqlDbType.VarChar,20)			};
            parameters[0].Value = LEDNo;

            // As in Update, there is no try/catch, so database errors propagate; only a positive
            // out value reports true.
            DbHelperMSSQL.RunProcedure("Park_LEDSet_Delete", parameters,out result);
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
		public Entity.Park_LEDSet GetModel(string LEDNo)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@LEDNo", SqlDbType.VarChar,20)			};
			parameters[0].Value = LEDNo;

			// The using block disposes the reader both when a new entity is returned and when null
			// is returned.
			using (IDataReader reader = DbHelperMSSQL.RunProcedure("Park_LEDSet_GetModel", parameters))
			{
				// Only the first row is read; extra rows for the same LEDNo are ignored, and an
				// absent key gives null rather than an exception.
				if (reader.Read())
				{
					// The entity constructor reads its columns from the current reader row, so the
					// reader must still be open while it runs, which the enclosing using ensures.
					return new Entity.Park_LEDSet(reader);
				}
				else
				{
					return null;
				}
			}
		}
		#region  BackupProc

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<Entity.Park_LEDSet> GetList()
		{
			// The list procedure takes no parameters, so an empty array is passed.
			SqlParameter[] parameters = {
			};

            IList<Entity.Park_LEDSet> list = new List<Entity.Park_LEDSet>();
            using (IDataReader reader = DbHelperMSSQL.RunProcedure("Park_LEDSet_GetList", parameters))
			{
				// Each row becomes one entity in read order; when the procedure returns no rows,
				// the list comes back empty, never null.
				while (reader.Read())
				{
					list.Add(new Entity.Park_LEDSet(reader));
				}
			}
			return list;
		}

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public IList<Entity.Park_LEDSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // A blank or whitespace Where becomes a condition that every row satisfies, so the
            // page is drawn from the whole table; a non-blank value is passed on as given, so it
            // should take the same form, starting with the where keyword.
            if (string.IsNullOrWhiteSpace(Where)) Where = " where 2>1 ";

            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)
					};
            // PageSize and PageIndex are passed to the paging procedure unchecked; this method
            // does no range checking of its own.
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // TheTable, SelectField and TableID tell the shared paging procedure which source,
            // which column list and which key column to use; here that means all columns of
            // Park_LEDSet, keyed by LEDNo.
            parameters[3].Value = "Park_LEDSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "LEDNo";

            // The code below relies on the returned DataSet holding the page rows in its first
            // table and a count in the first cell of its second table.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<Entity.Park_LEDSet> list = new List<Entity.Park_LEDSet>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // Entity.Park_LEDSet.GetList converts every row of the page table into
                    // entities, replacing the empty list created above.
                    list = Entity.Park_LEDSet.GetList(ds.Tables[0]);
                }
                // RecordCount is set only when a DataSet comes back; otherwise the caller's value
                // stays as it was. The cell is turned into text and then parsed, so a count of 57
                // becomes "57" and then 57, and a non-numeric cell throws.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }



		/// <summary>
		/// 获得分页数据列表
		/// </summary>
		public IList<Entity.VW_Park_LEDSet> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			// This follows the same paging flow as the paged GetList above, with the same
			// blank-Where default, but it reads the VW_Park_LEDSet view and maps rows to
			// VW_Park_LEDSet entities.
			if (string.IsNullOrWhiteSpace(Where)) Where = " where 2>1 ";
			SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int, 4),
					new SqlParameter("@PageIndex", SqlDbType.Int, 4),
					new SqlParameter("@Condition", SqlDbType.VarChar, 8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar, 8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar, 8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000),
					new SqlParameter("@TableID", SqlDbType.VarChar, 8000)		
					};
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			// Only the source name differs from GetList; the view is still paged by the LEDNo key
			// column, so it must expose that column.
			parameters[3].Value = "VW_Park_LEDSet";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			parameters[6].Value = "LEDNo";

			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

            IList<Entity.VW_Park_LEDSet> list = new List<Entity.VW_Park_LEDSet>();
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    list = Entity.VW_Park_LEDSet.GetList(ds.Tables[0]);
                }
                // As in GetList, RecordCount is read from the second table and is left untouched
                // when no DataSet is returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
			return list;
		}
		#endregion  BackupProc
	}
}
