/*
 * Holds one electronic invoice record as a data contract that inherits from ResultData. It carries
 * identity, party, bank, contact, amount, status, certificate, time-range, notice and polling
 * values along with a list of goods lines. Almost every member is a plain property over a private
 * field with no checks, and only the members marked [DataMember] pass through
 * DataContractSerializer. Apart from GoodsList itself, only TaxAmount and RefreshOrderNos read the
 * goods list: TaxAmount sums the lines' tax on each read, and RefreshOrderNos rebuilds OrderNos
 * from the lines' order numbers. Fill GoodsList before reading TaxAmount or calling
 * RefreshOrderNos, because both use the list's contents at that moment.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 电子发票模型
    /// </summary>
    [DataContract]
    public class EInvoiceModel : ResultData
    {
        #region  属性

        /// <summary>
        /// Each property here is a pass-through get/set over a p-prefixed private field, with no
        /// validation or trimming, so null, empty or negative values are stored exactly as given.
        /// The attributes sit on the properties, not on the fields, so the properties decide what
        /// is serialized.
        /// </summary>
        private long pEInvoiceID;
        /// <summary>
        /// 电子发票ID
        /// </summary>
        [DataMember]
        public long EInvoiceID
        {
            get { return pEInvoiceID; }
            set { pEInvoiceID = value; }
        }

        /// <summary>
        /// Value-type members such as this int hold 0 when they are never assigned. That includes a
        /// deserialized object whose payload lacks the member.
        /// </summary>
        private int pAreaID;
        /// <summary>
        /// 县区ID
        /// </summary>
        [DataMember]
        public int AreaID
        {
            get { return pAreaID; }
            set { pAreaID = value; }
        }

        private int pUserID;
        /// <summary>
        /// 用户ID
        /// </summary>
        [DataMember]
        public int UserID
        {
            get { return pUserID; }
            set { pUserID = value; }
        }

        private int pPlatformType;
        /// <summary>
        /// 平台类型，Constant.EPlatformType
        /// </summary>
        [DataMember]
        public int PlatformType
        {
            get { return pPlatformType; }
            set { pPlatformType = value; }
        }

        private string pAccount;
        /// <summary>
        /// 账号
        /// </summary>
        [DataMember]
        public string Account
        {
            get { return pAccount; }
            set { pAccount = value; }
        }

        /// <summary>
        /// Password has [DataMember], so it is written out with the rest of the contract whenever
        /// the model is serialized.
        /// </summary>
        private string pPassword;
        /// <summary>
        /// 口令（密码）
        /// </summary>
        [DataMember]
        public string Password
        {
            get { return pPassword; }
            set { pPassword = value; }
        }

        private string pXfnsrsbh;
        /// <summary>
        /// 开票方纳税人识别号
        /// </summary>
        [DataMember]
        public string Xfnsrsbh
        {
            get { return pXfnsrsbh; }
            set { pXfnsrsbh = value; }
        }

        private string pXfmc;
        /// <summary>
        /// 开票方名称
        /// </summary>
        [DataMember]
        public string Xfmc
        {
            get { return pXfmc; }
            set { pXfmc = value; }
        }

        private string pGfnsrsbh;
        /// <summary>
        /// 购方纳税人识别号
        /// </summary>
        [DataMember]
        public string Gfnsrsbh
        {
            get { return pGfnsrsbh; }
            set { pGfnsrsbh = value; }
        }

        private string pGfmc;
        /// <summary>
        /// 购方名称
        /// </summary>
        [DataMember]
        public string Gfmc
        {
            get { return pGfmc; }
            set { pGfmc = value; }
        }

        /// <summary>
        /// 开具电子发票时需要的购方银行名称和银行账号
        /// </summary>
        private string pGfyhmczh;
        /// <summary>
        /// 开具电子发票时需要的购方银行名称和银行账号
        /// </summary>
        [DataMember]
        public string Gfyhmczh
        {
            // Nothing in the class combines Gfyhmc and Gfyhzh into this value or splits it into
            // them, so a caller that fills only those two leaves this serialized member unset.
            get { return pGfyhmczh; }
            set { pGfyhmczh = value; }
        }

        /// <summary>
        /// Gfyhmc and Gfyhzh carry no [DataMember], so DataContractSerializer leaves them out.
        /// Their values stay in-process and come back null after a serialize and deserialize round
        /// trip.
        /// </summary>
        private string pGfyhmc;
        /// <summary>
        /// 购方银行名称
        /// </summary>
        public string Gfyhmc
        {
            get { return pGfyhmc; }
            set { pGfyhmc = value; }
        }

        private string pGfyhzh;
        /// <summary>
        /// 购方银行账号
        /// </summary>
        public string Gfyhzh
        {
            get { return pGfyhzh; }
            set { pGfyhzh = value; }
        }

        private string pGfdzdh;
        /// <summary>
        /// 购方地址电话
        /// </summary>
        [DataMember]
        public string Gfdzdh
        {
            get { return pGfdzdh; }
            set { pGfdzdh = value; }
        }

        /// <summary>
        /// The class does not tie Amount to TotalAmout or TaxAmount, so any consistency between
        /// them rests with the caller.
        /// </summary>
        private decimal pAmount;
        /// <summary>
        /// 开票金额
        /// </summary>
        [DataMember]
        public decimal Amount
        {
            get { return pAmount; }
            set { pAmount = value; }
        }

        /// <summary>
        /// TotalAmout has no [DataMember], so it is not serialized. Unlike TaxAmount it is stored
        /// rather than computed from GoodsList.
        /// </summary>
        private decimal pTotalAmout;
        /// <summary>
        /// 不含税金额
        /// </summary>
        public decimal TotalAmout
        {
            get { return pTotalAmout; }
            set { pTotalAmout = value; }
        }

        /// <summary>
        /// 税额
        /// </summary>
        public decimal TaxAmount
        {
            // The value is recomputed on every read and nothing is cached, so edits to GoodsList
            // or to a line's TaxAmount show up at once. With no setter and no [DataMember], it
            // can't be assigned or serialized; after deserialization it is rebuilt from the
            // deserialized GoodsList.
            get
            {
                decimal decTaxAmount = 0;
                // A null or empty GoodsList yields 0 rather than an exception.
                if (GoodsList != null && GoodsList.Count > 0)
                {
                    foreach (EInvoiceGoodsModel obj in GoodsList)
                    {
                        // For example, lines with TaxAmount 1.20 and 0.35 give 1.55. Decimal
                        // addition is exact at this scale, and it throws OverflowException only if
                        // the running total passes decimal's range.
                        decTaxAmount += obj.TaxAmount;
                    }
                }

                return decTaxAmount;
            }
        }


        /// <summary>
        /// Phone, Email and Wechat are kept as raw text. The class does no format checking.
        /// </summary>
        private string pPhone;
        /// <summary>
        /// 移动电话
        /// </summary>
        [DataMember]
        public string Phone
        {
            get { return pPhone; }
            set { pPhone = value; }
        }

        private string pEmail;
        /// <summary>
        /// 邮箱
        /// </summary>
        [DataMember]
        public string Email
        {
            get { return pEmail; }
            set { pEmail = value; }
        }

        private string pWechat;
        /// <summary>
        /// 微信号
        /// </summary>
        [DataMember]
        public string Wechat
        {
            get { return pWechat; }
            set { pWechat = value; }
        }

        private string pRemark;
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark
        {
            get { return pRemark; }
            set { pRemark = value; }
        }

        private string pEInvoiceType;
        /// <summary>
        /// 开票类别,直接输入汉字的票种类型，有：“专用发票”，“普通发票”，“普通发票（卷票）”
        /// </summary>
        [DataMember]
        public string EInvoiceType
        {
            get { return pEInvoiceType; }
            set { pEInvoiceType = value; }
        }

        private int pTaxType;
        /// <summary>
        /// 税种，Constant.ETaxType , 11：电子发票(普通发票、增值税专用发票、农产品收购发票)  ,12：机动车销售统一发票 
        /// </summary>
        [DataMember]
        public int TaxType
        {
            get { return pTaxType; }
            set { pTaxType = value; }
        }

        private int pTaxDiskType;
        /// <summary>
        /// 税盘类型，Constant.ETaxDisk
        /// </summary>
        [DataMember]
        public int TaxDiskType
        {
            get { return pTaxDiskType; }
            set { pTaxDiskType = value; }
        }

        /// <summary>
        /// Status is a plain int, not an enum type, so any integer is accepted and stored.
        /// </summary>
        private int pStatus;
        /// <summary>
        /// 状态，Constant.EEInvoiceStatus（1未开票，2邮箱和手机号码都不存在或格式不正确， 3开票失败4开票成功，5取消，6无法开票，7未达到开票条件，8开票中）
        /// </summary>
        [DataMember]
        public int Status
        {
            get { return pStatus; }
            set { pStatus = value; }
        }

        private string pOtherEInvoiceID;
        /// <summary>
        /// 第三方电子发票ID
        /// </summary>
        [DataMember]
        public string OtherEInvoiceID
        {
            get { return pOtherEInvoiceID; }
            set { pOtherEInvoiceID = value; }
        }

        private string pEInvoiceCode;
        /// <summary>
        /// 电子发票代码
        /// </summary>
        [DataMember]
        public string EInvoiceCode
        {
            get { return pEInvoiceCode; }
            set { pEInvoiceCode = value; }
        }

        private string pEInvoiceNumber;
        /// <summary>
        /// 电子发票号码
        /// </summary>
        [DataMember]
        public string EInvoiceNumber
        {
            get { return pEInvoiceNumber; }
            set { pEInvoiceNumber = value; }
        }


        private string pURL;
        /// <summary>
        ///下载URL 
        /// </summary>
        [DataMember]
        public string URL
        {
            get { return pURL; }
            set { pURL = value; }
        }


        /// <summary>
        /// An unset DateTime member holds DateTime.MinValue, which applies to this member and to
        /// every other DateTime in the class.
        /// </summary>
        private DateTime pCreateTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateTime
        {
            get { return pCreateTime; }
            set { pCreateTime = value; }
        }

        private DateTime pUpdateTime;
        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember]
        public DateTime UpdateTime
        {
            get { return pUpdateTime; }
            set { pUpdateTime = value; }
        }

        /// <summary>
        /// The getter returns the stored list instance itself, so adding or removing lines through
        /// it changes the model directly. A null list is allowed, and both TaxAmount and
        /// RefreshOrderNos handle it.
        /// </summary>
        private List<EInvoiceGoodsModel> pGoodsList;
        /// <summary>
        /// 发票明细列表
        /// </summary>
        [DataMember]
        public List<EInvoiceGoodsModel> GoodsList
        {
            get { return pGoodsList; }
            set { pGoodsList = value; }
        }

        /// <summary>
        /// TaxNoVersion is kept as a string, and this class does no conversion or interpretation of
        /// it.
        /// </summary>
        private string pTaxNoVersion;
        /// <summary>
        /// 是否金税盘1.0
        /// </summary>
        [DataMember]
        public string TaxNoVersion
        {
            get { return pTaxNoVersion; }
            set { pTaxNoVersion = value; }
        }

        private string pSoldAddress;
        /// <summary>
        /// 机动车发票开票方 地址
        /// </summary>
        [DataMember]
        public string SoldAddress
        {
            get { return pSoldAddress; }
            set { pSoldAddress = value; }
        }

        private string pSoldTel;
        /// <summary>
        /// 机动车发票开票方 电话
        /// </summary>
        [DataMember]
        public string SoldTel
        {
            get { return pSoldTel; }
            set { pSoldTel = value; }
        }

        private string pSoldBank;
        /// <summary>
        /// 机动车发票开票方 银行
        /// </summary>
        [DataMember]
        public string SoldBank
        {
            get { return pSoldBank; }
            set { pSoldBank = value; }
        }

        /// <summary>
        /// The class does no padding or joining. For example, bank "ABC" and account "123", each
        /// left-aligned and right-padded with spaces to 20 characters, would be concatenated into
        /// one 40-character string before being assigned here.
        /// </summary>
        private string pSoldBankAccount;
        /// <summary>
        /// 机动车发票销方开户银行账号。在使用时，该字段应分为销方开户银行、销方开户账号两个字段，各20位，采取左对齐、右空格方式表示，且由这两个字段拼接而成。
        /// </summary>
        [DataMember]
        public string SoldBankAccount
        {
            get { return pSoldBankAccount; }
            set { pSoldBankAccount = value; }
        }

        /// <summary>
        /// IsRequired = false is the DataMember default, so Kpr, Skr, Fhr and the other members
        /// marked this way serialize like those with plain [DataMember].
        /// </summary>
        private string pKpr;
        /// <summary>
        ///开票人 
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Kpr
        {
            get { return pKpr; }
            set { pKpr = value; }
        }

        private string pSkr;
        /// <summary>
        ///收款人姓名 
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Skr
        {
            get { return pSkr; }
            set { pSkr = value; }
        }

        private string pFhr;
        /// <summary>
        ///复核人 
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Fhr
        {
            get { return pFhr; }
            set { pFhr = value; }
        }

        private string pEInvoiceNo;
        /// <summary>
        ///发票请求唯一流水号 
        /// </summary>
        [DataMember]
        public string EInvoiceNo
        {
            get { return pEInvoiceNo; }
            set { pEInvoiceNo = value; }
        }        

        /// <summary>
        /// Only the text values are held here. The class opens no file and checks no certificate or
        /// password.
        /// </summary>
        private string pServerCertFile;
        /// <summary>
        /// 国家发票服务器CA
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ServerCertFile
        {
            get { return pServerCertFile; }
            set { pServerCertFile = value; }
        }

        private string pServerCertFilePsw;
        /// <summary>
        /// 国家发票服务器证书密码
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ServerCertFilePsw
        {
            get { return pServerCertFilePsw; }
            set { pServerCertFilePsw = value; }
        }

        private string pClientCertFile;
        /// <summary>
        /// 接收平台公钥
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ClientCertFile
        {
            get { return pClientCertFile; }
            set { pClientCertFile = value; }
        }

        private string pClientCertFilePsw;
        /// <summary>
        /// 接收平台私钥密码
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ClientCertFilePsw
        {
            get { return pClientCertFilePsw; }
            set { pClientCertFilePsw = value; }
        }

        /// <summary>
        /// CreateTimeStart and CreateTimeEnd are independent values, and nothing here enforces
        /// start not later than end.
        /// </summary>
        private DateTime pCreateTimeStart;
        /// <summary>
        /// 开始创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateTimeStart
        {
            get { return pCreateTimeStart; }
            set { pCreateTimeStart = value; }
        }
        private DateTime pCreateTimeEnd;
        /// <summary>
        /// 结束创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateTimeEnd
        {
            get { return pCreateTimeEnd; }
            set { pCreateTimeEnd = value; }
        }

        /// <summary>
        /// OpenTimeStart and OpenTimeEnd are likewise unchecked. If they are never set, both hold
        /// DateTime.MinValue.
        /// </summary>
        private DateTime pOpenTimeStart;
        /// <summary>
        /// 开始完成开具发票时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime OpenTimeStart
        {
            get { return pOpenTimeStart; }
            set { pOpenTimeStart = value; }
        }
        private DateTime pOpenTimeEnd;
        /// <summary>
        /// 结束完成开具发票时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime OpenTimeEnd
        {
            get { return pOpenTimeEnd; }
            set { pOpenTimeEnd = value; }
        }

        /// <summary>
        /// RefreshOrderNos overwrites this member whenever GoodsList is non-null, so a value
        /// assigned directly is lost on the next refresh.
        /// </summary>
        private string pOrderNos;
        /// <summary>
        /// 单号，多个单号用，分隔
        /// </summary>
        [DataMember]
        public string OrderNos
        {
            get { return pOrderNos; }
            set { pOrderNos = value; }
        }

        private string pLicensePlate;
        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LicensePlate
        {
            get { return pLicensePlate; }
            set { pLicensePlate = value; }
        }

        private string pTerminalCode;
        /// <summary>
        /// 停车场终端
        /// </summary>
        [DataMember]
        public string TerminalCode
        {
            get { return pTerminalCode; }
            set { pTerminalCode = value; }
        }

        /// <summary>
        /// NoticeResult is an int, and any integer is stored as given.
        /// </summary>
        private int pNoticeResult;
        /// <summary>
        /// 是否通知成功 
        /// </summary>
        [DataMember]
        public int NoticeResult
        {
            get { return pNoticeResult; }
            set { pNoticeResult = value; }
        }

        private DateTime pNoticeTime;
        /// <summary>
        /// 通知时间
        /// </summary>
        [DataMember]
        public DateTime NoticeTime
        {
            get { return pNoticeTime; }
            set { pNoticeTime = value; }
        }

        /// <summary>
        /// EInvoicePollingTimes and EInvoicePollingInterval have no defaults or bounds in this
        /// class, so they are 0 unless set.
        /// </summary>
        private int pEInvoicePollingTimes;
        /// <summary>
        /// 轮询次数
        /// </summary>
        [DataMember]
        public int EInvoicePollingTimes
        {
            get { return pEInvoicePollingTimes; }
            set { pEInvoicePollingTimes = value; }
        }

        private int pEInvoicePollingInterval;
        /// <summary>
        /// 轮询间隔
        /// </summary>
        [DataMember]
        public int EInvoicePollingInterval
        {
            get { return pEInvoicePollingInterval; }
            set { pEInvoicePollingInterval = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 刷新单号
        /// </summary>
        public void RefreshOrderNos()
        {
            // With a null list the method returns early and leaves OrderNos exactly as it was,
            // rather than clearing it.
            if (GoodsList == null)
            {
                return;
            }
            // Clearing first keeps repeated calls from appending onto the previous result, and an
            // empty list leaves OrderNos null.
            OrderNos = null;
            foreach (EInvoiceGoodsModel obj in GoodsList)
            {
                // Lines whose OrderNo is null or empty are skipped, while duplicates are kept. For
                // example, "A1", "", "A1", "B2" give "A1,A1,B2".
                if (string.IsNullOrEmpty(obj.OrderNo) == false)
                {
                    // OrderNos stays null until the first order number is appended, so the null
                    // check puts a comma only between entries and never at the start.
                    if (OrderNos != null)
                    {
                        OrderNos += ",";
                    }
                    // When OrderNos is null, C# string concatenation treats it as empty, so the
                    // first append gives just the order number.
                    OrderNos += obj.OrderNo;
                }
            }
        }
        #endregion  
    }
}
