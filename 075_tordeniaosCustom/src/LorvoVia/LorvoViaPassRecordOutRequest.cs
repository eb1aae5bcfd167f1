/*
 * Describes a vehicle exit pass for a parking lot, serialized through DataContract with camelCase
 * wire names mapped onto PascalCase properties. It pairs the exit details (time, lane, pass type,
 * pictures, fees) with the matching entry's time and unique code. The class only holds values;
 * nothing here formats, validates or sends them.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LorvoVia
{
    [DataContractAttribute]
    public class LorvoViaPassRecordOutRequest
    {
        /// <summary>
        /// No DataMember sets IsRequired or EmitDefaultValue, so every member is optional on read
        /// and every one is written out, nulls included. OpUser, though described as optional, is
        /// still emitted as null when unset.
        /// </summary>
        private string _parklotCode;
        private string _uniqueNo;
        private string _plate;
        private string _plateColor;
        private string _passTime;
        private string _laneCode;
        private string _passTypeCode;
        private string _extPassDesc;
        private string _picPath;
        private string _platePicPath;
        private Int32 _shouldPay;
        private Int32 _actualPay;
        private string _inPassTime;
        private string _inUniqueNo;
        private string _opUser;

        /// <summary>
        /// 停车场唯一标识
        /// </summary>
        [DataMemberAttribute(Name = "parklotCode")]
        public string ParklotCode
        {
            get { return _parklotCode; }
            set { _parklotCode = value; }
        }

        /// <summary>
        /// 唯一码
        /// </summary>
        [DataMemberAttribute(Name = "uniqueNo")]
        public string UniqueNo
        {
            get { return _uniqueNo; }
            set { _uniqueNo = value; }
        }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMemberAttribute(Name = "plate")]
        public string Plate
        {
            get { return _plate; }
            set { _plate = value; }
        }

        /// <summary>
        /// 车牌颜色编码1：蓝牌 2：黄牌 3：黑牌 4：白色 5：绿牌
        /// </summary>
        [DataMemberAttribute(Name = "plateColor")]
        public string PlateColor
        {
            // The colour code travels as a string, so it is "1" rather than 1 on the wire.
            get { return _plateColor; }
            set { _plateColor = value; }
        }

        /// <summary>
        /// 离场时间，格式 yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMemberAttribute(Name = "passTime")]
        public string PassTime
        {
            // PassTime and InPassTime are strings, not DateTime, so callers must build the text
            // themselves, for example with ToString("yyyy-MM-dd HH:mm:ss"). HH is the 24-hour
            // clock, so an hour past noon reads 13.
            get { return _passTime; }
            set { _passTime = value; }
        }

        /// <summary>
        /// 离场入口编码
        /// </summary>
        [DataMemberAttribute(Name = "laneCode")]
        public string LaneCode
        {
            get { return _laneCode; }
            set { _laneCode = value; }
        }

        /// <summary>
        /// 出入场类型编码
        /// </summary>
        [DataMemberAttribute(Name = "passTypeCode")]
        public string PassTypeCode
        {
            get { return _passTypeCode; }
            set { _passTypeCode = value; }
        }

        /// <summary>
        /// 出入场类型
        /// </summary>
        [DataMemberAttribute(Name = "extPassDesc")]
        public string ExtPassDesc
        {
            get { return _extPassDesc; }
            set { _extPassDesc = value; }
        }

        /// <summary>
        /// 全景图
        /// </summary>
        [DataMemberAttribute(Name = "picPath")]
        public string PicPath
        {
            // PicPath and PlatePicPath are plain strings; this class neither loads nor checks the
            // pictures they refer to.
            get { return _picPath; }
            set { _picPath = value; }
        }

        /// <summary>
        /// 车牌图
        /// </summary>
        [DataMemberAttribute(Name = "platePicPath")]
        public string PlatePicPath
        {
            get { return _platePicPath; }
            set { _platePicPath = value; }
        }

        /// <summary>
        /// 应付费用
        /// </summary>
        [DataMemberAttribute(Name = "shouldPay")]
        public Int32 ShouldPay
        {
            // Fees are Int32 and always emitted, so an unset ShouldPay or ActualPay goes out as 0.
            // Nothing here requires ActualPay to be at most ShouldPay.
            get { return _shouldPay; }
            set { _shouldPay = value; }
        }

        /// <summary>
        /// 实付费用
        /// </summary>
        [DataMemberAttribute(Name = "actualPay")]
        public Int32 ActualPay
        {
            get { return _actualPay; }
            set { _actualPay = value; }
        }

        /// <summary>
        /// 入场时间，格式 yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMemberAttribute(Name = "inPassTime")]
        public string InPassTime
        {
            get { return _inPassTime; }
            set { _inPassTime = value; }
        }

        /// <summary>
        /// 入场通行唯一码
        /// </summary>
        [DataMemberAttribute(Name = "inUniqueNo")]
        public string InUniqueNo
        {
            // InUniqueNo carries the entry pass's unique code, separate from this record's own
            // UniqueNo.
            get { return _inUniqueNo; }
            set { _inUniqueNo = value; }
        }

        /// <summary>
        /// 操作员，非必填
        /// </summary>
        [DataMemberAttribute(Name = "opUser")]
        public string OpUser
        {
            get { return _opUser; }
            set { _opUser = value; }
        }
    }
}
