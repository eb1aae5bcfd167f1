/*
 * Describes one exit record as a data contract in which each private field backs a public
 * property. Only the properties marked DataMember are serialized, under the wire names given in
 * their Name settings. Every member is IsRequired with EmitDefaultValue true, so serialization
 * always writes all eleven members, null or 0 included. A DataContractSerializer reading a payload
 * that lacks any of them throws.
 */
using System.Runtime.Serialization;

namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// 上送出场数据
    /// </summary>
    [DataContract]
    public class ParkOutDataModel
    {
        #region 成员

        /// <summary>
        /// 卡号
        /// </summary>
        private string _cardInId;
        /// <summary>
        /// 入场车牌号辨识结果
        /// </summary>
        private string _plateNo;
        /// <summary>
        /// 入场车牌颜色
        /// </summary>
        private string _plateColor;
        /// <summary>
        /// 入场时间
        /// </summary>
        private string _inDate;
        /// <summary>
        /// 入场通道编号
        /// </summary>
        private string _inControllerNo;
        /// <summary>
        /// 入场通道名称
        /// </summary>
        private string _inControllerName;
        /// <summary>
        /// 出场时间
        /// </summary>
        private string _outDate;
        /// <summary>
        /// 出场通道编号
        /// </summary>
        private string _outControllerNo;
        /// <summary>
        /// 出场通道名称
        /// </summary>
        private string _outControllerName;

        /// <summary>
        /// 通知车场是由哪个平台触发的，具体值参见枚举值FuncType
        /// </summary>
        private int _funcType;
        /// <summary>
        /// 访问事由
        /// </summary>
        private string _visitReason;

        #endregion

        #region Public Property

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(Name = "cardInId", IsRequired=true, EmitDefaultValue = true)]
        public string cardInId
        {
            get
            {
                // With no Order set, DataContractSerializer writes members in alphabetical order
                // of their wire names rather than in declaration order, so cardInId comes first
                // and visitReason last.
                return _cardInId;
            }
            set
            {
                // Setters store the value as given, with no trimming or null check.
                _cardInId = value;
            }
        }

        /// <summary>
        /// 入场车牌号辨识结果
        /// </summary>
        [DataMember(Name = "plateNo", IsRequired = true, EmitDefaultValue = true)]
        public string plateNo
        {
            get
            {
                // Held as text, so no format check is applied to the plate number on either side
                // of serialization.
                return _plateNo;
            }
            set
            {
                _plateNo = value;
            }
        }
        /// <summary>
        /// 入场车牌颜色
        /// </summary>
        [DataMember(Name = "plateColor", IsRequired = true, EmitDefaultValue = true)]
        public string plateColor
        {
            get
            {
                // Colour travels as a string, so whatever code or name the sender uses passes
                // through unchanged.
                return _plateColor;
            }
            set
            {
                _plateColor = value;
            }
        }

        /// <summary>
        /// 入场时间
        /// </summary>
        [DataMember(Name = "inDate", IsRequired = true, EmitDefaultValue = true)]
        public string inDate
        {
            get
            {
                // Dates are strings, so the sender fixes their format; nothing here parses or
                // validates them.
                return _inDate;
            }
            set
            {
                _inDate = value;
            }
        }
        /// <summary>
        /// 入场车道编号
        /// </summary>
        [DataMember(Name = "inControllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string inControllerNo
        {
            get
            {
                return _inControllerNo;
            }
            set
            {
                _inControllerNo = value;
            }
        }
        /// <summary>
        /// 入场车道名称
        /// </summary>
        [DataMember(Name = "inControllerName", IsRequired = true, EmitDefaultValue = true)]
        public string inControllerName
        {
            get
            {
                return _inControllerName;
            }
            set
            {
                _inControllerName = value;
            }
        }
        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "outDate", IsRequired = true, EmitDefaultValue = true)]
        public string outDate
        {
            get
            {
                return _outDate;
            }
            set
            {
                _outDate = value;
            }
        }
        /// <summary>
        /// 出场车道编号
        /// </summary>
        [DataMember(Name = "outControllerNo", IsRequired = true, EmitDefaultValue = true)]
        public string outControllerNo
        {
            get
            {
                return _outControllerNo;
            }
            set
            {
                _outControllerNo = value;
            }
        }
        /// <summary>
        /// 出场车道名称
        /// </summary>
        [DataMember(Name = "outControllerName", IsRequired = true, EmitDefaultValue = true)]
        public string outControllerName
        {
            get
            {
                return _outControllerName;
            }
            set
            {
                _outControllerName = value;
            }
        }

        /// <summary>
        /// 通知车场是由哪个平台触发的，具体值参见枚举值FuncType
        /// </summary>
        [DataMember(Name = "funcType", IsRequired = true, EmitDefaultValue = true)]
        public int FuncType
        {
            get
            {
                // The property is named FuncType but is written under the wire name funcType, so
                // renaming the property leaves the payload unchanged.
                return _funcType;
            }
            set
            {
                // Because the field is an int, an unset value is sent as 0, which cannot be told
                // apart from an explicit 0.
                _funcType = value;
            }
        }

        /// <summary>
        /// 访问事由
        /// </summary>
        [DataMember(Name = "visitReason", IsRequired = true, EmitDefaultValue = true)]
        public string visitReason
        {
            get
            {
                // A null reason is still written, as a null element, because EmitDefaultValue is
                // true.
                return _visitReason;
            }
            set
            {
                _visitReason = value;
            }
        }

        #endregion
    }
}
