/*
 * Reads and writes the Sys_InfoSet settings table and a few related tables on SQL Server through
 * the static DbHelperMSSQL helper. Each method builds a SqlParameter array, fills it from its
 * arguments or an entity, and mostly runs a named stored procedure. The write methods turn the
 * count the helper hands back through res into a bool, except Add, which returns the id the
 * procedure writes to an output parameter. The read methods build one entity per row, from a data
 * reader or, for the paged list, from the first table of a DataSet. The class has no fields, so
 * calls share no state and may come in any order.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.Interface;

namespace MELTERIA.DAL
{
    /// <summary>
    /// 数据访问类:Sys_InfoSet
    /// </summary>
    public class Sys_InfoSet : ISys_InfoSet
    {

        /// <summary>
        /// Passes the table name to the Pub_SysTableStruct procedure and builds one
        /// Pub_SysTableStruct per returned row, in reader order. If the procedure returns no rows,
        /// the list comes back empty, not null. The name parameter is declared as VarChar of size
        /// 64.
        /// </summary>
        public IList<Pub_SysTableStruct> GetSysTableStruct(string TableName)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.VarChar,64)};
            parameters[0].Value = TableName;
            IList<Pub_SysTableStruct> list = new List<Pub_SysTableStruct>();
            // The using block closes the reader on exit, including when an entity constructor
            // throws partway through the rows.
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Pub_SysTableStruct", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new Pub_SysTableStruct(dr));
                }
            }
            return list;
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string SysType, string ItemName, string ItemValue, int AutoID = 0)
        {
            // The duplicate test is scoped to one SysType and matches on name or value, so a clash
            // on either counts. Example: with a stored row (SysType "A", ItemName "X", ItemValue
            // "1"), Exists("A", "Y", "1") finds it through the value and reports a match.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Sys_InfoSet");
            strSql.Append(" where ");
            strSql.Append("( SysType = @SysType and ( ItemName=@ItemName or  ItemValue=@ItemValue) )");
            // A positive AutoID leaves out the row being edited, so saving a record under its own
            // name and value does not clash with itself. The default of 0 checks every row, which
            // is the insert case. Because AutoID is an int, only its digits and sign are appended
            // to the text.
            if (AutoID > 0)
            {
                strSql.Append(" and AutoID<>" + AutoID.ToString());
            }
                

            SqlParameter[] parameters = {
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100)};
            parameters[0].Value = SysType;
            parameters[1].Value = ItemName;
            parameters[2].Value = ItemValue;

            // The query text and its three parameters go to DbHelperMSSQL.Exists, which turns the
            // count into the yes/no answer.
            return DbHelperMSSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(MELTERIA.Entity.Sys_InfoSet model)
        {
            int res = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100)};
            // AutoID is output only: no value is set here, and the Sys_InfoSet_ADD procedure fills
            // it with the new row's key, which is read back after the call.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.SysType;
            parameters[2].Value = model.ItemName;
            parameters[3].Value = model.ItemValue;

            DbHelperMSSQL.RunProcedure("Sys_InfoSet_ADD", parameters, out res);
            // The output value goes through ToString and Convert.ToInt32 and is widened to long on
            // return. If the procedure leaves the parameter unset, it holds DBNull, ToString
            // yields an empty string and the conversion throws a FormatException.
            return Convert.ToInt32(parameters[0].Value.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Sys_InfoSet model)
        {
            int res = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt,8),
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@ItemName", SqlDbType.VarChar,100),
					new SqlParameter("@ItemValue", SqlDbType.VarChar,100)};
            // Unlike Add, AutoID is an input here; it tells Sys_InfoSet_Update which row to
            // change, and the other three fields supply the new values.
            parameters[0].Value = model.AutoID;
            parameters[1].Value = model.SysType;
            parameters[2].Value = model.ItemName;
            parameters[3].Value = model.ItemValue;

            DbHelperMSSQL.RunProcedure("Sys_InfoSet_Update", parameters, out res);
            // Success means the helper reported a positive count through res. A zero, for example
            // when the procedure changes nothing, gives false rather than an exception.
            if (res > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(SysInfoSetBySysType model)
        {
            // Saves the whole system-settings model in one Sys_InfoSet_UpdateSystem call with 91
            // named parameters, indices 0 to 90. The assignments below address the array by
            // position, so the declaration order and the index assignments must stay in step.
            // Adding a setting means a new declaration, a new index line and a matching procedure
            // argument.
            int res = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@CardIDLen", SqlDbType.VarChar,100),
					new SqlParameter("@CompanyName", SqlDbType.VarChar,100),
					new SqlParameter("@CustomerCode", SqlDbType.VarChar,100),
					new SqlParameter("@IDCardLen", SqlDbType.VarChar,100),
					new SqlParameter("@LSector", SqlDbType.VarChar,100),
					new SqlParameter("@NumNoLen", SqlDbType.VarChar,100),
					new SqlParameter("@RFIDCardLen", SqlDbType.VarChar,100),
					new SqlParameter("@SoftSetCard", SqlDbType.VarChar,100),
					new SqlParameter("@ICASID", SqlDbType.VarChar,100),
					new SqlParameter("@PSector1", SqlDbType.VarChar,100),
					new SqlParameter("@AccessCardType", SqlDbType.VarChar,100),
					new SqlParameter("@ASector1", SqlDbType.VarChar,100),
					new SqlParameter("@ASector2", SqlDbType.VarChar,100),
					new SqlParameter("@GateCardType", SqlDbType.VarChar,100),
					new SqlParameter("@GSector1", SqlDbType.VarChar,100),
					new SqlParameter("@GSector2", SqlDbType.VarChar,100),
					new SqlParameter("@BSServer", SqlDbType.VarChar,100),
					new SqlParameter("@CardForegift", SqlDbType.VarChar,100),
					new SqlParameter("@AccessCardReverse", SqlDbType.VarChar,100),
					new SqlParameter("@ControllerLanguage", SqlDbType.VarChar,100),
					new SqlParameter("@CSector", SqlDbType.VarChar,100),
					new SqlParameter("@ElevCardType", SqlDbType.VarChar,100),
					new SqlParameter("@ESector", SqlDbType.VarChar,100),
					new SqlParameter("@ElevHasQrCode", SqlDbType.VarChar,100),
					new SqlParameter("@FileServer", SqlDbType.VarChar,100),
					new SqlParameter("@GetPicByFileServer", SqlDbType.VarChar,1),
                    new SqlParameter("@QRCodeMonthExpireDays", SqlDbType.Int),
                    new SqlParameter("@QRCodeMonthEffectiveSeconds", SqlDbType.Int),
                    new SqlParameter("@EnableQRCodeMonth", SqlDbType.VarChar,1),
                    new SqlParameter("@KeepCardIDInQRCode", SqlDbType.VarChar,1),
                    new SqlParameter("@AllowLoginWithUnAndPw", SqlDbType.VarChar,1),
                    new SqlParameter("@EnableTemperatureCheck", SqlDbType.VarChar,1),
                    new SqlParameter("@MinTemperature", SqlDbType.Float),
                    new SqlParameter("@MaxTemperature", SqlDbType.Float),
                    new SqlParameter("@TemperaturePhotoPath", SqlDbType.VarChar,100),
                    new SqlParameter("@TemperatureRecordExpireDay", SqlDbType.VarChar,100),
                    new SqlParameter("@ExamineAllowUseCount", SqlDbType.VarChar,100),
                    new SqlParameter("@CurrencyUnit", SqlDbType.VarChar,100),
                    new SqlParameter("@EmailServer", SqlDbType.VarChar,100),
                    new SqlParameter("@EmailEnableSSL", SqlDbType.Bit),
                    new SqlParameter("@EmailServerPort", SqlDbType.Int),
                    new SqlParameter("@EmailAccount", SqlDbType.VarChar,100),
                    new SqlParameter("@EmailAuthorizeCode", SqlDbType.VarChar,100),
                    new SqlParameter("@EmailDisplayName", SqlDbType.VarChar,100),
                    new SqlParameter("@EmailAccountAddress", SqlDbType.VarChar,100),
                    new SqlParameter("@GEnableFingerCtrl", SqlDbType.VarChar,1),
                    new SqlParameter("@FaceCtrlPhotoPath", SqlDbType.VarChar,100),
                    new SqlParameter("@AutoSleepTimeOnNoOperator", SqlDbType.VarChar,100),
                    new SqlParameter("@UsePreparedIdentityType", SqlDbType.VarChar,1),
                    new SqlParameter("@FCtrlClearVister", SqlDbType.VarChar,1),
                    new SqlParameter("@FCtrlClearVisterTime", SqlDbType.VarChar,10),
                    new SqlParameter("@ExamineAllowRegisteredAgain", SqlDbType.VarChar,10),
                    new SqlParameter("@EnablePrompt4IllegalOpen", SqlDbType.VarChar,1),
                    new SqlParameter("@EnableStrongPsw", SqlDbType.VarChar,1),
                    new SqlParameter("@IncludeUpperCaseInPsw", SqlDbType.VarChar,1),
                    new SqlParameter("@IncludeLowerCaseInPsw", SqlDbType.VarChar,1),
                    new SqlParameter("@IncludeNumberInPsw", SqlDbType.VarChar,1),
                    new SqlParameter("@IncludeSpecCharInPsw", SqlDbType.VarChar,1),
                    new SqlParameter("@DisableSerialNumberInPsw", SqlDbType.VarChar,1),
                    new SqlParameter("@DisabledNormalPswInPsw", SqlDbType.VarChar,100),
                    new SqlParameter("@MinPswLength", SqlDbType.VarChar,2),
                    new SqlParameter("@EnableCardholderAsVisitor", SqlDbType.VarChar,1),
                    new SqlParameter("@EnableCipherText", SqlDbType.VarChar,1),
                    new SqlParameter("@SignKey", SqlDbType.VarChar,100),
                    new SqlParameter("@DefaultVisitedUser", SqlDbType.VarChar,100),
                    new SqlParameter("@ParkChargeSeparateDisplay", SqlDbType.VarChar,1),
                    new SqlParameter("@Enable16CtrlCrossWeb", SqlDbType.VarChar,100),
                    new SqlParameter("@CtrlDefaultIpTwo", SqlDbType.VarChar,100),
                    new SqlParameter("@VCtrlNoFace", SqlDbType.VarChar,1),
                    new SqlParameter("@EnableEntrancePersonType", SqlDbType.VarChar,1),
                    new SqlParameter("@IsSuccessWhenOneSuccess", SqlDbType.VarChar,1),
                    new SqlParameter("@IsDesensitized", SqlDbType.VarChar,1),
                    new SqlParameter("@DelFacePhotoOnGuestLogout", SqlDbType.VarChar,1),
                    new SqlParameter("@VFaceValid", SqlDbType.VarChar,1),
                    new SqlParameter("@AutoClearData", SqlDbType.VarChar,1),
                    new SqlParameter("@AutoClearDataDay", SqlDbType.VarChar,100),
                    new SqlParameter("@AutoExitSysNoOperate", SqlDbType.VarChar,10),
                    new SqlParameter("@EnableAddFaceTip", SqlDbType.VarChar,1),
                    new SqlParameter("@LossDownloadAcss", SqlDbType.VarChar,1),
                    new SqlParameter("@EnableNoRightWarn", SqlDbType.VarChar,1),
                    new SqlParameter("@FaceCardReverse", SqlDbType.VarChar,1),
                    new SqlParameter("@ElevEnableHxjl", SqlDbType.VarChar,100),
                    new SqlParameter("@AsyncFaceInGuestRegisterInterface", SqlDbType.VarChar,1),
                    new SqlParameter("@EnableFaceStudentAttendance", SqlDbType.VarChar,1),
                    new SqlParameter("@MultiGrant", SqlDbType.VarChar,1),
                    new SqlParameter("@SsoPlatformType", SqlDbType.VarChar,2),
                    new SqlParameter("@SsoAddress", SqlDbType.VarChar,100),
                    new SqlParameter("@SsoAppID", SqlDbType.VarChar,100),
                    new SqlParameter("@SsoAppSecret", SqlDbType.VarChar,100),
                    new SqlParameter("@SsoEnabled", SqlDbType.VarChar,1),
                    new SqlParameter("@ElevEnableDalretorQrcode", SqlDbType.VarChar,100)
                    };
            parameters[0].Value = model.CardIDLen;
            parameters[1].Value = model.CompanyName;
            parameters[2].Value = model.CustomerCode;
            parameters[3].Value = model.IDCardLen;
            parameters[4].Value = model.LSector;
            parameters[5].Value = model.NumNoLen;
            parameters[6].Value = model.RFIDCardLen;
            parameters[7].Value = model.SoftSetCard;
            // ICASID is the one field turned into "1"/"0" from text here, compared
            // case-insensitively with "true". So "True" gives "1" and any other text, such as
            // "yes", gives "0". A null ICASID throws a NullReferenceException before the procedure
            // runs.
            parameters[8].Value = model.ICASID.ToLower() == "true" ? "1" : "0";
            parameters[9].Value = model.PSector1;
            parameters[10].Value = model.AccessCardType;
            parameters[11].Value = model.ASector1;
            parameters[12].Value = model.ASector2;
            parameters[13].Value = model.GateCardType;
            parameters[14].Value = model.GSector1;
            parameters[15].Value = model.GSector2;
            parameters[16].Value = model.BSServer;
            parameters[17].Value = model.CardForegift;
            // Apart from ICASID and EmailEnableSSL, the model values are passed through unchanged,
            // so each must already fit its declared SQL type and size.
            parameters[18].Value = model.AccessCardReverse;
            parameters[19].Value = model.ControllerLanguage;
            parameters[20].Value = model.CSector;
            parameters[21].Value = model.ElevCardType;
            parameters[22].Value = model.ESector;
            parameters[23].Value = model.ElevHasQrCode;
            parameters[24].Value = model.FileServer;
            // This and the other VarChar(1) flags below carry single-character values as the model
            // holds them; no conversion is applied to them here.
            parameters[25].Value = model.GetPicByFileServer;
            parameters[26].Value = model.QRCodeMonthExpireDays;
            parameters[27].Value = model.QRCodeMonthEffectiveSeconds;
            parameters[28].Value = model.EnableQRCodeMonth;
            parameters[29].Value = model.KeepCardIDInQRCode;
            parameters[30].Value = model.AllowLoginWithUnAndPw;
            parameters[31].Value = model.EnableTemperatureCheck;
            parameters[32].Value = model.MinTemperature;
            parameters[33].Value = model.MaxTemperature;
            parameters[34].Value = model.TemperaturePhotoPath;
            parameters[35].Value = model.TemperatureRecordExpireDay;
            parameters[36].Value = model.ExamineAllowUseCount;
            parameters[37].Value = model.CurrencyUnit;
            parameters[38].Value = model.EmailServer;
            // Nullable flag mapped to the Bit parameter: null and false both send 0, and only true
            // sends 1.
            parameters[39].Value = model.EmailEnableSSL.HasValue ? (model.EmailEnableSSL.Value ? 1 : 0) : 0;
            parameters[40].Value = model.EmailServerPort;
            parameters[41].Value = model.EmailAccount;
            parameters[42].Value = model.EmailAuthorizeCode;
            parameters[43].Value = model.EmailDisplayName;
            parameters[44].Value = model.EmailAccountAddress;
            parameters[45].Value = model.GEnableFingerCtrl;
            parameters[46].Value = model.FaceCtrlPhotoPath;
            parameters[47].Value = model.AutoSleepTimeOnNoOperator;
            parameters[48].Value = model.UsePreparedIdentityType;
            parameters[49].Value = model.FCtrlClearVister;
            parameters[50].Value = model.FCtrlClearVisterTime;
            parameters[51].Value = model.ExamineAllowRegisteredAgain;
            parameters[52].Value = model.EnablePrompt4IllegalOpen;
            parameters[53].Value = model.EnableStrongPsw;
            parameters[54].Value = model.IncludeUpperCaseInPsw;
            parameters[55].Value = model.IncludeLowerCaseInPsw;
            parameters[56].Value = model.IncludeNumberInPsw;
            parameters[57].Value = model.IncludeSpecCharInPsw;
            parameters[58].Value = model.DisableSerialNumberInPsw;
            parameters[59].Value = model.DisabledNormalPswInPsw;
            parameters[60].Value = model.MinPswLength;
            parameters[61].Value = model.EnableCardholderAsVisitor;
            parameters[62].Value = model.EnableCipherText;
            parameters[63].Value = model.SignKey;
            parameters[64].Value = model.DefaultVisitedUser;
            parameters[65].Value = model.ParkChargeSeparateDisplay;
            parameters[66].Value = model.Enable16CtrlCrossWeb;
            parameters[67].Value = model.CtrlDefaultIpTwo;
            parameters[68].Value = model.VCtrlNoFace;
            parameters[69].Value = model.EnableEntrancePersonType;
            parameters[70].Value = model.IsSuccessWhenOneSuccess;
            parameters[71].Value = model.IsDesensitized;
            parameters[72].Value = model.DelFacePhotoOnGuestLogout;
            parameters[73].Value = model.VFaceValid;
            parameters[74].Value = model.AutoClearData;
            parameters[75].Value = model.AutoClearDataDay;
            parameters[76].Value = model.AutoExitSysNoOperate;
            parameters[77].Value = model.EnableAddFaceTip;
            parameters[78].Value = model.LossDownloadAcss;
            parameters[79].Value = model.EnableNoRightWarn;
            parameters[80].Value = model.FaceCardReverse;
            parameters[81].Value = model.ElevEnableHxjl;
            parameters[82].Value = model.AsyncFaceInGuestRegisterInterface;
            parameters[83].Value =model.EnableFaceStudentAttendance;
            parameters[84].Value = model.MultiGrant;
            parameters[85].Value = model.SsoPlatformType;
            parameters[86].Value = model.SsoAddress;
            parameters[87].Value = model.SsoAppID;
            parameters[88].Value = model.SsoAppSecret;
            parameters[89].Value = model.SsoEnabled;
            parameters[90].Value = model.ElevEnableDalretorQrcode;

            // One procedure call writes every setting, so all the fields are saved or the call
            // fails together as far as this code is concerned. The bool comes from res, as in the
            // other updates.
            DbHelperMSSQL.RunProcedure("Sys_InfoSet_UpdateSystem", parameters, out res);
            if (res > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UpdateToll(string CSector, string TollPsw)
        {
            int res = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@eb_sector", SqlDbType.VarChar,12),
                    new SqlParameter("@eb_key", SqlDbType.VarChar,12)
                    };
            parameters[0].Value = CSector;
            parameters[1].Value = TollPsw;

            DbHelperMSSQL.RunProcedure("OCS_EBPARAM_Add", parameters, out res);
            if (res > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UpdateChargeReport(bool parkChargeSeparateDisplay)
        {
            // Two UPDATE statements run as one batch, each rewriting the URL of a
            // Pub_Role_Resource row picked by a fixed code. The flag chooses the separate-display
            // report configs or the combined ones for both rows at once, so the two rows always
            // point at the same style of report.
            string sql = parkChargeSeparateDisplay ? " update Pub_Role_Resource set URL='/Report/Default.aspx?Config=Park/ChargeReportSeparateDisplay' where code = '11041401'   " +
                                    " update Pub_Role_Resource set URL='/Report/Default.aspx?Config=Park/ChargeReportSeparateDisplay_Total' where code = '11041402'  " :
                                     " update Pub_Role_Resource set URL='/Report/Default.aspx?Config=Park/ChargeReport' where code = '11041401'  " +
                                     " update Pub_Role_Resource set URL='/Report/Default.aspx?Config=Park/ChargeReport_Total' where code = '11041402'  ";
            // Runs as plain SQL, not a procedure. The result is true when the count ExecuteSql
            // returns is above zero.
            return DbHelperMSSQL.ExecuteSql(sql) > 0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Acss_SysParam model)
        {
            // Saves the access-control parameter group through Sys_InfoSet_UpdateAcssSysParam in
            // one call, with 32 named parameters at indices 0 to 31. As in the other bulk update,
            // the positional assignments must follow the declaration order.
            int res = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@SysType", SqlDbType.VarChar,20),
					new SqlParameter("@CANBaudRate", SqlDbType.VarChar,100),
					new SqlParameter("@MenaceSignal", SqlDbType.VarChar,100),
                    new SqlParameter("@RemotePort", SqlDbType.VarChar,100),
					new SqlParameter("@CameraPath", SqlDbType.VarChar,100),
					new SqlParameter("@AllowCardReapeatInData", SqlDbType.Int),
					new SqlParameter("@PushIODataRecord", SqlDbType.Int),
					new SqlParameter("@AllowCardReapeatOutData", SqlDbType.Int),
					new SqlParameter("@PushOutDataRecord", SqlDbType.Int),
					new SqlParameter("@EnableFingerCtrl", SqlDbType.Int),
					new SqlParameter("@AllowDownFace", SqlDbType.Int),
					new SqlParameter("@ReverseReadCard", SqlDbType.Int),
					new SqlParameter("@SetQrCodeOpenDoor", SqlDbType.Int),
                    new SqlParameter("@FaceAddDownloadCtrl", SqlDbType.Int),
					new SqlParameter("@EnableIBMS", SqlDbType.Int),
					new SqlParameter("@EnableFaceCamera", SqlDbType.Int),
					new SqlParameter("@NoNormal", SqlDbType.Int),
					new SqlParameter("@EnableCheckHealth", SqlDbType.Int),
					new SqlParameter("@HealthType", SqlDbType.Int),
					new SqlParameter("@GreenReleaseSet", SqlDbType.Int),
					new SqlParameter("@YellowReleaseSet", SqlDbType.Int),
					new SqlParameter("@RedReleaseSet", SqlDbType.Int),
					new SqlParameter("@GreenHealthCodeAlarmSet", SqlDbType.Int),
					new SqlParameter("@YellowHealthCodeAlarmSet", SqlDbType.Int),
					new SqlParameter("@RedHealthCodeAlarmSet", SqlDbType.Int),
					new SqlParameter("@RefreshQRCodeInterval", SqlDbType.Int),
					new SqlParameter("@QRCodeSource", SqlDbType.Int),
					new SqlParameter("@QRCodePath", SqlDbType.VarChar,500),
                    new SqlParameter("@EnableShowLightByUserFaceRecognition", SqlDbType.Int),
                    new SqlParameter("@EnableShowLightByGuestFaceRecognition", SqlDbType.Int),
                    new SqlParameter("@SnapFaceOnRemoteOpen", SqlDbType.Int),
					new SqlParameter("@BlueSecret", SqlDbType.VarChar,32)
                    };
            parameters[0].Value = model.SysType;
            // CANBaudRate, RemotePort and CameraPath are sent as text through ToString, matching
            // their VarChar parameters.
            parameters[1].Value = model.CANBaudRate.ToString();
            parameters[2].Value = model.MenaceSignal;
            parameters[3].Value = model.RemotePort.ToString();
            parameters[4].Value = model.CameraPath.ToString();
            // Each bool property is sent to its Int parameter as 1 for true and 0 for false.
            parameters[5].Value = model.AllowCardReapeatInData ? 1 : 0;
            parameters[6].Value = model.PushIODataRecord ? 1 : 0;
            parameters[7].Value = model.AllowCardReapeatOutData ? 1 : 0;
            parameters[8].Value = model.PushOutDataRecord ? 1 : 0;
            parameters[9].Value = model.EnableFingerCtrl ? 1 : 0;
            // AllowDownFace is passed without the ?: mapping its neighbours use, so the model
            // value goes straight into its Int parameter.
            parameters[10].Value = model.AllowDownFace;
            parameters[11].Value = model.ReverseReadCard ? 1 : 0;
            parameters[12].Value = model.SetQrCodeOpenDoor ? 1 : 0;
            parameters[13].Value = model.FaceAddDownloadCtrl ? 1 : 0;
            parameters[14].Value = model.EnableIBMS ? 1 : 0;
            parameters[15].Value = model.EnableFaceCamera ? 1 : 0;
            parameters[16].Value = model.NoNormal ? 1 : 0;
            parameters[17].Value = model.EnableCheckHealth ? 1 : 0;
            // HealthType, the colour release and alarm settings, the refresh interval and the QR
            // source are passed unchanged into Int parameters.
            parameters[18].Value = model.HealthType;
            parameters[19].Value = model.GreenReleaseSet;
            parameters[20].Value = model.YellowReleaseSet;
            parameters[21].Value = model.RedReleaseSet;
            parameters[22].Value = model.GreenHealthCodeAlarmSet;
            parameters[23].Value = model.YellowHealthCodeAlarmSet;
            parameters[24].Value = model.RedHealthCodeAlarmSet;
            parameters[25].Value = model.RefreshQRCodeInterval;
            parameters[26].Value = model.QRCodeSource;
            parameters[27].Value = model.QRCodePath;
            parameters[28].Value = model.EnableShowLightByUserFaceRecognition ? 1 : 0;
            parameters[29].Value = model.EnableShowLightByGuestFaceRecognition ? 1 : 0;
            parameters[30].Value = model.SnapFaceOnRemoteOpen ? 1 : 0;
            // BlueSecret is declared as VarChar of size 32, the one size in this group different
            // from the others.
            parameters[31].Value = model.BlueSecret;
            DbHelperMSSQL.RunProcedure("Sys_InfoSet_UpdateAcssSysParam", parameters, out res);
            if (res > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 根据唯一标识删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {
                
            // Deletes by key through the Sys_InfoSet_Delete procedure. A res of zero, such as for
            // an AutoID with no row, returns false.
            int res = 0;
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;

            DbHelperMSSQL.RunProcedure("Sys_InfoSet_Delete", parameters, out res);
            if (res > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据唯一标识得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Sys_InfoSet GetModel(long AutoID)
        {
                
            // Looks up one row by key through Sys_InfoSet_GetModel.
            SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.BigInt)			};
            parameters[0].Value = AutoID;
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Sys_InfoSet_GetModel", parameters))
            {
                // Only the first row is read, and any later rows are ignored. The return inside
                // using still disposes the reader.
                if (dr.Read())
                {
                    return new MELTERIA.Entity.Sys_InfoSet(dr);
                }
            }
            // Reached when the procedure returns no rows, so callers must handle null for an
            // unknown AutoID.
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Sys_InfoSet> GetList()
        {
            // The empty array is there because Sys_InfoSet_GetList takes no arguments. The method
            // returns every row it yields, or an empty list.
            SqlParameter[] parameters = { };
            IList<MELTERIA.Entity.Sys_InfoSet> list = new List<MELTERIA.Entity.Sys_InfoSet>();
            using (IDataReader dr = DbHelperMSSQL.RunProcedure("Sys_InfoSet_GetList", parameters))
            {
                while (dr.Read())
                {
                    list.Add(new MELTERIA.Entity.Sys_InfoSet(dr));
                }
            }
            return list;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<MELTERIA.Entity.Sys_InfoSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Where is a raw SQL fragment that includes its own "where" keyword and is passed to
            // the procedure verbatim. A null, empty or blank value becomes an always-true
            // condition, so the procedure still gets a valid clause that selects every row.
            if (String.IsNullOrWhiteSpace(Where))
                Where = " where 2>1 ";
            SqlParameter[] parameters = {
					new SqlParameter("@PageSize", SqlDbType.Int,4),
					new SqlParameter("@PageIndex", SqlDbType.Int,4),
					new SqlParameter("@Condition", SqlDbType.VarChar,8000),
					new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
					new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
					new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
					new SqlParameter("@TableID", SqlDbType.VarChar,8000)		};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = Where;
            // Table name, column list and key column are fixed, so the generic Pageation procedure
            // always pages Sys_InfoSet, returns all columns and uses AutoID as the key.
            parameters[3].Value = "Sys_InfoSet";
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy;
            parameters[6].Value = "AutoID";

            // Pageation returns a DataSet. Table 0 holds the requested page of rows and table 1
            // holds a single cell with the total count across all pages.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<MELTERIA.Entity.Sys_InfoSet> list = new List<MELTERIA.Entity.Sys_InfoSet>();
            // If the helper returns no DataSet, an empty list comes back and RecordCount keeps the
            // value the caller passed in.
            if (ds != null)
            {
                if (ds.Tables[0] != null)
                {
                    // The static Sys_InfoSet.GetList turns the DataTable rows into entities and
                    // replaces the empty list made above.
                    list = MELTERIA.Entity.Sys_InfoSet.GetList(ds.Tables[0]);
                }
                // The total is read from the first cell of the second table through ToString and
                // Convert.ToInt32. For example, a cell holding 45 sets RecordCount to 45, whatever
                // the size of the page returned.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return list;
        }

    }
}
