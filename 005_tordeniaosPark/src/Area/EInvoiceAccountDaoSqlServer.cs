/*
 * Reads, upserts, deletes and decrements the one Pay_EInvoiceAccount row kept for an area, mapping
 * its 47 columns to and from EInvoiceAccountModel. Every method follows the same order of calls on
 * the shared DBAccessor: size the parameter list with CreateParameters, fill each slot by index,
 * run one statement, then call ClearParameters so the next call starts empty. GetEInvoiceAccount
 * passes this class as the row processor, so DBAccessor.Query calls ProcessResultSet for each
 * returned row. SQL_GET, SQL_SAVE, ProcessResultSet and UpdateEInvoiceAccount all list the same
 * columns and must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// 电子发票账号 对象数据库操作 (Pay_EInvoiceAccount, one row per area; its columns are the model's members)
    /// </summary>
    public class EInvoiceAccountDaoSqlServer : DaoBase, EInvoiceAccountDao, DBResultSetProcessor
    {
        /// <summary>
        /// Selects the 47 columns by name, in the same order as SQL_SAVE's INSERT list.
        /// ProcessResultSet looks each one up by name, so if a column is dropped from this list the
        /// row indexer throws there instead of leaving a default.
        /// </summary>
        private const string SQL_GET = "SELECT Account,AreaID,ParkTaxRate,ParkGoodsCode,ParkGoodsName,Password,PlatformType,TaxDiskType,TaxNoVersion,SoldName,SoldAddress,SoldTel,SoldBank,SoldBankAccount,Kpr,Skr,Fhr,TerminalCode,EInvoicePollingTimes,EInvoicePollingInterval,ServerCertFile,ServerCertFilePsw,ClientCertFile,ClientCertFilePsw,EnableRemainRemind,EnableInvoiceRed,RemainNumber,RemindNumber,RemindMobile,RemindUserID,MsgSrc,NotifyUrl,RealPropertyAddress,DetailAddress,CrossCityFlag,Unit,FavouredPolicyFlag,AppKey,AppSecret,AccessToken,ExtensionNumber,BusinessModel,SpecificFactor,ZeroTaxFlag,AppPre,PublicKey,PrivateKey FROM Pay_EInvoiceAccount WHERE AreaID=@AreaID";

        /// <summary>
        /// One batch updates the area's row when it exists and inserts it otherwise, so saving
        /// works for a new and an existing account without reading first. AreaID is the match key
        /// in the UPDATE and is never changed by it. Every @ name here must be added by
        /// UpdateEInvoiceAccount, because SQL Server rejects a batch that uses an undeclared
        /// variable.
        /// </summary>
        private const string SQL_SAVE = "IF EXISTS(SELECT 1 FROM Pay_EInvoiceAccount WHERE AreaID=@AreaID) "
            + "UPDATE Pay_EInvoiceAccount SET Account=@Account,ParkTaxRate=@ParkTaxRate,ParkGoodsCode=@ParkGoodsCode,ParkGoodsName=@ParkGoodsName,Password=@Password,PlatformType=@PlatformType,TaxDiskType=@TaxDiskType,TaxNoVersion=@TaxNoVersion,SoldName=@SoldName,SoldAddress=@SoldAddress,SoldTel=@SoldTel,SoldBank=@SoldBank,SoldBankAccount=@SoldBankAccount,Kpr=@Kpr,Skr=@Skr,Fhr=@Fhr,TerminalCode=@TerminalCode,EInvoicePollingTimes=@EInvoicePollingTimes,EInvoicePollingInterval=@EInvoicePollingInterval,ServerCertFile=@ServerCertFile,ServerCertFilePsw=@ServerCertFilePsw,ClientCertFile=@ClientCertFile,ClientCertFilePsw=@ClientCertFilePsw,EnableRemainRemind=@EnableRemainRemind,EnableInvoiceRed=@EnableInvoiceRed,RemainNumber=@RemainNumber,RemindNumber=@RemindNumber,RemindMobile=@RemindMobile,RemindUserID=@RemindUserID,MsgSrc=@MsgSrc,NotifyUrl=@NotifyUrl,RealPropertyAddress=@RealPropertyAddress,DetailAddress=@DetailAddress,CrossCityFlag=@CrossCityFlag,Unit=@Unit,FavouredPolicyFlag=@FavouredPolicyFlag,AppKey=@AppKey,AppSecret=@AppSecret,AccessToken=@AccessToken,ExtensionNumber=@ExtensionNumber,BusinessModel=@BusinessModel,SpecificFactor=@SpecificFactor,ZeroTaxFlag=@ZeroTaxFlag,AppPre=@AppPre,PublicKey=@PublicKey,PrivateKey=@PrivateKey WHERE AreaID=@AreaID "
            + "ELSE INSERT INTO Pay_EInvoiceAccount(Account,AreaID,ParkTaxRate,ParkGoodsCode,ParkGoodsName,Password,PlatformType,TaxDiskType,TaxNoVersion,SoldName,SoldAddress,SoldTel,SoldBank,SoldBankAccount,Kpr,Skr,Fhr,TerminalCode,EInvoicePollingTimes,EInvoicePollingInterval,ServerCertFile,ServerCertFilePsw,ClientCertFile,ClientCertFilePsw,EnableRemainRemind,EnableInvoiceRed,RemainNumber,RemindNumber,RemindMobile,RemindUserID,MsgSrc,NotifyUrl,RealPropertyAddress,DetailAddress,CrossCityFlag,Unit,FavouredPolicyFlag,AppKey,AppSecret,AccessToken,ExtensionNumber,BusinessModel,SpecificFactor,ZeroTaxFlag,AppPre,PublicKey,PrivateKey) VALUES(@Account,@AreaID,@ParkTaxRate,@ParkGoodsCode,@ParkGoodsName,@Password,@PlatformType,@TaxDiskType,@TaxNoVersion,@SoldName,@SoldAddress,@SoldTel,@SoldBank,@SoldBankAccount,@Kpr,@Skr,@Fhr,@TerminalCode,@EInvoicePollingTimes,@EInvoicePollingInterval,@ServerCertFile,@ServerCertFilePsw,@ClientCertFile,@ClientCertFilePsw,@EnableRemainRemind,@EnableInvoiceRed,@RemainNumber,@RemindNumber,@RemindMobile,@RemindUserID,@MsgSrc,@NotifyUrl,@RealPropertyAddress,@DetailAddress,@CrossCityFlag,@Unit,@FavouredPolicyFlag,@AppKey,@AppSecret,@AccessToken,@ExtensionNumber,@BusinessModel,@SpecificFactor,@ZeroTaxFlag,@AppPre,@PublicKey,@PrivateKey)";

        /// <summary>
        /// DBAccessor.Query calls this once per row of SQL_GET's result. A column is copied only
        /// when it is not DBNull, so a NULL column leaves the member at its default: null for
        /// strings, 0 for int and decimal, false for bool. As a result, a NULL RemainNumber and a
        /// stored 0 look the same to callers.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            EInvoiceAccountModel model = new EInvoiceAccountModel();
            // Strings go through Convert.ToString, while the numeric and bit columns below use
            // Convert.ToInt32, ToDecimal and ToBoolean. Those conversions throw on a value they
            // cannot convert, so the model's member types must follow the table's column types.
            if (DBNull.Value != row["Account"])
                model.Account = Convert.ToString(row["Account"]);
            if (DBNull.Value != row["AreaID"])
                model.AreaID = Convert.ToInt32(row["AreaID"]);
            // ParkTaxRate is read as decimal, so a stored value such as 0.06 keeps its exact
            // digits and does not pass through double.
            if (DBNull.Value != row["ParkTaxRate"])
                model.ParkTaxRate = Convert.ToDecimal(row["ParkTaxRate"]);
            if (DBNull.Value != row["ParkGoodsCode"])
                model.ParkGoodsCode = Convert.ToString(row["ParkGoodsCode"]);
            if (DBNull.Value != row["ParkGoodsName"])
                model.ParkGoodsName = Convert.ToString(row["ParkGoodsName"]);
            if (DBNull.Value != row["Password"])
                model.Password = Convert.ToString(row["Password"]);
            if (DBNull.Value != row["PlatformType"])
                model.PlatformType = Convert.ToInt32(row["PlatformType"]);
            if (DBNull.Value != row["TaxDiskType"])
                model.TaxDiskType = Convert.ToInt32(row["TaxDiskType"]);
            if (DBNull.Value != row["TaxNoVersion"])
                model.TaxNoVersion = Convert.ToString(row["TaxNoVersion"]);
            if (DBNull.Value != row["SoldName"])
                model.SoldName = Convert.ToString(row["SoldName"]);
            if (DBNull.Value != row["SoldAddress"])
                model.SoldAddress = Convert.ToString(row["SoldAddress"]);
            if (DBNull.Value != row["SoldTel"])
                model.SoldTel = Convert.ToString(row["SoldTel"]);
            if (DBNull.Value != row["SoldBank"])
                model.SoldBank = Convert.ToString(row["SoldBank"]);
            if (DBNull.Value != row["SoldBankAccount"])
                model.SoldBankAccount = Convert.ToString(row["SoldBankAccount"]);
            if (DBNull.Value != row["Kpr"])
                model.Kpr = Convert.ToString(row["Kpr"]);
            if (DBNull.Value != row["Skr"])
                model.Skr = Convert.ToString(row["Skr"]);
            if (DBNull.Value != row["Fhr"])
                model.Fhr = Convert.ToString(row["Fhr"]);
            if (DBNull.Value != row["TerminalCode"])
                model.TerminalCode = Convert.ToString(row["TerminalCode"]);
            if (DBNull.Value != row["EInvoicePollingTimes"])
                model.EInvoicePollingTimes = Convert.ToInt32(row["EInvoicePollingTimes"]);
            if (DBNull.Value != row["EInvoicePollingInterval"])
                model.EInvoicePollingInterval = Convert.ToInt32(row["EInvoicePollingInterval"]);
            if (DBNull.Value != row["ServerCertFile"])
                model.ServerCertFile = Convert.ToString(row["ServerCertFile"]);
            if (DBNull.Value != row["ServerCertFilePsw"])
                model.ServerCertFilePsw = Convert.ToString(row["ServerCertFilePsw"]);
            if (DBNull.Value != row["ClientCertFile"])
                model.ClientCertFile = Convert.ToString(row["ClientCertFile"]);
            if (DBNull.Value != row["ClientCertFilePsw"])
                model.ClientCertFilePsw = Convert.ToString(row["ClientCertFilePsw"]);
            // EnableRemainRemind and EnableInvoiceRed are read with Convert.ToBoolean, which
            // accepts a boxed bool as well as a 0 or 1 number.
            if (DBNull.Value != row["EnableRemainRemind"])
                model.EnableRemainRemind = Convert.ToBoolean(row["EnableRemainRemind"]);
            if (DBNull.Value != row["EnableInvoiceRed"])
                model.EnableInvoiceRed = Convert.ToBoolean(row["EnableInvoiceRed"]);
            // ReduceRemainNumber decrements this counter in the table, so the value read here is
            // whatever the last decrement left.
            if (DBNull.Value != row["RemainNumber"])
                model.RemainNumber = Convert.ToInt32(row["RemainNumber"]);
            if (DBNull.Value != row["RemindNumber"])
                model.RemindNumber = Convert.ToInt32(row["RemindNumber"]);
            if (DBNull.Value != row["RemindMobile"])
                model.RemindMobile = Convert.ToString(row["RemindMobile"]);
            if (DBNull.Value != row["RemindUserID"])
                model.RemindUserID = Convert.ToString(row["RemindUserID"]);
            if (DBNull.Value != row["MsgSrc"])
                model.MsgSrc = Convert.ToString(row["MsgSrc"]);
            if (DBNull.Value != row["NotifyUrl"])
                model.NotifyUrl = Convert.ToString(row["NotifyUrl"]);
            if (DBNull.Value != row["RealPropertyAddress"])
                model.RealPropertyAddress = Convert.ToString(row["RealPropertyAddress"]);
            if (DBNull.Value != row["DetailAddress"])
                model.DetailAddress = Convert.ToString(row["DetailAddress"]);
            if (DBNull.Value != row["CrossCityFlag"])
                model.CrossCityFlag = Convert.ToInt32(row["CrossCityFlag"]);
            if (DBNull.Value != row["Unit"])
                model.Unit = Convert.ToInt32(row["Unit"]);
            if (DBNull.Value != row["FavouredPolicyFlag"])
                model.FavouredPolicyFlag = Convert.ToInt32(row["FavouredPolicyFlag"]);
            if (DBNull.Value != row["AppKey"])
                model.AppKey = Convert.ToString(row["AppKey"]);
            if (DBNull.Value != row["AppSecret"])
                model.AppSecret = Convert.ToString(row["AppSecret"]);
            if (DBNull.Value != row["AccessToken"])
                model.AccessToken = Convert.ToString(row["AccessToken"]);
            if (DBNull.Value != row["ExtensionNumber"])
                model.ExtensionNumber = Convert.ToInt32(row["ExtensionNumber"]);
            if (DBNull.Value != row["BusinessModel"])
                model.BusinessModel = Convert.ToInt32(row["BusinessModel"]);
            if (DBNull.Value != row["SpecificFactor"])
                model.SpecificFactor = Convert.ToInt32(row["SpecificFactor"]);
            if (DBNull.Value != row["ZeroTaxFlag"])
                model.ZeroTaxFlag = Convert.ToInt32(row["ZeroTaxFlag"]);
            if (DBNull.Value != row["AppPre"])
                model.AppPre = Convert.ToString(row["AppPre"]);
            if (DBNull.Value != row["PublicKey"])
                model.PublicKey = Convert.ToString(row["PublicKey"]);
            if (DBNull.Value != row["PrivateKey"])
                model.PrivateKey = Convert.ToString(row["PrivateKey"]);
            return model;
        }

        /// <summary>
        /// Returns the area's account, or null when the area has no row, so callers must check for
        /// null before using the model.
        /// </summary>
        public EInvoiceAccountModel GetEInvoiceAccount(int areaId)
        {
            // Creates one slot for @AreaID. The slot count must equal the number of AddParameters
            // calls that follow, which are indexed from 0.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            // Passing this makes ProcessResultSet build each element of the list.
            List<EInvoiceAccountModel> list = DBAccessor.Query<EInvoiceAccountModel>(SQL_GET, this);
            // Clearing after the query keeps @AreaID from being carried into the next statement
            // run through the same DBAccessor.
            DBAccessor.ClearParameters();
            // A null list and an empty list both mean no account. When several rows share the
            // AreaID, only the first is returned.
            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Saves the whole model through SQL_SAVE, either creating the area's row or overwriting
        /// every column of it. A model first read with GetEInvoiceAccount and then changed keeps
        /// its other columns when passed back. Returns true when the UPDATE or INSERT wrote a row.
        /// </summary>
        public bool UpdateEInvoiceAccount(EInvoiceAccountModel model)
        {
            // Creates 47 slots, indexes 0 to 46, one for each @ name in SQL_SAVE. Adding a column
            // means raising this count, appending an AddParameters call and editing SQL_GET,
            // SQL_SAVE and ProcessResultSet.
            DBAccessor.CreateParameters(47);
            // A null string member is sent as DBNull and stored as NULL, while an empty string is
            // stored as an empty string.
            DBAccessor.AddParameters(0, "@Account", (object)model.Account ?? DBNull.Value);
            // For int, decimal and bool members the boxed value is never null, so ?? never picks
            // DBNull. An unset AreaID is therefore sent as 0 and an unset flag as false.
            DBAccessor.AddParameters(1, "@AreaID", (object)model.AreaID ?? DBNull.Value);
            DBAccessor.AddParameters(2, "@ParkTaxRate", (object)model.ParkTaxRate ?? DBNull.Value);
            DBAccessor.AddParameters(3, "@ParkGoodsCode", (object)model.ParkGoodsCode ?? DBNull.Value);
            DBAccessor.AddParameters(4, "@ParkGoodsName", (object)model.ParkGoodsName ?? DBNull.Value);
            DBAccessor.AddParameters(5, "@Password", (object)model.Password ?? DBNull.Value);
            DBAccessor.AddParameters(6, "@PlatformType", (object)model.PlatformType ?? DBNull.Value);
            DBAccessor.AddParameters(7, "@TaxDiskType", (object)model.TaxDiskType ?? DBNull.Value);
            DBAccessor.AddParameters(8, "@TaxNoVersion", (object)model.TaxNoVersion ?? DBNull.Value);
            DBAccessor.AddParameters(9, "@SoldName", (object)model.SoldName ?? DBNull.Value);
            DBAccessor.AddParameters(10, "@SoldAddress", (object)model.SoldAddress ?? DBNull.Value);
            DBAccessor.AddParameters(11, "@SoldTel", (object)model.SoldTel ?? DBNull.Value);
            DBAccessor.AddParameters(12, "@SoldBank", (object)model.SoldBank ?? DBNull.Value);
            DBAccessor.AddParameters(13, "@SoldBankAccount", (object)model.SoldBankAccount ?? DBNull.Value);
            DBAccessor.AddParameters(14, "@Kpr", (object)model.Kpr ?? DBNull.Value);
            DBAccessor.AddParameters(15, "@Skr", (object)model.Skr ?? DBNull.Value);
            DBAccessor.AddParameters(16, "@Fhr", (object)model.Fhr ?? DBNull.Value);
            DBAccessor.AddParameters(17, "@TerminalCode", (object)model.TerminalCode ?? DBNull.Value);
            DBAccessor.AddParameters(18, "@EInvoicePollingTimes", (object)model.EInvoicePollingTimes ?? DBNull.Value);
            DBAccessor.AddParameters(19, "@EInvoicePollingInterval", (object)model.EInvoicePollingInterval ?? DBNull.Value);
            DBAccessor.AddParameters(20, "@ServerCertFile", (object)model.ServerCertFile ?? DBNull.Value);
            DBAccessor.AddParameters(21, "@ServerCertFilePsw", (object)model.ServerCertFilePsw ?? DBNull.Value);
            DBAccessor.AddParameters(22, "@ClientCertFile", (object)model.ClientCertFile ?? DBNull.Value);
            DBAccessor.AddParameters(23, "@ClientCertFilePsw", (object)model.ClientCertFilePsw ?? DBNull.Value);
            DBAccessor.AddParameters(24, "@EnableRemainRemind", (object)model.EnableRemainRemind ?? DBNull.Value);
            DBAccessor.AddParameters(25, "@EnableInvoiceRed", (object)model.EnableInvoiceRed ?? DBNull.Value);
            DBAccessor.AddParameters(26, "@RemainNumber", (object)model.RemainNumber ?? DBNull.Value);
            DBAccessor.AddParameters(27, "@RemindNumber", (object)model.RemindNumber ?? DBNull.Value);
            DBAccessor.AddParameters(28, "@RemindMobile", (object)model.RemindMobile ?? DBNull.Value);
            DBAccessor.AddParameters(29, "@RemindUserID", (object)model.RemindUserID ?? DBNull.Value);
            DBAccessor.AddParameters(30, "@MsgSrc", (object)model.MsgSrc ?? DBNull.Value);
            DBAccessor.AddParameters(31, "@NotifyUrl", (object)model.NotifyUrl ?? DBNull.Value);
            DBAccessor.AddParameters(32, "@RealPropertyAddress", (object)model.RealPropertyAddress ?? DBNull.Value);
            DBAccessor.AddParameters(33, "@DetailAddress", (object)model.DetailAddress ?? DBNull.Value);
            DBAccessor.AddParameters(34, "@CrossCityFlag", (object)model.CrossCityFlag ?? DBNull.Value);
            DBAccessor.AddParameters(35, "@Unit", (object)model.Unit ?? DBNull.Value);
            DBAccessor.AddParameters(36, "@FavouredPolicyFlag", (object)model.FavouredPolicyFlag ?? DBNull.Value);
            DBAccessor.AddParameters(37, "@AppKey", (object)model.AppKey ?? DBNull.Value);
            DBAccessor.AddParameters(38, "@AppSecret", (object)model.AppSecret ?? DBNull.Value);
            DBAccessor.AddParameters(39, "@AccessToken", (object)model.AccessToken ?? DBNull.Value);
            DBAccessor.AddParameters(40, "@ExtensionNumber", (object)model.ExtensionNumber ?? DBNull.Value);
            DBAccessor.AddParameters(41, "@BusinessModel", (object)model.BusinessModel ?? DBNull.Value);
            DBAccessor.AddParameters(42, "@SpecificFactor", (object)model.SpecificFactor ?? DBNull.Value);
            DBAccessor.AddParameters(43, "@ZeroTaxFlag", (object)model.ZeroTaxFlag ?? DBNull.Value);
            DBAccessor.AddParameters(44, "@AppPre", (object)model.AppPre ?? DBNull.Value);
            DBAccessor.AddParameters(45, "@PublicKey", (object)model.PublicKey ?? DBNull.Value);
            DBAccessor.AddParameters(46, "@PrivateKey", (object)model.PrivateKey ?? DBNull.Value);
            // On the IF ... ELSE batch, ExecuteNonQuery reports the rows written by whichever
            // branch ran.
            int result = DBAccessor.ExecuteNonQuery(SQL_SAVE);
            DBAccessor.ClearParameters();
            // A result of 0 means neither branch wrote a row.
            return result > 0;
        }

        /// <summary>
        /// Deletes every row with the given AreaID. Returns true when at least one row was removed
        /// and false when the area had no account.
        /// </summary>
        public bool DeleteEInvoiceAccount(int areaId)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            int result = DBAccessor.ExecuteNonQuery("DELETE FROM Pay_EInvoiceAccount WHERE AreaID=@AreaID");
            DBAccessor.ClearParameters();
            return result > 0;
        }

        /// <summary>
        /// 剩余张数减一; returns the number left (0 when the area has no account)
        /// </summary>
        public int ReduceRemainNumber(int areaId)
        {
            // @AreaID appears in both statements of the batch below but is added only once,
            // because the two statements share one parameter list.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            // The UPDATE and SELECT run as one batch, so the value returned is the count right
            // after this decrement. ExecuteScalar reads the first column of the first row, which
            // comes from the SELECT because the UPDATE returns no rows. Example: a RemainNumber of
            // 5 becomes 4 and 4 is returned, while a stored 0 becomes -1 and -1 is returned.
            object remain = DBAccessor.ExecuteScalar("UPDATE Pay_EInvoiceAccount SET RemainNumber=RemainNumber-1 WHERE AreaID=@AreaID;"
                + "SELECT RemainNumber FROM Pay_EInvoiceAccount WHERE AreaID=@AreaID");
            DBAccessor.ClearParameters();
            // A missing row gives null, and a NULL RemainNumber stays NULL after NULL-1; both
            // become 0. Callers therefore cannot tell a missing account from an exhausted one by
            // this value alone.
            return remain == null || DBNull.Value == remain ? 0 : Convert.ToInt32(remain);
        }
    }
}
