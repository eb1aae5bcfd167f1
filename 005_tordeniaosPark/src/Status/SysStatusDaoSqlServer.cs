/*
 * Reads every row of Sync_SysStatus and maps each into a SysStatusModel. GetSysStatusList passes
 * the SQL to DBAccessor.Query and passes this object as the row processor through its
 * DBResultSetProcessor implementation.
 */
using System;
using System.Data;
using System.Collections.Generic;
using tordenia.os.Util;

namespace  tordenia.os.Park.Status
{
    /// <summary>
    /// 系统状态DAO实现
    /// </summary>
    public class SysStatusDaoSqlServer : DaoBase, SysStatusDao, DBResultSetProcessor
    {
        /// <summary>
        /// 系统状态SQL
        /// </summary>
        private const string SQL_GET = @"
            SELECT Collect_Ls
                    ,Device_ID
                    ,(Server_WStatus + Ctrl_WStatus + Ctrl_Sys_WStatus + IC_Ctrl_WStatus + Card_Out_WStatus + InterPhone_WStatus
                    + Voice_WStatus + LED_WStatus + Barrier_WStatus + Discloser_WStatus + Car_Discern_WStatus + Camera_WStatus
                    + SpotLignt_WStatus + Video_Capture_WStatus + Mains_WStatus + Smis_WStatus + Net_WStatus + Smis_Soft_WStatus + Billing_WStatus) AS Collect_Status
                    ,Picture_File
                    ,Picture_Size
                    ,Picture_MD5
                    ,Directions
            FROM Sync_SysStatus
        ";

        /// <summary>
        /// 结果集设置方法
        /// </summary>
        /// <param name="row">结果集中一行</param>
        /// <returns>设置后的对象</returns>
        public object ProcessResultSet(DataRow row)
        {
            SysStatusModel model = new SysStatusModel();

            // Collect_Ls must be non-null and numeric, since Convert.ToInt64 throws on DBNull.
            model.SeqNo = Convert.ToInt64(row["Collect_Ls"]);
            model.DeviceID = row["Device_ID"].ToString();
            // Collect_Status joins the nineteen *_WStatus columns with + into one value. A NULL in
            // any of them normally makes the result NULL, which ToString turns into an empty
            // string.
            model.Statuses = row["Collect_Status"].ToString();
            model.PhotoFile = row["Picture_File"].ToString();
            // Only Picture_Size is checked for DBNull, so a NULL size leaves PhotoSize at the
            // model's default instead of throwing.
            if (DBNull.Value != row["Picture_Size"])
            {
                model.PhotoSize = Convert.ToInt32(row["Picture_Size"]);
            }
            model.PhotoMD5 = row["Picture_MD5"].ToString();

            return model;
        }

        /// <summary>
        /// 获得系统状态一览
        /// </summary>
        /// <returns>系统状态一览</returns>
        public List<SysStatusModel> GetSysStatusList()
        {
            return DBAccessor.Query<SysStatusModel>(SQL_GET, this, 0);
        }
    }
}
