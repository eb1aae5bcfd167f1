/*
 * Lists monitored devices one page at a time by running the Pageation procedure against the
 * VW_Park_MonitoredDevice view with DeviceID as the key column. Each page row becomes one entity,
 * and the total count is returned through the ref argument.
 */
using System;
using System.Data;
using System.Collections.Generic;
using TordeNia.CardSystem.Function;
using PELVOTO.Entity;
using System.Data.Sql;
using System.Data.SqlClient;
using PELVOTO.Interface;

namespace PELVOTO.DAL
{
	/// <summary>
	/// 数据访问类:被监控的设备
	/// </summary>
	public class Park_MonitoredDevice:IPark_MonitoredDevice
	{
		public Park_MonitoredDevice()
		{}


        /// <summary>
        /// A blank or null Where is replaced by an always-true condition; otherwise the caller's
        /// text, including its "where" keyword, is sent as the condition.
        /// </summary>
        public IList<PELVOTO.Entity.Park_MonitoredDevice> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            if (string.IsNullOrWhiteSpace(Where))
            {
                Where = " where 2>1 ";
            }
            SqlParameter[] parameters = {
			    new SqlParameter("@PageSize", SqlDbType.Int, 4) { Value = PageSize },
				new SqlParameter("@PageIndex", SqlDbType.Int, 4) { Value = PageIndex },
				new SqlParameter("@Condition", SqlDbType.VarChar, 8000) { Value = Where },
				new SqlParameter("@TheTable", SqlDbType.VarChar, 8000) { Value = "VW_Park_MonitoredDevice" },
				new SqlParameter("@SelectField", SqlDbType.VarChar, 8000) { Value = "*" },
				new SqlParameter("@OrderBy", SqlDbType.VarChar, 8000) { Value = OrderBy },
				new SqlParameter("@TableID", SqlDbType.VarChar, 8000) { Value = "DeviceID" }
			    };
           
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_MonitoredDevice> pc = new List<PELVOTO.Entity.Park_MonitoredDevice>();

            // The rows are mapped only when a DataSet with at least one table came back; otherwise
            // an empty list is returned and RecordCount is left unchanged.
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    pc.Add(new PELVOTO.Entity.Park_MonitoredDevice(row));
                }
                // The total count comes from the first cell of the second result table.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return pc;
        }



	}
}
