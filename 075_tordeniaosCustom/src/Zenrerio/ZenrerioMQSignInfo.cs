/*
 * Carries the vehicle fields of a sign-for request as a data contract whose keys are the property
 * names as written, such as plateNo and plateColor. Every member is marked required and is written
 * even at its default value. The constructor resets them to an empty plate and parking code, plate
 * colour code 1, and zero for the three numeric settings.
 */
using System;
using System.Runtime.Serialization;


namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 杭州城市大脑签收请求中的车辆信息
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class ZenrerioMQSignInfo
    {
        /// <summary>
        /// 构建记录
        /// </summary>
        public ZenrerioMQSignInfo()
        {
            this.plateNo = "";
            // Code 1 is the yellow plate in the list on plateColor, so a request sent without
            // setting the colour reports a yellow plate.
            this.plateColor = 1;
            this.parkingCode = "";
            this.noSense = 0;
            this.moneyLimit = 0;
            this.departurePay = 0;
        }


        /// <summary>
        /// With IsRequired, a reader that receives a message lacking plateNo fails instead of
        /// falling back to this empty default.
        /// </summary>
        private string _plateNo = "";
        /// <summary>
        ///（必传）车牌号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateNo
        {
            get { return this._plateNo; }
            set
            {
                this._plateNo = value;
            }
        }


        private int _plateColor = 1;
        /// <summary>
        /// （必传）车牌颜色（取值0.蓝牌，1.黄牌，2.白牌，3.黑牌，5.其他）
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int plateColor
        {
            get { return this._plateColor; }
            set
            {
                this._plateColor = value;
            }
        }

        private string _parkingCode = "";
        /// <summary>
        ///（必传）车场编号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkingCode
        {
            get { return this._parkingCode; }
            set
            {
                this._parkingCode = value;
            }
        }

        private int _noSense = 0;
        /// <summary>
        ///（必传）是否无感支付（0.否，1.是）
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int noSense
        {
            get { return this._noSense; }
            set
            {
                this._noSense = value;
            }
        }

        /// <summary>
        /// EmitDefaultValue is true, so the default 0 is still sent; it falls in the below-100
        /// custom range rather than any quick limit.
        /// </summary>
        private int _moneyLimit = 0;
        /// <summary>
        ///（必传）无感金额限制：单位：分，小于100自定义分，100.快捷20元，200.快捷50元，500.快捷100元
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int moneyLimit
        {
            get { return this._moneyLimit; }
            set
            {
                this._moneyLimit = value;
            }
        }

        /// <summary>
        /// Like noSense, this is an int flag where only 0 and 1 have a meaning; no other value is
        /// rejected here.
        /// </summary>
        private int _departurePay = 0;
        /// <summary>
        ///（必传）是否出口缴费（0.否，1.是）
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int departurePay
        {
            get { return this._departurePay; }
            set
            {
                this._departurePay = value;
            }
        }

    }
}
