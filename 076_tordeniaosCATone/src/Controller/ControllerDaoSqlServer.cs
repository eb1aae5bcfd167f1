/*
 * Reads and writes Cat_Controller rows, keyed by area together with a device id or a controller
 * number. Writes fill the accessor's parameter slots in a fixed order: CreateParameters(n),
 * AddParameters at indexes 0 to n-1, execute, then ClearParameters. Reads append a WHERE clause to
 * SQL_GET and pass this object so that ProcessResultSet maps each row. Both lookups return the
 * first matching row, or null when nothing matches.
 */
namespace tordenia.os.CATone.Controller
{
    using tordenia.os.Util;
    using System;
    using System.Collections.Generic;

    public class ControllerDaoSqlServer : DaoBase, ControllerDao, DBResultSetProcessor
    {
        /// <summary>
        /// Has no WHERE clause. Callers append one that refers to the alias a.
        /// </summary>
        private const string SQL_GET = @"
            SELECT a.AreaID,a.ControllerNo,a.ControllerName,a.DeviceID,a.IntercomStatus
                  ,a.CUserID,a.CDateTime,a.LMUserID,a.LMDateTime
              FROM Cat_Controller a";

        /// <summary>
        /// IntercomStatus is written as the constant 1, so the model's IntercomStatus is ignored on
        /// insert.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO Cat_Controller(AreaID,ControllerNo,ControllerName,DeviceID,IntercomStatus,CUserID,CDateTime,LMUserID,LMDateTime) 
             VALUES(@AreaID,@ControllerNo,@ControllerName,@DeviceID,1,@CUserID,@CDateTime,@LMUserID,@LMDateTime)";

        /// <summary>
        /// A NULL in a numeric or date column leaves that model property at its default.
        /// ControllerNo and ControllerName go through ToString, so a NULL there becomes an empty
        /// string. ControllerName fills FullName.
        /// </summary>
        public object ProcessResultSet(System.Data.DataRow row)
        {
            ControllerModel model = new ControllerModel();
            if (!DBNull.Value.Equals(row["AreaID"]))
            {
                model.AreaID = Convert.ToInt32(row["AreaID"]);
            }
            model.ControllerNo = row["ControllerNo"].ToString();
            model.FullName = row["ControllerName"].ToString();
            if (!DBNull.Value.Equals(row["DeviceID"]))
            {
                model.DeviceID = Convert.ToInt32(row["DeviceID"]);
            }
            if (!DBNull.Value.Equals(row["IntercomStatus"]))
            {
                model.IntercomStatus = Convert.ToInt32(row["IntercomStatus"]);
            }
            if (!DBNull.Value.Equals(row["CUserID"]))
            {
                model.CreateOperID = Convert.ToInt32(row["CUserID"]);
            }
            if (!DBNull.Value.Equals(row["CDateTime"]))
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            if (!DBNull.Value.Equals(row["LMUserID"]))
            {
                model.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            }
            if (!DBNull.Value.Equals(row["LMDateTime"]))
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            return model;
        }

        /// <summary>
        /// Overwrites both dates on the caller's model with the same current time, then returns the
        /// value from ExecuteIdentity.
        /// </summary>
        public virtual long AddController(ControllerModel model)
        {
            model.CreateDate = DateTime.Now;
            model.UpdateDate = model.CreateDate;
            // Eight slots; each index below must match its position, and each name must match a
            // placeholder in SQL_INSERT.
            base.DBAccessor.CreateParameters(8);
            base.DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            base.DBAccessor.AddParameters(1, "@ControllerNo", model.ControllerNo);
            base.DBAccessor.AddParameters(2, "@ControllerName", model.FullName);
            base.DBAccessor.AddParameters(3, "@DeviceID", model.DeviceID);
            base.DBAccessor.AddParameters(4, "@CUserID", model.CreateOperID);
            base.DBAccessor.AddParameters(5, "@CDateTime", model.CreateDate);
            base.DBAccessor.AddParameters(6, "@LMUserID", model.UpdateOperID);
            base.DBAccessor.AddParameters(7, "@LMDateTime", model.UpdateDate);
            long newId = base.DBAccessor.ExecuteIdentity(SQL_INSERT);
            base.DBAccessor.ClearParameters();
            return newId;
        }

        /// <summary>
        /// Removes every controller in the area, not just one, and returns the number of rows
        /// deleted.
        /// </summary>
        public virtual int DeleteController(int areaId)
        {
            base.DBAccessor.CreateParameters(1);
            base.DBAccessor.AddParameters(0, "@AreaID", areaId);
            int rowsAffected = base.DBAccessor.ExecuteNonQuery("delete from Cat_Controller where AreaID=@AreaID");
            base.DBAccessor.ClearParameters();
            return rowsAffected;
        }

        public ControllerModel GetController(int areaId, int deviceId)
        {
            // The integer ids are formatted straight into the SQL text. If several rows match,
            // only the first one returned is used.
            List<ControllerModel> list = base.DBAccessor.Query<ControllerModel>(string.Format("{0} where a.AreaID={1} AND a.DeviceID={2}", ControllerDaoSqlServer.SQL_GET, areaId, deviceId), this, 0);
            if ((list == null) || (list.Count == 0))
            {
                return null;
            }
            return list[0];
        }

        public ControllerModel GetControllerByNo(int areaId, string controllerNo)
        {
            // The controller number is passed through GetFieldValueSql before it is placed between
            // the quotes.
            List<ControllerModel> list = base.DBAccessor.Query<ControllerModel>(string.Format("{0} where a.AreaID={1} AND a.ControllerNo='{2}'", ControllerDaoSqlServer.SQL_GET, areaId, base.GetFieldValueSql(controllerNo)), this, 0);
            if ((list == null) || (list.Count == 0))
            {
                return null;
            }
            return list[0];
        }

        /// <summary>
        /// When updateUserID is above 0, LMUserID is set as well. Otherwise LMUserID keeps its
        /// stored value and only the status and LMDateTime change. Both variants return the number
        /// of rows updated.
        /// </summary>
        public int UpdateIntercomStatus(int areaId, string controllerNo, int intercomStatus, int updateUserID)
        {
            int rowsAffected;
            // A null number is sent as DBNull. Under standard SQL null comparison, ControllerNo =
            // NULL is not true, so no row is updated.
            object controllerNoValue = (controllerNo != null) ? (object) controllerNo : DBNull.Value;
            if (updateUserID > 0)
            {
                base.DBAccessor.CreateParameters(5);
                base.DBAccessor.AddParameters(0, "@AreaID", areaId);
                base.DBAccessor.AddParameters(1, "@ControllerNo", controllerNoValue);
                base.DBAccessor.AddParameters(2, "@IntercomStatus", intercomStatus);
                base.DBAccessor.AddParameters(3, "@LMUserID", updateUserID);
                base.DBAccessor.AddParameters(4, "@LMDateTime", DateTime.Now);
                rowsAffected = base.DBAccessor.ExecuteNonQuery("update Cat_Controller \r\n                set IntercomStatus=@IntercomStatus,LMUserID=@LMUserID,LMDateTime=@LMDateTime \r\n              where AreaID=@AreaID and ControllerNo=@ControllerNo ");
                base.DBAccessor.ClearParameters();
                return rowsAffected;
            }
            base.DBAccessor.CreateParameters(4);
            base.DBAccessor.AddParameters(0, "@AreaID", areaId);
            base.DBAccessor.AddParameters(1, "@ControllerNo", controllerNoValue);
            base.DBAccessor.AddParameters(2, "@IntercomStatus", intercomStatus);
            base.DBAccessor.AddParameters(3, "@LMDateTime", DateTime.Now);
            rowsAffected = base.DBAccessor.ExecuteNonQuery("update Cat_Controller \r\n                set IntercomStatus=@IntercomStatus,LMDateTime=@LMDateTime\r\n              where AreaID=@AreaID and ControllerNo=@ControllerNo ");
            base.DBAccessor.ClearParameters();
            return rowsAffected;
        }
    }
}
