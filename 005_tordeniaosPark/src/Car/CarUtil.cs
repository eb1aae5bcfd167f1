/*
 * Static helpers for the parking module. They copy database rows of vehicle entry and exit records
 * into detail models, find a car's CarDot by card number or plate, choose a plate colour from a
 * plate's last character, get image URLs from a file web service, and pick which upload service
 * class to use. GetCarOutDetail reads the exit side of a row and calls GetCarInDetail on the same
 * row and model to fill the entry side, so the row must carry the columns of both readers. The
 * image URL overloads all end in one call that sends a single-path request; a failure there is
 * logged and gives null.
 */
using System;
using System.Data;
using System.Text;

using tordenia.os.WSModel;
using tordenia.os.WSModel.FileWebServices;
using tordenia.os.WSProxy;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Sync;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// Holds no state; every member is static, so the class is used without creating an instance.
    /// </summary>
    public class CarUtil
    {
        /// <summary>
        /// 把查询出来的车辆入场记录转成账单
        /// </summary>
        /// <param name="row"></param>
        /// <param name="model"></param>
        public static void GetCarInDetail(DataRow row, CarInDetailModel model)
        {
            // If the AutoID column is missing, DBNull or not numeric, the exception is caught and
            // AutoID becomes 0 instead of aborting the whole row.
            try
            {
                model.AutoID = Convert.ToInt64(row["AutoID"]);
            }
            catch
            {
                model.AutoID = 0;
            }

            // Each column from here on is copied only when it is not DBNull, so a null column
            // leaves whatever value the model already had. These reads have no try, so a column
            // missing from the row's table throws an exception to the caller.
            if (DBNull.Value != row["InDateTime"])
                model.InDate = Convert.ToDateTime(row["InDateTime"]);
            if (DBNull.Value != row["InControllerNo"])
                model.InControllerNo = Convert.ToString(row["InControllerNo"]);
            if (DBNull.Value != row["InControlAddr"])
                model.InControlAddr = Convert.ToInt32(row["InControlAddr"]);
            if (DBNull.Value != row["Photo_In"])
                model.InPhoto = Convert.ToString(row["Photo_In"]);
            if (DBNull.Value != row["InCanvas_In"])
                model.InInCanvas = Convert.ToString(row["InCanvas_In"]);
            if (DBNull.Value != row["InLicensePlate"])
                model.InLicensePlate = Convert.ToString(row["InLicensePlate"]);
            if (DBNull.Value != row["Watch_In"])
                model.InWatcher = Convert.ToInt32(row["Watch_In"]);
            if (DBNull.Value != row["InRemark"])
                model.InRemark = Convert.ToString(row["InRemark"]);
            if (DBNull.Value != row["Photo_Certificate"])
                model.PhotoCertificate = Convert.ToString(row["Photo_Certificate"]);
            
            if (DBNull.Value != row["AreaID"])
                model.AreaID = Convert.ToInt32(row["AreaID"]);
            if (DBNull.Value != row["RecordType"])
                model.RecordType = Convert.ToInt32(row["RecordType"]);
            if (DBNull.Value != row["IsHandIn"])
                model.IsHandIn = Convert.ToBoolean(row["IsHandIn"]);
            if (DBNull.Value != row["IsOffLineIn"])
                model.IsOffLineIn = Convert.ToBoolean(row["IsOffLineIn"]);
            if (DBNull.Value != row["IsRecgPlateIn"])
                model.IsRecgPlateIn = Convert.ToBoolean(row["IsRecgPlateIn"]);
            if (DBNull.Value != row["PhotoIsDel"])
                model.PhotoIsDel = Convert.ToBoolean(row["PhotoIsDel"]);
            if (DBNull.Value != row["PhotoIsSaveLocal"])
                model.PhotoIsSaveLocal = Convert.ToBoolean(row["PhotoIsSaveLocal"]);
            if (DBNull.Value != row["PayStatus"])
                model.PayStatus = Convert.ToInt32(row["PayStatus"]);
            if (DBNull.Value != row["ExchangeID"])
                model.ExchangeID = Convert.ToString(row["ExchangeID"]);
            if (DBNull.Value != row["Remark"])
                model.Remark = Convert.ToString(row["Remark"]);
        }

        /// <summary>
        /// 把查询出来的车辆出场记录转成账单
        /// </summary>
        /// <param name="row"></param>
        /// <param name="model"></param>
        public static void GetCarOutDetail(DataRow row, CarOutDetailModel model)
        {
            // Unlike AutoID, a DBNull CardInID skips the assignment and leaves InSeqNo unchanged;
            // only a missing column or a failed conversion sets it to 0.
            try
            {
                if (DBNull.Value != row["CardInID"])
                    model.InSeqNo = Convert.ToInt64(row["CardInID"]);
            }
            catch
            {
                model.InSeqNo = 0;
            }

            try
            {
                if (DBNull.Value != row["CardInOutID"])
                    model.CardInOutID = Convert.ToInt64(row["CardInOutID"]);
            }
            catch
            {
                model.CardInOutID = 0;
            }


            // The entry fields are filled on the same model, so the outgoing row must also contain
            // every column that GetCarInDetail reads without a guard.
            GetCarInDetail(row, model);

            if (DBNull.Value != row["ChargeSeqNo"])
                model.ChargeSeqNo = Convert.ToInt32(row["ChargeSeqNo"]);

            // GetCarInDetail has already set InDate from this column; this sets it again and also
            // copies the same value into InDateTime, so the two properties agree.
            if (DBNull.Value != row["InDateTime"])
            {
                model.InDate = Convert.ToDateTime(row["InDateTime"]);
                model.InDateTime = Convert.ToDateTime(row["InDateTime"]);
            }
            if (DBNull.Value != row["OutDateTime"])
            {
                model.OutDate = Convert.ToDateTime(row["OutDateTime"]);
                model.OutDateTime = Convert.ToDateTime(row["OutDateTime"]);
            }
            if (DBNull.Value != row["OutControllerNo"])
                model.OutControllerNo = Convert.ToString(row["OutControllerNo"]);
            if (DBNull.Value != row["OutControlAddr"])
                model.OutControlAddr = Convert.ToInt32(row["OutControlAddr"]);
            if (DBNull.Value != row["Photo_Out"])
                model.OutPhoto = Convert.ToString(row["Photo_Out"]);
            if (DBNull.Value != row["PlatePhoto_Out"])
                model.OutPlatePhoto = Convert.ToString(row["PlatePhoto_Out"]);
            if (DBNull.Value != row["InCanvas_Out"])
                model.OutInCanvas = Convert.ToString(row["InCanvas_Out"]);
            if (DBNull.Value != row["OutLicensePlate"])
                model.OutLicensePlate = Convert.ToString(row["OutLicensePlate"]);
            if (DBNull.Value != row["Watch_Out"])
                model.OutWatcher = Convert.ToInt32(row["Watch_Out"]);
            if (DBNull.Value != row["OutRemark"])
                model.OutRemark = Convert.ToString(row["OutRemark"]);

            // The three durations are read as Int64; the row gives their unit and this method does
            // not convert them.
            if (DBNull.Value != row["ParkTime"])
                model.ParkTime = Convert.ToInt64(row["ParkTime"]);
            if (DBNull.Value != row["ChargeTime"])
                model.ChargeTime = Convert.ToInt64(row["ChargeTime"]);
            if (DBNull.Value != row["PresentTime"])
                model.PresentTime = Convert.ToInt64(row["PresentTime"]);

            if (DBNull.Value != row["Charge"])
                model.Charge = Convert.ToDecimal(row["Charge"]);
            if (DBNull.Value != row["Aeceivable"])
                model.Aeceivable = Convert.ToDecimal(row["Aeceivable"]);

            if (DBNull.Value != row["Amount"])
                model.Amount = Convert.ToDecimal(row["Amount"]);
            if (DBNull.Value != row["PayType"])
                model.PayType = Convert.ToInt32(row["PayType"]);
            if (DBNull.Value != row["Discount"])
                model.Discount = Convert.ToDecimal(row["Discount"]);
            if (DBNull.Value != row["CurrencyID"])
                model.CurrencyID = Convert.ToInt32(row["CurrencyID"]);

            if (DBNull.Value != row["PsamCardNo"])
                model.PsamCardNo = Convert.ToString(row["PsamCardNo"]);
            if (DBNull.Value != row["PayCardNo"])
                model.PayCardNo = Convert.ToString(row["PayCardNo"]);
            if (DBNull.Value != row["IsFree"])
                model.IsFree = Convert.ToBoolean(row["IsFree"]);
            if (DBNull.Value != row["IsCenterCharge"])
                model.IsCenterCharge = Convert.ToBoolean(row["IsCenterCharge"]);


            if (DBNull.Value != row["StDateTime"])
                model.ChargeStartDate = Convert.ToDateTime(row["StDateTime"]);
            if (DBNull.Value != row["EndDateTime"])
                model.ChargeEndDate = Convert.ToDateTime(row["EndDateTime"]);
            if (DBNull.Value != row["Charger"])
                model.Charger = Convert.ToInt32(row["Charger"]);
            // ChargeDateTime is given the value just stored in ChargeDate, so both properties hold
            // the same charge time.
            if (DBNull.Value != row["ChargeDateTime"])
            {
                model.ChargeDate = Convert.ToDateTime(row["ChargeDateTime"]);
                model.ChargeDateTime = model.ChargeDate;
            }            
            if (DBNull.Value != row["TollID"])
                model.TollID = Convert.ToInt64(row["TollID"]);

            if (DBNull.Value != row["IsHandOut"])
                model.IsHandOut = Convert.ToBoolean(row["IsHandOut"]);
            if (DBNull.Value != row["IsOffLineOut"])
                model.IsOffLineOut = Convert.ToBoolean(row["IsOffLineOut"]);
            if (DBNull.Value != row["IsRecgPlateOut"])
                model.IsRecgPlateOut = Convert.ToBoolean(row["IsRecgPlateOut"]);


            // The column is stored as a string, even though the property name ends in AutoId.
            if (DBNull.Value != row["Park_InDataDetailId"])
                model.Park_InDataDetailAutoId = Convert.ToString(row["Park_InDataDetailId"]);

            // The BillSN column feeds BillNo; no column named BillNo is read.
            if (DBNull.Value != row["BillSN"])
                model.BillNo = Convert.ToString(row["BillSN"]);


            // The exit plate wins when it is non-empty. For example, OutLicensePlate "" with
            // InLicensePlate set gives the entry plate. If neither plate column was set,
            // LicensePlate gets InLicensePlate's prior value, which may be null.
            if (!string.IsNullOrEmpty(model.OutLicensePlate))
            {
                model.LicensePlate = model.OutLicensePlate;
            }
            else
            {
                model.LicensePlate = model.InLicensePlate;
            }

        }

        /// <summary>
        /// 获取月卡车类型
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public static string GetCarDot(string cardNo, string licensePlate)
        {
            // The card number is tried first. The plate is queried only when the card is empty or
            // no car matches it. If neither gives a car, including when both inputs are empty, the
            // result is string.Empty.
            CarDao carDao = ObjectFactory.GetDao<CarDao>();
            CarModel carOwner = null;
            if (null == carOwner && !string.IsNullOrEmpty(cardNo))
            {
                carOwner = carDao.GetCarByCardNo(cardNo);
            }
            if (null == carOwner && !string.IsNullOrEmpty(licensePlate))
            {
                carOwner = carDao.GetCarByLicensePlate(licensePlate);
            }

            return null == carOwner ? string.Empty : carOwner.CarDot;
        }


        /// <summary>
        /// 获取车牌颜色
        /// </summary>
        /// <param name="carNo"></param>
        /// <returns></returns>
        public static string GetPlateColor(string carNo)
        {
            string PlateColor;
            if (!string.IsNullOrEmpty(carNo))
            {
                // Null, empty or shorter plates (under 8 characters) always give "蓝". Longer ones
                // are judged by their last character only.
                if (carNo.Length >= 8)
                {
                    string photowei = carNo.Substring(carNo.Length - 1);
                    // Encoding.ASCII turns any non-ASCII character into '?' (63), so a last
                    // character that is not ASCII always takes the "绿" branch.
                    byte[] ss = Encoding.ASCII.GetBytes(photowei);

                    // Worked values: last character 'A' gives byte 65, which is below 122, so the
                    // result is "绿". Last character 'z' gives 122, which is not below 122, so the
                    // result is "蓝". Only ASCII codes 122 to 127 reach "蓝" here.
                    if (ss[0] < 122)
                        PlateColor = "绿";
                    else
                        PlateColor = "蓝";
                }
                else
                    PlateColor = "蓝";
            }
            else
                PlateColor = "蓝";
            return PlateColor;
        }


        /// <summary>
        /// 获取远程服务器的FileWebService实例
        /// </summary>
        /// <returns></returns>
        public static IFileWebServices GetFileWebService()
        {
            // Uses the cache by default; pass false to the other overload to skip it.
            return GetFileWebService(true);
        }
        /// <summary>
        /// 获取远程服务器的FileWebService实例
        /// </summary>
        /// <param name="canGetFromCache">默认值：true</param>
        /// <returns></returns>
        public static IFileWebServices GetFileWebService(bool canGetFromCache)
        {
            // The flag is passed to ObjectFactory unchanged, together with a null first argument.
            return ObjectFactory.GetWebService<IFileWebServices>(null, canGetFromCache);
        }
        /// <summary>
        /// 获取指定图片的Url
        /// </summary>
        /// <param name="imgFilePath"></param>
        /// <returns></returns>
        public static string GetCarImgUrl(string imgFilePath)
        {
            // A new service lookup is made on every call. Callers that resolve many paths can get
            // the service once and use the two-argument overload.
            return GetCarImgUrl(GetFileWebService(), imgFilePath);
        }
        /// <summary>
        /// 获取指定图片的Url
        /// </summary>
        /// <param name="fileWebServices"></param>
        /// <param name="imgFilePath"></param>
        /// <returns></returns>
        public static string GetCarImgUrl(IFileWebServices fileWebServices, string imgFilePath)
        {
            // The result stays null when the service returns nothing, returns an empty list, or
            // throws.
            string carImgUrl = null;

            ReqImgPathLst reqImgPathLst = new ReqImgPathLst();
            // The request holds exactly one path, so only the first entry of the response is read.
            reqImgPathLst.ImgPathLst = new ReqImgPath[] {new ReqImgPath()};
            reqImgPathLst.ImgPathLst[0].ImgPath = imgFilePath;
            try
            {
                // A null fileWebServices throws inside the try block, so it is also logged and
                // gives null.
                ResImgUrlLst resImgUrlLst = fileWebServices.GetImgUrl(reqImgPathLst);
                if (null != resImgUrlLst && null != resImgUrlLst.ImgPathDataLst && resImgUrlLst.ImgPathDataLst.Length>0)
                {
                    carImgUrl = resImgUrlLst.ImgPathDataLst[0].ImgPathUrl;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged as warnings together with the requested path and are not
                // thrown again, so callers must handle a null URL.
                Logger.GetRoot().Warn(string.Format("查找停车图片URL时出现错误。{0}", imgFilePath), ex);
            }

            return carImgUrl;
        }


        /// <summary>
        /// fromOriginal true gives CarInUploadBusiness, false gives HstParkEnterBusiness. Both are
        /// cast to HstParkEnterService so that the two branches of the conditional have one common
        /// type.
        /// </summary>
        public static HstParkEnterService GetParkInUploadService(bool fromOriginal)
        {
            return fromOriginal ? (HstParkEnterService)new CarInUploadBusiness() : (HstParkEnterService)new HstParkEnterBusiness();
        }
        /// <summary>
        /// Same choice for exits. Casting only the first branch is enough, because the second
        /// branch converts implicitly to HstParkLeaveService.
        /// </summary>
        public static HstParkLeaveService GetParkOutUploadService(bool fromOriginal)
        {
            return fromOriginal ? (HstParkLeaveService)new CarOutUploadBusiness() : new HstParkLeaveBusiness();
        }


    }
}
