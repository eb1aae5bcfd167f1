/*
 * Stores, reads and deletes rows of Gat2_IORecord, the table whose columns hold a controller and
 * reader number, card id, IO time, open mode, in/out flag and a set of temperature fields. It also
 * answers two lookups from other tables: a system setting value from Sys_InfoSet, and the name for
 * an open-mode code from Sys_TypeList. Every method builds SQL text, binds SqlParameters by array
 * index and runs them through the static DbHelperMSSQL helper. Add returns the identity of the new
 * row, which callers can then pass to GetModel, Update, Delete or Exists. DeleteLast removes the
 * most recent matching row inside a time window, rather than removing by id.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using NORLALIX.Interface;
using NORLALIX.Entity;
namespace NORLALIX.DAL
{
	/// <summary>
	/// 数据访问类:Gat2_IORecord
	/// </summary>
	public class Gat2_IORecord : IGat2_IORecord
	{
        /// <summary>
        /// Single-table select with no alias, so filters appended to it use bare column names. Its
        /// column list matches the one Add inserts, plus AutoID.
        /// </summary>
        private const string SQL_SELECT = @"select AutoID,ControllerNo,ReaderNo,CardID,CardMaterial,IODateTime,OpenMode,InOutFlag,CollectDateTime,OperID
            ,TemperatureCtrlNo,TemperatureCtrlName,Temperature,MaxTemperature,MinTemperature,TemperatureAlarm,TemperaturePhoto,TemperatureCDateTime,IsGuest
        from Gat2_IORecord";

        /// <summary>
        /// The {0} slot receives "top N" or nothing from GetList. Literal braces would need
        /// doubling because of String.Format.
        /// </summary>
        private const string SQL_SELECT_TOP = @"select {0} AutoID,ControllerNo,ReaderNo,CardID,CardMaterial,IODateTime,OpenMode,InOutFlag,CollectDateTime,OperID
            ,TemperatureCtrlNo,TemperatureCtrlName,Temperature,MaxTemperature,MinTemperature,TemperatureAlarm,TemperaturePhoto,TemperatureCDateTime,IsGuest
        from Gat2_IORecord";

        #region  BasicMethod

        public bool Exists(long autoID)
        {
            // Counts the rows with this AutoID, declared BigInt to match the long key, and returns
            // DbHelperMSSQL.Exists' answer.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Gat2_IORecord");
            strSql.Append(" where ");
            strSql.Append(" AutoID = @AutoID ");
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)
			};
            parameters[0].Value = autoID;

            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 根据参数项目名称获取值
        /// </summary>
        public string GetSysInfoItemValue(string itemName)
        {
            // Reads ItemValue for a named item, but only among rows whose SysType is 'System'.
            // ItemName is declared VarChar(20).
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ItemValue from Sys_InfoSet WHERE SysType = 'System' and ItemName = @ItemName");
            SqlParameter[] parameters = {
					new SqlParameter("@ItemName", SqlDbType.VarChar,20)
			};
            parameters[0].Value = itemName;
            // Convert.ToString turns a null result into an empty string. Callers therefore see ""
            // rather than null when the item is absent.
            return Convert.ToString(DbHelperMSSQL.GetSingle(strSql.ToString(), parameters));
        }

		public long Add(NORLALIX.Entity.Gat2_IORecord model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Gat2_IORecord(");
			strSql.Append("ControllerNo,ReaderNo,CardID,CardMaterial,IODateTime,OpenMode,InOutFlag,CollectDateTime,OperID");
			strSql.Append(",TemperatureCtrlNo,TemperatureCtrlName,Temperature,MaxTemperature,MinTemperature,TemperatureAlarm,TemperaturePhoto,TemperatureCDateTime,IsGuest");
			strSql.Append(") values (");
			strSql.Append("@ControllerNo,@ReaderNo,@CardID,@CardMaterial,@IODateTime,@OpenMode,@InOutFlag,@CollectDateTime,@OperID");
			strSql.Append(",@TemperatureCtrlNo,@TemperatureCtrlName,@Temperature,@MaxTemperature,@MinTemperature,@TemperatureAlarm,@TemperaturePhoto,@TemperatureCDateTime,@IsGuest");
			strSql.Append(") ");
			// The trailing "select @@IDENTITY" runs in the same batch as the insert, so
			// GetSingle's scalar is the identity value the insert just produced.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2),
					new SqlParameter("@CardID", SqlDbType.VarChar,16),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@IODateTime", SqlDbType.DateTime),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@CollectDateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@InOutFlag", SqlDbType.SmallInt,2),
                    new SqlParameter("@TemperatureCtrlNo", SqlDbType.VarChar,20),
                    new SqlParameter("@TemperatureCtrlName", SqlDbType.VarChar,30),
                    new SqlParameter("@Temperature", SqlDbType.Float),
                    new SqlParameter("@MaxTemperature", SqlDbType.Float),
                    new SqlParameter("@MinTemperature", SqlDbType.Float),
                    new SqlParameter("@TemperatureAlarm", SqlDbType.SmallInt),
                    new SqlParameter("@TemperaturePhoto", SqlDbType.VarChar,250),
                    new SqlParameter("@TemperatureCDateTime", SqlDbType.DateTime),
                    new SqlParameter("@IsGuest", SqlDbType.Bit)
            };
			// The array order differs from the column list: CollectDateTime sits at index 6 and
			// InOutFlag at index 8. Parameters bind by name, but each index assignment here must
			// match its position in the array, not its place in the SQL.
			parameters[0].Value = model.ControllerNo;
			parameters[1].Value = model.ReaderNo;
			parameters[2].Value = model.CardID;
			parameters[3].Value = model.CardMaterial;
			parameters[4].Value = model.IODateTime;
			parameters[5].Value = model.OpenMode;
			parameters[6].Value = model.CollectDateTime;
			parameters[7].Value = model.OperID;
			parameters[8].Value = model.InOutFlag;
            parameters[9].Value = model.TemperatureCtrlNo;
            parameters[10].Value = model.TemperatureCtrlName;
            parameters[11].Value = model.Temperature;
            parameters[12].Value = model.MaxTemperature;
            parameters[13].Value = model.MinTemperature;
            parameters[14].Value = model.TemperatureAlarm;
            parameters[15].Value = model.TemperaturePhoto;
            parameters[16].Value = model.TemperatureCDateTime;
            parameters[17].Value = model.IsGuest;

            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
			// A null scalar yields 0, which no inserted identity returns here. Otherwise the value
			// (a numeric) is converted to long, so 57 comes back as 57L.
			if (newId == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt64(newId);
			}
		}
		public bool Update(NORLALIX.Entity.Gat2_IORecord model)
		{
			// Rewrites every column of the row with the model's AutoID. The model must be
			// complete, or columns are overwritten with its defaults.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Gat2_IORecord set ");
			strSql.Append(" ControllerNo = @ControllerNo , ");
			strSql.Append(" ReaderNo = @ReaderNo , ");
			strSql.Append(" CardID = @CardID , ");
			strSql.Append(" CardMaterial = @CardMaterial , ");
			strSql.Append(" IODateTime = @IODateTime , ");
			strSql.Append(" OpenMode = @OpenMode , ");
			strSql.Append(" InOutFlag = @InOutFlag , ");
			strSql.Append(" CollectDateTime = @CollectDateTime , ");
			strSql.Append(" OperID = @OperID,");
            strSql.Append(" TemperatureCtrlNo = @TemperatureCtrlNo,");
            strSql.Append(" TemperatureCtrlName = @TemperatureCtrlName,");
            strSql.Append(" Temperature = @Temperature,");
            strSql.Append(" MaxTemperature = @MaxTemperature,");
            strSql.Append(" MinTemperature = @MinTemperature,");
            strSql.Append(" TemperatureAlarm = @TemperatureAlarm,");
            strSql.Append(" TemperaturePhoto = @TemperaturePhoto,");
            strSql.Append(" TemperatureCDateTime = @TemperatureCDateTime,");
            strSql.Append(" IsGuest = @IsGuest");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@ReaderNo", SqlDbType.SmallInt,2),
					new SqlParameter("@CardID", SqlDbType.VarChar,16),
					new SqlParameter("@CardMaterial", SqlDbType.SmallInt,2),
					new SqlParameter("@IODateTime", SqlDbType.DateTime),
					new SqlParameter("@OpenMode", SqlDbType.SmallInt,2),
					new SqlParameter("@CollectDateTime", SqlDbType.DateTime),
					new SqlParameter("@OperID", SqlDbType.SmallInt,2),
					new SqlParameter("@InOutFlag", SqlDbType.SmallInt,2),
                    new SqlParameter("@TemperatureCtrlNo", SqlDbType.VarChar,20),
                    new SqlParameter("@TemperatureCtrlName", SqlDbType.VarChar,30),
                    new SqlParameter("@Temperature", SqlDbType.Float),
                    new SqlParameter("@MaxTemperature", SqlDbType.Float),
                    new SqlParameter("@MinTemperature", SqlDbType.Float),
                    new SqlParameter("@TemperatureAlarm", SqlDbType.SmallInt),
                    new SqlParameter("@TemperaturePhoto", SqlDbType.VarChar,250),
                    new SqlParameter("@TemperatureCDateTime", SqlDbType.DateTime),
                    new SqlParameter("@IsGuest", SqlDbType.Bit)

            };
			// AutoID comes first in this array, so every other field sits one index later than in
			// Add. For example, InOutFlag is 9 here and 8 there.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.ReaderNo;
			parameters[3].Value = model.CardID;
			parameters[4].Value = model.CardMaterial;
			parameters[5].Value = model.IODateTime;
			parameters[6].Value = model.OpenMode;
			parameters[7].Value = model.CollectDateTime;
			parameters[8].Value = model.OperID;
			parameters[9].Value = model.InOutFlag;
            parameters[10].Value = model.TemperatureCtrlNo;
            parameters[11].Value = model.TemperatureCtrlName;
            parameters[12].Value = model.Temperature;
            parameters[13].Value = model.MaxTemperature;
            parameters[14].Value = model.MinTemperature;
            parameters[15].Value = model.TemperatureAlarm;
            parameters[16].Value = model.TemperaturePhoto;
            parameters[17].Value = model.TemperatureCDateTime;
            parameters[18].Value = model.IsGuest;

            // Returns true when the AutoID matched a row, and false when it did not.
            int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool Delete(long autoID)
		{
			
			// Deletes at most one row, since AutoID is the key; the result tells whether it
			// existed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Gat2_IORecord ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = autoID;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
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
        /// 删除最X秒内第N行过车记录
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="inoutFlag">内外侧标志</param>
        /// <param name="openMode">开闸方式</param>
        /// <param name="seconds">最X秒内</param>
        public bool DeleteLast(string controllerNo, int inoutFlag, int openMode, int seconds)
        {
            // The inner top 1 ordered by AutoID desc picks the newest matching row, so one call
            // deletes at most one record. A row qualifies only if its IODateTime is from 0 to
            // @Seconds seconds before the database's current time; future-dated rows give a
            // negative datediff and are skipped. For example, with seconds = 5 and the clock at
            // 12:00:07, a row at 12:00:03 (diff 4) qualifies, but one at 12:00:01 (diff 6) does
            // not. Because the time is GETDATE(), the window follows the database server's clock,
            // not the caller's.
            string sql = @"delete from Gat2_IORecord where AutoID in (select top 1 AutoID 
                from Gat2_IORecord 
               where ControllerNo=@ControllerNo 
                 and InOutFlag=@InOutFlag 
                 and OpenMode=@OpenMode 
                 and 0<=datediff(S,IODateTime,GETDATE()) and datediff(S,IODateTime,GETDATE())<=@Seconds
            order by AutoID desc)";

            SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar),
					new SqlParameter("@InOutFlag", SqlDbType.Int),
					new SqlParameter("@OpenMode", SqlDbType.Int),
					new SqlParameter("@Seconds", SqlDbType.Int)			};
            // A null controllerNo is sent as DBNull.Value rather than left unset.
            parameters[0].Value = (object)controllerNo ?? DBNull.Value;
            parameters[1].Value = inoutFlag;
            parameters[2].Value = openMode;
            parameters[3].Value = seconds;

            int rows = DbHelperMSSQL.ExecuteSql(sql, parameters);
            // False means no row fell in the window, so nothing was removed.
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
		public NORLALIX.Entity.Gat2_IORecord GetModel(long autoID)
		{
			
			// Filters the unaliased select by the bigint key.
			StringBuilder strSql=new StringBuilder(SQL_SELECT);
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
			parameters[0].Value = autoID;

            NORLALIX.Entity.Gat2_IORecord model = null;
			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			// With no row the method returns the null it started with. Otherwise the entity is
			// built from the first row.
			if(ds.Tables[0].Rows.Count>0)
			{
                model = NORLALIX.Entity.Gat2_IORecord.From(ds.Tables[0].Rows[0]);
			}

            return model;
		}
		/// <summary>
		/// 根据开闸方式获取开闸方式名称
		/// </summary>
		public string GetOpenModelNameByOpenModel(int openModel)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ItemValue from Sys_TypeList");
			strSql.Append(" where ");
			// Looks up the display text for an open-mode code among the 'GateIOMode' rows,
			// restricted to LangID 1.
			strSql.Append("SysType='GateIOMode' and LangID=1 and IteMID = @IteMID");
			SqlParameter[] parameters = {
					new SqlParameter("@IteMID", SqlDbType.Int)			};
			parameters[0].Value = openModel;

			object openModelName = DbHelperMSSQL.GetSingle(strSql.ToString(),parameters);
			// Unlike GetSysInfoItemValue, a missing entry returns null here rather than an empty
			// string.
			if (openModelName == null)
			{
				return null;
			}
			else
			{
				return openModelName.ToString();
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public NORLALIX.Entity.Gat2_IORecord GetModel(DateTime iODateTime)
		{
			
			// Matches IODateTime by exact equality, so the argument must equal a stored time. If
			// several rows share that time, only the first returned becomes the entity; if none
			// do, the result is null.
			StringBuilder strSql=new StringBuilder(SQL_SELECT);
			strSql.Append(" where iODateTime=@iODateTime");
			SqlParameter[] parameters = {
					new SqlParameter("@iODateTime", SqlDbType.DateTime)			};
			parameters[0].Value = iODateTime;

            NORLALIX.Entity.Gat2_IORecord model = null;
			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
                model = NORLALIX.Entity.Gat2_IORecord.From(ds.Tables[0].Rows[0]);
			}

            return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql = new StringBuilder(SQL_SELECT);
			// strWhere is raw SQL with bare column names, because this select has no alias. A
			// blank string means no filter, and null throws on Trim.
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}

			return DbHelperMSSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int top, string strWhere, string orderFields)
		{
			string s_top = "";
			// A top of zero or less selects all rows. For example, top = 50 produces "select top
			// 50 AutoID,...", while top = -1 leaves the slot empty.
			if (top > 0)
			{
				s_top = "top " + top.ToString();
			}
			StringBuilder strSql = new StringBuilder(String.Format(SQL_SELECT_TOP, s_top));
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
			// "order by" is always added, so orderFields must be a non-empty list of columns from
			// Gat2_IORecord.
			strSql.Append(" order by " + orderFields);
			return DbHelperMSSQL.Query(strSql.ToString());
		}

        #endregion  BasicMethod
    }
}
