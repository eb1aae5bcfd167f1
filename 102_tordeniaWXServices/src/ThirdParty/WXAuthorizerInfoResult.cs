/*
 * Response holding an authorized account's authorization data and profile, with a conversion into
 * the WXPublicAccountModel type.
 */
namespace tordenia.WXServices.ThirdParty
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable, DataContract]
    public class WXAuthorizerInfoResult : WXResponseBase
    {
        [DataMember(Name="authorization_info")]
        public WXAuthorizationInfo AuthorizationInfo { get; set; }

        [DataMember(Name="authorizer_info")]
        public WXPublicAcountInfo AuthorizerInfo { get; set; }

        /// <summary>
        /// Copies profile fields straight across, takes the app id from AuthorizationInfo, and
        /// reduces the service and verify type objects to their Id. AuthorizerInfo,
        /// AuthorizationInfo, BusinessInfo, ServiceTypeInfo and VerifyTypeInfo must all be
        /// non-null, or this throws NullReferenceException.
        /// </summary>
        public tordenia.CATone.WSModel.WXPublicAccountModel ToPublicAccountModel()
        {
            return new tordenia.CATone.WSModel.WXPublicAccountModel { 
                Alias = this.AuthorizerInfo.Alias,
                AppId = this.AuthorizationInfo.AuthorizerAppId,
                HeadImg = this.AuthorizerInfo.HeadImg,
                NickName = this.AuthorizerInfo.NickName,
                OpenCard = this.AuthorizerInfo.BusinessInfo.OpenCard,
                OpenPay = this.AuthorizerInfo.BusinessInfo.OpenPay,
                OpenScan = this.AuthorizerInfo.BusinessInfo.OpenScan,
                OpenShake = this.AuthorizerInfo.BusinessInfo.OpenShake,
                OpenStore = this.AuthorizerInfo.BusinessInfo.OpenStore,
                PrincipalName = this.AuthorizerInfo.PrincipalName,
                QrCodeUrl = this.AuthorizerInfo.QrCodeUrl,
                ServiceTypeInfo = this.AuthorizerInfo.ServiceTypeInfo.Id,
                UserName = this.AuthorizerInfo.UserName,
                VerifyTypeInfo = this.AuthorizerInfo.VerifyTypeInfo.Id
            };
        }
    }
}
