/*
 * Defines message shapes for a parking-fee query. ZenrerioMQFeeQuery carries the plate number, a
 * plate colour code and the car-park code. ZenrerioParamBase<T> wraps any payload type in an
 * HData<T> envelope that also has a success flag and a request id. ZenrerioParamBase creates its
 * HData in the constructor, but HData leaves @params at default(T) until it is assigned, so a
 * reference-type payload starts as null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 订阅拉取停车费账单
    /// </summary>
    [DataContract]
    [Serializable]
    public class ZenrerioMQFeeQuery
    {
        /// <summary>
        /// All three members are marked IsRequired, so the DataContract serializer rejects input
        /// that lacks any of them.
        /// </summary>
        private string _plateNo;

        private int _plateColor;

        private string _parkingCode;

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateNo
        {
            get { return _plateNo; }
            set { _plateNo = value; }
        }
        /// <summary>
        /// 车牌颜色枚举值
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int plateColor
        {
            get { return _plateColor; }
            set { _plateColor = value; }
        }
        /// <summary>
        /// 车场编码
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string parkingCode
        {
            get { return _parkingCode; }
            set { _parkingCode = value; }
        }

        public ZenrerioMQFeeQuery()
        {
            // These defaults apply only when code constructs the object; the DataContract
            // serializer does not run constructors when it deserializes.
            plateNo = "";
            plateColor = 1;
            parkingCode = "";
        }
    }

    public class ZenrerioParamBase<T> where T : new()
    {
        /// <summary>
        /// data is a public field, so callers can replace it or set it to null.
        /// </summary>
        public HData<T> data;

        public ZenrerioParamBase()
        {
            data = new HData<T>();
        }
    }

    public class HData<T> where T : new()
    {
        private bool _success;

        private long _requestId;

        private T _params;

        public bool success
        {
            get
            {
                return this._success;
            }
            set
            {
                this._success = value;
            }
        }

        public long requestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        public T @params
        {
            get { return _params; }
            set { _params = value; }
        }
    }
}
