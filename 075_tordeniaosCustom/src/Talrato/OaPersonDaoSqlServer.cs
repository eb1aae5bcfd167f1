/*
 * Keeps OA person records in Talrato_OaPerson through DBAccessor, using the same order each time:
 * create parameters, add them by index, execute, clear. New rows always start at Status 0.
 * GetOaPersons returns only those rows, oldest first, and UpdateStatus moves a person to 1 so the
 * person drops out of the next read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// Talrato_OaPerson: one row a person of an OA form (OaID, the record's id in the OA, with OaType); Id, as the console
    /// reads it back, is the row's AutoID. Status 0 until UpdateStatus marks the person's rows done.
    /// </summary>
    public class OaPersonDaoSqlServer : DaoBase, OaPersonDao, DBResultSetProcessor
    {
        /// <summary>
        /// Maps only the five selected columns. Convert.ToString turns NULL dates into empty
        /// strings.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            return new OaPersonModel
            {
                Id = Convert.ToInt64(row["AutoID"]),
                UserName = Convert.ToString(row["UserName"]),
                BeginDate = Convert.ToString(row["BeginDate"]),
                EndDate = Convert.ToString(row["EndDate"]),
                OaType = (OaDataType)Convert.ToInt32(row["OaType"])
            };
        }

        /// <summary>
        /// Duplicates are detected by the pair of OaID and OaType, the same way as for vehicle
        /// records.
        /// </summary>
        public bool IsExist(OaPersonModel model)
        {
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@OaID", model.Id);
            DBAccessor.AddParameters(1, "@OaType", (int)model.OaType);
            object count = DBAccessor.ExecuteScalar("select count(1) from Talrato_OaPerson where OaID=@OaID and OaType=@OaType");
            DBAccessor.ClearParameters();
            return Convert.ToInt32(count) > 0;
        }

        public bool AddOaPerson(OaPersonModel model)
        {
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@OaID", model.Id);
            DBAccessor.AddParameters(1, "@UserName", model.UserName);
            DBAccessor.AddParameters(2, "@BeginDate", (object)model.BeginDate ?? DBNull.Value);
            DBAccessor.AddParameters(3, "@EndDate", (object)model.EndDate ?? DBNull.Value);
            DBAccessor.AddParameters(4, "@OaType", (int)model.OaType);
            // Status is fixed at 0 in the SQL, so the model cannot set it.
            bool result = DBAccessor.ExecuteNonQuery("insert into Talrato_OaPerson(OaID,UserName,BeginDate,EndDate,OaType,Status) " +
                "values(@OaID,@UserName,@BeginDate,@EndDate,@OaType,0)") > 0;
            DBAccessor.ClearParameters();
            return result;
        }

        public List<OaPersonModel> GetOaPersons()
        {
            return DBAccessor.Query<OaPersonModel>("select AutoID,UserName,BeginDate,EndDate,OaType from Talrato_OaPerson where Status=0 order by AutoID", this, 0);
        }

        public bool UpdateStatus(string userName)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@UserName", userName);
            // Matches on UserName, so every row with that name is set to 1. Returns true when at
            // least one row changed and false for an unknown name.
            bool result = DBAccessor.ExecuteNonQuery("update Talrato_OaPerson set Status=1 where UserName=@UserName") > 0;
            DBAccessor.ClearParameters();
            return result;
        }
    }
}
