/*
 * Writes area parameter rows and per-user area history, overriding the SQL Server DAO it extends.
 * InsertArea and UpdateArea assemble their SQL as text: numbers are written inline, flags and
 * dates go through GetFieldValueSql, and strings become named placeholders collected by AddParam.
 * Optional strings are written as a literal null when null or empty. ExecuteWithParameters then
 * loads those placeholders into the shared DBAccessor, runs the statement and clears the
 * parameters. InsertHistoryArea checks for an existing row first and hands off to
 * SetDefaultHistoryArea when an existing row must become the default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data.Common;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Park.Area;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// Takes SQL_INSERT_AREA, SQL_INSERT_HISTORY_AREA, ExistHistoryArea, GetFieldValueSql and
    /// DBAccessor from AreaDaoSqlServer. Every statement in this class runs through that inherited
    /// DBAccessor.
    /// </summary>
    public class AreaDaoMySql : AreaDaoSqlServer
    {

        /// <summary>
        /// Builds the value list for SQL_INSERT_AREA as one comma-separated string whose positions
        /// must match that statement's columns one for one. Adding, removing or reordering an
        /// Append shifts every later value into the wrong column. The model is changed in place
        /// (empty dates, EnableGuestFaceRecognition), so the caller sees those values afterwards.
        /// Returns the count ExecuteWithParameters reports.
        /// </summary>
        public override int InsertArea(AreaParamsModel areaParamsModel)
        {
            // The clock is read once so that a model with both dates empty gets identical
            // CreateDate and UpdateDate.
            DateTime d = DateTime.Now;

            // Only dates that DateUtil.IsEmpty rejects are filled; dates the caller already set
            // are kept as given.
            if (DateUtil.IsEmpty(areaParamsModel.CreateDate))
            {
                areaParamsModel.CreateDate = d;
            }
            if (DateUtil.IsEmpty(areaParamsModel.UpdateDate))
            {
                areaParamsModel.UpdateDate = d;
            }
            // Collects placeholder and value pairs in the order AddParam is called. Each name
            // below is used once, so a new string field needs its own distinct name or the list
            // would hold two entries for one placeholder.
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            StringBuilder fieldsValueSb = new StringBuilder();
            // AreaID is written inline as its numeric text, e.g. 12 becomes "12,". Whatever the
            // model holds, including 0, is inserted as is.
            fieldsValueSb.Append("").Append(areaParamsModel.AreaID).Append(",");
            // AreaNo always becomes a placeholder. AddParam turns a null into an empty string, so
            // this column receives '' rather than NULL, unlike the optional fields further down
            // that write a literal null.
            fieldsValueSb.Append(AddParam(parameters, "AreaNo", areaParamsModel.AreaNo)).Append(",");
            fieldsValueSb.Append(AddParam(parameters, "ServiceUrl", areaParamsModel.ServiceUrl)).Append(",");
            // ServicePort and Protocol are appended directly as text, with no parameter.
            fieldsValueSb.Append("").Append( areaParamsModel.ServicePort).Append(",");
            fieldsValueSb.Append("").Append( areaParamsModel.Protocol).Append(",");
            fieldsValueSb.Append(AddParam(parameters, "AppKey", areaParamsModel.AppKey)).Append(",");
            fieldsValueSb.Append(AddParam(parameters, "AppSecret", areaParamsModel.AppSecret)).Append(",");
            fieldsValueSb.Append(AddParam(parameters, "Position", areaParamsModel.Position)).Append(",");

            // Optional-string pattern used from here on: a null or empty value writes the keyword
            // null and adds no parameter. Otherwise "@Address" is written and ("@Address", value)
            // is queued. Example: Address "" gives "null," and the parameter list does not grow.
            if (string.IsNullOrEmpty(areaParamsModel.Address))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "Address", areaParamsModel.Address)).Append(",");
            }
            // ScanQRCodeUrl has no empty check, so like AreaNo it stores '' when null.
            fieldsValueSb.Append(AddParam(parameters, "ScanQRCodeUrl", areaParamsModel.ScanQRCodeUrl)).Append(",");
            fieldsValueSb.Append("").Append( areaParamsModel.UserID).Append(",");
            fieldsValueSb.Append("").Append(areaParamsModel.FreeLeaveMinutes).Append(",");

            if (string.IsNullOrEmpty(areaParamsModel.BlueSecret))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "BlueSecret", areaParamsModel.BlueSecret)).Append(",");
            }
            
            // Each flag is rendered inline by GetFieldValueSql; the same helper formats CreateDate
            // and UpdateDate near the end.
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.DisableStaticParkInQrcode)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.CloseAuth4StaticParkInQrcode)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.NeedApproveOnMCardChargeMulYears)).Append(",");

            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.EnterParkPayAfterParkDiscount)).Append(",");
            // Countdown4Pay is numeric and goes in as literal text between two flags.
            fieldsValueSb.Append("").Append(areaParamsModel.Countdown4Pay).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.DisablePayOnZero)).Append(",");
            // Organization is always a placeholder, so null becomes ''.
            fieldsValueSb.Append(AddParam(parameters, "Organization", areaParamsModel.Organization)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.OutParkMCardChargeDateAsEffectiveDate)).Append(",");

            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.MCardChargeDateAsEffectiveDate)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.DisableStaticParkOutQrcode)).Append(",");

            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.AllowInParkByEmptyLP)).Append(",");

            if (string.IsNullOrEmpty(areaParamsModel.EmptyLPPrev))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "EmptyLPPrev", areaParamsModel.EmptyLPPrev)).Append(",");
            }

            if (string.IsNullOrEmpty(areaParamsModel.ParkInTip))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "ParkInTip", areaParamsModel.ParkInTip)).Append(",");
            }

            fieldsValueSb.Append("").Append(GetFieldValueSql( areaParamsModel.AllowInParkByInputtingLP)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.NoFindCloudInDataOnScanOutQrcode)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.WxAppletsUrlWithPlate)).Append(",");
            // ParkBookingDays is numeric text in the middle of a run of flags; keep its slot when
            // editing around it.
            fieldsValueSb.Append("").Append(areaParamsModel.ParkBookingDays).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql( areaParamsModel.NeedInputLpOnScanOutQrcode)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.DisableInputLpOnScanOutQrcode)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableBusinessDiscount)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.DiscountByTollDevice)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableBusinessFixedQrcode)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.NeedLoginCat)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.AllowSetFreePeriodOnDiscount)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.HideChoiceOfDefaultLP)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.ShowAtBerthFindPage)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.UseC2BQrcode)).Append(",");
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.NewOrderForUnifiedReceivablesQrcode)).Append(",");
            // IsBack is written before MasterAreaID because the next branch depends on it.
            fieldsValueSb.Append("").Append(GetFieldValueSql(areaParamsModel.IsBack)).Append(",");

            // MasterAreaID is kept only when IsBack is true; otherwise null is written whatever
            // the model holds, e.g. IsBack false with MasterAreaID 7 stores null.
            if (areaParamsModel.IsBack)
            {
                fieldsValueSb.Append("").Append(areaParamsModel.MasterAreaID).Append(",");
            } 
            else
            {
                fieldsValueSb.Append("null,");
            }
            // The same null rule as the optional strings, with the test written the other way
            // round.
            if (!string.IsNullOrEmpty(areaParamsModel.TaxPayerID))
            {
                fieldsValueSb.Append(AddParam(parameters, "TaxPayerID", areaParamsModel.TaxPayerID)).Append(",");
            }
            else
            {
                fieldsValueSb.Append("null,");
            }

            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.StopUploadInData)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.StopUploadOutData)).Append(",");

            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.UseMultNopswPay)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.EnableParkOrderLock)).Append(",");

            // NeedGuestFace forces EnableGuestFaceRecognition on before it is written, and the
            // model keeps it true afterwards. The reverse does not hold: recognition can be on
            // while NeedGuestFace is off.
            if (areaParamsModel.NeedGuestFace)
            {
                areaParamsModel.EnableGuestFaceRecognition = true;
            }
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.EnableGuestFaceRecognition)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.NeedGuestFace)).Append(",");


            // VisitorRetentionTime and VisitorApprovalType are appended as their text form,
            // without GetFieldValueSql.
            fieldsValueSb.Append(areaParamsModel.VisitorRetentionTime).Append(",");
            fieldsValueSb.Append(areaParamsModel.VisitorApprovalType).Append(",");

            if (string.IsNullOrEmpty(areaParamsModel.VisitorOSApprovalAddress))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "VisitorOSApprovalAddress", areaParamsModel.VisitorOSApprovalAddress)).Append(",");
            }

            // VisitorRequestRight is appended directly like the other numeric visitor settings.
            fieldsValueSb.Append(areaParamsModel.VisitorRequestRight).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.EnableVisitorSms)).Append(",");

            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.EnableVisitedCell)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.EnableVisitedCompany)).Append(",");

            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.EnableFixedVisitedUser)).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitedUserMobile))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "VisitedUserMobile", areaParamsModel.VisitedUserMobile)).Append(",");
            }

            if (string.IsNullOrEmpty(areaParamsModel.VisitedUserName))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "VisitedUserName", areaParamsModel.VisitedUserName)).Append(",");
            }

            fieldsValueSb.Append(GetFieldValueSql( areaParamsModel.InputVisitedCompany)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql( areaParamsModel.EnableVisitorMobileVerifyCode)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql( areaParamsModel.EnableSimpleVisitorMsgTemplate)).Append(",");

            fieldsValueSb.Append(GetFieldValueSql( areaParamsModel.EnableVisitorNotice)).Append(",");
            // ReadTimeForVisitorNotice is inline text and is written whether or not
            // EnableVisitorNotice is on.
            fieldsValueSb.Append(areaParamsModel.ReadTimeForVisitorNotice).Append(",");

            if (string.IsNullOrEmpty(areaParamsModel.VisitorNotice))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "VisitorNotice", areaParamsModel.VisitorNotice)).Append(",");
            }
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.EnableVisitorRelateParkBooking)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.VisitOnCurrentDay)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.VisitorSingleDayBooking)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.VisitorDoubleLang)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.VisitorHideIDType)).Append(",");
            fieldsValueSb.Append(areaParamsModel.DelayedAccessTime).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.IgnoreSubscribeOnSendWXMsg)).Append(",");

            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.EnableWxMini)).Append(",");
            // Each of the three WxMini fields is optional on its own: an empty one stores null
            // while the others keep their values.
            if (string.IsNullOrEmpty(areaParamsModel.WxMiniAppID))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "WxMiniAppID", areaParamsModel.WxMiniAppID)).Append(",");
            }
            if (string.IsNullOrEmpty(areaParamsModel.WxMiniAppSecret))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "WxMiniAppSecret", areaParamsModel.WxMiniAppSecret)).Append(",");
            }
            if (string.IsNullOrEmpty(areaParamsModel.WxMiniAppOriginalID))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "WxMiniAppOriginalID", areaParamsModel.WxMiniAppOriginalID)).Append(",");
            }
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.EnableWxMiniShake)).Append(",");

            if (string.IsNullOrEmpty(areaParamsModel.OSServerIP))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "OSServerIP", areaParamsModel.OSServerIP)).Append(",");
            }
            // OSServerPort is written inline even when OSServerIP was stored as null.
            fieldsValueSb.Append(areaParamsModel.OSServerPort).Append(",");
            
            if (string.IsNullOrEmpty(areaParamsModel.MiniHomeQRCodeTip))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "MiniHomeQRCodeTip", areaParamsModel.MiniHomeQRCodeTip)).Append(",");
            }

            fieldsValueSb.Append(GetFieldValueSql( areaParamsModel.AutoRefundOnRepeatPay)).Append(",");

            if (string.IsNullOrEmpty(areaParamsModel.Remark))
            {
                fieldsValueSb.Append("null,");
            }
            else
            {
                fieldsValueSb.Append(AddParam(parameters, "Remark", areaParamsModel.Remark)).Append(",");
            }

            // CreateOperID and UpdateOperID are numeric text, while the dates defaulted at the top
            // go through GetFieldValueSql.
            fieldsValueSb.Append("").Append(areaParamsModel.CreateOperID).Append(",");
            fieldsValueSb.Append(GetFieldValueSql( areaParamsModel.CreateDate)).Append(",");
            fieldsValueSb.Append("").Append(areaParamsModel.UpdateOperID).Append(",");
            fieldsValueSb.Append(GetFieldValueSql( areaParamsModel.UpdateDate)).Append(",");
            // IsNeedApprove is appended directly rather than through GetFieldValueSql.
            fieldsValueSb.Append(areaParamsModel.IsNeedApprove).Append(",");
            fieldsValueSb.Append(GetFieldValueSql( areaParamsModel.NeedSubscribeBeforeParkInByQrcode)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql( areaParamsModel.AllowUseFixExpirationDate)).Append(",");
            fieldsValueSb.Append(areaParamsModel.CouponDay).Append(",");
            fieldsValueSb.Append(areaParamsModel.CouponHour).Append(",");
            

            // YunZongParkId is always a placeholder, so a null becomes '' as with AreaNo.
            fieldsValueSb.Append(AddParam(parameters, "YunZongParkId", areaParamsModel.YunZongParkId)).Append(",");
            // This is the last value, so it has no trailing comma; any field added after it must
            // put a comma before itself instead.
            fieldsValueSb.Append(GetFieldValueSql(areaParamsModel.YunZongIsEnable));

            // The finished list replaces {0} in SQL_INSERT_AREA. String contents are not in this
            // text; only placeholder names and inline literals are.
            string insertSql = string.Format(SQL_INSERT_AREA, fieldsValueSb.ToString());

            // Parameters are bound in the order they were collected above.
            return ExecuteWithParameters(insertSql, parameters);
        }

        /// <summary>
        /// Builds an UPDATE that sets columns by name for the row whose AreaID matches the model,
        /// so the order of the SET items does not matter as it does in InsertArea. Creation columns
        /// are not touched; UpdateOperID and UpdateDate go to LMOperID and LMDateTime. Returns the
        /// count ExecuteWithParameters reports, which depends on AreaID matching a row.
        /// </summary>
        public override int UpdateArea(AreaParamsModel areaParamsModel)
        {
            // Only the modification time is defaulted; a preset UpdateDate is written as given.
            if (DateUtil.IsEmpty(areaParamsModel.UpdateDate))
            {
                areaParamsModel.UpdateDate = DateTime.Now;
            }
            string updateSql = "UPDATE Cat_AreaParams SET ";
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            // The builder starts with the UPDATE prefix, and each SET item appends its own
            // trailing comma.
            StringBuilder setSb = new StringBuilder(updateSql);
            setSb.Append("AreaName=").Append(AddParam(parameters, "AreaName", areaParamsModel.AreaNo)).Append(",");
            setSb.Append("ServiceUrl=").Append(AddParam(parameters, "ServiceUrl", areaParamsModel.ServiceUrl)).Append(",");
            setSb.Append("ServicePort=").Append( areaParamsModel.ServicePort).Append(",");
            setSb.Append("Protocol=").Append( areaParamsModel.Protocol).Append(",");
            setSb.Append("AppSecret=").Append(AddParam(parameters, "AppSecret", areaParamsModel.AppSecret)).Append(",");
            setSb.Append("Position=").Append(AddParam(parameters, "Position", areaParamsModel.Position)).Append(",");
            // Same optional-string rule as in InsertArea: an empty value gives Address=null and no
            // parameter.
            if (string.IsNullOrEmpty(areaParamsModel.Address))
            {
                setSb.Append("Address=null,");
            }
            else
            {
                setSb.Append("Address=").Append(AddParam(parameters, "Address", areaParamsModel.Address)).Append(",");
            }
            setSb.Append("ScanQRCodeUrl=").Append(AddParam(parameters, "ScanQRCodeUrl", areaParamsModel.ScanQRCodeUrl)).Append(",");
            setSb.Append("UserID=").Append( areaParamsModel.UserID).Append(",");
            setSb.Append("FreeLeaveMinutes=").Append( areaParamsModel.FreeLeaveMinutes).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.BlueSecret))
            {
                setSb.Append("BlueSecret=null,");
            }
            else
            {
                setSb.Append("BlueSecret=").Append(AddParam(parameters, "BlueSecret", areaParamsModel.BlueSecret)).Append(",");
            }

            setSb.Append("DisableStaticParkInQrcode=").Append(GetFieldValueSql( areaParamsModel.DisableStaticParkInQrcode)).Append(",");
            setSb.Append("CloseAuth4StaticParkInQrcode=").Append( GetFieldValueSql(areaParamsModel.CloseAuth4StaticParkInQrcode)).Append(",");
            setSb.Append("NeedApproveOnMCardChargeMulYears=").Append( GetFieldValueSql(areaParamsModel.NeedApproveOnMCardChargeMulYears)).Append(",");

            setSb.Append("EnterParkPayAfterParkDiscount=").Append( GetFieldValueSql(areaParamsModel.EnterParkPayAfterParkDiscount)).Append(",");
            setSb.Append("Countdown4Pay=").Append(areaParamsModel.Countdown4Pay).Append(",");
            setSb.Append("DisablePayOnZero=").Append(GetFieldValueSql(areaParamsModel.DisablePayOnZero)).Append(",");
            setSb.Append("Organization=").Append(AddParam(parameters, "Organization", areaParamsModel.Organization)).Append(",");
            setSb.Append("OutParkMCardChargeDateAsEffectiveDate=").Append(GetFieldValueSql(areaParamsModel.OutParkMCardChargeDateAsEffectiveDate)).Append(",");

            setSb.Append("MCardChargeDateAsEffectiveDate=").Append(GetFieldValueSql( areaParamsModel.MCardChargeDateAsEffectiveDate)).Append(",");
            setSb.Append("DisableStaticParkOutQrcode=").Append(GetFieldValueSql( areaParamsModel.DisableStaticParkOutQrcode)).Append(",");

            setSb.Append("AllowInParkByEmptyLP=").Append(GetFieldValueSql(areaParamsModel.AllowInParkByEmptyLP)).Append(",");

            if (string.IsNullOrEmpty(areaParamsModel.EmptyLPPrev))
            {
                setSb.Append("EmptyLPPrev=null,");
            }
            else
            {
                setSb.Append("EmptyLPPrev=").Append(AddParam(parameters, "EmptyLPPrev", areaParamsModel.EmptyLPPrev)).Append(",");
            }
            if (string.IsNullOrEmpty(areaParamsModel.ParkInTip))
            {
                setSb.Append("ParkInTip=null,");
            }
            else
            {
                setSb.Append("ParkInTip=").Append(AddParam(parameters, "ParkInTip", areaParamsModel.ParkInTip)).Append(",");
            }
            setSb.Append("AllowInParkByInputtingLP=").Append(GetFieldValueSql( areaParamsModel.AllowInParkByInputtingLP)).Append(",");
            setSb.Append("NoFindCloudInDataOnScanOutQrcode=").Append(GetFieldValueSql( areaParamsModel.NoFindCloudInDataOnScanOutQrcode)).Append(",");
            setSb.Append("WxAppletsUrlWithPlate=").Append(GetFieldValueSql( areaParamsModel.WxAppletsUrlWithPlate)).Append(",");
            setSb.Append("ParkBookingDays=").Append(areaParamsModel.ParkBookingDays).Append(",");
            setSb.Append("NeedInputLpOnScanOutQrcode=").Append(GetFieldValueSql( areaParamsModel.NeedInputLpOnScanOutQrcode)).Append(",");
            setSb.Append("DisableInputLpOnScanOutQrcode=").Append(GetFieldValueSql( areaParamsModel.DisableInputLpOnScanOutQrcode)).Append(",");
            setSb.Append("EnableBusinessDiscount=").Append(GetFieldValueSql( areaParamsModel.EnableBusinessDiscount)).Append(",");
            setSb.Append("DiscountByTollDevice=").Append(GetFieldValueSql( areaParamsModel.DiscountByTollDevice)).Append(",");
            setSb.Append("EnableBusinessFixedQrcode=").Append(GetFieldValueSql( areaParamsModel.EnableBusinessFixedQrcode)).Append(",");
            setSb.Append("NeedLoginCat=").Append(GetFieldValueSql( areaParamsModel.NeedLoginCat)).Append(",");
            setSb.Append("AllowSetFreePeriodOnDiscount=").Append(GetFieldValueSql( areaParamsModel.AllowSetFreePeriodOnDiscount)).Append(",");
            setSb.Append("HideChoiceOfDefaultLP=").Append(GetFieldValueSql( areaParamsModel.HideChoiceOfDefaultLP)).Append(",");
            setSb.Append("ShowAtBerthFindPage=").Append(GetFieldValueSql( areaParamsModel.ShowAtBerthFindPage)).Append(",");
            setSb.Append("UseC2BQrcode=").Append(GetFieldValueSql( areaParamsModel.UseC2BQrcode)).Append(",");
            setSb.Append("NewOrderForUnifiedReceivablesQrcode=").Append(GetFieldValueSql( areaParamsModel.NewOrderForUnifiedReceivablesQrcode)).Append(",");
            setSb.Append("IsBack=").Append(GetFieldValueSql( areaParamsModel.IsBack)).Append(",");
            
            
            // MasterAreaID is cleared to null whenever IsBack is false, so an update that turns
            // IsBack off also drops any earlier MasterAreaID.
            if (areaParamsModel.IsBack)
            {
                setSb.Append("MasterAreaID=").Append(areaParamsModel.MasterAreaID).Append(",");
            }
            else
            {
                setSb.Append("MasterAreaID=null,");
            }
            if (!string.IsNullOrEmpty(areaParamsModel.TaxPayerID))
            {
                setSb.Append("TaxPayerID=").Append(AddParam(parameters, "TaxPayerID", areaParamsModel.TaxPayerID)).Append(",");
            }
            else
            {
                setSb.Append("TaxPayerID=null,");
            }

            // An empty Remark clears the stored remark rather than leaving the old one in place.
            if (string.IsNullOrEmpty(areaParamsModel.Remark))
            {
                setSb.Append("Remark=null,");
            }
            else
            {
                setSb.Append("Remark=").Append(AddParam(parameters, "Remark", areaParamsModel.Remark)).Append(",");
            }

            setSb.Append("IsNeedApprove=").Append(areaParamsModel.IsNeedApprove).Append(",");

            setSb.Append("NeedSubscribeBeforeParkInByQrcode=").Append(GetFieldValueSql( areaParamsModel.NeedSubscribeBeforeParkInByQrcode)).Append(",");

            // The update author and time land in the LM columns; the creation columns keep their
            // stored values.
            setSb.Append("LMOperID=").Append( areaParamsModel.UpdateOperID).Append(",");
            setSb.Append("LMDateTime=").Append(GetFieldValueSql( areaParamsModel.UpdateDate)).Append(",");
            setSb.Append("AllowUseFixExpirationDate=").Append(GetFieldValueSql( areaParamsModel.AllowUseFixExpirationDate)).Append(",");
            setSb.Append("StopUploadInData=").Append(GetFieldValueSql(areaParamsModel.StopUploadInData)).Append(",");
            setSb.Append("StopUploadOutData=").Append(GetFieldValueSql(areaParamsModel.StopUploadOutData)).Append(",");

            setSb.Append("UseMultNopswPay=").Append(GetFieldValueSql(areaParamsModel.UseMultNopswPay)).Append(",");
            setSb.Append("EnableParkOrderLock=").Append(GetFieldValueSql(areaParamsModel.EnableParkOrderLock)).Append(",");

            // Same coupling as in InsertArea: NeedGuestFace turns on EnableGuestFaceRecognition
            // both in the model and in the row.
            if (areaParamsModel.NeedGuestFace)
            {
                areaParamsModel.EnableGuestFaceRecognition = true;
            }
            setSb.Append("EnableGuestFaceRecognition=").Append(GetFieldValueSql(areaParamsModel.EnableGuestFaceRecognition)).Append(",");
            setSb.Append("NeedGuestFace=").Append(GetFieldValueSql(areaParamsModel.NeedGuestFace)).Append(",");

            
            setSb.Append("VisitorRetentionTime=").Append(areaParamsModel.VisitorRetentionTime).Append(",");
            setSb.Append("VisitorApprovalType=").Append(areaParamsModel.VisitorApprovalType).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitorOSApprovalAddress))
            {
                setSb.Append("VisitorOSApprovalAddress=null,");
            }
            else
            {
                setSb.Append("VisitorOSApprovalAddress=").Append(AddParam(parameters, "VisitorOSApprovalAddress", areaParamsModel.VisitorOSApprovalAddress)).Append(",");
            }
            setSb.Append("VisitorRequestRight=").Append(areaParamsModel.VisitorRequestRight).Append(",");
            setSb.Append("EnableVisitorSms=").Append(GetFieldValueSql(areaParamsModel.EnableVisitorSms)).Append(",");

            setSb.Append("EnableVisitedCell=").Append(GetFieldValueSql(areaParamsModel.EnableVisitedCell)).Append(",");
            setSb.Append("EnableVisitedCompany=").Append(GetFieldValueSql(areaParamsModel.EnableVisitedCompany)).Append(",");

            setSb.Append("EnableFixedVisitedUser=").Append(GetFieldValueSql(areaParamsModel.EnableFixedVisitedUser)).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitedUserMobile))
            {
                setSb.Append("VisitedUserMobile=null,");
            }
            else
            {
                setSb.Append("VisitedUserMobile=").Append(AddParam(parameters, "VisitedUserMobile", areaParamsModel.VisitedUserMobile)).Append(",");
            }
            if (string.IsNullOrEmpty(areaParamsModel.VisitedUserName))
            {
                setSb.Append("VisitedUserName=null,");
            }
            else
            {
                setSb.Append("VisitedUserName=").Append(AddParam(parameters, "VisitedUserName", areaParamsModel.VisitedUserName)).Append(",");
            }
            setSb.Append("InputVisitedCompany=").Append(GetFieldValueSql( areaParamsModel.InputVisitedCompany)).Append(",");
            setSb.Append("EnableVisitorMobileVerifyCode=").Append(GetFieldValueSql( areaParamsModel.EnableVisitorMobileVerifyCode)).Append(",");
            setSb.Append("EnableSimpleVisitorMsgTemplate=").Append(GetFieldValueSql( areaParamsModel.EnableSimpleVisitorMsgTemplate)).Append(",");

            setSb.Append("EnableVisitorNotice=").Append(GetFieldValueSql( areaParamsModel.EnableVisitorNotice)).Append(",");
            setSb.Append("ReadTimeForVisitorNotice=").Append(areaParamsModel.ReadTimeForVisitorNotice).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitorNotice))
            {
                setSb.Append("VisitorNotice=null,");
            }
            else
            {
                setSb.Append("VisitorNotice=").Append(AddParam(parameters, "VisitorNotice", areaParamsModel.VisitorNotice)).Append(",");
            }
            setSb.Append("EnableVisitorRelateParkBooking=").Append(GetFieldValueSql(areaParamsModel.EnableVisitorRelateParkBooking)).Append(",");
            setSb.Append("VisitOnCurrentDay=").Append(GetFieldValueSql(areaParamsModel.VisitOnCurrentDay)).Append(",");
            setSb.Append("VisitorSingleDayBooking=").Append(GetFieldValueSql(areaParamsModel.VisitorSingleDayBooking)).Append(",");
            setSb.Append("VisitorDoubleLang=").Append(GetFieldValueSql(areaParamsModel.VisitorDoubleLang)).Append(",");
            setSb.Append("VisitorHideIDType=").Append(GetFieldValueSql(areaParamsModel.VisitorHideIDType)).Append(",");
            setSb.Append("DelayedAccessTime=").Append(areaParamsModel.DelayedAccessTime).Append(",");
            setSb.Append("IgnoreSubscribeOnSendWXMsg=").Append(GetFieldValueSql(areaParamsModel.IgnoreSubscribeOnSendWXMsg)).Append(",");

            setSb.Append("EnableWxMini=").Append(GetFieldValueSql(areaParamsModel.EnableWxMini)).Append(",");
            // Each WxMini field is cleared to null independently when empty.
            if (string.IsNullOrEmpty(areaParamsModel.WxMiniAppID))
            {
                setSb.Append("WxMiniAppID=null,");
            }
            else
            {
                setSb.Append("WxMiniAppID=").Append(AddParam(parameters, "WxMiniAppID", areaParamsModel.WxMiniAppID)).Append(",");
            }
            if (string.IsNullOrEmpty(areaParamsModel.WxMiniAppSecret))
            {
                setSb.Append("WxMiniAppSecret=null,");
            }
            else
            {
                setSb.Append("WxMiniAppSecret=").Append(AddParam(parameters, "WxMiniAppSecret", areaParamsModel.WxMiniAppSecret)).Append(",");
            }
            if (string.IsNullOrEmpty(areaParamsModel.WxMiniAppOriginalID))
            {
                setSb.Append("WxMiniAppOriginalID=null,");
            }
            else
            {
                setSb.Append("WxMiniAppOriginalID=").Append(AddParam(parameters, "WxMiniAppOriginalID", areaParamsModel.WxMiniAppOriginalID)).Append(",");
            }
            setSb.Append("EnableWxMiniShake=").Append(GetFieldValueSql(areaParamsModel.EnableWxMiniShake)).Append(",");

            if (string.IsNullOrEmpty(areaParamsModel.OSServerIP))
            {
                setSb.Append("OSServerIP=null,");
            }
            else
            {
                setSb.Append("OSServerIP=").Append(AddParam(parameters, "OSServerIP", areaParamsModel.OSServerIP)).Append(",");
            }
            setSb.Append("OSServerPort=").Append(areaParamsModel.OSServerPort).Append(",");

            if (string.IsNullOrEmpty(areaParamsModel.MiniHomeQRCodeTip))
            {
                setSb.Append("MiniHomeQRCodeTip=null,");
            }
            else
            {
                setSb.Append("MiniHomeQRCodeTip=").Append(AddParam(parameters, "MiniHomeQRCodeTip", areaParamsModel.MiniHomeQRCodeTip)).Append(",");
            }
            setSb.Append("AutoRefundOnRepeatPay=").Append(GetFieldValueSql( areaParamsModel.AutoRefundOnRepeatPay)).Append(",");

            // CouponDay and CouponHour are numeric and written inline.
            setSb.Append("CouponDay=").Append(areaParamsModel.CouponDay).Append(",");
            setSb.Append("CouponHour=").Append(areaParamsModel.CouponHour).Append(",");
            

            setSb.Append("YunZongParkId=").Append(AddParam(parameters, "YunZongParkId", areaParamsModel.YunZongParkId)).Append(",");
            // The last SET item has no comma, and the WHERE clause below starts with a space so
            // the two do not run together.
            setSb.Append("YunZongIsEnable=").Append(GetFieldValueSql(areaParamsModel.YunZongIsEnable));


            // AreaID goes in as a numeric literal. If no row has that ID, the UPDATE changes
            // nothing and no error is raised by this method.
            setSb.Append(" WHERE AreaID=").Append(areaParamsModel.AreaID);
            return ExecuteWithParameters(setSb.ToString(), parameters);
        }

        /// <summary>
        /// Records that userId has used areaId. A pair that already exists is never inserted twice.
        /// A new pair is inserted with IsDefault taken from defaultArea; that path does not reset
        /// the user's other IsDefault rows, which only SetDefaultHistoryArea does.
        /// </summary>
        public override int InsertHistoryArea(int userId, int areaId, bool defaultArea = false)
        {
            // 如果存在，忽略插入，若存在设为默认标记为默认
            if (ExistHistoryArea(userId, areaId) == true)
            {
                // Returns the combined count of both UPDATEs in SetDefaultHistoryArea, e.g. 2 when
                // an older default is cleared and this row is set.
                if (defaultArea == true)
                {
                    return SetDefaultHistoryArea(userId, areaId);
                }
                // 0 means the pair already existed and nothing was written.
                return 0;
            }
            StringBuilder fieldsValueSb = new StringBuilder();
            // userId and areaId are plain ints written as literals, so no parameters are needed
            // for this insert.
            fieldsValueSb.Append("").Append(userId).Append(",");
            fieldsValueSb.Append("").Append(areaId).Append(",");
            // The default flag is stored as 1 or 0.
            fieldsValueSb.Append((defaultArea ? 1 : 0)).Append(",");
            // One clock read fills both trailing date values, so they are equal on a new row.
            DateTime d = DateTime.Now;
            fieldsValueSb.Append(GetFieldValueSql(d)).Append(",");
            fieldsValueSb.Append(GetFieldValueSql(d));
            // Runs straight through DBAccessor; the values sit in the SQL text and no AddParam
            // parameters are bound.
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_INSERT_HISTORY_AREA, fieldsValueSb));
        }

        public override int SetDefaultHistoryArea(int userId, int areaId)
        {
            int effectRows = 0;
            // One slot is enough because both statements use only @LMDateTime; the ids go in as
            // literals.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@LMDateTime", DateTime.Now);
            string sql = string.Format("UPDATE Cat_HistoryArea SET IsDefault=0, LMDateTime=@LMDateTime "
                + "WHERE userId={0} AND IsDefault=1", userId);
            // Example: a user with one older default and an existing target row gets 1 here and 1
            // below, returning 2.
            effectRows += DBAccessor.ExecuteNonQuery(sql);
            sql = string.Format("UPDATE Cat_HistoryArea SET IsDefault=1, LMDateTime=@LMDateTime WHERE userId={0} AND areaId={1};", userId, areaId);
            effectRows += DBAccessor.ExecuteNonQuery(sql);
            // Clears the shared parameter so it does not carry into the next DBAccessor call.
            DBAccessor.ClearParameters();
            return effectRows;
        }

        private static string AddParam(List<KeyValuePair<string, object>> parameters, string name, object value)
        {
            string paramName = "@" + name;
            parameters.Add(new KeyValuePair<string, object>(paramName, value ?? string.Empty));
            return paramName;
        }

        /// <summary>
        /// Sizes DBAccessor's parameter slots to the list count, fills slot i from entry i, and
        /// runs the statement. With an empty list the slots are sized to zero and the SQL runs as
        /// written. Returns what DBAccessor.ExecuteNonQuery reports.
        /// </summary>
        private int ExecuteWithParameters(string sql, List<KeyValuePair<string, object>> parameters)
        {
            DBAccessor.CreateParameters(parameters.Count);
            try
            {
                for (int i = 0; i < parameters.Count; i++)
                {
                    // The index must match the slot count set by CreateParameters, which is why
                    // the loop runs over the same list used to size it.
                    DBAccessor.AddParameters(i, parameters[i].Key, parameters[i].Value);
                }
                return DBAccessor.ExecuteNonQuery(sql);
            }
            finally
            {
                // Runs even when binding or execution throws, so this statement's parameters are
                // never left on the shared DBAccessor for the next call.
                DBAccessor.ClearParameters();
            }
        }
    }
}
