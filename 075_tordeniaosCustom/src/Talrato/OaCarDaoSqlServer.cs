/*
 * Stores and reads OA vehicle records in Talrato_OaCar through the shared DBAccessor. Every
 * parameterised call follows the same order: CreateParameters with the count, AddParameters by
 * index, run the statement, then ClearParameters so the next statement starts with none. Query
 * calls pass this class as the row processor, so ProcessResultSet maps each row of GET_OACAR's
 * columns into an OaCarModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// Talrato_OaCar: one row a record of an OA form (OaID, the record's id in the OA, with OaType, the form). Id, as the
    /// console reads it back, is the row's AutoID, by which UpdateOaCarStatus marks it synced.
    /// </summary>
    public class OaCarDaoSqlServer : DaoBase, OaCarDao, DBResultSetProcessor
    {
        /// <summary>
        /// Ends in a space so that the where clauses added by GetOaCar and GetUnSyncOaCar join on
        /// correctly.
        /// </summary>
        private const string GET_OACAR = "select AutoID,PlateNo,PlateType,BeginDate,EndDate,OaType,GrantID,Applicant,Tel,Status from Talrato_OaCar ";

        /// <summary>
        /// GrantID and Status read as 0 when they are DBNull. Text columns go through
        /// Convert.ToString, which turns DBNull into an empty string. OaType is cast to OaDataType.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            return new OaCarModel
            {
                Id = Convert.ToInt64(row["AutoID"]),
                PlateNo = Convert.ToString(row["PlateNo"]),
                PlateType = Convert.ToString(row["PlateType"]),
                BeginDate = Convert.ToString(row["BeginDate"]),
                EndDate = Convert.ToString(row["EndDate"]),
                OaType = (OaDataType)Convert.ToInt32(row["OaType"]),
                GrantID = row["GrantID"] == DBNull.Value ? 0 : Convert.ToInt32(row["GrantID"]),
                Applicant = Convert.ToString(row["Applicant"]),
                Tel = Convert.ToString(row["Tel"]),
                Status = row["Status"] == DBNull.Value ? 0 : Convert.ToInt32(row["Status"])
            };
        }

        /// <summary>
        /// A record counts as present when any row has the same OaID and OaType, so the same OaID
        /// under another form type is a separate record.
        /// </summary>
        public bool IsExist(OaCarModel model)
        {
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@OaID", model.Id);
            DBAccessor.AddParameters(1, "@OaType", (int)model.OaType);
            object count = DBAccessor.ExecuteScalar("select count(1) from Talrato_OaCar where OaID=@OaID and OaType=@OaType");
            DBAccessor.ClearParameters();
            return Convert.ToInt32(count) > 0;
        }

        public bool AddOaCar(OaCarModel model)
        {
            // Null optional text fields are passed as DBNull, so their columns get SQL NULL.
            // GrantID and Status are ints and are always written.
            DBAccessor.CreateParameters(10);
            DBAccessor.AddParameters(0, "@OaID", model.Id);
            DBAccessor.AddParameters(1, "@PlateNo", model.PlateNo);
            DBAccessor.AddParameters(2, "@PlateType", (object)model.PlateType ?? DBNull.Value);
            DBAccessor.AddParameters(3, "@BeginDate", (object)model.BeginDate ?? DBNull.Value);
            DBAccessor.AddParameters(4, "@EndDate", (object)model.EndDate ?? DBNull.Value);
            DBAccessor.AddParameters(5, "@OaType", (int)model.OaType);
            DBAccessor.AddParameters(6, "@GrantID", model.GrantID);
            DBAccessor.AddParameters(7, "@Applicant", (object)model.Applicant ?? DBNull.Value);
            DBAccessor.AddParameters(8, "@Tel", (object)model.Tel ?? DBNull.Value);
            DBAccessor.AddParameters(9, "@Status", model.Status);
            bool result = DBAccessor.ExecuteNonQuery("insert into Talrato_OaCar(OaID,PlateNo,PlateType,BeginDate,EndDate,OaType,GrantID,Applicant,Tel,Status) " +
                "values(@OaID,@PlateNo,@PlateType,@BeginDate,@EndDate,@OaType,@GrantID,@Applicant,@Tel,@Status)") > 0;
            DBAccessor.ClearParameters();
            return result;
        }

        public List<OaCarModel> GetOaCar(string plateNo)
        {
            DBAccessor.CreateParameters(1);
            // A null plate is matched as an empty string. Rows come newest first by AutoID.
            DBAccessor.AddParameters(0, "@PlateNo", plateNo ?? "");
            var list = DBAccessor.Query<OaCarModel>(GET_OACAR + "where PlateNo=@PlateNo order by AutoID desc", this, 0);
            DBAccessor.ClearParameters();
            return list;
        }

        public List<OaCarModel> GetUnSyncOaCar()
        {
            // Status 0 marks rows not yet synced. They come oldest first, so records are handled
            // in the order they were stored.
            return DBAccessor.Query<OaCarModel>(GET_OACAR + "where Status=0 order by AutoID", this, 0);
        }

        public int UpdateOaCarStatus(long autoId, int status)
        {
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@Status", status);
            DBAccessor.AddParameters(1, "@AutoID", autoId);
            // Returns the number of affected rows, which is 0 when no row has that AutoID.
            int result = DBAccessor.ExecuteNonQuery("update Talrato_OaCar set Status=@Status where AutoID=@AutoID");
            DBAccessor.ClearParameters();
            return result;
        }
    }
}
