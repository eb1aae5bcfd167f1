/*
 * Turns raw reader data and QR code strings into card IDs, builds QR payloads for cards and guest
 * orders, frames and parses YCT messages, and validates cards, dynamic QR codes and guest
 * approvals, while passing most card storage calls straight to an IPub_CardInfo data-access
 * object. The static QR helpers share QRCardIDLength, which picks the guest encoding (DES for 16,
 * short hex for 8) and sets how many trailing characters SortTheQRCode reorders. Validation starts
 * in ValidateCard, which falls back to ValidateQrcode, which either resolves a dynamic code
 * through CheckDynamicQRCode or decodes a guest order number and checks it in ValidateGuest. The
 * card ID passed by ref may come back rewritten.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Configuration;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Function;

using MELTERIA.Interface;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Unity;
using MELTERIA.Unity.Common;
using TordeNia.CardSystem.Server;

namespace MELTERIA.BLL
{
    /// <summary>
    /// Pub_CardInfo
    /// </summary>
    public class Pub_CardInfo
    {
        /// <summary>
        /// Each Pub_CardInfo gets its own data-access object from the DataAccess factory, and the
        /// card storage methods below forward to it unchanged.
        /// </summary>
        private readonly IPub_CardInfo dal = DataAccess.CreatePub_CardInfo();
        public Pub_CardInfo() { }

        #region 与二维码处理相关的方法
        /// <summary>
        /// Key passed to Encrypt_DES16 when guest order numbers are encoded in 16-character mode;
        /// it is public, static and writable, so any assignment changes every later encoding.
        /// </summary>
        public static string DES_KEY = "YOUR_DES_KEY_HEX";
        /// <summary>
        /// Marks a guest code in 8-character mode: Get8QrData4GuestOrderNo puts it before the hex
        /// order number, and ConvertCardIDToGuestOrderNo looks for it after eight leading zeros.
        /// </summary>
        public static string GuestQRCodePrefix = "1F";
        /// <summary>
        /// Zero means not yet read; QRCardIDLength fills it on first access and returns the cached
        /// value after that.
        /// </summary>
        private static int _qrCardIDLength = 0;
        /// <summary>
        /// 动态二维码中卡号的长度
        /// </summary>
        public static int QRCardIDLength
        {
            get
            {
                if (_qrCardIDLength != 0)
                    return _qrCardIDLength;
                // Defaults to 16 when the setting is absent or empty.
                _qrCardIDLength = 16;
                string qrCardIDLength = ConfigurationManager.AppSettings["qrCardIDLength"];
                if (!string.IsNullOrEmpty(qrCardIDLength))
                {
                    // A failed TryParse writes 0 into the field, and the range check below turns
                    // that into 16; so "12" and "abc" both give 16, and only "8" or "16" are kept.
                    int.TryParse(qrCardIDLength, out _qrCardIDLength);
                    if (_qrCardIDLength != 16 && _qrCardIDLength != 8)
                        _qrCardIDLength = 16;
                }
                return _qrCardIDLength;
            }
        }

        /// <summary>
        /// Returns a new object on every call rather than a shared one, so each caller gets its own
        /// data-access object.
        /// </summary>
        public static Pub_CardInfo Instance()
        {
            return new Pub_CardInfo();
        }
        /// <summary>
        /// 获取完整的二维码字符串
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="isAccessCardReverse"></param>
        /// <param name="keepCardIDInQRCode"></param>
        /// <returns></returns>
        public static string GetQrData(string cardID, bool isAccessCardReverse, bool keepCardIDInQRCode = false)
        {
            // When keepCardIDInQRCode is set, reversal is skipped and the card ID is embedded
            // exactly as given.
            if (isAccessCardReverse && !keepCardIDInQRCode)
            {
                cardID = SortTheQRCode(cardID);
            }
            // GetCardIDByQrData reads the ID back as 16 characters starting at index 4, so the
            // payload only round-trips when the prefix is four characters and the card ID is 16.
            string qrData = Pub_DynamicQRCode.QRCodePrefix4 + cardID + "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
            return qrData;
        }
        /// <summary>
        /// 从二维码字符串中获取卡号
        /// </summary>
        /// <param name="qrData"></param>
        /// <param name="isAccessCardReverse"></param>
        /// <returns></returns>
        public static string GetCardIDByQrData(string qrData, bool isAccessCardReverse)
        {
            // An 8-character input is treated as a bare card ID and returned unchanged, with no
            // reversal.
            if (qrData.Length == 8)
                return qrData;
            // Any other input must be at least 20 characters long (prefix plus a 16-character ID)
            // and begin with the prefix; otherwise a plain Exception is thrown.
            if (qrData.Length < 20 || qrData.Substring(0, 4) != Pub_DynamicQRCode.QRCodePrefix4)
            {
                throw new Exception("无效的二维码。");
            }

            string cardID = qrData.Substring(4, 16);
            if (isAccessCardReverse)
            {
                // Applying SortTheQRCode twice gives back the input, so this restores the ID that
                // GetQrData reversed.
                cardID = SortTheQRCode(cardID);
            }
            return cardID;
        }

        /// <summary>
        /// Reverses the order of the two-character pairs in the last QRCardIDLength characters and
        /// keeps the leading part as it is; with length 8, "0000000012345678" becomes
        /// "0000000078563412". Input shorter than QRCardIDLength makes Substring throw
        /// ArgumentOutOfRangeException. Because the length is always 8 or 16, the tail is even and
        /// non-empty whenever the input is long enough.
        /// </summary>
        public static string SortTheQRCode(string orgStr)
        {
            string orgStrFirst = orgStr.Substring(0, orgStr.Length - QRCardIDLength);
            string orgStrEnd = orgStr.Substring(orgStr.Length - QRCardIDLength, QRCardIDLength);

            string sb = string.Empty;
            if (!string.IsNullOrEmpty(orgStrEnd) && (orgStrEnd.Length % 2 == 0))
            {
                int iLength = orgStrEnd.Length / 2;
                string[] cResult = new string[iLength];

                sb = string.Empty;
                for (int i = 0; i < iLength; i++)
                {
                    // Prepending each pair builds the reversed order in one pass: 12, then 3412,
                    // then 563412, then 78563412.
                    sb = orgStrEnd.Substring(i * 2, 2) + sb;
                }
            }
            return orgStrFirst + sb;
        }
        /// <summary>
        /// 通过访客条码号编写动态二维码
        /// </summary>
        /// <param name="guestOrderNo"></param>
        /// <returns></returns>
        public static string GetQrData4GuestOrderNo(string guestOrderNo, bool isAccessCardReverse)
        {
            string des = string.Empty;
            // The configured length picks the encoding: 16 uses DES over the order number, and 8
            // uses the short hex form.
            if (QRCardIDLength == 16)
            {
                des = DESEncryptGuestOrderNo(guestOrderNo, isAccessCardReverse);
            }
            else
            {
                des = Get8QrData4GuestOrderNo(guestOrderNo, isAccessCardReverse);
            }
            return des;
        }
        
        public static string DESEncryptGuestOrderNo(string guestOrderNo,bool isAccessCardReverse)
        {
            // Convert.ToInt64 throws for a non-numeric or out-of-range order number; the eight
            // bytes from BitConverter follow the machine's byte order before being turned into
            // hex.
            string buffer = StringHelper.BufferToHexString(BitConverter.GetBytes(Convert.ToInt64(guestOrderNo)));
            
            // ConvertCardIDToGuestOrderNo reads this form back through Decrypt_DES16 in its
            // non-8-character branch.
            buffer = TordeNia.CardSystem.Function.DESEncrypt.Encrypt_DES16(buffer, DES_KEY);
            
            buffer = GetQrData(buffer, isAccessCardReverse);

            return buffer;
        }

        /// <summary>
        /// 通过访客条码号编写动态二维码
        /// </summary>
        /// <param name="guestOrderNo"></param>
        /// <returns></returns>
        public static string Get8QrData4GuestOrderNo(string guestOrderNo, bool isAccessCardReverse)
        {
            // The first four characters are dropped and the rest must parse as a number. For
            // example, "123400001234" gives "00001234", then 1234, then "0004D2", then "1F0004D2",
            // and finally "000000001F0004D2".
            string result = guestOrderNo.Substring(4, guestOrderNo.Length - 4);
            // X6 gives at least six upper-case hex digits; larger values give more, and the
            // PadLeft below never truncates.
            result = Convert.ToInt64(result).ToString("X6");

            result = GuestQRCodePrefix + result;

            result = result.PadLeft(16, '0');

            result = GetQrData(result, isAccessCardReverse);

            return result;
        }
        /// <summary>
        /// 将8位动态二维码卡号转换为16位访客条码号
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public static string ConvertCardIDToGuestOrderNo(string cardID)
        {
            string qrCode = string.Empty;
            // This branch decodes codes made by Get8QrData4GuestOrderNo, and it is also used for
            // every ID whenever the configured length is 8.
            if (QRCardIDLength == 8 || cardID.StartsWith("000000001F"))
            {
                // Index 10 skips the eight zeros and "1F", and the rest is parsed as hex into an
                // Int32. So "000000001F0004D2" gives 1234, which becomes the current year followed
                // by "00001234"; the four characters dropped when encoding are rebuilt from the
                // year.
                qrCode = cardID.Substring(10);
                qrCode = string.Format("{0}{1}", DateTime.Now.Year, Convert.ToInt32(qrCode, 16).ToString().PadLeft(8, '0'));
            }
            else
            {
                // Otherwise the ID is decrypted with Decrypt_DES16 and its first eight bytes are
                // read as a 64-bit integer, which is the packing DESEncryptGuestOrderNo uses
                // before encryption.
                qrCode = BitConverter.ToInt64(StringHelper.HexStringToBuffer(TordeNia.CardSystem.Function.DESEncrypt.Decrypt_DES16(cardID, "")), 0).ToString();
            }
            return qrCode;
        }
        #endregion

        #region  与远泽通验证服务相关的方法
        /// <summary>
        /// 远泽通通信CRC校验
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        private Byte GetYCTCRC(Byte[] bytes)
        {
            int length = bytes.Length;
            Byte bit = 0;
            Byte crc = 0;
            int byteIndex = 0;
            // Bytes are processed in order, eight steps per byte from the lowest bit up. Each step
            // shifts crc right and XORs 0x8C if the bit shifted out was 1, then XORs 0x8C again if
            // the current data bit is set. An empty array returns 0.
            while (length > 0)

            {
                // bit is a Byte, so shifting 0x80 left wraps to 0 and ends the loop after exactly
                // eight passes.
                for (bit = 1; bit != 0; bit <<= 1)
                {

                    if (((crc & 0x01) != 0))
                    {
                        crc >>= 1;
                        crc ^= 0x8C;


                    }
                    else
                    {
                        crc >>= 1;
                    }

                    if ((bytes[byteIndex] & bit) != 0)
                    {
                        crc ^= 0x8C;
                    }
                }
                byteIndex++;
                length--;
            }

            return crc;
        }

        /// <summary>
        /// 生成远泽通通信发送数据的最后四位CRC校验
        /// </summary>
        /// <returns></returns>
        public string GetYCTSendData()
        {
            // With the 14-digit timestamp and the trailing direction byte, the body is 26 hex
            // characters (13 bytes), and the checksum covers only these.
            string strDataHead = "000C" + "01" + "0023";
            string dataSource = strDataHead + DateTime.Now.ToString("yyyyMMddHHmmss") + "00";//方向：0表示input，1： ouput，2： security
            byte[] _bytehead = TordeNia.CardSystem.Server.Packages.ByteHelper.HexStringToBytes(dataSource);
            byte _byteCCITT_CRC16 = GetYCTCRC(_bytehead);
            string byteCCITT_CRC16 = TordeNia.CardSystem.Server.Packages.ByteHelper.BytesToHexString(new Byte[] { _byteCCITT_CRC16 });
            // "AA" is added after the checksum is computed, so it is not covered by it; the frame
            // is 30 hex characters: "AA", the body, then one checksum byte.
            string strResult = "AA" + dataSource + byteCCITT_CRC16;
            return strResult;
        }

        /// <summary>
        /// 根据远泽通返回数据得到卡号
        /// </summary>
        /// <param name="indata"></param>
        /// <returns></returns>
        public string GetYCTCardID(string indata)
        {
            string id = "";
            // A response shorter than 32 characters yields an empty ID.
            if (indata.Length < 32)
            {
            }
            else
            {
                // The 16-character field at index 16 holds the ID, and the two characters at index
                // 14 choose which half to use. For example, with "01" the field "0000000012ABCDEF"
                // gives "12ABCDEF"; any type other than "01" or "02" yields an empty ID.
                id = indata.Substring(16, 16);
                string strCardSettype = indata.Substring(14, 2);//卡种
                switch (strCardSettype)
                {
                    case "01"://月租卡
                        id = id.Substring(8, 8);
                        break;
                    case "02"://IC卡
                        id = id.Substring(0, 8);
                        break;
                    default:
                        id = "";
                        break;
                }
            }

            if (!string.IsNullOrWhiteSpace(id))
            {
                //自增长证书的长度位数
                SysInfoSetBySysType IDCardSet = Sys_InfoSet.Instance().GetModelByCache();
                // Non-empty IDs go to ZeroCardID with IDCardLen from the cached system settings;
                // the ToUpper below applies to empty and non-empty results alike.
                id = StringHelper.ZeroCardID(id, Convert.ToInt32(IDCardSet.IDCardLen));
            }
            return id.ToUpper();
        }
        #endregion
        /// <summary>
        /// Chooses a decoder from the first two characters, lower-cased so that "F5" and "f5" both
        /// match; input shorter than two characters throws. Any other prefix, or a decoder that
        /// yields only whitespace, returns an empty string.
        /// </summary>
        public string GetCardID(string indata, string HostName, int Port, ref int CardMaterial)
        {
            string ResultID = indata;
            string iptype = "";
            string prefix = indata.Substring(0, 2).ToLower();
            switch (prefix)
            {
                case "02"://台湾感应式卡
                    SysInfoSetBySysType IDCardSet = Sys_InfoSet.Instance().GetModelByCache();
                    // The reader row is matched by host name and by a Channel equal to Port as
                    // text. SingleOrDefault throws if more than one row matches; if none matches,
                    // iptype stays empty, "" is returned and CardMaterial is left untouched.
                    MELTERIA.Entity.VW_Pub_PCSet vpc = VW_Pub_PCSet.Instance().GetListByHostName(HostName).SingleOrDefault(a => a.Channel == Port.ToString());
                    if (vpc != null && vpc.AutoID > 0)
                    {
                        iptype = GCardID(ResultID, Convert.ToInt32(IDCardSet.IDCardLen), vpc.ReaderType);
                        // CardMaterial is set only on this path: 49 by default, and 57 for reader
                        // types 5 and 6.
                        CardMaterial = 49; //纸卡
                        switch (vpc.ReaderType)
                        {
                            case 5://台湾
                                CardMaterial = 57; //磁条卡
                                break;
                            case 6://零米获取远泽通
                                CardMaterial = 57; //磁条卡
                                break;
                        }
                    }
                    break;
                case "f5"://读取远泽通卡号
                    {
                        ParkStringPack dataPack = new ParkStringPack();
                        // The raw string is unpacked into an X2882ResPackage, and its
                        // CardPhysicsNo is used as it is, with no IDCardLen formatting.
                        X2882ResPackage res = dataPack.UnPack(ResultID).Create<X2882ResPackage>();
                        iptype = res.CardPhysicsNo;
                        break;
                    }
                default:
                    return "";
            }

            if (string.IsNullOrWhiteSpace(iptype)) return "";//如果无法转换为数字的ID号，则返回空
            return iptype;
        }
        /// <summary>
        /// 获取格式化证书号
        /// </summary>
        /// <param name="inputstream"></param>
        /// <param name="IDCardLen">设置的证书长度</param>
        /// <param name="ReaderType">读取器类型：0=NFC网络模式，5=台湾感应式卡，6=零米</param>
        /// <returns></returns>
        private string GCardID(string inputstream, int IDCardLen, int ReaderType)
        {
            // Reader type 6 calls the five-argument GedIDCardID with the fixed values 1, 10 and
            // 16, so the configured IDCardLen is ignored for it.
            if (ReaderType == 6)//零米
            {
                return StringHelper.GedIDCardID(inputstream, 1, 10, 16, ReaderType);
            }
            else
            {
                return StringHelper.GedIDCardID(inputstream, IDCardLen, ReaderType);
            }
        }
        /// <summary>
        /// 换卡
        /// </summary>
        public bool ReplacingToll(string oldCardNo, string newCardID, int status)
        {
            return dal.ReplacingToll(oldCardNo, newCardID, status);
        }
        /// <summary>
        /// 解析卡号
        /// </summary>
        /// <param name="indata"></param>
        /// <returns></returns>
        public string GetCardID(string indata, int ReaderType)
        {
            // Uses the same prefix dispatch as the host-name overload, but the caller supplies the
            // reader type, no reader row is looked up and no card material is reported.
            string ResultID = indata;
            string iptype = "";
            string prefix = indata.Substring(0, 2).ToLower();
            switch (prefix)
            {
                case "02"://台湾感应式卡
                    SysInfoSetBySysType IDCardSet = Sys_InfoSet.Instance().GetModelByCache();
                    iptype = GCardID(ResultID, Convert.ToInt32(IDCardSet.IDCardLen), ReaderType);

                    break;
                case "f5"://读取远泽通卡号
                    {
                        ParkStringPack dataPack = new ParkStringPack();
                        X2882ResPackage res = dataPack.UnPack(ResultID).Create<X2882ResPackage>();
                        iptype = res.CardPhysicsNo;
                        break;
                    }
                default:
                    return "";
            }

            if (string.IsNullOrWhiteSpace(iptype)) return "";//如果无法转换为数字的ID号，则返回空
            return iptype;
        }
        /// <summary>
        /// 判断车辆的车牌（驾驶证号）是否存在
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public bool IsExistsMonthCard(string licensePlate)
        {
            return dal.IsExistsMonthCard(licensePlate);
        }
        /// <summary>
        /// 判断某个卡号是否存在
        /// </summary>
        public bool Exists(string CardNo, string CardID, string NumNo, int CardMaterial, long AutoID = 0)
        {
            return dal.Exists(CardNo, CardID, NumNo, CardMaterial, AutoID);
        }

        /// <summary>
        /// 获取月租卡车牌
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public string CaldafenGetMonthCardPlate(string cardNo)
        {
            return dal.CaldafenGetMonthCardPlate(cardNo);
        }

        public long Add(MELTERIA.Entity.Pub_CardInfo model)
        {
            return dal.Add(model);
        }
        public bool Update(MELTERIA.Entity.Pub_CardInfo model)
        {
            return dal.Update(model);
        }
        public bool Delete(long AutoID, int operID)
        {
            return dal.Delete(AutoID, operID);
        }

        public bool Delete(string CardID)
        {
            return dal.Delete(CardID);
        }
        /// <summary>
        /// 更改卡状态为挂失
        /// </summary>
        public bool Lose(long AutoID, int OperID)
        {
            return dal.Lose(AutoID, OperID);
        }
        /// <summary>
        /// 更改卡状态为取消挂失
        /// </summary>
        public bool UnLose(long AutoID, int OperID)
        {
            return dal.UnLose(AutoID, OperID);
        }
        /// <summary>
        /// 更改卡状态为取消
        /// </summary>
        public bool Disable(long AutoID, int OperID)
        {
            return dal.Disable(AutoID, OperID);
        }
        /// <summary>
        /// 取消取消
        /// </summary>
        public bool Enable(long AutoID, int OperID)
        {
            return dal.Enable(AutoID, OperID);
        }
        /// <summary>
        /// 更改卡状态为注销
        /// </summary>
        public bool LogOut(long AutoID, int OperID)
        {
            return dal.LogOut(AutoID, OperID);
        }

        public bool LogOut(long autoID, int operID, string clearReason)
        {
            return dal.LogOut(autoID, operID, clearReason);
        }
        /// <summary>
        /// 卡补卡
        /// </summary>
        public bool Repair(long AutoID, string NewCardID, string NewNumNo, int OperID)
        {
            return dal.Repair(AutoID, NewCardID, NewNumNo, OperID);
        }
        /// <summary>
        /// 卡换卡
        /// </summary>
        public bool Replacing(long AutoID, string NewCardID, string NewNumNo, int OperID)
        {
            return dal.Replacing(AutoID, NewCardID, NewNumNo, OperID);
        }
        /// <summary>
        /// 卡换卡,A卡坏了 换新卡B 替换A的车牌到新卡B上
        /// </summary>
        public bool ReplacingCP(string oldCP, string newCP, int OperID)
        {
            return dal.ReplacingCP(oldCP, newCP, OperID);
        }
        /// <summary>
        /// 获取卡信息
        /// </summary>
        public MELTERIA.Entity.Pub_CardInfo GetModel(long AutoID)
        {
            return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 获取收费时所有必备的数据
        /// </summary>
        /// <param name="module">需要获取数据的类型:1=收费 2=读取器 3=停车场系统 8=工作站菜单 </param>
        /// <returns></returns>
        public DataSet GetInitData(int module)
        {
            return dal.GetInitData(module);
        }
        /// <summary>
        /// 审核时调用的卡信息
        /// </summary>
        /// <param name="CardID"></param>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_CardInfo GetModel(string CardID)
        {
            return dal.GetModel(CardID);
        }
        /// <summary>
        /// 卡板上刷卡查询信息
        /// </summary>
        /// <param name="CardNo"></param>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_CardInfo GetModelByCardNo(string CardNo)
        {
            return dal.GetModelByCardNo(CardNo);
        }
        /// <summary>
        /// 根据卡号查询卡信息
        /// </summary>
        /// <param name="numNo"></param>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_CardInfo GetModelByNumNo(string numNo)
        {
            return dal.GetModelByNumNo(numNo);
        }
        /// <summary>
        /// 根据工号或者姓名查询持卡人下的一张卡
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_CardInfo GetModelByUserNoOrName(string userName)
        {
            return dal.GetModelByUserNoOrName(userName);
        }
        /// <summary>
        /// 根据设备ID查询卡信息
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public MELTERIA.Entity.Pub_CardInfo GetOneModelByDev(string ID)
        {
            return dal.GetOneModelByDev(ID);
        }
        /// <summary>
        /// 获取卡所有信息
        /// </summary>
        /// <param name="CardID"></param>
        /// <returns></returns>
        public DataSet GetPubCardInfoAllGetModel(string CardID)
        {
            return dal.GetPubCardInfoAllGetModel(CardID);
        }
        /// <summary>
        /// 设置黑白名单
        /// </summary>
        /// <param name="CardID"></param>
        /// <param name="IsFree"></param>
        /// <param name="BlackType"></param>
        /// <param name="OperID"></param>
        /// <returns></returns>
        public bool SetBlackList(string CardID, bool IsFree, int BlackType, int CardMaterial, int OperID)
        {
            return dal.SetBlackList(CardID, IsFree, BlackType, CardMaterial, OperID);
        }
        /// <summary>
        /// 获取下一个自动生成的卡号
        /// </summary>
        /// <returns></returns>
        public string GetNextNumNo()
        {
            return dal.GetNextNumNo();
        }


        /// <summary>
        /// 卡号唯一
        /// </summary>
        public bool ExistNumNo(string numNo)
        {
            // Single quotes are doubled before the number is put into the filter; a null numNo
            // formats as empty, which gives NumNo=''.
            string wheres = string.Format(" NumNo='{0}'", numNo == null ? null : numNo.Replace("'", "''"));
            int RecordCount = 0;
            // Only whether any row comes back matters; the first page of up to 50 rows, ordered by
            // AutoID, is fetched.
            IList<MELTERIA.Entity.Pub_CardInfo> models = dal.GetList(50, 0, wheres, " AutoID ", ref RecordCount);
            if (models != null && models.Count > 0)
                return true;
            else
                return false;

        }
        /// <summary>
        /// 获取下一个编码
        /// </summary>
        public string GetNextCardNo()
        {
            return dal.GetNextCardNo();
        }
        #region  获取卡相关信息
        /// <summary>
        /// 获取通行工具集合
        /// </summary>
        /// <returns></returns>
        public IList<MELTERIA.Entity.Pub_CardInfo> GetList()
        {
            return dal.GetList();
        }
        #endregion

        #region 与门禁相关的方法
        /// <summary>
        /// 更改门禁卡下载状态
        /// </summary>
        /// <param name="CardNo">卡板号</param>
        /// <param name="CardID">证书号</param>
        /// <param name="CardStatus">卡状态</param>
        /// <param name="DeviceID">设备id</param>
        /// <param name="CardMaterial">卡多媒体类型</param>
        /// <param name="OPType">操作状态</param>
        /// <param name="OperID">操作人</param>
        /// <returns></returns>
        public bool UpdateDownloadCard(string CardNo, string CardID, int CardStatus, int DeviceID, int CardMaterial, string OPType, int OperID)
        {
            return dal.UpdateDownloadCard(CardNo, CardID, CardStatus, DeviceID, CardMaterial, OPType, OperID);
        }
        /// <summary>
        ///清空设备上所有下载的卡
        /// </summary>
        /// <param name="DeviceID"></param>
        /// <returns></returns>
        public bool ClearDownloadCard(int DeviceID)
        {
            return dal.ClearDownloadCard(DeviceID);
        }
        #endregion

        /// <summary>
        /// 卡管理专用
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="OrderBy"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public IList<MELTERIA.Entity.Pub_CardInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        public Hashtable GetList(int PageSize, int PageIndex, string Where, string sortField, string sortOrder)
        {
            int RecordCount = 0;
            Hashtable ht = new Hashtable();
            // Only a sortField made of letters, digits, underscores, dots and square brackets is
            // used, and an empty or rejected field drops ordering. Any sortOrder other than "desc"
            // (trimmed, any case) becomes "asc", so "CardNo" with " DESC " gives " order by CardNo
            // desc".
            if (!string.IsNullOrWhiteSpace(sortField) && System.Text.RegularExpressions.Regex.IsMatch(sortField, @"^[A-Za-z0-9_\.\[\]]+$"))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? string.Empty).Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }
            IList<MELTERIA.Entity.Pub_CardInfo> RetData = dal.GetList(PageSize, PageIndex, Where, sortOrder, ref RecordCount);
            // "data" is always added, even when it is null; "total" is added only when data came
            // back.
            ht.Add("data", RetData);
            if (RetData != null)
            {
                ht.Add("total", RecordCount);
            }
            return ht;
        }

        /// <summary>
        /// 验证卡号是否合法
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public bool ValidateCard(ref string cardID)
        {
            MELTERIA.Entity.Pub_ExamineOrder order = null;
            // Goes through the next overload, so matchUseCount ends up true.
            return ValidateCard(ref cardID,out order);
        }
        /// <summary>
        /// 验证卡号是否合法
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public bool ValidateCard(ref string cardID, out MELTERIA.Entity.Pub_ExamineOrder order)
        {
            MELTERIA.Entity.VW_CardInfoAll cardInfo = null;
            int examineAllowUseCount = 0;
            // Passes matchUseCount as true, so a guest use limit of 1 is enforced.
            return ValidateCard(ref cardID,out order,out cardInfo,out examineAllowUseCount, true);
        }
        /// <summary>
        /// 验证卡号是否合法
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public bool ValidateCard(ref string cardID, out MELTERIA.Entity.Pub_ExamineOrder order, out MELTERIA.Entity.VW_CardInfoAll cardInfo, out int examineAllowUseCount, bool matchUseCount)
        {
            bool result = false;
            order = null;
            examineAllowUseCount = 0;
            // A registered card found directly by cardID passes with no QR or guest check; only
            // otherwise is the ID tried as a QR code.
            cardInfo = VW_CardInfoAll.Instance().GetModel(cardID);
            if (cardInfo != null && cardInfo.AutoID > 0)
            {
                result = true;
                Logger.Info(string.Format("{0}通过系统权限验证.", cardID));
            }
            else
            {
                // ValidateQrcode may replace cardID with the resolved card ID or with the guest
                // order number.
                result = ValidateQrcode(ref cardID, out order, out cardInfo, out examineAllowUseCount, matchUseCount);
            }
            return result;
        }
        /// <summary>
        /// 验证卡号是否合法
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public bool ValidateQrcode(ref string cardID, out MELTERIA.Entity.Pub_ExamineOrder order, out MELTERIA.Entity.VW_CardInfoAll cardInfo, out int examineAllowUseCount, bool matchUseCount)
        {
            bool result = false;
            order = null;
            cardInfo = null;
            examineAllowUseCount = 0;
            // IDs starting with "000000002F" are dynamic codes: CheckDynamicQRCode swaps cardID
            // for the stored card ID when it returns 1, and that card must then exist. Every other
            // ID is handled as a guest code.
            if (cardID.StartsWith("000000002F"))
            {
                int iIndex = CheckDynamicQRCode(ref cardID, DateTime.Now);
                if (iIndex == 1)
                {
                    cardInfo = VW_CardInfoAll.Instance().GetModel(cardID);
                    if (cardInfo != null && cardInfo.AutoID > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        Logger.Error(string.Format("原始卡号{0}不存在，二维码无效。", cardID));
                    }
                }
            }
            else
            {
                
                try
                {
                    int RecordCount = 0;
                    // A conversion failure is caught below and logged; the method then returns
                    // false and cardID keeps the scanned value.
                    string guestOrderNo = ConvertCardIDToGuestOrderNo(cardID);
                    DateTime currentDateTime = DateTime.Now;
                    string wheres = "where audioNo='" + guestOrderNo + "' and CallBackState=0 ";
                    string orderBy = " order by autoid desc ";
                    // Only the newest order (highest autoid) with this number and CallBackState 0
                    // is checked.
                    IList<MELTERIA.Entity.Pub_ExamineOrder> models = Pub_ExamineOrder.Instance().GetList(1, 1, wheres, orderBy, ref RecordCount);
                    if (models == null || models.Count <= 0)
                    {
                        Logger.Error(string.Format("{0}没能通过系统权限验证!{1}", cardID,wheres));
                        // cardID is replaced with the guest order number both here and after
                        // ValidateGuest, so the caller sees the order number rather than the
                        // scanned code.
                        cardID = guestOrderNo;
                        return false;
                    }
                    order = models[0];
                    result = ValidateGuest(guestOrderNo, order,out cardInfo, out examineAllowUseCount, matchUseCount);
                    cardID = guestOrderNo;
                }
                catch (Exception ex)
                {
                    Logger.Error(string.Format("{0}没能通过系统权限验证!",cardID), ex);
                }
           }
            return result;
        }

        /// <summary>
        /// 访客审批记录权限验证
        /// </summary>
        /// <param name="audioNo"></param>
        /// <param name="examineAllowUseCount"></param>
        /// <returns></returns>
        public bool ValidateGuest(string audioNo, MELTERIA.Entity.Pub_ExamineOrder order, out MELTERIA.Entity.VW_CardInfoAll cardInfo, out int examineAllowUseCount, bool matchUseCount)
        {
            bool result = false;
            cardInfo = null;
            examineAllowUseCount = 0;
            DateTime currentDateTime = DateTime.Now;
            try
            {
                // Both bounds are exclusive: the order fails if now is at or before UsefulDate, or
                // at or after InvaliDate. A Convert.ToDateTime error falls into the catch and also
                // fails the check.
                if (order == null || order.AutoID <= 0 || currentDateTime <= Convert.ToDateTime(order.UsefulDate) || currentDateTime >= Convert.ToDateTime(order.InvaliDate))
                {
                    Logger.Error(string.Format("{0}没能通过系统权限验证!",audioNo));
                    return false ;
                }

                MELTERIA.Entity.Sys_InfoSet setting = Sys_InfoSet.Instance().GetModelByItemName("System", "ExamineAllowUseCount");
                if (setting != null)
                {
                    // int.Parse throws on a non-numeric setting, and the catch turns that into
                    // false; a missing setting leaves the limit at 0.
                    examineAllowUseCount = int.Parse(setting.ItemValue);
                }
                // && binds before ||, so the limit applies when it is above 1, or when it is 1 and
                // matchUseCount is true; a limit of 0 means no limit. With a limit of 3 and
                // UseCount 3, the order is logged out and rejected.
                if ((matchUseCount && examineAllowUseCount == 1 || examineAllowUseCount > 1)
                    && order.UseCount >= examineAllowUseCount)
                {
                    //更新访客审批记录表状态
                    setting = Sys_InfoSet.Instance().GetModelByItemName("System", "DelFacePhotoOnGuestLogout");
                    // Face photos are deleted on logout only when DelFacePhotoOnGuestLogout is
                    // exactly "1".
                    Pub_ExamineOrder.Instance().Logout(order, 0, setting != null && setting.ItemValue == "1");
                    Logger.Error(string.Format("{0}已达到使用次数限制【{1}/{2}】，没能通过系统权限验证!{1}", audioNo, order.UseCount, examineAllowUseCount)); 
                    return false;
                }
                // cardInfo was set to null above, so this lookup always runs: first the
                // applicant's normal card, then, if there is none, a card found by the examined
                // company's ID.
                if (cardInfo == null)
                {
                    cardInfo = VW_CardInfoAll.Instance().GetNormalCardInfoByUserID(order.ApplyPersonID);
                }
                if (cardInfo == null)
                {
                    cardInfo = VW_CardInfoAll.Instance().GetModelByCompanyID(order.ExamineCompanyID);
                }
                if (cardInfo != null && cardInfo.AutoID > 0)
                {
                    result = true;
                }
                else
                {
                   Logger.Error(string.Format("{0}未找到受访人卡信息，没能通过系统权限验证!",  audioNo));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("{0}没能通过系统权限验证!", audioNo), ex);
            }
            return result;
        }

        /// <summary>
        /// 动态密码二维码校验（长度为20）
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="ioDateTime"></param>
        /// <returns></returns>
        private int CheckDynamicQRCode(ref string cardId, DateTime ioDateTime)
        {
            // Six hex characters at index 10 give the record index, so "00001A" gives 26; cardId
            // needs at least 16 characters. A zero or unparsable index returns 103, a missing
            // record returns 87, and an EffectiveDateTime earlier than ioDateTime returns 23.
            // Callers test only for 1.
            string indexString = cardId.Substring(10, 6);
            int index = 0;
            int.TryParse(indexString, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.CurrentInfo, out index);
            if (index == 0)
            {
                Logger.Error("非法动态卡号，卡号：" + cardId);
                return 103;
            }
            Pub_DynamicQRCode dynamicQRCode = new Pub_DynamicQRCode();
            MELTERIA.Entity.Pub_DynamicQRCode dynamicQRCodeModel = dynamicQRCode.GetModel(index);
            if (dynamicQRCodeModel == null)
            {
                Logger.Error("动态二维码卡号不存在，卡号：" + cardId);
                return 87;
            }
            if (dynamicQRCodeModel.EffectiveDateTime < ioDateTime)
            {
                Logger.Error("过期动态二维码，卡号：" + cardId);
                return 23;
            }
            // On success, the scanned code is replaced by the card ID stored on the record.
            cardId = dynamicQRCodeModel.CardId;
            return 1;
        }
        /// <summary>
        /// 变更卡码类型（IC卡/二维码）
        /// </summary>
        /// <param name="idList">卡号AutoId集合</param>
        /// <param name="codeType">卡码类型</param>
        /// <returns></returns>
        public int ChangeCardCodeType(List<int> idList, int codeType)
        {
            return dal.ChangeCardCodeType(idList, codeType);
        }
        /// <summary>
        /// 更新月卡是否支持线上收费
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public int UpdateMonthlyCardOnlinePay(int autoId,int status)
        {
            return dal.UpdateMonthlyCardOnlinePay(autoId, status);
        }
    }//end class
}//end namespace
