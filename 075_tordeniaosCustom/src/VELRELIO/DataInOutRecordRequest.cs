/*
 * Converts a local vehicle entry or exit model into the flat, all-string request record used for
 * VELRELIO in/out reporting. Timestamps are formatted as strings and image paths are cut down to
 * bare file names. Charges are converted from currency units to cents.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Park;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using System.IO;

namespace tordenia.os.Custom.VELRELIO
{
    /// <summary>
    /// Every member is marked required and emits default values, so empty strings and zero amounts
    /// are still serialised.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DataInOutRecordRequest:DataBody
    {
        /// <summary>
        /// Sets every string field except parkId to "", so unset fields serialise as empty rather
        /// than null. parkId is not set by the constructor or by ConvertFrom.
        /// </summary>
        public DataInOutRecordRequest()
        {
            this.plateId = "";
            this.plateColor = "";
            this.carType = "";
            this.inOut = "";
            this.recordId = "";
            this.inTime = "";
            this.outTime = "";
            this.inVideoId = "";
            this.inImageName = "";
            this.outVideoId = "";
            this.outImageName = "";
            this.inReaderId = "";
            this.outReaderId = "";
        }

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string parkId { get; set; }
        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string plateId { get; set; }
        /// <summary>
        /// 车牌颜色（1蓝，2黄，3黑，4白）
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string plateColor { get; set; }
        /// <summary>
        /// 车辆类型（1小型车，2大型车）
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string carType { get; set; }
        /// <summary>
        /// 进出类型：1进场，2出场
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string inOut { get; set; }
        /// <summary>
        /// 车辆进（出）场记录编号
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string recordId { get; set; }
        /// <summary>
        /// 本次进场时间
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string inTime { get; set; }
        /// <summary>
        /// 出场时间（临停卡：出场时间；月卡场：取最新的一次入场记录；）
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string outTime { get; set; }
        /// <summary>
        /// 入场场内外相机视频流id
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string inVideoId { get; set; }
        /// <summary>
        /// 入场图片
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string inImageName { get; set; }
        /// <summary>
        /// 出场相机视频流id
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string outVideoId { get; set; }
        /// <summary>
        /// 出场图片
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string outImageName { get; set; }
        /// <summary>
        /// 入场设备编号
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string inReaderId { get; set; }
        /// <summary>
        /// 出场设备编号
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public string outReaderId { get; set; }
        /// <summary>
        /// 剩余车位数，传0不显示
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public int spareSpaceNum { get; set; }
        /// <summary>
        /// 总的停车费用(分)
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public int totalCharge { get; set; }
        /// <summary>
        /// 实际停车费用(分)
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public int realCharge { get; set; }
        /// <summary>
        /// 优惠的金额(分)
        /// </summary>
        [DataMemberAttribute(IsRequired = true, EmitDefaultValue = true)]
        public int discountCharge { get; set; }

        /// <summary>
        /// Fills this instance from the model and returns the same instance, so the call can be
        /// chained. A single instance can be refilled, because each branch rewrites every field
        /// except parkId.
        /// </summary>
        public override DataBody ConvertFrom(IDataModel model)
        {
            if (model is CarInModel)
            {
                CarInModel carIn = (CarInModel)model;

                this.plateId = carIn.LicensePlate;
                this.plateColor = carIn.PlateColorCode;
                this.carType = carIn.CarTypeCode;
                // "1" marks an entry record. Exit fields are cleared because an entry has no exit
                // data.
                this.inOut = "1";
                this.recordId = carIn.CardInOutID.ToString();
                // Timestamps use "yyyy-MM-dd HH:mm:ss". A missing time becomes "".
                this.inTime = carIn.InDateTime.HasValue ? carIn.InDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
                this.outTime = "";
                this.inVideoId = string.IsNullOrEmpty(carIn.inVideoId) ? "" : carIn.inVideoId;
                // Only the file name is sent, so a stored path such as "D:\img\in\a.jpg" becomes
                // "a.jpg".
                this.inImageName = string.IsNullOrEmpty(carIn.inImageName) ? "" : Path.GetFileName(carIn.inImageName);
                // Reader ids are always sent empty in both branches.
                this.inReaderId = "";
                this.outReaderId = "";
                this.outVideoId = "";
                this.outImageName = "";
                // A missing free-space count becomes 0, which the field's own documentation says
                // means the count is not shown.
                this.spareSpaceNum = carIn.spareSpaceNum.HasValue ? Convert.ToInt32(carIn.spareSpaceNum) : 0;//0不显示
                // Converts currency to cents, rounded by Convert.ToInt32; Charge 12.5 gives 1250.
                // A missing amount becomes 0.
                this.totalCharge = carIn.Charge.HasValue ? Convert.ToInt32(carIn.Charge * 100) : 0;
                this.realCharge = carIn.Amount.HasValue ? Convert.ToInt32(carIn.Amount * 100) : 0;
                // The discount is derived, not read: total 1250 and real 1000 give 250. If real
                // exceeds total, the result is negative.
                this.discountCharge = totalCharge - realCharge;
            }
            else if (model is CarOutModel)
            {
                CarOutModel carOut = (CarOutModel)model;

                this.plateId = carOut.LicensePlate;
                this.plateColor = carOut.PlateColorCode;
                this.carType = carOut.CarTypeCode;
                // "2" marks an exit record. Here both the entry and the exit times and images are
                // filled.
                this.inOut = "2";
                this.recordId = carOut.CardInOutID.ToString();
                this.inTime = carOut.InDateTime.HasValue ? carOut.InDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
                this.outTime = carOut.LeaveDateTime.HasValue ? carOut.LeaveDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";
                this.inVideoId = string.IsNullOrEmpty(carOut.inVideoId) ? "" : carOut.inVideoId;
                this.inImageName = string.IsNullOrEmpty(carOut.inImageName) ? "" : Path.GetFileName(carOut.inImageName);
                this.inReaderId = "";
                this.outReaderId = "";
                this.outVideoId = string.IsNullOrEmpty(carOut.outVideoId) ? "" : carOut.outVideoId;
                this.outImageName = string.IsNullOrEmpty(carOut.outImageName) ? "" : Path.GetFileName(carOut.outImageName);
                this.spareSpaceNum = carOut.spareSpaceNum.HasValue ? Convert.ToInt32(carOut.spareSpaceNum) : 0;//0不显示
                // An exit takes its charges from totalCharge and realCharge, while an entry takes
                // them from Charge and Amount.
                this.totalCharge = carOut.totalCharge.HasValue ? Convert.ToInt32(carOut.totalCharge * 100) : 0;
                this.realCharge = carOut.realCharge.HasValue ? Convert.ToInt32(carOut.realCharge * 100) : 0;
                this.discountCharge = totalCharge - realCharge;
            }
            else
            {
                // Any model type other than the two above is rejected with an exception instead of
                // producing a partly filled record.
                throw new Exception("不受支持的类型转换.允许输入类型：CarInModel、CarOutModel");
            }

            return this;
        }
    }
}
