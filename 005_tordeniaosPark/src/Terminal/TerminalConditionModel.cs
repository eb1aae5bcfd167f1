/*
 * Turns a terminal query condition into a query model for either a controller or a workstation.
 * Each method copies the terminal ID and TerminalModel into the target's device and number fields.
 * It then maps the numeric TerminalType onto the target's own mode fields. Types that a switch
 * does not list leave those fields at their defaults.
 */
using System.Runtime.Serialization;
using tordenia.os.Park.Controller;
using tordenia.os.Park.WorkStation;

namespace tordenia.os.Park.Terminal
{
    /// <summary>
	/// 终端查询条件模型
	/// </summary>
    [DataContract]
    public class TerminalConditionModel : TerminalBase
    {
        /// <summary>
        /// 克隆出一个终端查询模型
        /// </summary>
        /// <returns></returns>
        public ControllerConditionModel ToControllerConditionModel()
        {
            ControllerConditionModel model = new ControllerConditionModel();
            model.SyncType = this.SyncType;
            model.SyncVersion = this.SyncVersion;
            model.DeviceID = this.TerminalID;
            // Only types 1, 2 and 5 set InOutFlag, giving 1, 2 and 3; for example, type 5 gives
            // InOutFlag 3. Types 3 and 4, and any other value, leave InOutFlag unset.
            switch (this.TerminalType)
            {
                case 1:
                    model.InOutFlag = 1;//入口控制机
                    break;
                case 2:
                    model.InOutFlag = 2;//出口控制机
                    break;
                case 5:
                    model.InOutFlag = 3;//混合控制机
                    break;
            }
            model.ControllerNo = this.TerminalModel;
            return model;
        }

        /// <summary>
        /// 克隆出一个终端查询模型
        /// </summary>
        /// <returns></returns>
        public WorkStationConditionModel ToWorkStationConditionModel()
        {
            WorkStationConditionModel model = new WorkStationConditionModel();
            model.DeviceID = this.TerminalID;
            // Each type sets only one field. Types 1, 2 and 5 set WSWorkMode to 1, 2 and 3; type 3
            // sets WorkStationType to 2; type 4 sets PayTerm to 2. The fields a type does not set
            // keep their defaults.
            switch (this.TerminalType)
            {
                case 1:
                    model.WSWorkMode = 1; //入口值班机
                    break;
                case 2:
                    model.WSWorkMode = 2; //出口值班机
                    break;
                case 3:
                    model.WorkStationType = 2; //收费员终端
                    break;
                case 4:
                    model.PayTerm = 2;//缴费机
                    break;
                case 5:
                    model.WSWorkMode = 3;//混合值班机
                    break;
            }

            model.WorkStationNo = this.TerminalModel;
            return model;
        }
    }
}
