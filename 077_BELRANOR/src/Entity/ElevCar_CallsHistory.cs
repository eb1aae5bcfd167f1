using System;

namespace BELRANOR.Entity
{
    /// <summary>
    /// History copy of a call. ConvertToHistory fills it by matching property names, so a property
    /// renamed here or on ElevCar_Calls silently stops being copied.
    /// </summary>
    [Serializable]
    public  class ElevCar_CallsHistory:Entity
    {
        /// <summary>
        /// 历史呼梯主键
        /// </summary>
        public int CallId { get; set; }

        /// <summary>
        /// 卡片本地编号
        /// </summary>
        public uint CardInId { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 卡片类别
        /// </summary>
        public int CardMaterial { get; set; }
        /// <summary>
        /// 访客身份证号码
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// 停车牌号
        /// </summary>
        public string LicensePlate { get; set; }
        /// <summary>
        /// 呼梯时间
        /// </summary>
        public DateTime CallsDateTime { get; set; }
        /// <summary>
        /// 工作站识别类型
        /// </summary>
        public int RecordType { get; set; }
        /// <summary>
        /// 读卡器编号
        /// </summary>
        public string ReadNo { get; set; }
        /// <summary>
        /// 所属小区
        /// </summary>
        public int? VillageId { get; set; }
        /// <summary>
        /// 所属单元
        /// </summary>
        public int? BuildId { get; set; }
        /// <summary>
        /// 目标层
        /// </summary>
        public int ObjFloor { get; set; }
        /// <summary>
        /// 起始层
        /// </summary>
        public int SrcFloor { get; set; }
        /// <summary>
        /// 「上行/下行」标志
        /// </summary>
        public int UpDownFlag { get; set; }
        /// <summary>
        /// 「正常/插队/超时」消号标志
        /// </summary>
        public int FinishFLag { get; set; }
        /// <summary>
        /// 呼梯状态
        /// </summary>
        public int CallStatus { get; set; }

        /// <summary>
        /// Set to the moment the call was moved into history, not the call time.
        /// </summary>
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// 电梯编号
        /// </summary>
        public int? ElevNo { get; set; }

        /// <summary>
        /// 发送指令时间
        /// </summary>
        public DateTime? SendTime { get; set; }
        /// <summary>
        /// 接收指令时间
        /// </summary>
        public DateTime? ReplyTime { get; set; }
       
    }
}
