/*
 * Token response that adds a Map, read from "rows" and omitted on write when null, to the base
 * response fields. Token and ExpiresIn are read-only shortcuts into Map.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Prisavik
{
    /// <summary>
    /// 百旺AccessToken
    /// </summary> 
    [Serializable]
    [DataContract]
    public class PrisavikAccessToken : PrisavikResponse
    {
        private PrisavikAccessTokenMap prisavikAccessTokenMap;

        /// <summary>
        /// 返回属性
        /// </summary>
        [DataMember(Name = "rows", EmitDefaultValue = false)]
        public PrisavikAccessTokenMap Map
        {
            get { return prisavikAccessTokenMap; }
            set { prisavikAccessTokenMap = value; }
        }

        public string Token
        {
            get
            {
                // Without a Map, Token is null and ExpiresIn is 0, so callers need not check Map
                // first.
                return Map != null ? Map.Token : null;
            }
        }

        public int ExpiresIn
        {
            get
            {
                return Map != null ? Map.ExpiresIn : 0;
            }
        }
    }
}
