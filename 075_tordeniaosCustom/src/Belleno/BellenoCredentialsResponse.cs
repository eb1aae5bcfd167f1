/*
 * Models the credentials reply as an integer code, an optional message and a data block that holds
 * tenant and face lists. The three parts map to the JSON names code, msg and data. ResultData is
 * the base type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Belleno
{
    [Serializable]
    [DataContract]
    public class BellenoCredentialsResponse : ResultData
    {
        private int _errCode;
        private string _errMsg;
        private CredentialsData _data;
        /// <summary>
        /// ErrCode has no EmitDefaultValue setting, so a code of 0 is still written when
        /// serialized.
        /// </summary>
        [DataMember(Name ="code")]
        public int ErrCode
        {
            get => _errCode;
            set => _errCode = value;
        }
        /// <summary>
        /// With EmitDefaultValue false, a null message is left out of the serialized output instead
        /// of being written as null.
        /// </summary>
        [DataMember(Name ="msg", EmitDefaultValue = false)]
        public string ErrMsg
        {
            get => _errMsg;
            set => _errMsg = value;
        }
        [DataMember(Name ="data", EmitDefaultValue = false)]
        public CredentialsData Data
        {
            get => _data;
            set => _data = value;
        }
    }

    public class CredentialsData
    {
        private List<Tenants> _tenantList;
        private List<Face> _faceList;

        [DataMember(Name="tenantList")]
        public List<Tenants> TenantList
        {
            get => _tenantList;
            set => _tenantList = value;
        }

        [DataMember(Name = "faceList")]
        public List<Face> FaceList
        {
            get => _faceList;
            set => _faceList = value;
        }
    }
}
