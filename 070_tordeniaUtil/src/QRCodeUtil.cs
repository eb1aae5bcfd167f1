/*
 * Generates QR code JPEG images for parking uses under images/BarCode below the application base
 * directory, and maps them to web URLs through HttpHelper.FixUrl or to file paths. Create methods
 * render text with CreateQRCodeImg and write it through SaveQRCodeImg, which replaces any existing
 * file, though a few reuse a file that is already there. Matching Get methods rebuild the same
 * file names, either type_area_name strings or scene strings from GeneralSceneStr, whose hex form
 * comes from GeneralSceneCode. A background thread, started from CreateMonthlyCardQRCode and ended
 * by StopDeleteExpiryQrcode, deletes expired tmp_ monthly card images and old coupon images,
 * steered by shared static flags.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Threading;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;
using System.Web;

namespace tordenia.Util
{
    public class QRCodeUtil
    {
        /// <summary>
        /// The site folder's images/BarCode (joined so that a base folder without a trailing separator, as Mono gives, works). Other paths add further segments with
        /// "/" too, which Windows accepts alongside backslashes.
        /// </summary>
        public static string BarCodeImgPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/BarCode");

        #region 场景二维码生成

        //场景二维码-固定长度
        public const int PARK_SCENE_ID_LENGTH = 7;
        //用户二维码-固定长度
        public const int USER_SCENE_ID_LENGTH = 7;
        //车位二维码-固定长度
        public const int PARKBOOKING_SCENE_ID_LENGTH = 7;

        /// <summary>
        /// The single cleanup thread, kept so StopDeleteExpiryQrcode can abort it; it is not set
        /// back to null after stopping.
        /// </summary>
        private static Thread _threadDeleteExpiryDynamicQrcode = null;
        /// <summary>
        /// True while the cleanup loop should keep running. StartDeleteExpiryQrcode reads it to
        /// avoid starting a second thread, and both scans check it between files to stop early.
        /// </summary>
        private static bool _deleteingExpiryQrcode = false;
        /// <summary>
        /// True when MCard may hold tmp_ files. Each start call sets it, and it is cleared when a
        /// scan finds none, so the MCard scan resumes only after the next CreateMonthlyCardQRCode.
        /// </summary>
        private static bool _checkExpiryDynamicQrcode = false;

        /// <summary>
        /// -1 marks the value as not yet read from config.
        /// </summary>
        private static int _couponQrcodeExpiryTime = -1;
        /// <summary>
        /// 优惠券二维码有效时间 24（小时）
        /// </summary>
        public static int CouponQrcodeExpiryTime
        {
            // Reads the CouponQrcodeExpiryTime setting once. A missing value, or one int.Parse
            // rejects, leaves -1, and any negative result becomes 24, so the field never stays -1
            // and config is not read again. For example, "48" gives 48, while "abc" or "-5" gives
            // 24. A configured 0 is kept, which makes every coupon image expire on the next scan.
            get
            {
                if(_couponQrcodeExpiryTime==-1)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(Config.Get("CouponQrcodeExpiryTime")))
                        {
                            _couponQrcodeExpiryTime = int.Parse(Config.Get("CouponQrcodeExpiryTime"));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                if (_couponQrcodeExpiryTime < 0)
                {
                    _couponQrcodeExpiryTime = 24;
                }

                return _couponQrcodeExpiryTime;
            }
        }


        /// <summary>
        /// Creates the fixed folder tree below the application base directory. Berth, In, Out,
        /// Guest, Visitor, SCardPay and Privoro are not created here; SaveQRCodeImg creates its
        /// target folder on demand. The Coupon folder must exist before the cleanup thread scans
        /// it, or each pass logs an error.
        /// </summary>
        public static void InitQRCodeDir()
        {
            // Each level is checked and created in turn, from images down to the per-type folders
            // that the Get*Path methods name and the Create methods write into.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            string dirPath = Path.Combine(path, "BarCode");
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }


            //车场二维码
            string subPath = Path.Combine(dirPath, "Park");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }

            // 预约下单、线下单的二维码
            subPath = Path.Combine(dirPath, "Booking");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }

            //寻车导航二维码
            subPath = Path.Combine(dirPath, "FindCar");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }

            //寻车导航二维码
            subPath = Path.Combine(dirPath, "NavMap");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }

            //在线缴费二维码
            subPath = Path.Combine(dirPath, "ParkPay");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }

            //优惠券二维码
            subPath = Path.Combine(dirPath, "Coupon");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }

            // MCard holds monthly card images, including the tmp_ files that the cleanup thread
            // removes.
            subPath = Path.Combine(dirPath, "MCard");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }



            //车位二维码
            subPath = Path.Combine(dirPath, "AreaLocation");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }

            //月卡缴费二维码
            subPath = Path.Combine(dirPath, "MCardPay");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }

            //进出场车位二维码
            subPath = Path.Combine(dirPath, "OpenDoorByCar");
            if (!Directory.Exists(subPath))
            {
                Directory.CreateDirectory(subPath);
            }
        }

        /// <summary>
        /// Maps nine QR code types to Chinese display names. Any other value, such as NavMap,
        /// AreaLocation or OpenDoorByCar, gets an empty string rather than an exception.
        /// </summary>
        public static string GetQRCodeTypeName(QRCodeType type)
        {
            switch (type)
            {
                case QRCodeType.MonthlyCardQRCode:
                    return "会员卡二维码";
                case QRCodeType.InQRCode:
                    return "入场二维码";
                case QRCodeType.BerthQRCode:
                    return "车位二维码";
                case QRCodeType.ParkPayQRCode:
                    return "停车缴费二维码";
                case QRCodeType.OutQRCode:
                    return "出场二维码";
                case QRCodeType.DoorQRCode:
                    return "门禁二维码";
                case QRCodeType.FindCarQRCode:
                    return "寻车二维码";
                case QRCodeType.MonthlyCardPayQRCode:
                    return "月卡缴费二维码";
                case QRCodeType.StoreCardPayQRCode:
                    return "储值卡缴费二维码";
            }
            return "";
        }

        /// <summary>
        /// Returns a path relative to the site root, without FixUrl. GetUserQRCodeUrl combines it
        /// with the base directory to find the file, and only then passes it to FixUrl.
        /// </summary>
        public static string GetQRCodeUrl(string codeNumber)
        {
            return @"images/BarCode/" + codeNumber + ".jpg";
        }

        /// <summary>
        /// 获取停车场二维码
        /// </summary>
        /// <returns></returns>
        public static string GetParkQRCodeUrl(int areaId)
        {
            // Only names the file and does not check that the image exists; call FixParkQRCode
            // first to make sure it is on disk.
            return HttpHelper.FixUrl($"/images/BarCode/Park/{areaId}.jpg");
        }

        /// <summary>
        /// 确保停车场二维码文件存在
        /// </summary>
        /// <returns></returns>
        public static void FixParkQRCode(int areaId)
        {
            // This is the path CreateParkQRCode saves to, so a missing image is regenerated and an
            // existing one is left unchanged.
            string qrCodeFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"images/BarCode/Park/{areaId}.jpg");
            if (!File.Exists(qrCodeFilePath))
            {
                CreateParkQRCode(areaId);
            }
        }

        /// <summary>
        /// 获取停车预约订单二维码
        /// </summary>
        /// <returns></returns>
        public static string GetBookingQRCodeUrl(string orderNo)
        {
            // Names the image by order number, as CreateParkBookingQRCode saves it; no existence
            // check is made.
            return HttpHelper.FixUrl($"/images/BarCode/Booking/{orderNo}.jpg");
        }

        public static string GetBookingQRCodeUrlPath()
        {
            return HttpHelper.FixUrl($"/images/BarCode/Booking");
        }

        public static string GetGuestQRCodeUrlPath()
        {
            return HttpHelper.FixUrl($"/images/BarCode/Guest");
        }

        public static string GetVisitorQRCodeUrlPath()
        {
            return HttpHelper.FixUrl($"/images/BarCode/Visitor");
        }

        /// <summary>
        /// 获取用户ID二维码
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static string GetUserQRCodeUrl(int userID)
        {
            // Uses the same arguments CreateUserQRCode passes to CreateQRCode, so this hex name is
            // the file that call writes. For example, user 42 gives 03, Ca, 0000042 and the byte
            // 3, which is hex 303343613030303030343203.
            string codeNumber = QRCodeUtil.GeneralSceneCode((ushort)3, "Ca", userID, USER_SCENE_ID_LENGTH, (byte)3);

            string qrCodeUrl = GetQRCodeUrl(codeNumber);
            string qrCodeFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, qrCodeUrl);
            // Creates the image only when it is missing, so repeated calls reuse the same file.
            if (!File.Exists(qrCodeFilePath))
            {
                CreateUserQRCode(userID);
            }

            return HttpHelper.FixUrl(qrCodeUrl);
        }

        public static string GetBerthQRCodeUrl(string imgName)
        {
            
            // Takes a name the caller already holds, typically the one CreateBerthQRCode4Link
            // returned; GetBerthQRCodeFilePath builds the same name from area and berth.
            return HttpHelper.FixUrl(@"/images/BarCode/Berth/" + imgName + @".jpg");
        }

        public static string GetBerthQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/Berth");
        }

        public static string GetBerthQRCodeFilePath(int areaId, string berthName)
        {
            // The name is the numeric type value, area ID and berth name joined by underscores,
            // the format CreateBerthQRCode4Link also uses. For example, area 5 and berth A01 give
            // <type>_5_A01. The berth name goes into the file name unchanged.
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.BerthQRCode).ToString("D"), areaId, berthName);
            return Path.Combine(GetBerthQRCodePath(), imgName + ".jpg");
        }

        public static string GetAreaLocationQRCodeUrl(string imgName)
        {

            return HttpHelper.FixUrl(@"/images/BarCode/AreaLocation/" + imgName + @".jpg");
        }

        public static string GetAreaLocationQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/AreaLocation");
        }

        public static string GetAreaLocationQRCodeFilePath(int areaId, string berthName)
        {
            // Same naming as the berth case, but with the AreaLocationQRCode value, matching
            // CreateAreaLocationQRCode4Link.
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.AreaLocationQRCode).ToString("D"), areaId, berthName);
            return Path.Combine(GetAreaLocationQRCodePath(), imgName + ".jpg");
        }

        public static string GetInQRCodeUrl(string imgName)
        {

            return HttpHelper.FixUrl(@"/images/BarCode/In/" + imgName + @".jpg");
        }

        public static string GetInQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/In");
        }

        public static string GetInQRCodeFilePath(int areaId, string id, string name)
        {
            // In codes carry an extra id segment: type, area, id and name. For example, area 5, id
            // 7 and name Gate give <type>_5_7_Gate, the same name CreateInQRCode4Link writes.
            string imgName = string.Format("{0}_{1}_{2}_{3}", ((int)QRCodeType.InQRCode).ToString("D"), areaId, id, name);
            return Path.Combine(GetInQRCodePath(), imgName + ".jpg");
        }

        public static string GetOutQRCodeUrl(string imgName)
        {

            return HttpHelper.FixUrl(@"/images/BarCode/Out/" + imgName + @".jpg");
        }

        public static string GetOutQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/Out");
        }

        public static string GetOutQRCodeFilePath(int areaId, string id, string name)
        {
            // Same four-part format as the In case, with the OutQRCode value, matching
            // CreateOutQRCode4Link.
            string imgName = string.Format("{0}_{1}_{2}_{3}", ((int)QRCodeType.OutQRCode).ToString("D"), areaId, id, name);
            return Path.Combine(GetOutQRCodePath(), imgName + ".jpg");
        }


        public static string GetFindCarQRCodeUrl(string imgName)
        {

            return HttpHelper.FixUrl(@"/images/BarCode/FindCar/" + imgName + @".jpg");
        }

        public static string GetFindCarQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/FindCar");
        }

        public static string GetFindCarQRCodeFilePath(int areaId, string findCarFlagName)
        {
            // Matches the name CreateFindCarQRCode4Link writes, so its file can be found from the
            // area and flag name alone.
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.FindCarQRCode).ToString("D"), areaId, findCarFlagName);
            return Path.Combine(GetFindCarQRCodePath(), imgName + ".jpg");
        }

        public static string GetNavMapQRCodeUrl(string imgName)
        {

            return HttpHelper.FixUrl(@"/images/BarCode/NavMap/" + imgName + @".jpg");
        }

        public static string GetNavMapQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/NavMap");
        }

        public static string GetNavMapQRCodeFilePath(int areaId, string mapName)
        {
            // Matches the name CreateNavMapQRCode4Link writes under NavMap.
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.NavMap).ToString("D"), areaId, mapName);
            return Path.Combine(GetNavMapQRCodePath(), imgName + ".jpg");
        }

        public static string GetParkPayQRCodeUrl(string imgName)
        {

            return HttpHelper.FixUrl(@"/images/BarCode/ParkPay/" + imgName + @".jpg");
        }

        public static string GetParkPayQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/ParkPay");
        }

        public static string GetParkPayQRCodeFilePath(int areaId, string mapName)
        {
            // Matches the name CreateParkPayQRCode4Link writes; the mapName argument fills the
            // slot that method fills with the area name.
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.ParkPayQRCode).ToString("D"), areaId, mapName);
            return Path.Combine(GetParkPayQRCodePath(), imgName + ".jpg");
        }

        public static string GetMonthlyCardPayQRCodeUrl(string imgName)
        {

            return HttpHelper.FixUrl(@"/images/BarCode/MCardPay/" + imgName + @".jpg");
        }

        public static string GetStoreCardPayQRCodeUrl(string imgName)
        {

            return HttpHelper.FixUrl(@"/images/BarCode/SCardPay/" + imgName + @".jpg");
        }

        public static string GetMonthlyCardPayQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/MCardPay");
        }

        public static string GetStoreCardPayQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/SCardPay");
        }


        public static string GetMonthlyCardPayQRCodeFilePath(int areaId, string mapName)
        {
            // Matches the name CreateMonthlyCardPayQRCode4Link writes under MCardPay.
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.MonthlyCardPayQRCode).ToString("D"), areaId, mapName);
            return Path.Combine(GetMonthlyCardPayQRCodePath(), imgName + ".jpg");
        }

        public static string GetStoreCardPayQRCodeFilePath(int areaId, string mapName)
        {
            // Matches the name CreateStoreCardPayQRCode4Link writes under SCardPay.
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.StoreCardPayQRCode).ToString("D"), areaId, mapName);
            return Path.Combine(GetStoreCardPayQRCodePath(), imgName + ".jpg");
        }


        public static string GetCouponQRCodeUrl(int areaId, int businessID, string barcode)
        {
            // Coupon images sit in one folder per business ID and are named by barcode, so the URL
            // depends only on businessID and barcode.
            return HttpHelper.FixUrl(string.Format("/images/BarCode/Coupon/{0}/{1}.jpg", businessID, barcode));
        }

        public static bool ExistCouponQRCode(int areaId, int businessID, string barcode)
        {
            // Checks the path both CreateCouponQRCode overloads write to. The cleanup thread may
            // delete the file at any later scan, so a true result here does not mean the file will
            // still be there.
            string str = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(@"images/BarCode/Coupon/{0}/{1}.jpg", businessID, barcode));
            return File.Exists(str);
        }

        public static string CreateOpenDoorByCarQRCode4Link(string link, int areaId, string doorName, int size)
        {
            // Builds the same name GetOpenDoorByCarQRCodeFilePath does, then renders the link into
            // it.
            string imgName =string.Format("{0}_{1}_{2}", ((int)QRCodeType.OpenDoorByCarQRCode).ToString("D"), areaId, doorName);
            return CreateQRCode4Link(link, BarCodeImgPath+ @"/OpenDoorByCar", imgName, size);
        }

        public static string GetOpenDoorByCarQRCodeUrl(string imgName)
        {

            return HttpHelper.FixUrl(@"/images/BarCode/OpenDoorByCar/" + imgName + @".jpg");
        }

        public static string GetOpenDoorByCarQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"images/BarCode/OpenDoorByCar");
        }

        public static string GetOpenDoorByCarQRCodeFilePath(int areaId, string doorName)
        {
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.OpenDoorByCarQRCode).ToString("D"), areaId, doorName);
            return Path.Combine(GetOpenDoorByCarQRCodePath(), imgName + ".jpg");
        }
        #endregion




        #region QRCode
        public static string CreateCouponQRCode(int areaId, int businessID, string barcode, string barcodeUrl, int size)
        {
            // Encodes barcodeUrl but names the file by barcode, so GetCouponQRCodeUrl and
            // ExistCouponQRCode can find it from the barcode alone.
            Bitmap img = CreateQRCodeImg(barcodeUrl, size);

            // This per-business folder is also the unit the coupon cleanup walks through.
            string path = Path.Combine(BarCodeImgPath, "Coupon", businessID.ToString());
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // Overwrites any existing image for the same barcode.
            SaveQRCodeImg(img, path, barcode);

            img.Dispose();
            return barcode;
        }

        public static string CreatePrivoroQRCode(string qrName, string qrCode)
        {
            // Returns this file path, not a URL, whether or not the image was just created. An
            // existing file is reused without encoding again, so a changed qrCode under the same
            // name is not picked up.
            string imgPath = string.Format("{0}/Privoro/{1}.jpg", BarCodeImgPath, qrName);
            if (!File.Exists(imgPath))
            {
                Bitmap img = CreateQRCodeImg(qrCode, 4);
                SaveQRCodeImg(img, BarCodeImgPath + @"/Privoro/", qrName);

                img.Dispose();
            }

            return imgPath;
        }

        public static string CreateCouponQRCode(int areaId, int businessID, string barcode, int size)
        {
            // Unlike the overload above, the barcode itself is both the encoded content and the
            // file name.
            Bitmap img = CreateQRCodeImg(barcode, size);

            string path = Path.Combine(BarCodeImgPath, "Coupon", businessID.ToString());
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            SaveQRCodeImg(img, path, barcode);

            img.Dispose();
            return barcode;
        }

        public static string CreateParkQRCode(int areaId)
        {
            // The image encodes the scene text, not its hex form. For example, area 12 gives 01,
            // Ca, 0000012 and then the character with code 3.
            string qrCode = QRCodeUtil.GeneralSceneStr((ushort)1, "Ca", areaId.ToString(), PARK_SCENE_ID_LENGTH, (byte)3);
            Bitmap img = CreateQRCodeImg(qrCode, 4);

            // Names the file by area ID, the name GetParkQRCodeUrl and FixParkQRCode expect.
            SaveQRCodeImg(img, BarCodeImgPath + @"/Park", areaId.ToString());
            img.Dispose();

            return areaId.ToString();
        }


        public static string CreateParkBookingQRCode(string orderNo)
        {
            // Uses type 4 with the park length of 7 as the pad width. Order numbers longer than 7
            // are kept whole, because PadLeft never truncates.
            string qrCode = QRCodeUtil.GeneralSceneStr((ushort)4, "Ca", orderNo, PARK_SCENE_ID_LENGTH, (byte)3);
            Bitmap img = CreateQRCodeImg(qrCode, 4);

            SaveQRCodeImg(img, BarCodeImgPath + @"/Booking", orderNo);
            img.Dispose();

            return orderNo;
        }

        public static string CreateUserQRCode(int userID)
        {
            return QRCodeUtil.CreateQRCode((ushort)3, "Ca", userID, USER_SCENE_ID_LENGTH, (byte)3);
        }

        /// <summary>
        /// 创建访客二维码图片
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="sceneStr"></param>
        /// <returns></returns>
        public static string CreateGuestQRCode(long autoId, string sceneStr)
        {
            // Encodes the caller's scene text as given and names the file by autoId under Guest;
            // SaveQRCodeImg creates that folder on demand.
            Bitmap img = CreateQRCodeImg(sceneStr, 4);

            SaveQRCodeImg(img, BarCodeImgPath + @"/Guest", autoId.ToString());
            img.Dispose();

            return autoId.ToString();
        }

        /// <summary>
        /// 创建来访二维码图片
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="sceneStr"></param>
        /// <returns></returns>
        public static string CreateVisitorQRCode(long autoId, string sceneStr)
        {
            // Same as the guest case, but written under Visitor.
            Bitmap img = CreateQRCodeImg(sceneStr, 4);

            SaveQRCodeImg(img, BarCodeImgPath + @"/Visitor", autoId.ToString());
            img.Dispose();

            return autoId.ToString();
        }


        public static string CreateMonthlyCardQRCode(string qRName, string qRCode)
        {
            //先判断文件是否已经存在,存在就不再重新创建二维码图片。
            string imgPath = BarCodeImgPath + @"/MCard/" + qRName + @".jpg";
            // An existing file is kept, so a name always serves the first image written for it
            // until the file is deleted.
            if (!File.Exists(imgPath))
            {
                Bitmap img = CreateQRCodeImg(qRCode, 4);
                SaveQRCodeImg(img, BarCodeImgPath + @"/MCard/", qRName);

                img.Dispose();
            }
            //同时返回路径
            imgPath = HttpHelper.FixUrl("/images/BarCode/MCard/") + qRName + @".jpg";

            //开始后台删除过期的动态码任务。
            StartDeleteExpiryQrcode();

            return imgPath;
        }

        public static string GetMonthlyCardQRCodePath(string qRName)
        {
            //先判断文件是否已经存在,存在就不再重新创建二维码图片。
            string imgPath = BarCodeImgPath + @"/MCard/" + qRName + @".jpg";
            if (!File.Exists(imgPath))
            {
                // An empty string, not null, signals a missing image; this method never creates
                // one.
                return "";
            }
            //同时返回路径
            imgPath = HttpHelper.FixUrl("/images/BarCode/MCard/") + qRName + @".jpg";
            return imgPath;
        }


        #region 泊位二维码
        /// <summary>
        /// The file is named by GeneralSceneCode's hex form, while the image encodes
        /// GeneralSceneStr's text; both are built from the same arguments. The file is saved
        /// directly under BarCode, and the hex name is returned, which GetQRCodeUrl turns back into
        /// a URL.
        /// </summary>
        public static string CreateQRCode(ushort type, string middle, int sceneID, int sceneLength, byte end)
        {
            //场景ID
            string qrCode = QRCodeUtil.GeneralSceneCode(type, middle, sceneID, sceneLength, end);
            //场景文本
            string sceneStr = QRCodeUtil.GeneralSceneStr(type, middle, sceneID, sceneLength, end);

            Bitmap img = CreateQRCodeImg(sceneStr, 4);
            SaveQRCodeImg(img, BarCodeImgPath, qrCode);
            img.Dispose();
            return qrCode;
        }

        #endregion

        #region 车位二维码
        public static string CreateBerthQRCode4Link(string link, int areaId, string berthName, int size)
        {
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.BerthQRCode).ToString("D"), areaId, berthName);

            // Uses the same name GetBerthQRCodeFilePath builds, so the file can later be found
            // from area and berth.
            return CreateQRCode4Link(link, BarCodeImgPath + @"/Berth", imgName, size);
        }
        #endregion

        #region 车位二维码
        public static string CreateAreaLocationQRCode4Link(string link, int areaId, string berthName, int size)
        {
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.AreaLocationQRCode).ToString("D"), areaId, berthName);

            // Uses the same name as GetAreaLocationQRCodeFilePath, under AreaLocation.
            return CreateQRCode4Link(link, BarCodeImgPath + @"/AreaLocation", imgName, size);
        }
        #endregion

        #region 进场二维码
        public static string CreateInQRCode4Link(string link, int areaId, string id, string name, int size)
        {
            string imgName = string.Format("{0}_{1}_{2}_{3}", ((int)QRCodeType.InQRCode).ToString("D"), areaId, id, name);

            // Base directory plus /images/BarCode/In, the folder GetInQRCodePath names;
            // SaveQRCodeImg creates it if absent.
            return CreateQRCode4Link(link, AppDomain.CurrentDomain.BaseDirectory + @"/images/BarCode/In", imgName, size);
        }
        #endregion

        #region 出场二维码
        public static string CreateOutQRCode4Link(string link, int areaId, string id, string name, int size)
        {
            string imgName = string.Format("{0}_{1}_{2}_{3}", ((int)QRCodeType.OutQRCode).ToString("D"), areaId, id, name);
            // Same pattern as the In case, writing into the Out folder.
            return CreateQRCode4Link(link, AppDomain.CurrentDomain.BaseDirectory + @"/images/BarCode/Out", imgName, size);
        }
        #endregion

        #region 寻车二维码
        public static string CreateFindCarQRCode4Link(string link, int areaId, string findCarFlagName, int size)
        {
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.FindCarQRCode).ToString("D"), areaId, findCarFlagName);
            return CreateQRCode4Link(link, BarCodeImgPath + @"/FindCar", imgName, size);
        }
        #endregion

        #region 路线规划二维码
        public static string CreateNavMapQRCode4Link(string link, int areaId, string mapName, int size)
        {
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.NavMap).ToString("D"), areaId, mapName);
            return CreateQRCode4Link(link, BarCodeImgPath + @"/NavMap", imgName, size);
        }
        #endregion

        #region 在线缴费二维码
        public static string CreateParkPayQRCode4Link(string link, int areaId, string areaName, int size)
        {
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.ParkPayQRCode).ToString("D"), areaId, areaName);
            return CreateQRCode4Link(link, BarCodeImgPath + @"/ParkPay", imgName, size);
        }
        #endregion

        #region 在线缴费二维码
        public static string CreateMonthlyCardPayQRCode4Link(string link, int areaId, string areaName, int size)
        {
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.MonthlyCardPayQRCode).ToString("D"), areaId, areaName);
            return CreateQRCode4Link(link, BarCodeImgPath + @"/MCardPay", imgName, size);
        }

        public static string CreateStoreCardPayQRCode4Link(string link, int areaId, string areaName, int size)
        {
            string imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.StoreCardPayQRCode).ToString("D"), areaId, areaName);
            return CreateQRCode4Link(link, BarCodeImgPath + @"/SCardPay", imgName, size);
        }
        #endregion

        #region Function
        /// <summary>
        /// Shared path for the *4Link methods: it encodes link at the given scale and overwrites
        /// imgPath/imgName.jpg. It returns imgName without the extension, ready for the matching
        /// Get*Url method.
        /// </summary>
        public static string CreateQRCode4Link(string link, string imgPath, string imgName, int size)
        {
            Bitmap img = CreateQRCodeImg(link, size);
            SaveQRCodeImg(img, imgPath, imgName);
            img.Dispose();
            return imgName;
        }

        /// <summary>
        /// Joins with "/" and uses the caller's folder string as given. Deleting first means an
        /// existing image is replaced. The output is always JPEG.
        /// </summary>
        private static void SaveQRCodeImg(Bitmap img, string imgPath, string imgName)
        {
            if (!Directory.Exists(imgPath))
            {
                Directory.CreateDirectory(imgPath);
            }
            imgName += ".jpg";
            string fullName = imgPath + @"/" + imgName;

            if (File.Exists(fullName))
            {
                File.Delete(fullName);
            }
            img.Save(fullName, System.Drawing.Imaging.ImageFormat.Jpeg);
        }

        /// <summary>
        /// Byte mode with UTF-8 keeps non-ASCII text intact. The version is fixed at 7, which is 45
        /// modules per side, with error correction level Q. size sets the pixels per module, so the
        /// usual 4 gives a symbol about 180 pixels wide.
        /// </summary>
        private static Bitmap CreateQRCodeImg(string codeNumber, int size)
        {
            QRCodeEncoder encoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            encoder.QRCodeScale = size;
            encoder.QRCodeVersion = 7;
            encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.Q;

            return encoder.Encode(codeNumber, System.Text.Encoding.UTF8);
        }
        #endregion
        #endregion

        #region 场景二维码

        /// <summary>
        /// Builds the scene text in order: type as at least two digits, then middle, then the area
        /// ID padded to four digits only when areaID &gt; -1, then the scene ID left-padded with
        /// zeros to sceneLength, then end as one character. Padding never truncates, so longer
        /// values make the string wider. For example, type 1, Ca, area 3, scene 42 and length 7
        /// give 01Ca00030000042 followed by the character end.
        /// </summary>
        private static string GeneralSceneStr(ushort type, string middle, int areaID, string sceneID, int sceneLength, byte end)
        {
            //设备类型
            string sceneStr = type.ToString().PadLeft(2, '0');

            //中间添加文本
            sceneStr += middle;

            //添加车场ID
            if (areaID > -1)
            {
                sceneStr += areaID.ToString().PadLeft(4, '0');
            }

            //添加主键ID
            sceneStr += sceneID.PadLeft(sceneLength, '0');
            
            //结束32位
            string result = string.Empty;
            // Each character is cut to its low byte and decoded as ASCII, so ASCII input passes
            // through unchanged and bytes above 127 come back as '?'.
            for (int i = 0; i < sceneStr.Length; i++)
            {
                result += Encoding.ASCII.GetString(new byte[] { (byte)sceneStr[i] });
            }

            // end is appended as the character with that code; with the value 3 that callers pass,
            // this is a control character, not the digit 3.
            result += Encoding.ASCII.GetString(new byte[] { end });


            return result;
        }

        /// <summary>
        /// 生成场景文本
        /// </summary>
        /// <param name="type">设备类型</param>
        /// <param name="middle">中间固定两个文本</param>
        /// <param name="areaID">车场ID. -1不添加</param>
        /// <param name="sceneID">场景ID</param>
        /// <param name="sceneLength">场景ID长度</param>
        /// <param name="end">结束32位</param>
        /// <returns>场景二维码</returns>
        private static string GeneralSceneStr(ushort type, string middle, int areaID, int sceneID, int sceneLength, byte end)
        {
            // Converts sceneID to decimal text and delegates to the string overload.
            return GeneralSceneStr(type, middle, areaID, sceneID.ToString(), sceneLength, end);
        }

        private static string GeneralSceneStr(ushort type, string middle, int sceneID, int sceneLength, byte end)
        {
            // -1 leaves out the area segment.
            return GeneralSceneStr(type, middle, -1, sceneID, sceneLength, end);
        }

        private static string GeneralSceneStr(ushort type, string middle, string sceneID, int sceneLength, byte end)
        {
            // -1 leaves out the area segment, so the text is type, middle, padded scene ID and
            // end.
            return GeneralSceneStr(type, middle, -1, sceneID, sceneLength, end);
        }

        /// <summary>
        /// 生成场景二维码
        /// </summary>
        /// <param name="type">设备类型</param>
        /// <param name="middle">中间固定两个文本</param>
        /// <param name="areaID">车场ID. -1不添加</param>
        /// <param name="sceneID">场景ID</param>
        /// <param name="sceneLength">场景ID长度</param>
        /// <param name="end">结束32位</param>
        /// <returns>场景二维码</returns>
        private static string GeneralSceneCode(ushort type, string middle, int areaID, int sceneID, int sceneLength, byte end)
        {
            // Builds the same text GeneralSceneStr produces for these arguments, so the hex name
            // and the encoded image content always correspond.
            string source = GeneralSceneStr(type, middle, areaID, sceneID, sceneLength, end);

            // Writes each ASCII byte as two uppercase hex digits and removes BitConverter's
            // dashes, so the result is twice as long as the source; for example, "01" becomes
            // "3031".
            string result = BitConverter.ToString(Encoding.ASCII.GetBytes(source)).Replace("-", "");

            return result;
        }

        /// <summary>
        /// 生成场景二维码
        /// </summary>
        /// <param name="type">设备类型</param>
        /// <param name="middle">中间固定两个文本</param>
        /// <param name="sceneID">场景ID</param>
        /// <param name="sceneLength">场景ID长度</param>
        /// <param name="end">结束32位</param>
        /// <returns>场景二维码</returns>
        private static string GeneralSceneCode(ushort type, string middle, int sceneID, int sceneLength, byte end)
        {
            // -1 leaves out the area segment; GetUserQRCodeUrl and CreateQRCode rely on this form.
            return GeneralSceneCode(type, middle, -1, sceneID, sceneLength, end);
        }

        #endregion



        #region 设备端二维码数据

        public static string GetQrData(string msg)
        {
            // Wraps msg in F characters, four before and a fixed run after; for example, AB gives
            // FFFFAB followed by that run. msg is inserted unchecked.
            return "FFFF" + msg + "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
        }

        #endregion





        /// <summary>
        /// Always re-arms the MCard scan, but starts a thread only if none is marked running. The
        /// flags are plain static fields that are not locked.
        /// </summary>
        public static void StartDeleteExpiryQrcode()
        {
            _checkExpiryDynamicQrcode = true;
            if (_deleteingExpiryQrcode)
            {
                return;
            }

            // Set before the thread starts, so the loop condition holds on the new thread's first
            // check.
            _deleteingExpiryQrcode = true;

            //创建线程 
            _threadDeleteExpiryDynamicQrcode = new Thread(DeleteExpiryQrcode);
            _threadDeleteExpiryDynamicQrcode.Name = "DeleteExpiryQrcode";
            _threadDeleteExpiryDynamicQrcode.Start();
        }

        /// <summary>
        /// Runs until _deleteingExpiryQrcode is false. With the MCard scan armed, a pass sleeps 5
        /// seconds after that scan and 5 more after the coupon scan, about 10 seconds in all.
        /// Otherwise a pass is the coupon scan and one 5 second sleep.
        /// </summary>
        private static void DeleteExpiryQrcode()
        {
            while (_deleteingExpiryQrcode)
            {
                if (_checkExpiryDynamicQrcode)
                {
                    DeleteExpiryDynamicQrcode();

                    //每5秒钟检查一次。
                    Thread.Sleep(5 * 1000);
                }

                DeleteExpiryCouponQrcode();

                //每5秒钟检查一次。
                Thread.Sleep(5 * 1000);
            }
        }

        private static void DeleteExpiryDynamicQrcode()
        {
            try
            {
                // Lists the MCard entries FileUtil.GetFullName returns for tmp_*. If none are
                // found, the MCard scan is disarmed until the next start call.
                string[] fileNames = FileUtil.GetFullName(BarCodeImgPath + @"/MCard/", "tmp_*");
                if (fileNames == null || fileNames.Length == 0)
                {
                    _checkExpiryDynamicQrcode = false;
                    return;
                }

                foreach (string filename_all in fileNames)
                {
                    // Checked per file, so a stop request ends the scan early.
                    if (!_deleteingExpiryQrcode)
                    {
                        return;
                    }
                    FileInfo qrcodeFileInfo = new FileInfo(filename_all);
                    // The last underscore segment, up to its first dot, is the lifetime in
                    // seconds.
                    string[] strs = qrcodeFileInfo.Name.Split('_');

                    //先判断最后的时间戳
                    try
                    {
                        DateTime expiry = qrcodeFileInfo.CreationTime;
                        if (strs.Length > 0)
                        {
                            string str = strs[strs.Length - 1].Split('.')[0];
                            // Expiry is creation time plus that lifetime plus 10 seconds, so
                            // tmp_x_60.jpg created at time T is deleted after T+70 seconds. A
                            // non-numeric segment makes int.Parse throw; the warning is logged and
                            // the file is kept.
                            expiry = qrcodeFileInfo.CreationTime.AddSeconds(int.Parse(str) + 10);
                        }
                        if (expiry < DateTime.Now)
                        {
                            //删除过期的二维码
                            qrcodeFileInfo.Delete();
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.GetRoot().Warn("无法删除过期的动态二维码。", e);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure while listing the folder ends this pass with one error log, and the
                // next pass tries again.
                Logger.GetRoot().Error("删除过期的动态二维码时出现错误。", e);
            }
        }

        private static void DeleteExpiryCouponQrcode()
        {
            // A ThreadAbortException from StopDeleteExpiryQrcode is caught without logging. The
            // runtime raises it again at the end of that catch, so the thread still ends.
            try
            {
                // Each subfolder of Coupon is one business ID, as CreateCouponQRCode lays them
                // out. Files placed directly in Coupon are not examined, and a missing Coupon
                // folder sends the whole pass to the error log.
                DirectoryInfo qrcodeDirectoryInfo = new DirectoryInfo(Path.Combine(BarCodeImgPath, "Coupon"));
                DirectoryInfo[] directoriesInfo = qrcodeDirectoryInfo.GetDirectories();
                foreach (DirectoryInfo child in directoriesInfo)
                {
                    FileInfo[] filesInfo = child.GetFiles();
                    foreach (FileInfo eachFile in filesInfo)
                    {
                        if (!_deleteingExpiryQrcode)
                        {
                            return;
                        }

                        // Age is measured by file creation time against CouponQrcodeExpiryTime
                        // hours. For example, with 24 hours, an image made 25 hours ago is deleted
                        // and one made 23 hours ago is kept.
                        if (eachFile.CreationTime.AddHours(CouponQrcodeExpiryTime) < DateTime.Now)
                        {
                            try
                            {
                                // A file that cannot be deleted is logged as a warning and
                                // skipped, and the remaining files are still checked.
                                eachFile.Delete();
                            }
                            catch (Exception e)
                            {
                                Logger.GetRoot().Warn(string.Format("无法删除过期的优惠券二维码[{0}]。", eachFile.FullName), e);
                            }
                        }
                    }

                    // Pauses 100 ms after each business folder, so a scan of n folders takes at
                    // least n × 100 ms.
                    Thread.Sleep(100);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("删除过期的优惠券二维码时出现错误。", e);
            }
        }

        /// <summary>
        /// Clearing both flags first lets the loops end at their next check, and Abort then
        /// interrupts a sleeping thread. Any exception from Abort, as on runtimes that do not
        /// support it, is ignored. The thread field is kept, and a later StartDeleteExpiryQrcode
        /// starts a new thread because the running flag is now false.
        /// </summary>
        public static void StopDeleteExpiryQrcode()
        {
            _deleteingExpiryQrcode = false;
            _checkExpiryDynamicQrcode = false;
            try
            {
                if (_threadDeleteExpiryDynamicQrcode != null)
                {
                    _threadDeleteExpiryDynamicQrcode.Abort();
                }
            }
            catch { }
        }
    }
}
