/*
 * Holds the service's common reply envelope (Ret, Msg, Data and Sig). It turns the outcome into
 * the compact JSON payloads for two replies, the charging-order confirmation and the token
 * request. Both methods read only ErrCode and the reason code stored by the three-argument
 * constructor, so ErrMsg, Data and Sig do not affect them.
 */
using tordenia.os.CATone.Token;
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Dynamic;

namespace tordenia.os.CATone.Charging.Telaidian
{
    [Serializable]
    [DataContract]
    public partial class TelaidianResponse
    {
        public TelaidianResponse()
        {
        }
        public TelaidianResponse(int errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }
        public TelaidianResponse(int errCode, int dataCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
            this._dataCode = dataCode;
        }

        /// <summary>
        /// -1 means no reason code was given. Only the three-argument constructor sets another
        /// value.
        /// </summary>
        private int _dataCode = -1;

        [DataMember(Name = "Ret")]
        public int ErrCode { get; set; }

        /// <summary>
        /// EmitDefaultValue=false leaves Msg out of the serialized output when it is null.
        /// </summary>
        [DataMember(Name = "Msg", EmitDefaultValue = false)]
        public string ErrMsg { get; set; }

        [DataMember(Name = "Data")]
        public string Data { get; set; }

        [DataMember(Name = "Sig")]
        public string Sig { get; set; }

        /// <summary>
        /// 转换成充电订单返回对象
        /// </summary>
        /// <returns></returns>
        public string ToChargingOrderResponseData(string startChargeSeq)
        {
            // The defaults describe success. Any non-zero ErrCode switches all three values to
            // failure below.
            int confirmResult = 0;//0成功 1失败
            int plateAutResult = 1;//0未知 1一致 2不一致
            int plateAutFailReason = 0;//1停车场未找到车牌 2车牌与停车场车牌不符 3该停车场没有对授权给该充电站 5车牌验证失败其他 9未知
            JObject response = new JObject();
            response["StartChargeSeq"] = startChargeSeq;
            if (ErrCode != 0)
            {
                //车牌校验失败
                confirmResult = 1;
                plateAutResult = 2;
                // Without a stored reason code the failure reason is 7. Otherwise the stored code
                // is passed through unchanged, so new TelaidianResponse(1, 2, msg) yields
                // PlateAutFailReason 2.
                if (_dataCode == -1)
                {
                    plateAutFailReason = 7;
                }
                else
                {
                    plateAutFailReason = _dataCode;
                }
            }
            response["ConfirmResult"] = confirmResult;
            response["PlateAutResult"] = plateAutResult;
            response["PlateAutFailReason"] = plateAutFailReason;
            return response.ToString(Formatting.None);
        }        

        /// <summary>
        /// 转换成临牌申请返回对象
        /// </summary>
        /// <param name="caToken"></param>
        /// <returns></returns>
        public string ToTokenResponseData(TokenModel caToken, string operatorId)
        {
            // SuccStat 0 with FailReason 0 means success. A non-zero ErrCode sets them to 1 and 9.
            int succStat = 0;
            int failReason = 0;
            JObject response = new JObject();
            response["OperatorID"] = operatorId;
            if (ErrCode != 0)
            {
                succStat = 1;
                failReason = 9;//对接方校验失败原因定为9，其他
            }
            response["SuccStat"] = succStat;
            if (caToken != null)
            {
                response["AccessToken"] = caToken.Token;
                // The lifetime is the whole number of seconds from creation to expiry, so a token
                // valid for two hours gives 7200. The cast drops any fraction.
                response["TokenAvailableTime"] = (long)(caToken.ExpireDateTime - caToken.CreateDateTime).TotalSeconds;
            }
            else
            {
                // With no token, an empty token and a lifetime of 0 are still written, so the
                // payload keeps the same fields.
                response["AccessToken"] = "";
                response["TokenAvailableTime"] = 0;
            }
            response["FailReason"] = failReason;

            return response.ToString(Formatting.None);

        }
    }
}
