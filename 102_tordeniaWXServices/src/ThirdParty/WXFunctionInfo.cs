/*
 * Single-field contract that binds the id member to Id.
 */
namespace tordenia.WXServices.ThirdParty
{  
    using System;
    using System.Runtime.Serialization; 
    [Serializable]
    [DataContract]
    public class WXFunctionInfo
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
    }
}
