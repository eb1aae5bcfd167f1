using System;

namespace PELVOTO.WebUI.Business.ParkVisitingBookCar
{
    /// <summary>
    /// Outcome of an operation. The defaults (false, empty message, empty data) mean a failure with
    /// no detail unless the caller sets them.
    /// </summary>
    public class Result
    {
        /// <summary>
        /// 1为成功，0为失败
        /// </summary>
        public bool IsSuccess = false;

        /// <summary>
        /// 失败信息
        /// </summary>
        public string Msg = "";

        /// <summary>
        /// 要返回的数据（一般是Json格式）
        /// </summary>
        public string Data = "";
    }

    /// <summary>
    /// 外部车辆预约登记 实体类
    /// </summary>
    public class Park_VisitoCarRegister
    {
        /// <summary>
        /// 预约单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string PlateNo { get; set; }

        /// <summary>
        /// 来访人姓名
        /// </summary>
        public string VisitorName { get; set; }

        /// <summary>
        /// 来访人电话
        /// </summary>
        public string VisitorTel { get; set; }

        /// <summary>
        /// 证件类型
        /// </summary>
        public string CertificateType { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string CertificateNo { get; set; }

        /// <summary>
        /// 来访人照片
        /// </summary>
        public string PersonPhoto { get; set; }

        /// <summary>
        /// 来访人照片存放路径
        /// </summary>
        public string PersonPhotoPath { get; set; }

        /// <summary>
        /// 预约时间
        /// </summary>
        public DateTime CDateTime { get; set; }

        /// <summary>
        /// 开始生效时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束生效时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }
        
        /// <summary>
        /// 入场所经过的设备组
        /// </summary>
        public string InControllerNoGroup { get; set; }
        /// <summary>
        /// Display name paired with InControllerNoGroup; nothing here keeps the two in step, so set
        /// both together.
        /// </summary>
        public string InControllerNoGroupName { get; set; }
        /// <summary>
        /// 出场所经过的设备组
        /// </summary>
        public string OutControllerNoGroup { get; set; }
        /// <summary>
        /// Display name paired with OutControllerNoGroup; like the entry pair, it must be updated
        /// alongside the group value.
        /// </summary>
        public string OutControllerNoGroupName { get; set; }
        /// <summary>
        /// 状态（0有效 1失效）
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 访问车所在场所状态（0场外 1场内）
        /// </summary>
        public int InOutStatus { get; set; }
        /// <summary>
        /// Display text derived from InOutStatus: 1 gives "场内", and every other value, including 0
        /// and any unexpected code, gives "场外".
        /// </summary>
        public string InOutStatusStr
        {
            get { return InOutStatus == 1 ? "场内" : "场外"; }
            // The setter discards the value so the text always follows InOutStatus; assigning to
            // this property has no effect.
            set { }
        }
        /// <summary>
        /// 是否维护车辆
        /// </summary>
        public bool IsLockCar { get; set; }
        /// <summary>
        /// 访问事由
        /// </summary>
        public string VisitReason { get; set; }
        /// <summary>
        /// 访问落位
        /// </summary>
        public string BerthNo { get; set; }
    }
}
