/*
 * Reads and writes shake records in Cat_ShakeInfo, and their per-area mobile entries in
 * Cat_ShakeAreaList, by building SQL text and running it through DBAccessor. The class passes
 * itself as the row processor for shake queries, so ProcessResultSet maps each returned
 * Cat_ShakeInfo row and also loads that user's area list. Area rows go through the nested
 * ShakeAreaProcessResultSet instead. Every lookup returns the first mapped row or null, and string
 * values pass through GetFieldValueSql before they are placed inside quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.CATone.Shake
{
    public partial class ShakeDaoSqlServer : DaoBase, ShakeDao, DBResultSetProcessor
    {
        #region DBResultSetProcessor Members

        /// <summary>
        /// Called once per row by DBAccessor.Query; UserID, ShakeID and DeviceSN are read without
        /// null checks, while the two timestamps are optional.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            ShakeModel shakeModel = new ShakeModel();
            shakeModel.UserID = Convert.ToInt32(row["UserID"]);
            shakeModel.ShakeID = Convert.ToInt32(row["ShakeID"]);
            shakeModel.DeviceSN = Convert.ToString(row["DeviceSN"]);

            if (DBNull.Value != row["CDateTime"])
            {
                shakeModel.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                shakeModel.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            // Runs GetShakeAreaList for every mapped row, keyed by UserID rather than ShakeID.
            shakeModel.ShakeAreaList = GetShakeAreaList(shakeModel.UserID);
            return shakeModel;
        }

        #endregion

        /// <summary>
        /// Values are appended in column order UserID, ShakeID, so userId goes in first even though
        /// shakeId is the first parameter; CDateTime and LMDateTime come from two separate
        /// DateTime.Now reads.
        /// </summary>
        public int AddShake(int shakeId, int userId, string deviceSN)
        {
            StringBuilder insertScript = new StringBuilder("INSERT INTO Cat_ShakeInfo(UserID,ShakeID,DeviceSN,CDateTime,LMDateTime) VALUES(");
            insertScript.Append(userId).Append(",");
            insertScript.Append(shakeId).Append(",");
            insertScript.Append("'").Append(GetFieldValueSql(deviceSN)).Append("',");
            insertScript.Append(GetFieldValueSql(DateTime.Now)).Append(",");
            insertScript.Append(GetFieldValueSql(DateTime.Now)).Append("");
            insertScript.Append(")");
            return DBAccessor.ExecuteNonQuery(insertScript.ToString());
        }

        public int AddShakeArea(int shakeId, int areaId, string mobile)
        {
            StringBuilder insertScript = new StringBuilder("INSERT INTO Cat_ShakeAreaList(ShakeID,AreaID,Mobile,CDateTime,LMDateTime) VALUES(");
            insertScript.Append(shakeId).Append(",");
            insertScript.Append(areaId).Append(",");
            insertScript.Append("'").Append(GetFieldValueSql(mobile)).Append("',");
            insertScript.Append(GetFieldValueSql(DateTime.Now)).Append(",");
            insertScript.Append(GetFieldValueSql(DateTime.Now)).Append("");
            insertScript.Append(")");
            return DBAccessor.ExecuteNonQuery(insertScript.ToString());
        }

        public int UpdateShakeID(int oldShakeID, int newShakeID, int userId, string deviceSN)
        {
            // Two statements run in one batch. Placeholder {0} is the old ShakeID matched in both
            // WHERE clauses and {1} is the new one written to both tables, so the area rows follow
            // the renumbered shake; for example, 4 to 9 moves the info row and all its area rows
            // from 4 to 9.
            string updateScript = string.Format("UPDATE Cat_ShakeInfo SET ShakeID={1},UserID={2},DeviceSN='{3}',LMDateTime={4} WHERE ShakeID={0};" +
                "UPDATE Cat_ShakeAreaList SET ShakeID={1},LMDateTime={4} WHERE ShakeID={0}", oldShakeID, newShakeID, userId, GetFieldValueSql(deviceSN), GetFieldValueSql(DateTime.Now));
            return DBAccessor.ExecuteNonQuery(updateScript);
        }

        public int GetMaxShakeID()
        {
            string script = string.Format("SELECT max(ShakeID) FROM Cat_ShakeInfo");
            object maxShakeId = DBAccessor.ExecuteScalar(script);
            // MAX over an empty table yields NULL, which arrives as DBNull and is reported as 0;
            // with ShakeIDs 3 and 7 present the result is 7.
            return null == maxShakeId || DBNull.Value == maxShakeId ? 0 : Convert.ToInt32(maxShakeId);
        }

        public ShakeModel GetShake(int shakeId)
        {
            List<ShakeModel> shakeModelList = DBAccessor.Query<ShakeModel>(string.Format("{0} WHERE ShakeID={1}", SQL_GET, shakeId), this);
            return null != shakeModelList && shakeModelList.Count > 0 ? shakeModelList[0] : null;
        }

        public ShakeModel GetShakeByUserID(int userId)
        {
            List<ShakeModel> shakeModelList = DBAccessor.Query<ShakeModel>(string.Format("{0} WHERE userId={1}", SQL_GET, userId), this);
            return null != shakeModelList && shakeModelList.Count > 0 ? shakeModelList[0] : null;
        }

        public ShakeModel GetShakeByDeviceSN(string deviceSN)
        {
            List<ShakeModel> shakeModelList = DBAccessor.Query<ShakeModel>(string.Format("{0} WHERE DeviceSN='{1}'", SQL_GET, GetFieldValueSql(deviceSN)), this);
            return null != shakeModelList && shakeModelList.Count > 0 ? shakeModelList[0] : null;
        }

        public virtual ShakeModel GetShakeByMobile(string mobile)
        {
            // TOP 1 limits the subquery to a single ShakeID, so when a mobile appears under
            // several shakes only one of them is looked up.
            List<ShakeModel> shakeModelList = DBAccessor.Query<ShakeModel>(string.Format("{0} WHERE ShakeID IN (SELECT TOP 1 ShakeID FROM Cat_ShakeAreaList WHERE Mobile='{1}')", SQL_GET, GetFieldValueSql(mobile)), this);
            return null != shakeModelList && shakeModelList.Count > 0 ? shakeModelList[0] : null;
        }

        public ShakeAreaModel GetShakeArea(int userId, int areaId)
        {
            // SQL_GET_AREA must end with a FROM clause that aliases Cat_ShakeAreaList as a,
            // because this appends a second table b and joins on a.ShakeID=b.ShakeID.
            List<ShakeAreaModel> shakeAreaModel = DBAccessor.Query<ShakeAreaModel>(string.Format("{0},Cat_ShakeInfo b WHERE a.ShakeID=b.ShakeID AND b.UserId={1} AND a.AreaID={2}", SQL_GET_AREA, userId, areaId),
                new ShakeAreaProcessResultSet());

            return null != shakeAreaModel && shakeAreaModel.Count > 0 ? shakeAreaModel[0] : null;
        }

        public bool ValidateMobileUnique(int userId,string mobile)
        {
            // Counts area entries with this mobile that belong to any other user; the b.Mobile
            // filter makes the LEFT JOIN behave like an inner join.
            string script = string.Format("SELECT COUNT(UserID) FROM Cat_ShakeInfo a LEFT JOIN Cat_ShakeAreaList b " +
                "ON a.ShakeID=b.ShakeID WHERE a.UserID<>{0} AND b.Mobile='{1}'",userId,GetFieldValueSql(mobile));
            object count = DBAccessor.ExecuteScalar(script);
            // True means no other user holds the mobile; for userId 5 and a mobile already saved
            // under user 9 the count is 1 and the result is false.
            return null == count || DBNull.Value == count || Convert.ToInt32(count) == 0;
        }

        #region ShakeAreaProcessResultSet
        /// <summary>
        /// Maps area rows for GetShakeArea; unlike the outer processor it loads nothing further.
        /// </summary>
        private class ShakeAreaProcessResultSet : DBResultSetProcessor
        {
            #region DBResultSetProcessor Members

            public object ProcessResultSet(DataRow row)
            {
                ShakeAreaModel shakeAreaModel = new ShakeAreaModel();
                shakeAreaModel.ShakeID = Convert.ToInt32(row["ShakeID"]);
                shakeAreaModel.AreaID = Convert.ToInt32(row["AreaID"]);
                shakeAreaModel.Mobile = Convert.ToString(row["Mobile"]);
                if (DBNull.Value != row["CDateTime"])
                {
                    shakeAreaModel.CreateDate = Convert.ToDateTime(row["CDateTime"]);
                }
                if (DBNull.Value != row["LMDateTime"])
                {
                    shakeAreaModel.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
                }
                return shakeAreaModel;
            }

            #endregion
        }
        #endregion
    }
}
