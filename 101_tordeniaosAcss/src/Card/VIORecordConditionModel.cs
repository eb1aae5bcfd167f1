using System.Runtime.Serialization;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 视频识别记录查询条件类
    /// <para>模块名：卡</para>
    /// </summary>
    [DataContract]
    public class VIORecordConditionModel : VIORecordModel
    {
        /// <summary>
        /// 是否上传状态
        /// </summary>
        private int uploadStatus;
        /// <summary>
        /// 是否已上传抓拍
        /// </summary>
        private int snapUploadStatus;
        /// <summary>
        /// 忽略人脸比对
        /// </summary>
        private int ignoreFaceContrast;
        /// <summary>
        /// TOP值
        /// </summary>
        private int? topCount;

        /// <summary>
        /// Upload status filter; -1 means unset.
        /// </summary>
        [DataMember]
        public int UploadStatus
        {
            get { return uploadStatus; }
            set { uploadStatus = value; }
        }

        /// <summary>
        /// Snapshot upload status filter; -1 means unset.
        /// </summary>
        [DataMember]
        public int SnapUploadStatus
        {
            get { return snapUploadStatus; }
            set { snapUploadStatus = value; }
        }

        /// <summary>
        /// 忽略人脸比对
        /// </summary>
        [DataMember]
        public int IgnoreFaceContrast
        {
            get { return ignoreFaceContrast; }
            set { ignoreFaceContrast = value; }
        }
         /// <summary>
        /// TOP值
        /// </summary>
        [DataMember]
        public int? TopCount
        {
            get { return topCount; }
            set { topCount = value; }
        }

        /// <summary>
        /// -1 marks each filter as unset, since 0 is a meaningful value for these status fields.
        /// </summary>
        public VIORecordConditionModel() {
            UploadStatus = -1;
            IgnoreFaceContrast =-1;
            FaceContrast = -1;
            SnapUploadStatus = -1;
        }
    }
}
