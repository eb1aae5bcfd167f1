/*
 * Builds identify_event upload messages for TorbeVio from door records (IORecordModel) or from
 * VIORecordModel captures. Both model overloads reduce their input to type, result and data
 * strings and then call the string overload. That overload wraps one TorbeVioUpMsgData, with Code
 * identify_event, around a TorbeVioIdentifyEventMsgDataValue. The data contract names on that
 * value set the serialized keys type, result, personnel_identification and data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.IO;
using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.Acss.Card;

namespace tordenia.os.Custom.TorbeVio
{
    /// <summary>
    /// 身份识别通讯格式的div有上传的数据项.
    /// </summary>
    [DataContract]
    public class TorbeVioIdentifyEventMsg : TorbeVioUpMsg
    {
        public TorbeVioIdentifyEventMsg()
            : base()
        {
            // Every message built by From gets these defaults, because From always creates it
            // through this constructor.
            FlowDirection = "1";
            ControlType = "";
            MessageType = ("event");
        }

        /// <summary>
        /// Maps the door open mode to a TorbeVio event type; mode 255 gives result "1" and every
        /// other mode "0". The record Remark goes in as data.
        /// </summary>
        public static TorbeVioIdentifyEventMsg From(IORecordModel uploadData, string deviceId, string personnelIdentification)
        {
            var type = TorbeVioUtil.ConvertDoorEventTypeToTorbeVio(uploadData.OpenModeID);
            var result = uploadData.OpenModeID == 255 ? "1" : "0";
            return From(type, result, deviceId, personnelIdentification, uploadData.Remark);
        }

        public static TorbeVioIdentifyEventMsg From(VIORecordModel uploadData, string deviceId, string personnelIdentification)
        {
            // When CapturedImg names an existing file, that file's contents are sent as a Base64
            // string; otherwise the string itself is sent. Any error during conversion is
            // swallowed, and the original string is sent instead.
            var cimage = uploadData.CapturedImg;
            try
            {
                if (File.Exists(cimage))
                {
                    cimage = ImageConvertUtil.ImageToBase64String(cimage);
                }
            }
            catch { }
            // Captures always use type "0" and result "1", whatever the record holds.
            return From("0", "1", deviceId, personnelIdentification, cimage);
        }

        public static TorbeVioIdentifyEventMsg From(string type, string result, string deviceId, string personnelIdentification, string data)
        {
            // deviceId goes to the TorbeVioUpMsgData constructor, and the message's Data list
            // holds exactly this one entry.
            TorbeVioUpMsgData upData = new TorbeVioUpMsgData(deviceId);
            upData.Code = "identify_event";
            upData.Value = new TorbeVioIdentifyEventMsgDataValue(type, result, personnelIdentification, data);

            var msg = new TorbeVioIdentifyEventMsg();
            msg.Data = new List<TorbeVioUpMsgData>();
            msg.Data.Add(upData);
            return msg;
        }
    }

    /// <summary>
    /// Only the four DataMember properties are serialized, under the snake_case names given. The
    /// backing fields are not marked.
    /// </summary>
    [DataContract]
    class TorbeVioIdentifyEventMsgDataValue
    {
        public TorbeVioIdentifyEventMsgDataValue()
        {

        }
        
        public TorbeVioIdentifyEventMsgDataValue(string type, string result, string personnelIdentification, string data)
        {
            Type = type;
            Result = result;
            PersonnelIdentification = personnelIdentification;
            Data = data;
        }

        private string typeInner;

        private string resultInner;

        private string personnelIdentificationInner;

        private string dataInner;

        [DataMember(Name = "type")]
        public string Type
        {
            get { return typeInner; }
            set { typeInner = value; }
        }

        [DataMember(Name = "result")]
        public string Result
        {
            get { return resultInner; }
            set { resultInner = value; }
        }

        [DataMember(Name = "personnel_identification")]
        public string PersonnelIdentification
        {
            get { return personnelIdentificationInner; }
            set { personnelIdentificationInner = value; }
        }

        [DataMember(Name = "data")]
        public string Data
        {
            get { return dataInner; }
            set { dataInner = value; }
        }
    }
}
