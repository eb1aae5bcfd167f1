/*
 * Reads every door controller from Gat2_Controller and maps each row to a ControllerModel.
 * GetControllerList passes this class to DBAccessor.Query as the row processor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Gate.Controller
{
    /// <summary>
    /// 门控制器数据持久接口的SqlServer实现
    /// </summary>
    public class ControllerDaoSqlServer : DaoBase, ControllerDao ,DBResultSetProcessor
    {
        #region attributes
        /// <summary>
        /// AutoID and COperID are not selected, so models built from this query keep 0 in those
        /// properties.
        /// </summary>
        private  const string SQL_GET = " SELECT ControllerNo,WorkStationNo,DeviceID,Channel,Address,AreaNo,MainCtrlNo,Remark,FullName,MainCtrlID,AreaID FROM Gat2_Controller ";
        #endregion

        #region Methods
        /// <summary>
        /// 处理检索结果集,子类实现方法体
        /// </summary>
        /// <param name="row">检索结果集</param>
        /// <returns>ControllerModel</returns>
        public object ProcessResultSet(DataRow row)
        {
            ControllerModel controller = new ControllerModel();
            // ControllerNo and WorkStationNo are converted without a DBNull check.
            // Convert.ToString turns DBNull into an empty string, so a NULL column gives an empty
            // value rather than null.
            controller.ControllerNo = Convert.ToString(row["ControllerNo"]);
            controller.WorkStationNo = Convert.ToString(row["WorkStationNo"]);
            
            // The remaining columns are set only when not NULL, so a missing DeviceID, AreaID or
            // MainCtrlID leaves 0, and a missing text column leaves null.
            if ( DBNull.Value != row["DeviceID"] )
            {
                controller.DeviceID = Convert.ToInt32(row["DeviceID"]);
            }

            if (DBNull.Value != row["AreaNo"])
            {
                controller.AreaNo = Convert.ToString(row["AreaNo"]);

            }
            if (DBNull.Value != row["AreaID"])
            {
                controller.AreaID = Convert.ToInt32(row["AreaID"]);

            }
            if (DBNull.Value != row["MainCtrlNo"])
            {
                controller.MainCtrlNo = Convert.ToString(row["MainCtrlNo"]);

            }
            if (DBNull.Value != row["MainCtrlID"])
            {
                controller.MainCtrlID = Convert.ToInt32(row["MainCtrlID"]);

            }
            if ( DBNull.Value != row["Remark"] )
            {
                controller.Remark = Convert.ToString(row["Remark"]);
            }
            if (DBNull.Value != row["FullName"] )
            {
                controller.FullName = Convert.ToString(row["FullName"]);
            }

            return controller;
        }
        


        public List<ControllerModel> GetControllerList()
        {
            return DBAccessor.Query<ControllerModel>(SQL_GET, this, 0);
        }
        #endregion
    }
}
