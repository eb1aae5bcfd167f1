/*
 * Data contracts for the file service's request and response messages; only DataMember fields go
 * on the wire, all under one XML namespace. Responses derive from ResBaseModel for a status code,
 * description and time. Image data travels either as raw bytes or as a URL string, singly or in
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TordeNia.ParkLotSystem.FileServer.REST.Model
{
    /// <summary>
    /// Carries no members.
    /// </summary>
    [DataContract(Namespace = "http://www.parklot.example")]
    public class FileServicesModel
    {
        public FileServicesModel()
        {
        }
    }

    [DataContract(Namespace = "http://www.parklot.example")]
    public class ResBaseModel
    {
        /// <summary>
        /// Initializers give defaults only for objects built in code; DataContractSerializer does
        /// not run them when deserializing, so absent members stay at the type default.
        /// </summary>
        [DataMember]
        public int ResStatus=0;

        [DataMember]
        public string ResStatusDesc=string.Empty;

        /// <summary>
        /// Holds the moment the object was constructed, not when it is sent.
        /// </summary>
        [DataMember]
        public DateTime ResDateTime=DateTime.Now;

        public ResBaseModel() { }

        /// <summary>
        /// Sets status and description; ResDateTime keeps its construction-time value.
        /// </summary>
        public ResBaseModel(int resStatus, string resStatusDesc)
        {
            this.ResStatus = resStatus;
            this.ResStatusDesc = resStatusDesc;
        }
    }

    [DataContract(Namespace = "http://www.parklot.example")]
    public class ResUploadImgModel : ResBaseModel
    {
        [DataMember]
        public string ImgPath = string.Empty;

        public ResUploadImgModel() { }
    }

    [DataContract(Namespace = "http://www.parklot.example")]
    public class ReqImgPath
    {
        [DataMember]
        public string ImgPath = string.Empty;

        public ReqImgPath() { }
    }

    [DataContract(Namespace = "http://www.parklot.example")]
    public class ReqImgPathLst
    {
        [DataMember]
        public List<ReqImgPath> ImgPathLst = new List<ReqImgPath>();

        public ReqImgPathLst() { }
    }

    [DataContract(Namespace = "http://www.parklot.example")]
    public class ResImgPath
    {
        /// <summary>
        /// Null until a caller assigns the bytes.
        /// </summary>
        [DataMember]
        public byte[] ImgPathData = null;

        public ResImgPath() { }
    }

    [DataContract(Namespace = "http://www.parklot.example")]
    public class ResImgUrl
    {
        [DataMember]
        public string ImgPathUrl = null;

        public ResImgUrl() { }
    }

    [DataContract(Namespace = "http://www.parklot.example")]
    public class ResImgPathLst
    {
        [DataMember]
        public List<ResImgPath> ImgPathDataLst = new List<ResImgPath>();

        public ResImgPathLst() { }
    }

    [DataContract(Namespace = "http://www.parklot.example")]
    public class ResImgUrlLst
    {
        /// <summary>
        /// Same member name as in ResImgPathLst, but the entries hold URLs.
        /// </summary>
        [DataMember]
        public List<ResImgUrl> ImgPathDataLst = new List<ResImgUrl>();

        public ResImgUrlLst() { }
    }
}
