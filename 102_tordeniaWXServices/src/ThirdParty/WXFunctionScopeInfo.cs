using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.ThirdParty
{
    /// <summary>
    /// 授权给第三方平台的权限集
    /// </summary>
    [Serializable]
    [DataContract]
    public class WXFunctionScopeInfo
    {
        [DataMember(Name = "funcscope_category")]
        public WXFunctionInfo FuncscopeCategory { get; set; }
    }
}
