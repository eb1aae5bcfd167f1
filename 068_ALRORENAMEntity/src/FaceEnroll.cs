/*
 * Adds two serializable face-enrollment data shapes. One extends Acss_FaceEnroll with a
 * ControllerNo, and the other is a flat set of auto-properties for batch input.
 */
using System;

namespace ALROREN.AM.Entity
{
    #region 扩展
    /// <summary>
    /// 人脸客户端 列表结构
    /// </summary>
    [Serializable]
    public class Acss_FaceEnrollVCDto:Acss_FaceEnroll
    {
        private string _controllerNo;
        public string ControllerNo
        {
            set { _controllerNo = value; }
            get { return _controllerNo; }
        }
    }

    [Serializable]
    public class Acss_FaceEnrollBatchDto
    {
        public string UserName { get; set;}
        public string FaceImgData { get; set; }
        public short CertificationType { get; set; }
        /// <summary>
        /// Gender, GrantID and ExpiryTime are nullable, so null marks a value that was not given.
        /// </summary>
        public short? Gender { get; set; }
        public bool AllGrant { get; set; }
        public int? GrantID { get; set; }
        public DateTime? ExpiryTime { get; set; } 

    }




    #endregion

}
