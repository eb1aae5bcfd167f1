/*
 * Holds a face record built from the first entry of a downward TorbeVio message. The message
 * constructor rejects, in that order and each with System.Exception, a null message, a null or
 * empty data list, a null Value, an empty DeviceID and an empty Identification. It then copies
 * DeviceID and Identification, and moves the Value's FaceBase64 into PictureBase4.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TorbeVio.FaceInfo
{
    [DataContract]
    public class FaceInfoModel : ResultData
    {
        private int personId;

        [DataMember]
        public virtual int PersonID
        {
            get
            {
                return this.personId;
            }
            set
            {
                this.personId = value;
            }
        }

        private string uUID;

        [DataMember]
        public virtual string UUID
        {
            get
            {
                return this.uUID;
            }
            set
            {
                this.uUID = value;
            }
        }

        /// <summary>
        /// Holds the Base64 image text that the message constructor copies from FaceBase64.
        /// </summary>
        private string pictureBase4;

        [DataMember]
        public virtual string PictureBase4
        {
            get
            {
                return this.pictureBase4;
            }
            set
            {
                this.pictureBase4 = value;
            }
        }

        private System.DateTime cdateTime;

        [DataMember]
        public virtual System.DateTime CDateTime
        {
            get
            {
                return this.cdateTime;
            }
            set
            {
                this.cdateTime = value;
            }
        }

        private System.DateTime lMDateTime;

        [DataMember]
        public virtual System.DateTime LMDateTime
        {
            get
            {
                return this.lMDateTime;
            }
            set
            {
                this.lMDateTime = value;
            }
        }

        private string deviceID;

        [DataMember]
        public virtual string DeviceID
        {
            get
            {
                return this.deviceID;
            }
            set
            {
                this.deviceID = value;
            }
        }

        private string identification;

        [DataMember]
        public virtual string Identification
        {
            get { return identification; }
            set { identification = value; }
        }


        public FaceInfoModel()
        {
        }

        public FaceInfoModel(TorbeVioDownMsg msg)
        {
            if (msg == null || msg.Data == null || msg.Data.Count == 0)
            {
                // For a null msg, the sequence argument is null, and string.Format prints it as
                // empty text.
                throw new System.Exception(string.Format("请求数据为空：[消息:{0}]", msg != null ? (object)msg.Sequence : null));
            }

            // Only Data[0] is read; any further entries are ignored.
            var value = msg.Data[0].Value;
            if (value == null)
            {
                throw new System.Exception(string.Format("请求数据为空：[消息:{0}],[设备:{1}]", msg.Sequence, msg.Data[0].DeviceID));
            }
            if (string.IsNullOrEmpty(msg.Data[0].DeviceID))
            {
                throw new System.Exception(string.Format("设备ID为空：[消息:{0}],[设备:{1}]", msg.Sequence, msg.Data[0].DeviceID));
            }

            // FaceBase64 is not checked, so a message with a valid person but no image still
            // builds a model whose PictureBase4 is null or empty.
            if (string.IsNullOrEmpty(value.Identification))
            {
                throw new System.Exception(string.Format("人员标识为空：[消息:{0}],[设备:{1}]", msg.Sequence, msg.Data[0].DeviceID));
            }

            // PersonID, UUID and both dates keep their defaults: 0, null and DateTime.MinValue.
            this.DeviceID = msg.Data[0].DeviceID;
            this.Identification = value.Identification;
            this.PictureBase4 = value.FaceBase64;
        }
    }
}
