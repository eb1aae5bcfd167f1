/*
 * Models a parking payment upload request. It has a header of string fields for the car park,
 * platform, times, result and total amount, plus an FKXX list of FKXXList payment entries and a
 * MAC value. The types carry no serialization attributes and no logic, so a name-based serializer
 * such as Json.NET would write the upper-case property names, for example CSID rather than csid.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
    /// Every value, amounts and times included, is a string, so formatting and arithmetic are left
    /// to the code that fills them.
    /// </summary>
    public class UploadParkPayInfoReqModel
    {
        /// <summary>
        /// 车场ID
        /// </summary>
        private string csid;
        /// <summary>
        /// 报文版本
        /// 固定值：1
        /// </summary>
        private string msgVer;
        /// <summary>
        /// 车场停车流水
        /// </summary>
        private string csptls;

        /// <summary>
        /// 交易类型 1
        /// 不需要微停接口传入JYLX = 1
        /// </summary>
        private string jylx;

        /// <summary>
        /// 进场时间
        /// </summary>
        private string qqsj;

        /// <summary>
        /// 平台ID
        /// </summary>
        private string ptid;

        /// <summary>
        /// 车场停车流水号
        /// </summary>
        private string cccsptls;
        /// <summary>
        /// 缴费时间
        /// </summary>
        private string fksj;

        /// <summary>
        /// 缴费结果
        /// </summary>
        private string fkjg;

        /// <summary>
        /// 道口识别情况
        /// </summary>
        private string dksbqd;
        /// <summary>
        /// 总缴费金额
        /// </summary>
        private string fkje;

        /// <summary>
        /// 支付信息数组
        /// </summary>
        private List<FKXXList> fkxx;

        /// <summary>
        /// MAC
        /// </summary>
        private string mac;

        /// <summary>
        /// 车场ID
        /// </summary>
        public string CSID
        {
            get { return csid; }
            set { csid = value; }
        }

        public string MSGVER
        {
            // The constructor does not set the fixed value 1 documented for msgVer, so the caller
            // must assign MSGVER, and likewise JYLX.
            get { return msgVer; }
            set { msgVer = value; }
        }

        public string CSPTLS
        {
            get { return csptls; }
            set { csptls = value; }
        }

        public string JYLX
        {
            get { return jylx; }
            set { jylx = value; }
        }

        public string QQSJ
        {
            get { return qqsj; }
            set { qqsj = value; }
        }

        public string PTID
        {
            get { return ptid; }
            set { ptid = value; }
        }

        public string CCCSPTLS
        {
            get { return cccsptls; }
            set { cccsptls = value; }
        }

        public string FKSJ
        {
            get { return fksj; }
            set { fksj = value; }
        }

        public string FKJG
        {
            get { return fkjg; }
            set { fkjg = value; }
        }

        public string DKSBQD
        {
            get { return dksbqd; }
            set { dksbqd = value; }
        }

        public string FKJE
        {
            get { return fkje; }
            set { fkje = value; }
        }

        public List<FKXXList> FKXX
        {
            // FKXX is null until assigned; Json.NET with default settings writes it as null, not
            // as an empty array.
            get { return fkxx; }
            set { fkxx = value; }
        }

        public string MAC
        {
            // MAC is only stored here; nothing in this class computes or checks it.
            get { return mac; }
            set { mac = value; }
        }


        /// <summary>
        /// Leaves every field null.
        /// </summary>
        public UploadParkPayInfoReqModel()
        {

        }
    }

    /// <summary>
    /// One payment entry in FKXX; nothing here checks that the ZFJE values add up to FKJE.
    /// </summary>
    public class FKXXList
    {
        /// <summary>
        /// 支付方式
        /// </summary>
        private string zffs;
        /// <summary>
        /// 支付方式描述
        /// </summary>
        private string zffsms;
        /// <summary>
        /// 支付方式流水号
        /// </summary>
        private string zffsls;
        /// <summary>
        /// 支付金额
        /// </summary>
        private string zfje;

        /// <summary>
        /// 支付方式
        /// </summary>
        public string ZFFS
        {
            get { return zffs; }
            set { zffs = value; }
        }

        /// <summary>
        /// 支付方式描述
        /// </summary>
        public string ZFFSMS
        {
            get { return zffsms; }
            set { zffsms = value; }
        }

        /// <summary>
        /// 支付方式流水号
        /// </summary>
        public string ZFFLSH
        {
            // The property is named ZFFLSH while its field is zffsls, so a serializer keyed on
            // property names emits ZFFLSH.
            get { return zffsls; }
            set { zffsls = value; }
        }

        /// <summary>
        /// 支付金额
        /// </summary>
        public string ZFJE
        {
            get { return zfje; }
            set { zfje = value; }
        }


    }
}
