/*
 * Carries a two-field reply for the HZBank side: a response code and a message. The code is kept
 * as text, so values such as "0000" keep their leading zeros. Several different failures in the
 * list above share "9999", so only RespMsg tells them apart. The parameterless constructor leaves
 * both fields null for deserialization or later filling, and the two-argument constructor sets
 * both at once.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.HZBank
{
    [Serializable]
    [DataContract]
    public class HZBankResponse
    {
        /**
		 * 响应码<br>
		 * [0000] => “处理成功”,<br>
		 * [9999] => “处理失败”,<br>
		 * [0001] => “处理超时”,<br>
		 * [0002] => “交易处理中”,<br>
		 * [0003] => “交易不存在”,<br>
		 * [0004] => “报文不合法”,<br>
		 * [0005] => “报文参数错误”,<br>
		 * [0006] => “报文交易要素缺失”,<br>
		 * [0007] => “验签失败”,<br>
		 * [0008] => “报文交易要素无效”,<br>
		 * [0009] => “未找到实体”,<br>
		 * [0010] => “重复交易”,<br>
		 * [0011] => “报文交易要素重复”,<br>
		 * [0012] => “交易状态不正确”,<br>
		 * [0013] => “权限不足”,<br>
		 * [0014] => “系统繁忙，请稍后再试“,<br>
		 * [0015] => “交易已被撤销”,<br>
		 * [0016] => “订单信息不匹配”,<br>
		 * [0017] => “订单号重复”,<br>
		 * [0018] => “交易已被成功退款”,<br>
		 * [0019] => “交易失败，请联系收银员”,<br>
		 * [0020] => “交易返回状态未知，请联系收银员”, <br>
		 * [9999] => “处理失败,推送账务系统失败”,<br>
		 * [9999] => “处理失败,账务系统返回失败”,<br>
		 * [0098] =>“该码无效”,<br>
		 * [0099] =>“绑码订单已冻结,不能退款，请确定是否顾客付款异常”,<br>
		 * [0033] =>“查无此单”<br>
		 * [9999] =>“次日计费"<br>
		 * [0100] =>“TOKEN不存在”<br>
		 * [0101] =>“TOKEN已支付”<br>
		 * [-1] =>“查询外交部失败返回”
		 * [0102] =>“该码不能支付”
		 */
        
        private String respCode;
        
        private String respMsg;

        [DataMember(Name = "respCode")]
        public string RespCode
        {
            get { return respCode; }
            set { respCode = value; }
        }

        [DataMember(Name = "respMsg")]
        public string RespMsg
        {
            get { return respMsg; }
            set { respMsg = value; }
        }

        public HZBankResponse()
        {
            
        }

        /// <summary>
        /// The arguments are assigned through the properties, so this gives the same state as
        /// creating the object empty and setting RespCode and RespMsg one after the other.
        /// </summary>
        public HZBankResponse(string respCode, string respMsg)
        {
            this.RespCode = respCode;
            this.RespMsg = respMsg;
        }
    }
}
