/*
 * Data contract for a face add/update command. It inherits the command id, device codes and sign
 * from BellenoIssue and adds a faces list whose entries map to the JSON keys named in each
 * DataMember.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// 杭州公租房人脸新增/更新下发
    /// </summary>
    [DataContract]
    public class BellenoFaceIssue : BellenoIssue
    {
        /// <summary>
        /// ForwardData splits this list into chunks of BellenoConfig.FaceFarwordSize and swaps in
        /// each chunk before posting it.
        /// </summary>
        [DataMember(Name = "faces")]
        public List<Face> Faces { get; set; }
    }

    /// <summary>
    /// 人脸
    /// </summary>
    [DataContract]
    public class Face
    {
        [DataMember(Name = "faceId")]
        public string FaceId { get; set; }

        [DataMember(Name = "credentialsNo")]
        public string CredentialsNo { get; set; }

        [DataMember(Name = "faceData")]
        public string FaceData { get; set; }

        [DataMember(Name = "startDate")]
        public string StartDate { get; set; }

        [DataMember(Name = "endDate")]
        public string EndDate { get; set; }
    }
}
