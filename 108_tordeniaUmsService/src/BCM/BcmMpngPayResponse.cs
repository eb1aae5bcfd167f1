/*
 * Models a BCM response in two layers. The top layer holds status, code and message strings, plus
 * an optional body and an optional head, each a nested data contract. All values stay as strings,
 * so comparing codes or parsing the response time is up to the caller.
 */
using System;
using System.Runtime.Serialization;
using tordenia.UmsService.Ums;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
     /// <summary>
     /// Top-level envelope. rsp_body and rsp_head are marked IsRequired = false, so with
     /// DataContractSerializer a reply that lacks them still deserializes and those properties stay
     /// null.
     /// </summary>
     [Serializable]
    [DataContract]
    public class BcmMpngPayResponse
    {
          /// <summary>
        /// 业务状态
        /// </summary>
        [DataMember(Name = "biz_state")]
       public string BizState { get; set; }

          /// <summary>
        /// 响应码
        /// </summary>
        [DataMember(Name = "rsp_code")]
        public string RspCode { get; set; }
          /// <summary>
        /// 响应信息
        /// </summary>
        [DataMember(Name = "rsp_msg")]
        public string RspMsg { get; set; }

          /// <summary>
        /// 响应报文体
        /// </summary>
        [DataMember(Name = "rsp_body", IsRequired = false)]
        public MpngRspBodyData RspBody { get; set; }

              /// <summary>
        /// 响应报文头
        /// </summary>
        [DataMember(Name = "rsp_head", IsRequired = false)]
        public MpngRspheadData RspHead { get; set; }      

    }
      /// <summary>
      /// Body part of the reply: the shop and transaction identifiers and the code text to display,
      /// read from shop_id, pay_mer_tran_no and display_code_text.
      /// </summary>
      [Serializable]
    [DataContract]
  public  class MpngRspBodyData
  {
          /// <summary>
        ///　商户简称
        /// </summary>
        [DataMember(Name="shop_id")]
        public string ShopId { get; set; }
        /// <summary>
        ///支付机构/商户交易号
        /// </summary>
        [DataMember(Name = "pay_mer_tran_no")]
        public string PayMerTranNo { get; set; }
        /// <summary>
        /// 付款码
        /// </summary>
        [DataMember(Name = "display_code_text")]
        public string DisplayCodeText { get; set; }
    }

       /// <summary>
       /// Head part of the reply. Its response_code and response_msg are separate from the
       /// top-level rsp_code and rsp_msg, so a reader may need to check both layers.
       /// </summary>
       [Serializable]
    [DataContract]
       public class MpngRspheadData
       {
           /// <summary>
          /// 交易码
          /// </summary>
           [DataMember(Name = "trans_code")]
           public string TransCode { get; set; }

          /// <summary>
          /// 响应码
          /// </summary>
           [DataMember(Name = "response_code")]
           public string ResponseCode { get; set; }

          /// <summary>
          /// 响应状态
          /// </summary>
           [DataMember(Name = "response_status")]
           public string ResponseStatus { get; set; }

          /// <summary>
          /// 响应时间
          /// </summary>
           [DataMember(Name = "response_time")]
           public string ResponseTime { get; set; }

          /// <summary>
          /// 响应信息
          /// </summary>
           [DataMember(Name = "response_msg")]
           public string ResponseMsg { get; set; }
       }
}
