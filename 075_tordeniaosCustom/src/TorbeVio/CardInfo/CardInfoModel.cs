/*
 * Holds a card record that can be built from the first entry of a downward TorbeVio message. The
 * message constructor checks, in order, the message and its data list, the entry's Value, the
 * entry's DeviceID and the Value's Identification. On the first failure it throws System.Exception
 * with text naming the sequence and device. On success it copies only DeviceID and Identification.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;


namespace tordenia.os.Custom.TorbeVio.CardInfo
{
    [DataContract]
    public class CardInfoModel : ResultData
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

        private string cardNo;

        [DataMember]
        public virtual  string CardNo
        {
            get
            {
                return this.cardNo;
            }
            set
            {
                this.cardNo = value;
            }
        }

        private System.DateTime cdateTime;

        [DataMember]
        public virtual  System.DateTime CDateTime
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
        public virtual  System.DateTime LMDateTime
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
        public virtual  string DeviceID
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
        public virtual  string Identification
        {
            get { return identification; }
            set { identification = value; }
        }

        public CardInfoModel()
        {
        }


        public CardInfoModel(TorbeVioDownMsg msg)
        {
            if (msg == null || msg.Data == null || msg.Data.Count == 0)
            {
                // When msg itself is null, the sequence argument is null, and string.Format
                // renders it as empty text instead of throwing.
                throw new System.Exception(string.Format("请求数据为空：[消息:{0}]", msg != null ? (object)msg.Sequence : null));
            }

            // Entries after Data[0] are never read, so a message listing several devices yields a
            // record for the first one only.
            var value = msg.Data[0].Value;
            if (value == null)
            {
                throw new System.Exception(string.Format("请求数据为空：[消息:{0}],[设备:{1}]", msg.Sequence, msg.Data[0].DeviceID));
            }
            if (string.IsNullOrEmpty(msg.Data[0].DeviceID))
            {
                throw new System.Exception(string.Format("设备ID为空：[消息:{0}],[设备:{1}]", msg.Sequence, msg.Data[0].DeviceID));
            }

            if (string.IsNullOrEmpty(value.Identification))
            {
                throw new System.Exception(string.Format("人员标识为空：[消息:{0}],[设备:{1}]", msg.Sequence, msg.Data[0].DeviceID));
            }

            // PersonID stays 0, CardNo stays null and both DateTime fields stay DateTime.MinValue,
            // so a caller that needs them must set them after construction.
            this.DeviceID = msg.Data[0].DeviceID;
            this.Identification = value.Identification;
        }
    }
}
