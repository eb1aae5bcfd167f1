/*
 * Holds a face-notification payload: an id, a user number, a module type and an action string,
 * each tagged with a DataMember name the same as its property name.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ALROREN.Pub.Face
{
    /// <summary>
    /// 人脸通知数据
    /// </summary>
    [Serializable]
    public class FaceCallbackModel
    {
        [DataMember(Name = "uuId")]
        public string uuId { get; set; }

        [DataMember(Name = "userNo")]
        public string userNo { get; set; }       

        [DataMember(Name = "moduleType")]
        public string moduleType { get; set; }
        /// <summary>
        ///返回结果 ADD   EDIT 
        /// </summary>
        [DataMember(Name = "action")]
        public string action { get; set; }
    }
}
