/*
 * Builds a face comparison record for upload from a VIORecordModel, with its JSON keys given by
 * the DataMember attributes. The static From method fills it: it copies the user number, capture
 * time and comparison image, and builds a device ID from three config values, a fixed segment and
 * the device's numeric ID.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Acss.Card;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravovex
{
    // 比对记录
    [DataContract]
    public class BravovexFaceRecord : tordenia.os.Util.ResultData 
    {
        private string faceID;
        [DataMember(Name = "GCBH")]
        public string FaceID
        {
            get { return faceID; }
            set { faceID = value; }
        }

        private string deviceID;
        [DataMember(Name = "SBBH")]
        public string DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }

        private string faceAppearTime;
        [DataMember(Name = "ZPSJ")]
        public string FaceAppearTime
        {
            get { return faceAppearTime; }
            set { faceAppearTime = value; }
        }

        private string facePicture;
        [DataMember(Name = "RLTP_DATA")]
        public string FacePicture
        {
            get { return facePicture; }
            set { facePicture = value; }
        }

        private string backgroundPicture;
        [DataMember(Name = "BJTP_DATA")]
        public string BackgroundPicture
        {
            get { return backgroundPicture; }
            set { backgroundPicture = value; }
        }

        public BravovexFaceRecord()
        {

        }

        /// <summary>
        /// Returns null for null input. Otherwise every field is set, and both picture fields get
        /// the same CompareImg value.
        /// </summary>
        public static BravovexFaceRecord From(tordenia.os.Acss.Card.VIORecordModel uploadData)
        {
            if (uploadData == null) { return null; }

            BravovexFaceRecord facerecord = new BravovexFaceRecord();
            // 证件号
            facerecord.FaceID = uploadData.UserNo;
            // 设备编号
            string xzqh = BravovexConfig.XZQHBM;
            string hyBM = BravovexConfig.HYBM;
            string net = BravovexConfig.NetworkIdentification;
            string dev = "131";
            // The parts are joined with no separator in this order: region code, HYBM, "131",
            // network identification, padded ID. A DeviceAutoID of 42 ends the string with
            // "000042", while an ID of seven or more digits is kept whole, since PadLeft never
            // truncates.
            facerecord.DeviceID = String.Format("{0}{1}{2}{3}{4}", xzqh, hyBM, dev, net, uploadData.DeviceAutoID.ToString().PadLeft(6, '0'));
            // 抓拍时间
            facerecord.FaceAppearTime = DateUtil.ToLongText(uploadData.IOTime);
            // 人脸图片
            facerecord.FacePicture = uploadData.CompareImg;
            // 背景图片
            facerecord.BackgroundPicture = uploadData.CompareImg;
            return facerecord;
        }
    }
}
