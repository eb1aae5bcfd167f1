/*
 * Declares no members of its own; it inherits everything from WXAuthorizerAccessTokenModel and is
 * marked for data-contract and binary serialization.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.WxPlatform
{
    [DataContract]
    [Serializable]
    public class WXAuthorizationInfoModel : WXAuthorizerAccessTokenModel
    {
        public WXAuthorizationInfoModel() : base()
        { }
    }
}
