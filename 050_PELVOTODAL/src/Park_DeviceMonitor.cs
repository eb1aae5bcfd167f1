/*
 * Loads every device monitor row by running Park_DeviceMonitor_GetList and building one
 * PELVOTO.Entity.Park_DeviceMonitor per row through its data reader constructor.
 */
using System.Data;
using System.Data.SqlClient;
using PELVOTO.Interface;
using TordeNia.CardSystem.Function;
using System.Collections.Generic;
namespace PELVOTO.DAL
{
    /// <summary>
    /// 数据访问类:Park_DeviceMonitor
    /// </summary>
    public class Park_DeviceMonitor : IPark_DeviceMonitor
    {
        #region  BasicMethod


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_DeviceMonitor> GetList()
        {
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@test", SqlDbType.Int, 4) 
            };
            IList<PELVOTO.Entity.Park_DeviceMonitor> list = new List<PELVOTO.Entity.Park_DeviceMonitor>();

            // The reader sits in a using block, so it is closed once the loop ends; a procedure
            // that returns no rows gives an empty list, not null.
            using (IDataReader dataReader = DbHelperMSSQL.RunProcedure("Park_DeviceMonitor_GetList", parameters))
            {
                while (dataReader.Read())
                {
                    list.Add(new PELVOTO.Entity.Park_DeviceMonitor(dataReader));
                }
            }

            return list;
        }
        #endregion  BasicMethod
    }
}
