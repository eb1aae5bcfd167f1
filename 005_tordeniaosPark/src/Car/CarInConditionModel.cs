using System.Runtime.Serialization;
using tordenia.os.Common;

namespace tordenia.os.Park.Car
{
    #region 车信息查询条件实体对象
    /// <summary>
    /// 车信息查询条件实体对象
    /// </summary>
    [DataContract()]
    public  class CarInConditionModel : CarInBase
    {
        /// <summary>
        /// 同步格式化时间点
        /// </summary>
        [DataMember()]
        public System.DateTime SyncTime { get; set; }
        /// <summary>
        /// 授权证件编号
        /// </summary>
        [DataMember()]
        public string UserNo { get; set; }
        /// <summary>
        /// 入场时间起
        /// </summary>
        [DataMember()]
        public System.DateTime InDateStart  { get; set; } 
        /// <summary>
        /// 入场时间止
        /// </summary>
        [DataMember()]
        public System.DateTime InDateEnd  { get; set; }
        /// <summary>
        /// 出场时间起
        /// </summary>
        [DataMember()]
        public System.DateTime OutDateStart  { get; set; } 
        /// <summary>
        /// 出场时间止
        /// </summary>
        [DataMember()]
        public System.DateTime OutDateEnd  { get; set; }

        

        /// <summary>
        /// 入场控制机编号
        /// </summary>
        [DataMember()]
        public string InControllerNo { get; set; }
        /// <summary>
        /// 微信用户OPEN ID
        /// </summary>
        [DataMember()]
        public string OpenId { get; set; }
        /// <summary>
        /// 发送标志
        /// </summary>
        public int? SendFlag { get; set; }
        /// <summary>
        /// 查询记录数
        /// </summary>
        public int? TopCount { get; set; }
        

    }
    #endregion 
}
