/*
 * Builds QR code images with the ThoughtWorks encoder, saves them as JPEG files under
 * images/BarCode in the application base directory, and maps each code back to a file path or URL.
 * Scene codes come from GeneralSceneStr: a two-digit type, a middle text, an optional four-digit
 * area ID, a left-padded ID and one end byte. GeneralSceneCode turns that text into hex for use as
 * a file name. Link codes instead encode a URL and are named type_area_name. Every Create method
 * goes through CreateQRCodeImg and SaveQRCodeImg, and each Get...FilePath or Url method must
 * rebuild the same name that its creator saves under.
 */
using System;
using System.Text;
using System.IO;
using ThoughtWorks.QRCode.Codec;
using System.Drawing;
using System.Drawing.Imaging;
using TordeNia.Common;
namespace TordeNia.Touch.Common
{
    /// <summary>
    /// All members are static, and the only shared state is the BarCodeImgPath field; there is no
    /// instance state.
    /// </summary>
    public class QRCodeUtil
    {
        /// <summary>
        /// 二维码图片路径
        /// </summary>
        public static string BarCodeImgPath = AppDomain.CurrentDomain.BaseDirectory + "/images/BarCode";
        /// <summary>
        /// 车场二维码场景ID长度，不足左补0
        /// </summary>
        public const int PARK_SCENE_ID_LENGTH = 7;

        /// <summary>
        /// 个人会员二维码场景ID长度，不足左补0
        /// </summary>
        public const int USER_SCENE_ID_LENGTH = 7;

        /// <summary>
        /// 预约停车二维码场景ID长度，不足左补0
        /// </summary>
        public const int PARKBOOKING_SCENE_ID_LENGTH = 7;

        /// <summary>
        /// 初始化二维码文件夹
        /// </summary>
        public static void InitQRCodeDir()
        {
            // Directory.CreateDirectory also builds parent folders and does nothing when the
            // folder already exists, so each Exists check here only skips a redundant call.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images");
            bool isExists = Directory.Exists(path);
            if (!isExists)
            {
                Directory.CreateDirectory(path);
            }
            //根目录
            var root = Path.Combine(path, "BarCode");
            isExists = Directory.Exists(root);
            if (!isExists)
            {
                Directory.CreateDirectory(root);
            }
            //车场二维码
            var park = Path.Combine(root, "Park");
            isExists = Directory.Exists(park);
            if (!isExists)
            {
                Directory.CreateDirectory(park);
            }
            //车位预约停车二维码
            var booking = Path.Combine(root, "Booking");
            isExists = Directory.Exists(booking);
            if (!isExists)
            {
                Directory.CreateDirectory(booking);
            }
            //寻车二维码
            var findCar = Path.Combine(root, "FindCar");
            isExists = Directory.Exists(findCar);
            if (!isExists)
            {
                Directory.CreateDirectory(findCar);
            }
            //导航地图二维码
            var navMap = Path.Combine(root, "NavMap");
            isExists = Directory.Exists(navMap);
            if (!isExists)
            {
                Directory.CreateDirectory(navMap);
            }
			//车牌缴费二维码
            var parkPay = Path.Combine(root, "ParkPay");
            // Only Park, Booking, FindCar, NavMap and ParkPay are created here. The Berth, In, Out
            // and Guest folders appear on first save, because SaveQRCodeImg creates its target
            // folder.
            isExists = Directory.Exists(parkPay);
            if (!isExists)
            {
                Directory.CreateDirectory(parkPay);
            }
        }
        /// <summary>
        /// 获取二维码类型名称
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public static string GetQRCodeTypeName(QRCodeType type)
        {
            // Only seven types have a display name. Undefined, ParkQRCode, UserQRCode,
            // ParkBookingQRCode, NavMap and UnifiedReceivablesQRCode fall to the default and yield
            // an empty string.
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
                default:
                    return "";
            }
        }
        /// <summary>
        /// 获取二维码Url
        /// </summary>
        /// <param name="codeNumber"></param>
        /// <returns></returns>
        public static string GetQRCodeUrl(string codeNumber)
        {
            // Relative path with no leading slash, so it serves both as a file path combined with
            // BaseDirectory in GetUserQRCodeUrl and as the URL passed to HttpHelper.FixUrl. It
            // points at the BarCode root, where CreateQRCode saves.
            return "images/BarCode/" + codeNumber + ".jpg";
        }
        /// <summary>
        /// 获取车场二维码图片路径
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public static string GetParkQRCodeUrl(int areaId)
        {
            // The file name is the bare area ID, the same name CreateParkQRCode saves under; area
            // 15 maps to Park/15.jpg.
            return HttpHelper.FixUrl("/images/BarCode/Park/" + areaId + ".jpg");
        }

        public static void FixParkQRCode(int areaId)
        {
            // Regenerates only when the image is absent; an existing file is left as it is.
            var imgPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"images/BarCode/Park/{areaId}.jpg");
            if (!File.Exists(imgPath))
            {
                CreateParkQRCode(areaId);
            }
        }
        /// <summary>
        /// 获取预约停车的二维码图片路径
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static string GetBookingQRCodeUrl(string orderNo)
        {
            // Named by the raw order number, matching the name CreateParkBookingQRCode saves
            // under.
            return HttpHelper.FixUrl("/images/BarCode/Booking/" + orderNo + ".jpg");
        }
        /// <summary>
        /// 获取预约停车的二维码目录路径
        /// </summary>
        /// <returns></returns>
        public static string GetBookingQRCodeUrlPath()
        {
            return HttpHelper.FixUrl("/images/BarCode/Booking");
        }
        /// <summary>
        /// 获取来宾停车的二维码目录路径
        /// </summary>
        /// <returns></returns>
        public static string GetGuestQRCodeUrlPath()
        {
            // Folder where CreateGuestQRCode saves images named by autoId.
            return HttpHelper.FixUrl("/images/BarCode/Guest");
        }
        /// <summary>
        /// 获取用户会员二维码图片路径
        /// </summary>
        /// <param name="userID"></param>
        /// <returns>如果图片不存在则创建图片</returns>
        public static string GetUserQRCodeUrl(int userID)
        {
            // For userID 42 the scene text is "03Ca0000042" followed by the end byte 3. Its hex
            // file name is 303343613030303030343203, so the image is
            // images/BarCode/303343613030303030343203.jpg.
            var codeFormat = GeneralSceneCode((ushort)QRCodeType.UserQRCode, "Ca", userID, QRCodeUtil.USER_SCENE_ID_LENGTH, 3);
            var codeUrl = QRCodeUtil.GetQRCodeUrl(codeFormat);
            var imgPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, codeUrl);
            // CreateUserQRCode uses the same type, middle text, length and end byte, so it writes
            // exactly the file checked here.
            if (!File.Exists(imgPath))
            {
                CreateUserQRCode(userID);
            }
            return HttpHelper.FixUrl(codeUrl);
        }
        /// <summary>
        /// 获取车位二维码图片路径
        /// </summary>
        /// <returns></returns>
        public static string GetBerthQRCodeUrl(string imgName)
        {
            return HttpHelper.FixUrl("/images/BarCode/Berth/" + imgName + ".jpg");
        }

        /// <summary>
        /// 获取车位二维码图片目录路径
        /// </summary>
        /// <returns></returns>
        public static string GetBerthQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/BarCode/Berth");
        }
        /// <summary>
        /// 获取车位二维码图片全路径
        /// </summary>
        /// <returns></returns>
        public static string GetBerthQRCodeFilePath(int areaId, string berthName)
        {
            // ToString("D") writes the enum's number, so area 12 and berth A01 give 6_12_A01.jpg.
            // CreateBerthQRCode4Link builds the identical name.
            var fileName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.BerthQRCode).ToString("D"), areaId, berthName);
            return Path.Combine(GetBerthQRCodePath(), fileName + ".jpg");
        }
        /// <summary>
        /// 获取停车入场二维码路径
        /// </summary>
        /// <param name="imgName"></param>
        /// <returns></returns>
        public static string GetInQRCodeUrl(string imgName)
        {
            return HttpHelper.FixUrl("/images/BarCode/In/" + imgName + ".jpg");
        }

        /// <summary>
        /// 获取停车入场二维码图片目录路径
        /// </summary>
        /// <returns></returns>
        public static string GetInQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/BarCode/In");
        }
        /// <summary>
        /// 获取停车入场二维码图片全路径
        /// </summary>
        /// <returns></returns>
        public static string GetInQRCodeFilePath(int areaId, string id, string name)
        {
            // In codes use prefix 5 and two name parts, for example 5_12_7_GateA.jpg, matching the
            // name from CreateInQRCode4Link.
            var fileName = $"{((int)QRCodeType.InQRCode).ToString("D")}_{areaId}_{id}_{name}";
            return Path.Combine(GetInQRCodePath(), fileName + ".jpg");
        }
        /// <summary>
        /// 获取停车出场二维码图片路径
        /// </summary>
        /// <param name="imgName"></param>
        /// <returns></returns>
        public static string GetOutQRCodeUrl(string imgName)
        {
            return HttpHelper.FixUrl("/images/BarCode/Out/" + imgName + ".jpg");
        }
        /// <summary>
        /// 获取停车出场二维码图片目录路径
        /// </summary>
        /// <returns></returns>
        public static string GetOutQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/BarCode/Out");
        }
        /// <summary>
        /// 获取停车出场二维码图片全路径
        /// </summary>
        /// <returns></returns>
        public static string GetOutQRCodeFilePath(int areaId, string id, string name)
        {
            // Same layout with prefix 8, matching the name from CreateOutQRCode4Link.
            var fileName = $"{((int)QRCodeType.OutQRCode).ToString("D")}_{areaId}_{id}_{name}";
            return Path.Combine(GetOutQRCodePath(), fileName + ".jpg");
        }

        /// <summary>
        /// 获取寻车二维码图片路径
        /// </summary>
        /// <param name="imgName"></param>
        /// <returns></returns>
        public static string GetFindCarQRCodeUrl(string imgName)
        {
            return HttpHelper.FixUrl("/images/BarCode/FindCar/" + imgName + ".jpg");
        }

        /// <summary>
        /// 获取寻车二维码图片目录路径
        /// </summary>
        /// <returns></returns>
        public static string GetFindCarQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/BarCode/FindCar");
        }
        /// <summary>
        /// 获取寻车二维码图片全路径
        /// </summary>
        /// <returns></returns>
        public static string GetFindCarQRCodeFilePath(int areaId, string findCarFlagName)
        {
            // Prefix 10, so area 3 and flag B2 give 10_3_B2.jpg, which is how
            // CreateFindCarQRCode4Link names the file.
            var fileName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.FindCarQRCode).ToString("D"), areaId, findCarFlagName);
            return Path.Combine(GetFindCarQRCodePath(), fileName + ".jpg");
        }
        /// <summary>
        /// 获取导航地图二维码图片路径
        /// </summary>
        /// <param name="imgName"></param>
        /// <returns></returns>
        public static string GetNavMapQRCodeUrl(string imgName)
        {
            return HttpHelper.FixUrl("/images/BarCode/NavMap/" + imgName + ".jpg");
        }

        /// <summary>
        /// 获取导航地图二维码图片目录路径
        /// </summary>
        /// <returns></returns>
        public static string GetNavMapQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/BarCode/NavMap");
        }
        /// <summary>
        /// 获取导航地图二维码图片全路径
        /// </summary>
        /// <returns></returns>
        public static string GetNavMapQRCodeFilePath(int areaId, string mapName)
        {
            // Prefix 11, matching the name from CreateNavMapQRCode4Link.
            var fileName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.NavMap).ToString("D"), areaId, mapName);
            return Path.Combine(GetNavMapQRCodePath(), fileName + ".jpg");
        }
		/// <summary>
        /// 获取车牌缴费二维码图片路径
        /// </summary>
        /// <param name="imgName"></param>
        /// <returns></returns>
        public static string GetParkPayQRCodeUrl(string imgName)
        {
            return HttpHelper.FixUrl("/images/BarCode/ParkPay/" + imgName + ".jpg");
        }

        /// <summary>
        /// 获取车牌缴费二维码图片目录路径
        /// </summary>
        /// <returns></returns>
        public static string GetParkPayQRCodePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/BarCode/ParkPay");
        }
        /// <summary>
        /// 获取车牌缴费二维码图片全路径
        /// </summary>
        /// <returns></returns>
        public static string GetParkPayQRCodeFilePath(int areaId, string mapName)
        {
            // Prefix 7; the third part must equal the areaName passed to CreateParkPayQRCode4Link
            // for this path to find that image.
            var fileName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.ParkPayQRCode).ToString("D"), areaId, mapName);
            return Path.Combine(GetParkPayQRCodePath(), fileName + ".jpg");
        }
        /// <summary>
        /// 创建路内停车二维码图片并保存
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        public static string CreateParkQRCode(int areaId)
        {
            // Resolves to the string-ID overload with no area part, so area 15 becomes
            // "01Ca0000015" plus end byte 3. That text is the QR content, while the file is named
            // only by the area ID, unlike CreateQRCode, which names files by hex.
            var codeNumber = GeneralSceneStr((ushort)QRCodeType.ParkQRCode, "Ca", areaId.ToString(), QRCodeUtil.PARK_SCENE_ID_LENGTH, 3);
            var bitmap = CreateQRCodeImg(codeNumber, 4);
            SaveQRCodeImg(bitmap, BarCodeImgPath + "/Park", areaId.ToString());
            return areaId.ToString();
        }
        /// <summary>
        /// 创建预约停车二维码图片并保存
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static string CreateParkBookingQRCode(string orderNo)
        {
            // Order number "123" gives "04Ca0000123" plus the end byte. Order numbers longer than
            // seven characters are kept whole.
            var codeNumber = GeneralSceneStr((ushort)QRCodeType.ParkBookingQRCode, "Ca", orderNo, QRCodeUtil.PARKBOOKING_SCENE_ID_LENGTH, 3);
            var bitmap = CreateQRCodeImg(codeNumber, 4);
            SaveQRCodeImg(bitmap, BarCodeImgPath + "/Booking", orderNo);
            return orderNo;
        }

        /// <summary>
        /// 创建用户会员二维码图片并保存
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static string CreateUserQRCode(int userID)
        {
            // Delegates to CreateQRCode, which names the file by hex code. GetUserQRCodeUrl relies
            // on these exact arguments to find the file.
            return CreateQRCode((ushort)QRCodeType.UserQRCode, "Ca", userID, QRCodeUtil.USER_SCENE_ID_LENGTH, 3);
        }

        //创建临时二维码
        public static string CreateGuestQRCode(long autoId, string sceneStr)
        {
            // sceneStr is encoded as given, with no type prefix, padding or end byte.
            Bitmap bitmap = CreateQRCodeImg(sceneStr, 4);
            SaveQRCodeImg(bitmap, BarCodeImgPath + "/Guest", autoId.ToString());
            return autoId.ToString();
        }

        /// <summary>
        /// 创建二维码图片并保存
        /// </summary>
        /// <param name="type">二维码类型</param>
        /// <param name="middle"></param>
        /// <param name="sceneID"></param>
        /// <param name="sceneLength"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static string CreateQRCode(ushort type, string middle, int sceneID, int sceneLength, byte end)
        {
            // Both calls rebuild the same scene text: the hex form becomes the file name and the
            // plain text becomes the QR content.
            var codeFormat = GeneralSceneCode(type, middle, sceneID, sceneLength, end);
            var codeNumber = GeneralSceneStr(type, middle, sceneID, sceneLength, end);
            var bitmap = CreateQRCodeImg(codeNumber, 4);
            // Saved at the BarCode root, the folder GetQRCodeUrl points to.
            SaveQRCodeImg(bitmap, BarCodeImgPath, codeFormat);
            return codeFormat;
        }

        /// <summary>
        /// 创建车位二维码图片并保存
        /// </summary>
        /// <param name="link">url链接</param>
        /// <param name="areaId">车场ID</param>
        /// <param name="berthName">车位名称</param>
        /// <returns></returns>
        public static string CreateBerthQRCode4Link(string link, int areaId, string berthName)
        {
            // Must stay in step with GetBerthQRCodeFilePath, which rebuilds this name to locate
            // the file.
            var imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.BerthQRCode).ToString("D"), areaId, berthName);

            return CreateQRCode4Link(link, BarCodeImgPath + "/Berth", imgName);
        }

        /// <summary>
        /// 创建停车入场二维码图片并保存
        /// </summary>
        /// <param name="link">url链接</param>
        /// <param name="areaId">车场ID</param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string CreateInQRCode4Link(string link, int areaId, string id, string name)
        {
            var imgName = $"{((int)QRCodeType.InQRCode).ToString("D")}_{areaId}_{id}_{name}";

            // The folder is built from BaseDirectory rather than BarCodeImgPath; it names the same
            // place as GetInQRCodePath while BarCodeImgPath keeps its initial value.
            return CreateQRCode4Link(link, AppDomain.CurrentDomain.BaseDirectory + "/images/BarCode/In", imgName);
        }
        /// <summary>
        /// 创建停车出场二维码图片并保存
        /// </summary>
        /// <param name="link">url链接</param>
        /// <param name="areaId">车场ID</param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string CreateOutQRCode4Link(string link, int areaId, string id, string name)
        {
            var imgName = $"{((int)QRCodeType.OutQRCode).ToString("D")}_{areaId}_{id}_{name}";
            // Like the In creator: the folder comes from BaseDirectory, with prefix 8 in the name.
            return CreateQRCode4Link(link, AppDomain.CurrentDomain.BaseDirectory + "/images/BarCode/Out", imgName);
        }
        /// <summary>
        /// 创建寻车二维码图片并保存
        /// </summary>
        /// <param name="link">url链接</param>
        /// <param name="areaId">车场ID</param>
        /// <param name="findCarFlagName">寻车标识</param>
        /// <returns></returns>
        public static string CreateFindCarQRCode4Link(string link, int areaId, string findCarFlagName)
        {
            var imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.FindCarQRCode).ToString("D"), areaId, findCarFlagName);

            return CreateQRCode4Link(link, BarCodeImgPath + "/FindCar", imgName);
        }

        /// <summary>
        /// 创建导航地图二维码图片并保存
        /// </summary>
        /// <param name="link">url链接</param>
        /// <param name="areaId">车场ID</param>
        /// <param name="mapName">地图标识</param>
        /// <returns></returns>
        public static string CreateNavMapQRCode4Link(string link, int areaId, string mapName)
        {
            var imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.NavMap).ToString("D"), areaId, mapName);

            return CreateQRCode4Link(link, BarCodeImgPath + "/NavMap", imgName);
        }
		/// <summary>
        /// 创建车牌缴费二维码图片并保存
        /// </summary>
        /// <param name="link">url链接</param>
        /// <param name="areaId">车场ID</param>
        /// <param name="areaName">车场名称</param>
        /// <returns></returns>
        public static string CreateParkPayQRCode4Link(string link, int areaId, string areaName)
        {
            var imgName = string.Format("{0}_{1}_{2}", ((int)QRCodeType.ParkPayQRCode).ToString("D"), areaId, areaName);

            return CreateQRCode4Link(link, BarCodeImgPath + "/ParkPay", imgName);
        }

        /// <summary>
        /// Shared by all link creators. The link text itself is encoded, and the returned name
        /// lacks the .jpg that SaveQRCodeImg appends.
        /// </summary>
        public static string CreateQRCode4Link(string link, string imgPath, string imgName)
        {
            var bitmap = CreateQRCodeImg(link, 4);
            SaveQRCodeImg(bitmap, imgPath, imgName);
            return imgName;
        }

        private static void SaveQRCodeImg(Bitmap img, string imgPath, string imgName)
        {
            // Creates the target folder on demand, so folders that InitQRCodeDir does not make
            // still work.
            if (!Directory.Exists(imgPath))
            {
                Directory.CreateDirectory(imgPath);
            }
            imgName += ".jpg";
            // Folder and name are joined with a forward slash as text. imgName is used unchanged,
            // so a character that is invalid in a file name makes the save fail.
            img.Save(imgPath + "/" + imgName, ImageFormat.Jpeg);
        }
        /// <summary>
        /// 创建二维码图片（通用）
        /// </summary>
        /// <param name="codeNumber">对应的链接，网址或字符串</param>
        /// <param name="size">大小</param>
        /// <returns></returns>
        public static Bitmap CreateQRCodeImg(string codeNumber, int size)
        {
            QRCodeEncoder p_encoder = new QRCodeEncoder();

            // Byte mode together with UTF-8 encoding lets any text be encoded, including URLs and
            // non-Latin characters.
            p_encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            // Scale is pixels per module; version 7 is 45×45 modules, so size 4 gives a 180-pixel
            // symbol before any margin the encoder adds.
            p_encoder.QRCodeScale = size;
            // A fixed version keeps every image the same size but caps content at version 7's
            // level-M capacity of 122 bytes in byte mode, counted after UTF-8 encoding.
            p_encoder.QRCodeVersion = 7;
            p_encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;

            Bitmap bitmap = p_encoder.Encode(codeNumber, Encoding.UTF8);

            return bitmap;
        }

        /// <summary>
        /// Core scene builder: two-digit type, middle text, optional four-digit area, padded ID,
        /// then the end byte as one character. Type 4, middle Ca, area 12, ID "35", length 7 and
        /// end 3 give "04Ca00120000035" followed by the character with code 3.
        /// </summary>
        private static string GeneralSceneStr(ushort type, string middle, int areaID, string sceneID, int sceneLength, byte end)
        {
            //类型，2位数字，不足左补0
            string codeNumber = type.ToString().PadLeft(2, '0');
            //中缀
            codeNumber += middle;
            //区域ID，4位数字，不足左补0；小于0则没有该部分
            if (areaID > -1)
            {
                // Area 0 is kept as "0000"; only negative values drop this part. Areas above 9999
                // are not cut, so the code grows longer.
                codeNumber += areaID.ToString().PadLeft(4, '0');
            }
            //自定义编号ID，不足左补0
            codeNumber += sceneID.PadLeft(sceneLength, '0');
            // Rebuilds the text one character at a time by casting each character to a byte and
            // reading it back as ASCII, so only ASCII characters pass through unchanged.
            string scene_Str = string.Empty;
            for (int i = 0; i < codeNumber.Length; i++)
            {
                scene_Str += Encoding.ASCII.GetString(new byte[1] { (byte)codeNumber[i] });
            } 
            // end is appended as the character with that code, not as digits; every caller here
            // passes 3.
            scene_Str += Encoding.ASCII.GetString(new byte[1] { end });
            return scene_Str;
        }

        private static string GeneralSceneStr(ushort type, string middle, int areaID, int sceneID, int sceneLength, byte end)
        {
            // Integer IDs are padded as their decimal text, so 42 with length 7 becomes 0000042.
            return GeneralSceneStr(type, middle, areaID, sceneID.ToString(), sceneLength, end);
        }
        /// <summary>
        ///  用于生成会员卡/个人会员二维码，无区域ID
        /// </summary>
        /// <param name="type"></param>
        /// <param name="middle"></param>
        /// <param name="sceneID"></param>
        /// <param name="sceneLength"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private static string GeneralSceneStr(ushort type, string middle, int sceneID, int sceneLength, byte end)
        {
            // Passes -1 as the area so that no area part is written.
            return GeneralSceneStr(type, middle, -1, sceneID, sceneLength, end);
        }
        private static string GeneralSceneStr(ushort type, string middle, string sceneID, int sceneLength, byte end)
        {
            // String-ID variant, also without an area part; park and booking codes use it.
            return GeneralSceneStr(type, middle, -1, sceneID, sceneLength, end);
        }

        private static string GeneralSceneCode(ushort type, string middle, int areaID, int sceneID, int sceneLength, byte end)
        {
            var txtCode = GeneralSceneStr(type, middle, areaID, sceneID, sceneLength, end);
            // Each character becomes two uppercase hex digits once the dashes are removed, so the
            // name is twice the scene text's length; "03Ca" becomes 30334361.
            var hexCode = BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(txtCode)).Replace("-", "");
            return hexCode;
        }
        /// <summary>
        ///  用于生成会员卡/个人会员二维码，无区域ID
        /// </summary>
        /// <param name="type"></param>
        /// <param name="middle"></param>
        /// <param name="sceneID"></param>
        /// <param name="sceneLength"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private static string GeneralSceneCode(ushort type, string middle, int sceneID, int sceneLength, byte end)
        {
            // Used for user codes, so their hex file names carry no area part.
            return GeneralSceneCode(type, middle, -1, sceneID, sceneLength, end);
        }
    }
}
