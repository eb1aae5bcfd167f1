using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 杭州采石云数据大脑 - 上传月租收费记录
    /// </summary>
    [DataContract]
    public class ZenrerioUploadMonthlyFee : ZenrerioRequest
    {
        /// 车场编码 字段类型 字段长度 是否必填 字段描述
        /// plateNo 车牌号码 String 64 必填 车牌号码
        /// parkingCode 车场ID String 64 必填 机器编号/车牌编码
        /// payDate 缴费时间 String 10 必填 格式：yyyy-MM-dd
        /// validStartDate 服务开始时间 String 10 必填 格式：yyyy-MM-dd
        /// validEndDate 有效日期 String 10 必填 格式：yyyy-MM-dd
        /// chargeType 收费类型int 非空 1:月租收费  4:补月租
        /// shouldpay 应收金额int 应收金额（以"分"为单位）
        /// paidFee 实收金额int 实收金额（以"分"为单位）
        /// invoiceFlag 发票开具状态int 1 表示已开发票；0 表示未开发票
        /// invoiceNo 发票编号 String 开具的发票编号
        /// invoiceType 发票类型int 0:电子发票 1:增值税发票
        /// remark 缴费备注 String 64 text备注
        /// uploadTime 系统上传时间String 非空 时间上传格式：yyyy-MM-ddHH:mm:ss
      
        [DataMember(Name = "data")]
        public UploadMonthlyFeeModel Data;

       

       
    }

    [DataContract]
    public class UploadMonthlyFeeModel
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string plateNo { get; set; }
        /// <summary>
        /// 场ID
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string parkingCode { get; set; }

        /// <summary>
        /// 缴费时间
        /// </summary>
        [DataMember(Name = "payDate")]
        public string payDate { get; set; }

        /// <summary>
        /// 服务开始时间
        /// </summary>
        [DataMember(Name = "validStartDate") ]
        public string validStartDate { get; set; }

        /// <summary>
        /// 有效日期
        /// </summary>
        [DataMember(Name = "validEndDate")]
        public string validEndDate { get; set; }


        /// <summary>
        /// 收费类型
        /// </summary>
        [DataMember(Name = "chargeType")]
        public int chargeType { get; set; }
        /// <summary>
        /// 应收
        /// </summary>
        [DataMember(Name = "shouldpay")]
        public int shouldpay { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        [DataMember(Name = "paidFee")]
        public int paidFee { get; set; }
        /// <summary>
        /// 开具发票
        /// </summary>
        [DataMember(Name = "invoiceFlag")]
        public int invoiceFlag { get; set; }
        /// <summary>
        /// 发票编号
        /// </summary>
        [DataMember(Name = "invoiceNo")]
        public string invoiceNo { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>
        [DataMember(Name = "invoiceType")]
        public int invoiceType { get; set; }
           /// <summary>
        /// 缴费备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string remark { get; set; }
        /// <summary>
        /// 系统上传时间
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string uploadTime { get; set; }

       

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static UploadMonthlyFeeModel From(tordenia.os.Park.Deal.MonthlyPaymentModel model)
        {

            // No null check here, so a null model throws NullReferenceException at the next line.
            UploadMonthlyFeeModel upload = new UploadMonthlyFeeModel();
            upload.plateNo = model.LicensePlate;

            upload.parkingCode = tordenia.os.Util.Config.Get("system.parkID");
            // Dates are sent as yyyy-MM-dd, the length-10 format the platform requires.
            upload.payDate = model.PayDate.ToString("yyyy-MM-dd");
            // The previous expiry is reported as the service start date, so the period runs from
            // the old expiry to the new one.
            upload.validStartDate = model.PreExpiry.ToString("yyyy-MM-dd");
            upload.validEndDate = model.CurExpiry.ToString("yyyy-MM-dd");
            // A null IsBack counts as an ordinary monthly charge; only an explicit true gives type
            // 4, the back-payment code.
            if (model.IsBack.HasValue && model.IsBack.Value)
            {
                upload.chargeType = 4;
            }
            else
            {
                upload.chargeType = 1;
            }
            upload.shouldpay = model.ReceivableAmount;

            upload.paidFee = model.RealAmount;
            // Invoices are never issued through this path, so the flag is 0, the number empty and
            // the type 0.
            upload.invoiceFlag = 0;
            upload.invoiceNo ="";
            upload.invoiceType = 0;

            upload.remark = model.Remark;
            // This includes a space between date and time, unlike the run-together format listed
            // above.
            upload.uploadTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            return upload;
        }

    }
}
