/*
 * Provides one shared object that reports which edition of the parking system the database
 * supports and whether the "all vehicles free" business switch is on. Both values come from the
 * database named by the DBConnection app setting. WorkMode checks the schema once and keeps the
 * answer in the instance. IsBusinessAllFree queries the settings table on every read and turns any
 * failure into 0.
 */
using System;
using System.Linq;
using System.Web;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Common.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace PELVOTO.WebUI.Base
{
    /// <summary>
    /// 停车场系统上下文参数
    /// </summary>
    public class ParkContext
    {
        /// <summary>
        /// 停车系统版本模式。
        /// 当前版为1，收费员绩效专项版为2。
        /// </summary>
        int _workMode = 0;

        private ParkContext() { }

        /// <summary>
        /// The constructor is private, so Current is the only instance and its cached mode is
        /// shared by every caller in the process.
        /// </summary>
        public static readonly ParkContext Current = new ParkContext();

        private static readonly String _conn = ConfigurationManager.AppSettings["DBConnection"];


        /// <summary>
        /// Counts how many of the two user tables Park_InPark and Park_RepeatCharge exist. Edition
        /// 2 is returned only when both are found (two rows); otherwise, including a null query
        /// result, it returns 1.
        /// </summary>
        private int GetVersion()
        {
            int result = 1;
            String sql = @"select isnull(id,0) id 
                            from dbo.sysobjects 
                            where name in ('Park_InPark','Park_RepeatCharge') and xtype = 'U'";
            using (DbContext context = new DbContext(_conn))
            {
                var wt = context.Query(sql);
                if (wt != null)
                {
                    if (wt.Count() == 2)
                    {
                        result = 2;
                    }
                }
            }

            return result;
        }


        public int WorkMode
        {
            get
            {
                // The check runs on the first read only. Concurrent first reads can each run it,
                // and each stores the same value.
                if (this._workMode == 0)
                {
                    this._workMode = GetVersion();
                }
                return _workMode;
            }
        }


        #region GetBusinessAllFree
        /// <summary>
        /// 获取系统“所有车辆全部免单”
        /// </summary>
        /// <returns></returns>
        private int GetBusinessAllFree()
        {
            int result = 0;
            String sql = @"select ItemValue from sys_infoset where systype='Parking' and ItemName='BusinessAllFree'";
            using (DbContext context = new DbContext(_conn))
            {
                string isBusinessAllFree = context.GetSingle<string>(sql);
                // A null or empty ItemValue becomes 0. Any other text is parsed, so a non-numeric
                // value throws here and the property below turns that into 0.
                result = !string.IsNullOrEmpty(isBusinessAllFree) ? Convert.ToInt32(isBusinessAllFree) : 0;
            }
            return result;
        }


        /// <summary>
        /// 系统“所有车辆全部免单”
        /// </summary>
        public int IsBusinessAllFree
        {
            get
            {
                // Any failure in the connection, the query or the parse yields 0, so callers
                // cannot tell a switch that is off from one that could not be read.
                try
                {
                    return GetBusinessAllFree();
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        #endregion

    }
}
