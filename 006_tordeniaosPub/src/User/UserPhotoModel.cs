/*
 * Holds a user's photo, keyed by user number, either as raw bytes or as a file path. UserNo and
 * Photo are serialized, but FilePath has no DataMember and stays local. A receiver therefore gets
 * the image only through the Photo bytes.
 */
using System.Runtime.Serialization;

using tordenia.os.Common;
using tordenia.os.Util;


namespace tordenia.os.Pub.User
{
    /// <summary>
    /// 用户图片信息类
    /// 
    /// </summary>
    [DataContract]
    public class UserPhotoModel
    {
        #region 属性
        
        private string userNo;
        private byte[] photo;
        private string filePath;

        /// <summary>
        /// 用户编号
        /// </summary>
        [DataMember]
        public string UserNo
        {
            get { return userNo; }
            set { userNo = value; }
        }

        /// <summary>
        /// 用户照片
        /// </summary>
        [DataMember]
        public byte[] Photo
        {
            get { return photo; }
            set { photo = value; }
        }

        /// <summary>
        /// 文件存放路径：如果存放在文件系统中的文件路径，如果为字符串.
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        #endregion

        #region 方法
        public UserPhotoModel()
        {
        }

        #endregion
    }
}
