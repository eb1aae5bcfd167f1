/*
 * Data contract for a face-deletion message derived from BellenoIssue; it adds one list of ids,
 * written under the contract name "faceIds", which stays null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// 人脸删除下行
    /// </summary>
    [DataContract]
    public class BellenoFaceDeleteIssue : BellenoIssue
    {
        private List<string> m_faceIds;

        /// <summary>
        /// 人员Id集合
        /// </summary>
        [DataMember(Name = "faceIds")]
        public List<string> FaceIds
        {
            get { return m_faceIds; }
            set { m_faceIds = value; }
        }
    }
}
