/*
 * Holds one vehicle's record in a parking area: area, plate, sign and pay status codes, the time
 * it was added, and plate color. Each stored value sits in a private field behind a plain get/set
 * property marked [DataMember], so the data contract serializer carries it. The class extends
 * ResultData. PayStatusName has no [DataMember], so it is left out of the serialized contract and
 * is worked out from PayStatus on each read.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Car
{
    [DataContract]
    public class NopswPayCarModel : ResultData
    {
        private int _AreaID;
        /// <summary>
        /// 停车区ID
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return _AreaID; }
            set { _AreaID = value; }
        }
        private string _LicensePlate;
        /// <summary>
        /// 车辆牌照号码
        /// </summary>
        [DataMember]
        public string LicensePlate
        {
            get { return _LicensePlate; }
            set { _LicensePlate = value; }
        }
        private int _SignStatus;
        /// <summary>
        /// 签约
        /// </summary>
        [DataMember]
        public int SignStatus
        {
            get { return _SignStatus; }
            set { _SignStatus = value; }
        }


        private int _PayStatus;
        /// <summary>
        /// 代扣状态
        /// </summary>
        [DataMember]
        public int PayStatus
        {
            get { return _PayStatus; }
            set { _PayStatus = value; }
        }

        /// <summary>
        /// Maps the PayStatus code to a label: 0 gives "正常", 1 gives "不可代扣" and 2 gives "取消代扣". Any
        /// other value, such as 5 or -1, falls to the default branch and keeps "未知". Nothing is
        /// cached, so the label always follows the current PayStatus.
        /// </summary>
        public string PayStatusName
        {
            get
            {
                // Starting with the unknown label lets the default branch leave the value as it
                // is.
                string iRet = "未知";
                switch (this.PayStatus)
                {
                    case 0:
                        iRet = "正常";
                        break;
                    case 1:
                        iRet = "不可代扣";
                        break;
                    case 2:
                        iRet = "取消代扣";
                        break;
                    default:
                        break;
                }
                return iRet;
            }
        }


        /// <summary>
        /// DateTime is a value type, so a record never given a time reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        private DateTime _CrateDateTime;
        /// <summary>
        /// 车辆加入时间
        /// </summary>
        [DataMember]
        public DateTime CrateDateTime
        {
            get { return _CrateDateTime; }
            set { _CrateDateTime = value; }
        }
        private string _LicenseColor;
        /// <summary>
        /// 警车特殊车辆颜色定义
        /// </summary>
        [DataMember]
        public string LicenseColor
        {
            get { return _LicenseColor; }
            set { _LicenseColor = value; }
        }

    }
}
