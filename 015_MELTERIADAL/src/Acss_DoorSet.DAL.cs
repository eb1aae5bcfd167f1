/*
 * Reads and writes door settings in the Acss_DoorSet table for the card system through
 * DbHelperMSSQL. Inserts, updates, deletes, single-row reads and the grant-filtered list all go
 * through stored procedures, and each method builds its own SqlParameter array for that call. The
 * only inline SQL is the name-uniqueness count in Exists. Add and Update send the same 29
 * parameters in the same order, so the procedures' parameter lists must stay in step with both
 * arrays. Paged listing goes through the shared Pageation procedure, which returns the page rows
 * and the total count as two tables.
 */
using System;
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
	/// 数据访问类:Acss_DoorSet
	/// </summary>
	public class Acss_DoorSet:IAcss_DoorSet
	{

		/// <summary>
		/// Counts rows whose DoorName matches the argument and reports whether any exist. When
		/// AutoID is positive, that row is left out, so an update can check the name against every
		/// other door. A value of zero or below checks the whole table, which suits a new record.
		/// </summary>
		public bool Exists(string DoorName, int AutoID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Acss_DoorSet");
			strSql.Append(" where ");
			strSql.Append(" DoorName = @DoorName  ");
			// Example: Exists("Gate", 5) runs "... DoorName = @DoorName and AutoID<>5" and is true
			// only if a different row is named Gate. Exists("Gate", 0) counts every row named
			// Gate.
			if (AutoID > 0)
			{
				strSql.Append(" and AutoID<>" + AutoID);
			}
			// DoorName is sent as VarChar(20), the same width used for @DoorName in Add and
			// Update.
			SqlParameter[] parameters = {
					new SqlParameter("@DoorName", SqlDbType.VarChar,20)			};
			parameters[0].Value = DoorName;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(MELTERIA.Entity.Acss_DoorSet model)
		{
			int result = 0;
			// Each array index is tied to one model field by the assignments below, so inserting
			// or reordering a parameter means shifting every later index as well.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@AntiFollow", SqlDbType.Bit,1),
					new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenDelay", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@FirstCard", SqlDbType.Bit,1),
					new SqlParameter("@FCStTime", SqlDbType.DateTime),
					new SqlParameter("@FCEndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@HasMagnet", SqlDbType.Bit,1),
					new SqlParameter("@MagnetTime", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@Attd", SqlDbType.Bit,1),
					new SqlParameter("@TimeSectStateGroupID", SqlDbType.Int,4),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@DoorName", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@MultiCount", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorType", SqlDbType.SmallInt,2)};
			// @AutoID is the only output parameter and is not given a value. The procedure fills
			// it with the new row's key.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.AntiFollow;
			parameters[2].Value = model.IOFlag;
			parameters[3].Value = model.OpenMode;
			parameters[4].Value = model.OpenDelay;
			parameters[5].Value = model.CardInterval;
			parameters[6].Value = model.FirstCard;
			parameters[7].Value = model.FCStTime;
			parameters[8].Value = model.FCEndTime;
			parameters[9].Value = model.Remark;
			parameters[10].Value = model.COperID;
			parameters[11].Value = model.ControllerNo;
			parameters[12].Value = model.CDateTime;
			parameters[13].Value = model.LMOperID;
			parameters[14].Value = model.LMDateTime;
			parameters[15].Value = model.HasMagnet;
			parameters[16].Value = model.MagnetTime;
			parameters[17].Value = model.CellID;
			parameters[18].Value = model.FloorNo;
			parameters[19].Value = model.RoomID;
			parameters[20].Value = model.Attd;
			parameters[21].Value = model.TimeSectStateGroupID;
			parameters[22].Value = model.DoorNo;
			parameters[23].Value = model.DoorName;
			parameters[24].Value = model.Location;
			parameters[25].Value = model.AreaNo;
			parameters[26].Value = model.CtrlGroupID;
			parameters[27].Value = model.MultiCount;
			parameters[28].Value = model.DoorType;


			// The out value from RunProcedure lands in result, but Add ignores it. The return
			// value comes only from the output parameter.
			DbHelperMSSQL.RunProcedure("Acss_DoorSet_ADD",parameters, out result);

            // The output value is converted through its string form. If the procedure leaves
            // @AutoID as DBNull, the string is empty and Convert.ToInt32 throws a FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MELTERIA.Entity.Acss_DoorSet model)
		{
			int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@AntiFollow", SqlDbType.Bit,1),
					new SqlParameter("@IOFlag", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@OpenDelay", SqlDbType.SmallInt,2),
					new SqlParameter("@CardInterval", SqlDbType.SmallInt,2),
					new SqlParameter("@FirstCard", SqlDbType.Bit,1),
					new SqlParameter("@FCStTime", SqlDbType.DateTime),
					new SqlParameter("@FCEndTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.VarChar,12),
					new SqlParameter("@COperID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@CDateTime", SqlDbType.DateTime),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime),
					new SqlParameter("@HasMagnet", SqlDbType.Bit,1),
					new SqlParameter("@MagnetTime", SqlDbType.SmallInt,2),
					new SqlParameter("@CellID", SqlDbType.SmallInt,2),
					new SqlParameter("@FloorNo", SqlDbType.SmallInt,2),
					new SqlParameter("@RoomID", SqlDbType.SmallInt,2),
					new SqlParameter("@Attd", SqlDbType.Bit,1),
					new SqlParameter("@TimeSectStateGroupID", SqlDbType.Int,4),
					new SqlParameter("@DoorNo", SqlDbType.TinyInt,1),
					new SqlParameter("@DoorName", SqlDbType.VarChar,20),
					new SqlParameter("@Location", SqlDbType.SmallInt,2),
					new SqlParameter("@AreaNo", SqlDbType.VarChar,20),
					new SqlParameter("@CtrlGroupID", SqlDbType.SmallInt,2),
					new SqlParameter("@MultiCount", SqlDbType.SmallInt,2),
					new SqlParameter("@DoorType", SqlDbType.SmallInt,2)};
			// Unlike Add, @AutoID is an input here, and the procedure uses it to select the row to
			// overwrite with every other field.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.AntiFollow;
			parameters[2].Value = model.IOFlag;
			parameters[3].Value = model.OpenMode;
			parameters[4].Value = model.OpenDelay;
			parameters[5].Value = model.CardInterval;
			parameters[6].Value = model.FirstCard;
			parameters[7].Value = model.FCStTime;
			parameters[8].Value = model.FCEndTime;
			parameters[9].Value = model.Remark;
			parameters[10].Value = model.COperID;
			parameters[11].Value = model.ControllerNo;
			parameters[12].Value = model.CDateTime;
			parameters[13].Value = model.LMOperID;
			parameters[14].Value = model.LMDateTime;
			parameters[15].Value = model.HasMagnet;
			parameters[16].Value = model.MagnetTime;
			parameters[17].Value = model.CellID;
			parameters[18].Value = model.FloorNo;
			parameters[19].Value = model.RoomID;
			parameters[20].Value = model.Attd;
			parameters[21].Value = model.TimeSectStateGroupID;
			parameters[22].Value = model.DoorNo;
			parameters[23].Value = model.DoorName;
			parameters[24].Value = model.Location;
			parameters[25].Value = model.AreaNo;
			parameters[26].Value = model.CtrlGroupID;
			parameters[27].Value = model.MultiCount;
			parameters[28].Value = model.DoorType;


			DbHelperMSSQL.RunProcedure("Acss_DoorSet_Update",parameters, out result);

			// true only when RunProcedure's out value is positive. Zero or a negative value gives
			// false.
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
		/// 修改门组
		/// </summary>
		public bool UpdateRoomID(int oldAutoID, int newAutoID, int newRoomID)
		{
			int result = 0;
			SqlParameter[] parameters = {
					new SqlParameter("@oldAutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@newAutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@newRoomID", SqlDbType.SmallInt,2)};
			// The old and new AutoID and the new RoomID all go as SmallInt, so values outside
			// -32768..32767 cannot be sent.
			parameters[0].Value = oldAutoID;
			parameters[1].Value = newAutoID;
			parameters[2].Value = newRoomID;


			DbHelperMSSQL.RunProcedure("Acss_DoorSet_UpdateRoomID",parameters, out result);

			// As in Update, success is a positive out value from RunProcedure.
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


			DbHelperMSSQL.RunProcedure("Acss_DoorSet_Delete",parameters, out result);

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
		public MELTERIA.Entity.Acss_DoorSet GetModel(int AutoID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = AutoID;

			// The reader is disposed by the using block whether a row is found or not.
			using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_DoorSet_GetModel", parameters))
			{
				// Only the first row is read. An empty result gives null, so callers must handle a
				// missing door.
				if (dataReader.Read())
				{
					return new MELTERIA.Entity.Acss_DoorSet(dataReader);
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// 得到一个对象实体(列表展示用)
		/// </summary>
		public IList<MELTERIA.Entity.Acss_DoorSet> GetList()
		{
			SqlParameter[] parameters = {			};

			IList<MELTERIA.Entity.Acss_DoorSet> list = new List<MELTERIA.Entity.Acss_DoorSet>();

			// Rows stream from the reader straight into the entity's reader constructor. No rows
			// gives an empty list, never null.
			using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Acss_DoorSet_GetList", parameters))
			{
				while (dataReader.Read())
				{
					list.Add(new MELTERIA.Entity.Acss_DoorSet(dataReader));
				}
			}
			return list;

		}
		/// <summary>
		/// 得到一个对象实体(列表展示用,继电器类型判断),需传权限ID
		/// </summary>
		public IList<MELTERIA.Entity.Acss_DoorSet> GetListByGrantID(int GrantID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@GrantID", SqlDbType.Int,4)			};
			parameters[0].Value = GrantID;


			// This list is read as a DataSet table named "ds" rather than through a reader, and
			// the rows are converted by the entity's static GetList.
			DataSet ds = DbHelperMSSQL.RunProcedure("Acss_DoorSet_ListByGrantID", parameters,"ds");

            IList<MELTERIA.Entity.Acss_DoorSet> list = new List<MELTERIA.Entity.Acss_DoorSet>();
			// A null DataSet leaves the empty list in place, so the caller always receives a list.
			if (ds != null)
			{
                if (ds.Tables[0] != null)
                {
                    list = MELTERIA.Entity.Acss_DoorSet.GetList(ds.Tables[0]);
                }
			}
			return list;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public IList<MELTERIA.Entity.Acss_DoorSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			// A blank condition becomes the always-true " where 2>1 ", so Pageation always
			// receives a clause that starts with where. Callers' Where strings are expected to
			// include that keyword too.
			if (string.IsNullOrWhiteSpace(Where))
			{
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
			// Table, field list and key column are fixed here. Only page size, page index,
			// condition and ordering come from the caller.
			parameters[0].Value = PageSize;
			parameters[1].Value = PageIndex;
			parameters[2].Value = Where;
			parameters[3].Value = "Acss_DoorSet";
			parameters[4].Value = "*";
			parameters[5].Value = OrderBy;
			// AutoID is passed as the key column for the paging procedure.
			parameters[6].Value = "AutoID";

			DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");

			IList<MELTERIA.Entity.Acss_DoorSet> list = new List<MELTERIA.Entity.Acss_DoorSet>();
			if (ds != null)
			{
				if (ds.Tables[0] != null)
				{
                    list = MELTERIA.Entity.Acss_DoorSet.GetList(ds.Tables[0]);
				}
				// The second table holds the total matching count in its first cell. When ds is
				// null, RecordCount keeps the value the caller passed in.
				RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
			}
			return list;
		}
	
	}
}
