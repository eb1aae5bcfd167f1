using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Acss.Card
{
    /// <summary>
    /// 通行明细
    /// </summary>
    [DataContract]
    public class VIORecordModel : ResultData, ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 唯一编码  
        /// </summary>
        long _AutoID;

        /// <summary>
        /// 唯一编码 
        /// </summary>
        [DataMember]
        public long AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }


        /// <summary>
        /// 门禁卡号
        /// </summary>
        string _CardID;

        /// <summary>
        /// 门禁卡号
        /// </summary>
        [DataMember]
        public string CardID
        {
            get { return _CardID; }
            set { _CardID = value; }
        }

        string _ControllerNo;
        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember]
        public string ControllerNo { get { return _ControllerNo; } set { _ControllerNo = value; } }

        /// <summary>
        /// 通行时间
        /// </summary>
        DateTime _IOTime;

        /// <summary>
        /// 通行时间
        /// </summary>
        [DataMember]
        public DateTime IOTime
        {
            get { return _IOTime; }
            set { _IOTime = value; }
        }


        /// <summary>
        /// 工号
        /// </summary>
        string _UserNo;

        /// <summary>
        /// 工号
        /// </summary>
        [DataMember]
        public string UserNo
        {
            get { return _UserNo; }
            set { _UserNo = value; }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        string _UserName;

        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }


        /// <summary>
        /// 手机号码
        /// </summary>
        string _Mobile;

        /// <summary>
        /// 手机号码
        /// </summary>
        [DataMember]
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        /// <summary>
        /// 身份证件类型
        /// </summary>
        string _IdentityType;

        /// <summary>
        /// 身份证件类型
        /// </summary>
        [DataMember]
        public string IdentityType
        {
            get { return _IdentityType; }
            set { _IdentityType = value; }
        }


        /// <summary>
        /// 身份证件号码
        /// </summary>
        string _IdentityNo;

        /// <summary>
        /// 身份证件号码
        /// </summary>
        [DataMember]
        public string IdentityNo
        {
            get { return _IdentityNo; }
            set { _IdentityNo = value; }
        }


        /// <summary>
        /// 照片
        /// </summary>
        string _CompareImg;

        /// <summary>
        /// 照片
        /// </summary>
        [DataMember]
        public string CompareImg
        {
            get { return _CompareImg; }
            set { _CompareImg = value; }
        }


        /// <summary>
        /// 通行图像
        /// </summary>
        string _CapturedImg;

        /// <summary>
        /// 通行图像
        /// </summary>
        [DataMember]
        public string CapturedImg
        {
            get { return _CapturedImg; }
            set { _CapturedImg = value; }
        }

        /// <summary>
        /// 相似度，>=70才算合法
        /// </summary>
        int? _Similarity;
        /// <summary>
        /// 相似度，>=70才算合法
        /// </summary>
        [DataMember]
        public int? Similarity
        {
            get { return _Similarity; }
            set { _Similarity = value; }
        }

        /// <summary>
        /// 人脸比对结果，0不通过，1：通过，2未比对
        /// </summary>
        int _FaceContrast;

        /// <summary>
        /// 人脸比对结果，0不通过，1：通过，2未比对
        /// </summary>
        [DataMember]
        public int FaceContrast
        {
            get { return _FaceContrast; }
            set { _FaceContrast = value; }
        }

        /// <summary>
        /// 出入方向状态：0：进，1：出
        /// </summary>
        int _IoFlag;

        /// <summary>
        /// 出入方向状态：0：进，1：出
        /// </summary>
        [DataMember]
        public int IoFlag
        {
            get { return _IoFlag; }
            set { _IoFlag = value; }
        }

        /// <summary>
        /// 人员编号
        /// </summary>
        string _PersonCode;

        /// <summary>
        /// 人员编号
        /// </summary>
        [DataMember]
        public string PersonCode
        {
            get { return _PersonCode; }
            set { _PersonCode = value; }
        }

        /// <summary>
        /// 设备编号
        /// </summary>
        int _DeviceAutoID;

        /// <summary>
        /// 设备编号
        /// </summary>
        [DataMember]
        public int DeviceAutoID
        {
            get { return _DeviceAutoID; }
            set { _DeviceAutoID = value; }
        }

        /// <summary>
        /// 唯一编号
        /// </summary>
        string _UUID;

        /// <summary>
        /// 唯一编号
        /// </summary>
        [DataMember]
        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }

        /// <summary>
        /// 是否访客
        /// </summary>
        bool _IsGuest;

        /// <summary>
        /// 是否访客
        /// </summary>
        [DataMember]
        public bool IsGuest
        {
            get { return _IsGuest; }
            set { _IsGuest = value; }
        }
    }
}
