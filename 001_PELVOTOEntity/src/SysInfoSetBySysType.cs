/*
 * Carries twenty-three configuration values as plain strings, each exposed through its own
 * property and backed by one numbered field, in order from value1 to value23. The class does no
 * parsing, checking or loading itself: whatever assigns the properties decides their content, and
 * any value never assigned stays null. Settings that read as lengths or sector numbers therefore
 * have to be converted by whoever uses them.
 */
using System;

namespace PELVOTO.Entity
{
    /// <summary>
    /// System settings grouped by system type.
    /// </summary>
    [Serializable]
    public class SysInfoSetBySysType
    {
        /// <summary>
        /// Field numbers follow property order: value1 backs CompanyName, value3 CardIDLen, value10
        /// PSector1 and value23 ControllerLanguage. Because the class is Serializable, field-based
        /// serializers store these field names, so renaming or renumbering them breaks data that
        /// was serialized earlier.
        /// </summary>
        private string value1;
        private string value2;
        private string value3;
        private string value4;
        private string value5;
        private string value6;
        private string value7;
        private string value8;
        private string value9;
        private string value10;
        private string value11;
        private string value12;
        private string value13;
        private string value14;
        private string value15;
        private string value16;
        private string value17;
        private string value18;
        private string value19;
        private string value20;
        private string value21;
        private string value22;
        private string value23;

        #region Constructors

        /// <summary>
        /// The only constructor; it assigns nothing, so all twenty-three values start null.
        /// </summary>
        public SysInfoSetBySysType()
        {
        }
        #endregion

        /// <summary>
        /// 系统名称
        /// </summary>
        public string CompanyName
        {
            get { return this.value1; }
            set { this.value1 = value; }
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string CustomerCode
        {
            get { return this.value2; }
            set { this.value2 = value; }
        }

        /// <summary>
        /// 卡号长度
        /// </summary>
        public string CardIDLen
        {
            // Stored as text; a caller needing a number must parse it, and int.Parse would throw
            // on a null or non-numeric value.
            get { return this.value3; }
            set { this.value3 = value; }
        }

        /// <summary>
        /// 身份证号长度
        /// </summary>
        public string IDCardLen
        {
            get { return this.value4; }
            set { this.value4 = value; }
        }

        /// <summary>
        /// IC卡号长度
        /// </summary>
        public string RFIDCardLen
        {
            get { return this.value5; }
            set { this.value5 = value; }
        }

        /// <summary>
        /// 车牌号长度
        /// </summary>
        public string NumNoLen
        {
            get { return this.value6; }
            set { this.value6 = value; }
        }

        /// <summary>
        /// 出票机扇区
        /// </summary>
        public string LSector
        {
            // This and the other sector settings below are strings too; nothing here checks that
            // they hold a valid sector number.
            get { return this.value7; }
            set { this.value7 = value; }
        }

        /// <summary>
        /// 设置卡
        /// </summary>
        public string SoftSetCard
        {
            // SoftSetCard (value8) and ServerSoftSetCard (value21) are separate fields, so setting
            // one leaves the other unchanged.
            get { return this.value8; }
            set { this.value8 = value; }
        }

        /// <summary>
        /// IC卡认证扇区
        /// </summary>
        public string ICASID
        {
            get { return this.value9; }
            set { this.value9 = value; }
        }

        /// <summary>
        /// 卡验证扇区1
        /// </summary>
        public string PSector1
        {
            get { return this.value10; }
            set { this.value10 = value; }
        }

        /// <summary>
        /// 门禁卡类型
        /// </summary>
        public string AccessCardType
        {
            get { return this.value11; }
            set { this.value11 = value; }
        }

        /// <summary>
        /// Access 卡号数据逆序   月租卡指纹扇区
        /// </summary>
        public string AccessCardReverse
        {
            get { return this.value12; }
            set { this.value12 = value; }
        }

        /// <summary>
        /// 会员卡指纹扇区
        /// </summary>
        public string ASector1
        {
            get { return this.value13; }
            set { this.value13 = value; }
        }

        /// <summary>
        /// 储值卡指纹扇区
        /// </summary>
        public string ASector2
        {
            get { return this.value14; }
            set { this.value14 = value; }
        }

        /// <summary>
        /// 道闸卡类型
        /// </summary>
        public string GateCardType
        {
            get { return this.value15; }
            set { this.value15 = value; }
        }

        /// <summary>
        /// Gate 硬件指纹    月租卡识别码扇区
        /// </summary>
        public string GSector1
        {
            get { return this.value16; }
            set { this.value16 = value; }
        }

        /// <summary>
        /// 会员卡识别码扇区
        /// </summary>
        public string GSector2
        {
            get { return this.value17; }
            set { this.value17 = value; }
        }

        /// <summary>
        /// 收费验证密码(已升级")
        /// </summary>
        public string TollPsw
        {
            // TollPsw (value18) and ServerTollPsw (value22) are likewise independent; each must be
            // assigned on its own.
            get { return this.value18; }
            set { this.value18 = value; }
        }

        /// <summary>
        /// 控制器类型
        /// </summary>
        public string BSServer
        {
            // BSServer is backed by value19 and, like every property here, passes the string
            // through unchanged in both directions.
            get { return this.value19; }
            set { this.value19 = value; }
        }

        /// <summary>
        /// 储值卡押金扇区
        /// </summary>
        public string CardForegift
        {
            get { return this.value20; }
            set { this.value20 = value; }
        }

        /// <summary>
        /// 设置卡(出票机)
        /// </summary>
        public string ServerSoftSetCard
        {
            get { return this.value21; }
            set { this.value21 = value; }
        }

        /// <summary>
        /// 收费验证密码(出票机)已升级")
        /// </summary>
        public string ServerTollPsw
        {
            get { return this.value22; }
            set { this.value22 = value; }
        }

        /// <summary>
        /// 语言模式
        /// </summary>
        public string ControllerLanguage
        {
            // The last setting, value23; a new setting needs its own new field and property pair.
            get { return this.value23; }
            set { this.value23 = value; }
        }
    }
}
