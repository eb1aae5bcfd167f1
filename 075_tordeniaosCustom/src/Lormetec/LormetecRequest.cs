/*
 * Carries a request envelope made of string routing fields plus a business payload p of generic
 * type T, built through the single public constructor.
 */
using System;

namespace tordenia.os.Custom.Lormetec
{
    public class LormetecRequest<T> where T : new()
    {
        private LormetecRequest() { }
        public LormetecRequest(T va)
        {
            // A null argument is replaced by a fresh T, which the new() constraint allows, so p
            // always starts non-null.
            this.p = va == null ? new T() : va;
        }
        /// <summary>
        /// 移动停车平台提供的唯一标示，密钥获取
        /// </summary>
        public String cno { get; set; }
        /// <summary>
        /// 交易服务码
        /// </summary>
        public String tn { get; set; }
        /// <summary>
        /// 业务参数
        /// </summary>
        public T p { get; set; }
        public string subCode { get; set; }
        public string seq_id { get; set; }
    }
}
