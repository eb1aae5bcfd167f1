/*
 * 门禁进出数据请求实体
 */
using System;

namespace ALROREN.Monitor.CaCenter
{
    /// <summary>
    /// Carries one access-control pass record: card, name, mobile, the time, the gate and area
    /// passed, and the pass type from AcssIOType. Nothing is validated, so the string properties
    /// may be null and IODate stays DateTime.MinValue unless it is set.
    /// </summary>
    public class AcssIODataReq
    {
        /// <summary>
        /// 恒时区记录序号
        /// </summary>
        public int IORecordId {get;set;}

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID {get;set;}

        /// <summary>
        /// 进出时间
        /// </summary>
        public DateTime IODate {get;set;}

        /// <summary>
        /// 进出类型，参考AcssIOType
        /// </summary>
        public AcssIOType IOType {get;set;}

        /// <summary>
        /// 姓名
        /// </summary>
        public string UserName {get;set;}

        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile {get;set;}

        /// <summary>
        /// 通行门点名称
        /// </summary>
        public string GateName{get;set;}
        
        /// <summary>
        /// 区域ID
        /// </summary>
        public int AreaId {get;set;}
    }
}
