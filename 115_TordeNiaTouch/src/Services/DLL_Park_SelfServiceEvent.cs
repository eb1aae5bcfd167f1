/*
 * Writes door-state rows and self-service event rows, and reads the latest door row, each through
 * a short-lived DbContext from the DataService base. Timestamps come from the local clock at
 * insert time. The inserts report success as a boolean and swallow exceptions.
 */
namespace TordeNia.Touch.Services
{
    using TordeNia.Common.Data;
    using TordeNia.Touch.Models;
    using System;
    using System.Configuration;
    using System.Data;

    public class DLL_Park_SelfServiceEvent : DataService
    {
        public DLL_Park_SelfServiceEvent(string conn, DbType type) : base(conn, type)
        {
        }

        private static string Escape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// The workstation comes from the wsNo app setting. The time is formatted with the current
        /// culture, so the stored text depends on the machine's settings. Returns true only if a
        /// row was added.
        /// </summary>
        public override bool insertDoor(string DoorState)
        {
            try
            {
                int rowsAffected = 0;
                string sqlStr = "insert into Park_Door (WorkStationNo,CDateTime,DoorState) values ('" + Escape(ConfigurationManager.AppSettings["wsNo"]) + "','" + DateTime.Now.ToString() + "','" + Escape(DoorState) + "')";
                using (DbContext context = base.CreateDbContext())
                {
                    rowsAffected = context.Excute(sqlStr);
                }
                if (rowsAffected > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern as insertDoor: the event's own fields plus the insert time, and
        /// true only when a row was added.
        /// </summary>
        public override bool insertPark_Event(Model_Park_SelfServiceEvent model)
        {
            try
            {
                int rowsAffected = 0;
                string sqlStr = "insert into Park_SelfServiceEvent (Source,WorkStationNo,Type1,Type2,Description,CDateTime) values ('" + Escape(model.Source.ToString()) + "','" + Escape(model.WorkStationNo.ToString()) + "','" + Escape(model.Type1) + "','" + Escape(model.Type2) + "','" + Escape(model.Description) + "','" + DateTime.Now.ToString() + "')";
                using (DbContext context = base.CreateDbContext())
                {
                    rowsAffected = context.Excute(sqlStr);
                }
                if (rowsAffected > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the single top row under the query's ordering, or null if the query throws, so
        /// callers have to check for null.
        /// </summary>
        public override DataTable findDoorCount()
        {
            DataTable table = null;
            try
            {
                string sql = "select   top(1) * from   Park_Door order by  smallint desc";
                using (DbContext context = base.CreateDbContext())
                {
                    table = context.QueryTable(sql);
                }
            }
            catch
            {
            }
            return table;
        }
    }
}
