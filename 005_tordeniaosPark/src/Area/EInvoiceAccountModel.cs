/*
 * Carries one Pay_EInvoiceAccount row between EInvoiceAccountDaoSqlServer and its callers. The DAO
 * fills each member from the column of the same name and writes every member back when saving. The
 * DataContract and DataMember attributes make all of the members part of the serialized form.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// An area's e-invoice account: the tax platform account, seller details, certificates and reminder
    /// settings. Its members are those of the data contract clients see (tordenia.os.Park.Area.EInvoiceAccountModel).
    /// </summary>
    [Serializable]
    [DataContract]
    public class EInvoiceAccountModel : ResultData
    {
        [DataMember] public string Account { get; set; }
        /// <summary>
        /// AreaID is the key the DAO uses to read, save and delete, with one account per area.
        /// </summary>
        [DataMember] public int AreaID { get; set; }
        /// <summary>
        /// This member is decimal to match the DAO's Convert.ToDecimal read.
        /// </summary>
        [DataMember] public decimal ParkTaxRate { get; set; }
        [DataMember] public string ParkGoodsCode { get; set; }
        [DataMember] public string ParkGoodsName { get; set; }
        [DataMember] public string Password { get; set; }
        /// <summary>
        /// Value-type members such as this one stay 0 or false when their column is NULL. They are
        /// saved back as 0 or false, never as NULL.
        /// </summary>
        [DataMember] public int PlatformType { get; set; }
        [DataMember] public int TaxDiskType { get; set; }
        [DataMember] public string TaxNoVersion { get; set; }
        [DataMember] public string SoldName { get; set; }
        [DataMember] public string SoldAddress { get; set; }
        [DataMember] public string SoldTel { get; set; }
        [DataMember] public string SoldBank { get; set; }
        [DataMember] public string SoldBankAccount { get; set; }
        [DataMember] public string Kpr { get; set; }
        [DataMember] public string Skr { get; set; }
        [DataMember] public string Fhr { get; set; }
        [DataMember] public string TerminalCode { get; set; }
        [DataMember] public int EInvoicePollingTimes { get; set; }
        [DataMember] public int EInvoicePollingInterval { get; set; }
        [DataMember] public string ServerCertFile { get; set; }
        [DataMember] public string ServerCertFilePsw { get; set; }
        [DataMember] public string ClientCertFile { get; set; }
        [DataMember] public string ClientCertFilePsw { get; set; }
        [DataMember] public bool EnableRemainRemind { get; set; }
        [DataMember] public bool EnableInvoiceRed { get; set; }
        /// <summary>
        /// ReduceRemainNumber lowers this in the table, so a model read earlier keeps its old value
        /// until it is read again.
        /// </summary>
        [DataMember] public int RemainNumber { get; set; }
        [DataMember] public int RemindNumber { get; set; }
        [DataMember] public string RemindMobile { get; set; }
        [DataMember] public string RemindUserID { get; set; }
        [DataMember] public string MsgSrc { get; set; }
        [DataMember] public string NotifyUrl { get; set; }
        [DataMember] public string RealPropertyAddress { get; set; }
        [DataMember] public string DetailAddress { get; set; }
        [DataMember] public int CrossCityFlag { get; set; }
        [DataMember] public int Unit { get; set; }
        [DataMember] public int FavouredPolicyFlag { get; set; }
        [DataMember] public string AppKey { get; set; }
        [DataMember] public string AppSecret { get; set; }
        [DataMember] public string AccessToken { get; set; }
        [DataMember] public int ExtensionNumber { get; set; }
        [DataMember] public int BusinessModel { get; set; }
        [DataMember] public int SpecificFactor { get; set; }
        [DataMember] public int ZeroTaxFlag { get; set; }
        [DataMember] public string AppPre { get; set; }
        [DataMember] public string PublicKey { get; set; }
        [DataMember] public string PrivateKey { get; set; }
    }
}
