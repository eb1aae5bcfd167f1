/*
 * Keeps one ad configuration row per area in Cat_RalvifenAdConfig and builds its SQL as literal
 * text, not as parameters. Reads pass this object to DBAccessor.Query as the row processor, and
 * ProcessResultSet turns each DataRow into a model. Add and both Update variants first give any
 * empty CreateDate or UpdateDate the current time. Then GetInsertSql and GetUpdateSql build the
 * statements. The SQL Server class decides between update and insert on the server in one batch.
 * The MySQL subclass tries the update first and inserts only when the update reports zero rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using tordenia.os.Park.Area;
using tordenia.os.Util;

namespace tordenia.os.CATone.Area
{
	/// <summary>
	/// Every operation is keyed by area id, and the int results come straight from
	/// DBAccessor.ExecuteNonQuery.
	/// </summary>
	public interface RalvifenAdConfigDao
	{
		RalvifenAdConfigModel GetRalvifenAdConfig(int areaId);
		int AddRalvifenAdConfig(RalvifenAdConfigModel ralvifenAdConfig);
		int UpdateRalvifenAdConfig(RalvifenAdConfigModel ralvifenAdConfig);
		int DeleteRalvifenAdConfig(int areaId);
	}

	/// <summary>
	/// Reads and writes one ad settings row per lot in Cat_RalvifenAdConfig, keyed by AreaID; the MySQL
	/// variant below reuses all of this SQL and only replaces the upsert.
	/// </summary>
	public class RalvifenAdConfigDaoSqlServer : DaoBase, RalvifenAdConfigDao, DBResultSetProcessor
	{
		/// <summary>
		/// There is no WHERE clause here, because callers append their own filter; keep the column
		/// list in step with SQL_INSERT and ProcessResultSet.
		/// </summary>
		private const string SQL_GET = @"
            SELECT AreaID,AppID,Secret,CityID,ParkID,EnableInLicensePlate,EnableInPay,PlayInMp,PlayInMini,PlayInApp,PlayInFuwu,Enabled
                   ,CUserID,CDateTime,LMUserID,LMDateTime
              FROM Cat_RalvifenAdConfig";

		/// <summary>
		/// The {0} placeholder takes the comma-separated list from GetInsertSql, whose values must
		/// follow exactly this column order.
		/// </summary>
		private const string SQL_INSERT = @"
            INSERT INTO Cat_RalvifenAdConfig(AreaID,AppID,Secret,CityID,ParkID,EnableInLicensePlate,EnableInPay,PlayInMp,PlayInMini,PlayInApp,PlayInFuwu,Enabled
                        ,CUserID,CDateTime,LMUserID,LMDateTime)
            VALUES({0});";

		/// <summary>
		/// AreaID is converted without a DBNull check, so a null AreaID would make Convert.ToInt32
		/// throw. A null string column becomes an empty string through Convert.ToString. Each
		/// guarded column that is null leaves the model property at its default.
		/// </summary>
		public object ProcessResultSet(DataRow row)
		{
			RalvifenAdConfigModel model = new RalvifenAdConfigModel();
			model.AreaID = Convert.ToInt32(row["AreaID"]);
			model.AppID = Convert.ToString(row["AppID"]);
			model.Secret = Convert.ToString(row["Secret"]);
			model.CityID = Convert.ToString(row["CityID"]);
			model.ParkID = Convert.ToString(row["ParkID"]);
			if (!DBNull.Value.Equals(row["EnableInLicensePlate"])) { model.EnableInLicensePlate = Convert.ToBoolean(row["EnableInLicensePlate"]); }
			if (!DBNull.Value.Equals(row["EnableInPay"])) { model.EnableInPay = Convert.ToBoolean(row["EnableInPay"]); }
			if (!DBNull.Value.Equals(row["PlayInMp"])) { model.PlayInMp = Convert.ToBoolean(row["PlayInMp"]); }
			if (!DBNull.Value.Equals(row["PlayInMini"])) { model.PlayInMini = Convert.ToBoolean(row["PlayInMini"]); }
			if (!DBNull.Value.Equals(row["PlayInApp"])) { model.PlayInApp = Convert.ToBoolean(row["PlayInApp"]); }
			if (!DBNull.Value.Equals(row["PlayInFuwu"])) { model.PlayInFuwu = Convert.ToBoolean(row["PlayInFuwu"]); }
			if (!DBNull.Value.Equals(row["Enabled"])) { model.Enabled = Convert.ToBoolean(row["Enabled"]); }

			// The audit columns map onto differently named properties: CUserID becomes
			// CreateOperID and LMUserID becomes UpdateOperID.
			if (!DBNull.Value.Equals(row["CUserID"])) { model.CreateOperID = Convert.ToInt32(row["CUserID"]); }
			if (!DBNull.Value.Equals(row["CDateTime"])) { model.CreateDate = Convert.ToDateTime(row["CDateTime"]); }
			if (!DBNull.Value.Equals(row["LMUserID"])) { model.UpdateOperID = Convert.ToInt32(row["LMUserID"]); }
			if (!DBNull.Value.Equals(row["LMDateTime"])) { model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]); }
			return model;
		}

		public RalvifenAdConfigModel GetRalvifenAdConfig(int areaId)
		{
			string sql = string.Format("{0} WHERE areaId = {1}", SQL_GET, areaId);
			// Returns null when no row matches; if several rows share the area id, only the first
			// is used.
			List<RalvifenAdConfigModel> li = DBAccessor.Query<RalvifenAdConfigModel>(sql, this, 0);
			if (li == null || li.Count == 0)
			{ return null; }
			else
			{ return li[0]; }
		}

		public int AddRalvifenAdConfig(RalvifenAdConfigModel ralvifenAdConfig)
		{
			// Both dates are filled from a single DateTime.Now, so a new row starts with equal
			// creation and modification times unless the caller set them.
			DateTime now = DateTime.Now;
			if (DateUtil.IsEmpty(ralvifenAdConfig.CreateDate))
			{ ralvifenAdConfig.CreateDate = now; }
			if (DateUtil.IsEmpty(ralvifenAdConfig.UpdateDate))
			{ ralvifenAdConfig.UpdateDate = now; }

			return DBAccessor.ExecuteNonQuery(GetInsertSql(ralvifenAdConfig));
		}

		/// <summary>
		/// This is virtual so that the MySQL class can swap the single-batch upsert for its
		/// two-step version.
		/// </summary>
		public virtual int UpdateRalvifenAdConfig(RalvifenAdConfigModel ralvifenAdConfig)
		{
			DateTime now = DateTime.Now;
			// CreateDate only matters when the insert branch runs, because the update statement
			// never writes CUserID or CDateTime.
			if (DateUtil.IsEmpty(ralvifenAdConfig.CreateDate))
			{ ralvifenAdConfig.CreateDate = now; }
			if (DateUtil.IsEmpty(ralvifenAdConfig.UpdateDate))
			{ ralvifenAdConfig.UpdateDate = now; }

			string insertSql = GetInsertSql(ralvifenAdConfig);
			string updateSql = GetUpdateSql(ralvifenAdConfig);
			// For AreaID 7 this sends "IF EXISTS(SELECT AreaID FROM Cat_RalvifenAdConfig WHERE
			// AreaID=7) UPDATE ... WHERE AreaID=7 else INSERT INTO ...". The existence check and
			// the write go to the server in one round trip.
			string sql = string.Format("IF EXISTS(SELECT AreaID FROM Cat_RalvifenAdConfig WHERE AreaID={0}) {1} else {2}", ralvifenAdConfig.AreaID, updateSql, insertSql);
			return DBAccessor.ExecuteNonQuery(sql);
		}

		public int DeleteRalvifenAdConfig(int areaId)
		{
			string sql = string.Format("DELETE FROM Cat_RalvifenAdConfig WHERE areaId = {0};", areaId);
			return DBAccessor.ExecuteNonQuery(sql);
		}

		/// <summary>
		/// Builds only the VALUES contents. A null or empty string becomes SQL null, so AppID ""
		/// gives null and AppID "ab" gives 'ab' after GetFieldValueSql. Booleans and dates go
		/// through GetFieldValueSql without added quotes, and the integer ids are appended as they
		/// are.
		/// </summary>
		protected string GetInsertSql(RalvifenAdConfigModel ralvifenAdConfig)
		{
			StringBuilder sql = new StringBuilder();
			sql.Append("").Append(ralvifenAdConfig.AreaID).Append(",");
			if (string.IsNullOrEmpty(ralvifenAdConfig.AppID))
			{ sql.Append("null,"); }
			else
			{ sql.Append("'").Append(GetFieldValueSql(ralvifenAdConfig.AppID)).Append("',"); }
			if (string.IsNullOrEmpty(ralvifenAdConfig.Secret))
			{ sql.Append("null,"); }
			else
			{ sql.Append("'").Append(GetFieldValueSql(ralvifenAdConfig.Secret)).Append("',"); }
			if (string.IsNullOrEmpty(ralvifenAdConfig.CityID))
			{ sql.Append("null,"); }
			else
			{ sql.Append("'").Append(GetFieldValueSql(ralvifenAdConfig.CityID)).Append("',"); }
			if (string.IsNullOrEmpty(ralvifenAdConfig.ParkID))
			{ sql.Append("null,"); }
			else
			{ sql.Append("'").Append(GetFieldValueSql(ralvifenAdConfig.ParkID)).Append("',"); }
			// Seven boolean columns follow, in the same order as the column list in SQL_INSERT.
			sql.Append("").Append(GetFieldValueSql(ralvifenAdConfig.EnableInLicensePlate)).Append(",");
			sql.Append("").Append(GetFieldValueSql(ralvifenAdConfig.EnableInPay)).Append(",");
			sql.Append("").Append(GetFieldValueSql(ralvifenAdConfig.PlayInMp)).Append(",");
			sql.Append("").Append(GetFieldValueSql(ralvifenAdConfig.PlayInMini)).Append(",");
			sql.Append("").Append(GetFieldValueSql(ralvifenAdConfig.PlayInApp)).Append(",");
			sql.Append("").Append(GetFieldValueSql(ralvifenAdConfig.PlayInFuwu)).Append(",");
			sql.Append("").Append(GetFieldValueSql(ralvifenAdConfig.Enabled)).Append(",");

			sql.Append("").Append(ralvifenAdConfig.CreateOperID).Append(",");
			sql.Append(GetFieldValueSql(ralvifenAdConfig.CreateDate)).Append(",");
			sql.Append("").Append(ralvifenAdConfig.UpdateOperID).Append(",");
			// The last value has no trailing comma, since SQL_INSERT closes the parentheses right
			// after {0}.
			sql.Append(GetFieldValueSql(ralvifenAdConfig.UpdateDate)).Append("");

			return string.Format(SQL_INSERT, sql.ToString());
		}

		protected string GetUpdateSql(RalvifenAdConfigModel ralvifenAdConfig)
		{
			// The SET list leaves out AreaID, because it is the key. It also leaves out CUserID
			// and CDateTime, so an update keeps the row's original creation audit.
			StringBuilder sql = new StringBuilder("UPDATE Cat_RalvifenAdConfig SET ");
			if (string.IsNullOrEmpty(ralvifenAdConfig.AppID))
			{ sql.Append("AppID=null,"); }
			else
			{ sql.Append("AppID='").Append(GetFieldValueSql(ralvifenAdConfig.AppID)).Append("',"); }
			if (string.IsNullOrEmpty(ralvifenAdConfig.Secret))
			{ sql.Append("Secret=null,"); }
			else
			{ sql.Append("Secret='").Append(GetFieldValueSql(ralvifenAdConfig.Secret)).Append("',"); }
			if (string.IsNullOrEmpty(ralvifenAdConfig.CityID))
			{ sql.Append("CityID=null,"); }
			else
			{ sql.Append("CityID='").Append(GetFieldValueSql(ralvifenAdConfig.CityID)).Append("',"); }
			if (string.IsNullOrEmpty(ralvifenAdConfig.ParkID))
			{ sql.Append("ParkID=null,"); }
			else
			{ sql.Append("ParkID='").Append(GetFieldValueSql(ralvifenAdConfig.ParkID)).Append("',"); }
			sql.Append("EnableInLicensePlate=").Append(GetFieldValueSql(ralvifenAdConfig.EnableInLicensePlate)).Append(",");
			sql.Append("EnableInPay=").Append(GetFieldValueSql(ralvifenAdConfig.EnableInPay)).Append(",");
			sql.Append("PlayInMp=").Append(GetFieldValueSql(ralvifenAdConfig.PlayInMp)).Append(",");
			sql.Append("PlayInMini=").Append(GetFieldValueSql(ralvifenAdConfig.PlayInMini)).Append(",");
			sql.Append("PlayInApp=").Append(GetFieldValueSql(ralvifenAdConfig.PlayInApp)).Append(",");
			sql.Append("PlayInFuwu=").Append(GetFieldValueSql(ralvifenAdConfig.PlayInFuwu)).Append(",");
			sql.Append("Enabled=").Append(GetFieldValueSql(ralvifenAdConfig.Enabled)).Append(",");

			sql.Append("LMUserID=").Append(ralvifenAdConfig.UpdateOperID).Append(",");
			sql.Append("LMDateTime=").Append(GetFieldValueSql(ralvifenAdConfig.UpdateDate)).Append("");

			// The WHERE clause restricts the update to the single area.
			sql.Append(string.Format(" WHERE AreaID={0}", ralvifenAdConfig.AreaID));
			return sql.ToString();
		}
	}

	/// <summary>
	/// Only the upsert is replaced, using an update followed by an insert from the client instead
	/// of the IF EXISTS batch; every other statement is inherited unchanged.
	/// </summary>
	public class RalvifenAdConfigDaoMySql : RalvifenAdConfigDaoSqlServer
	{
		public override int UpdateRalvifenAdConfig(RalvifenAdConfigModel ralvifenAdConfig)
		{
			DateTime now = DateTime.Now;
			if (DateUtil.IsEmpty(ralvifenAdConfig.CreateDate))
			{ ralvifenAdConfig.CreateDate = now; }
			if (DateUtil.IsEmpty(ralvifenAdConfig.UpdateDate))
			{ ralvifenAdConfig.UpdateDate = now; }

			string updateSql = GetUpdateSql(ralvifenAdConfig);
			// The affected-row count from the update decides whether an insert follows.
			int count = DBAccessor.ExecuteNonQuery(updateSql);
			if (count == 0)
			{
				string insertSql = GetInsertSql(ralvifenAdConfig);
				count = DBAccessor.ExecuteNonQuery(insertSql);
			}
			// Returns the count from the update, or from the insert when the update reported zero
			// rows.
			return count;
		}
	}
}
