/*
 * Carries one whitelist entry: a plate, a description, visitor details, a validity window and
 * optional vehicle attributes. The properties use lower camel case and DataMember without a Name,
 * so the serialized member names are exactly carNo, startTime and so on. The class only stores
 * values and has no behaviour.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.WhiteList
{
    /// <summary>
    /// 白名单数据对象类。
    /// </summary>
    
	[DataContract]
    public class WhiteListModel
    {
        private String _carNo;
        private String _whiteDescription;
        private String _visitor;
        private int _visitTypeId;
        /// <summary>
        /// Start and end times are raw long values rather than DateTime, so their unit and epoch
        /// are set by whoever fills them, and nothing checks that startTime precedes endTime.
        /// </summary>
        private long _startTime;
        private long _endTime;
        /// <summary>
        /// isFree is held as an int rather than a bool, so no range such as 0 or 1 is enforced
        /// here.
        /// </summary>
        private int _isFree;
        /// <summary>
        /// The four vehicle codes are nullable, so null can mark an unknown value apart from 0;
        /// visitTypeId and isFree are not nullable and default to 0.
        /// </summary>
        private int? _carType;
        private int? _carNoColor;
        private int? _carColor;
        private int? _carMaker;
        private String _carMakerType;
        /// <summary>
        /// certificateId is free text, and nothing here checks its format.
        /// </summary>
        private String _certificateId;

        /// <summary>属性 车牌的获取/设置方法</summary>
        [DataMember]
        public String carNo
        {
            get { return _carNo; }
            set { _carNo = value; }
        }

        /// <summary>
        /// 属性 白名单描述的获取/设置方法
        /// </summary>
        [DataMember]
        public String whiteDescription
        {
            get { return _whiteDescription; }
            set { _whiteDescription = value; }
        }

        /// <summary>
        /// Listing the setter before the getter changes neither behaviour nor serialization.
        /// </summary>
        [DataMember]
        public String visitor
        {
            set { _visitor = value; }
            get { return _visitor; }
        }


        [DataMember]
        public int visitTypeId
        {
            get
            {
                return _visitTypeId;
            }

            set
            {
                _visitTypeId = value;
            }
        }

        /// <summary>属性 开始时间的获取/设置方法</summary>
        [DataMember]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>属性 结束时间的获取/设置方法</summary>
        [DataMember]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>属性 是否允许车辆免费出场的获取/设置方法</summary>
        [DataMember]
        public int isFree
        {
            get { return _isFree; }
            set { _isFree = value; }
        }

        /// <summary>属性 车辆类型的获取/设置方法</summary>
        [DataMember]
        public int? carType
        {
            get { return _carType; }
            set { _carType = value; }
        }

        /// <summary>属性 号牌颜色的获取/设置方法</summary>
        [DataMember]
        public int? carNoColor
        {
            get { return _carNoColor; }
            set { _carNoColor = value; }
        }

        /// <summary>属性 车身颜色的获取/设置方法</summary>
        [DataMember]
        public int? carColor
        {
            get { return _carColor; }
            set { _carColor = value; }
        }

        /// <summary>属性 车辆品牌的获取/设置方法</summary>
        [DataMember]
        public int? carMaker
        {
            get { return _carMaker; }
            set { _carMaker = value; }
        }

        /// <summary>属性 车辆型号的获取/设置方法</summary>
        [DataMember]
        public String carMakerType
        {
            get { return _carMakerType; }
            set { _carMakerType = value; }
        }

        /// <summary>
        /// 属性 证件号码的获取/设置方法
        /// </summary>
        [DataMember]
        public String certificateId
        {
            get { return _certificateId; }
            set { _certificateId = value; }
        }
    }
}
