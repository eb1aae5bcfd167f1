using System;

namespace TordeNia.CardSystem.Role.Entity
{
	/// <summary>
	/// SysInfoSetBySysType:实体类
	/// </summary>
    [Serializable]
    public  class SysInfoSetBySysType
    {
        /// <summary>
        /// 客户全称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerCode { get; set; }
        /// <summary>
        /// 二维码有效期
        /// </summary>
        public int QRCodeMonthExpireDays { get; set; }
        /// <summary>
        /// 启用一次性二维码
        /// </summary>
        public string EnableQRCodeMonth { get; set; }
        /// <summary>
        /// 允许使用用户名登录
        /// </summary>
        public string AllowLoginWithUnAndPw { get; set; }
        /// <summary>
        /// 卡号保存在二维码
        /// </summary>
        public string KeepCardIDInQRCode { get; set; }
        /// <summary>
        /// 二维码有效期
        /// </summary>
        public int QRCodeMonthEffectiveSeconds { get; set; }
        /// <summary>
        /// 卡号长度
        /// </summary>
        public string CardIDLen { get; set; }
        /// <summary>
        /// 身份证ID卡长度
        /// </summary>
        public string IDCardLen { get; set; }
        /// <summary>
        /// RFID实体卡长度
        /// </summary>
        public string RFIDCardLen { get; set; }
        /// <summary>
        /// 身份证长度
        /// </summary>
        public string NumNoLen { get; set; }
        /// <summary>
        /// 表示操作M1卡扇区设置
        /// </summary>
        public string LSector { get; set; }
        /// <summary>
        /// 软件设定卡类型
        /// </summary>
        public string SoftSetCard { get; set; }
        /// <summary>
        /// These stay raw strings as stored; the entity does no parsing or validation.
        /// </summary>
        public string ICASID { get; set; }
        public string PSector1 { get; set; }
        public string AccessCardType { get; set; }
        public string AccessCardReverse { get; set; }
        public string ASector1 { get; set; }
        public string ASector2 { get; set; }
        public string GateCardType { get; set; }
        public string GSector1 { get; set; }
        public string GSector2 { get; set; }
        public string TollPsw { get; set; }
        public string BSServer { get; set; }
        public string FileServer { get; set; }
        public string GetPicByFileServer { get; set; }
        /// <summary>
        /// 手机制卡器发卡是否保存押金
        /// </summary>
        public string CardForegift { get; set; }
        /// <summary>
        /// 发卡时服务器作为制卡器的软件设定
        /// </summary>
        public string ServerSoftSetCard { get; set; }
        /// <summary>
        /// 发卡时服务器作为制卡器的收费标准
        /// </summary>
        public string ServerTollPsw { get; set; }
        /// <summary>
        /// 控制器语言
        /// </summary>
        public string ControllerLanguage { get; set; }
        /// <summary>
        /// 提升M1卡扇区设置
        /// </summary>
        public string CSector { get; set; }
        /// <summary>
        /// 提升卡类型
        /// </summary>
        public string ElevCardType { get; set; }
        /// <summary>
        /// Set only by the caller; nothing in this class fills any property.
        /// </summary>
        public string ESector { get; set; }
        public string ElevHasQrCode { get; set; }
    }
}
