/*
 * Message body with one integer ShowStatus, which the constructor sets and which is serialized
 * under the key "ShowStatus".
 */
using System.Runtime.Serialization;

namespace ALROREN.Monitor.FaceAcss
{
    [DataContract]
    public class ShowQRCodeCancel
    {
        public ShowQRCodeCancel(int showStatus)
        {
            this.ShowStatus = showStatus;
        }
        /// <summary>
        /// 关闭或者打开二维码识别机下显示二维码功能
        /// </summary>
        [DataMember(Name = "ShowStatus", IsRequired = false)]
        public int ShowStatus { get; set; }
    }
}
