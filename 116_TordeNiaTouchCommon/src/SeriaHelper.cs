/*
 * Converts between the request and response records and the fixed-width text they travel as.
 * PosRequest concatenates RequestModel fields in a set order, filling empty ones with spaces and
 * formatting the amount through PayAmount. GetResponse walks a byte buffer with a running offset,
 * decoding each slice as GB2312 through GetString into a ResponseModel. RegexKonge is a separate
 * helper that strips whitespace from a string.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
namespace TordeNia.Touch.Common
{
    public class SeriaHelper
    {
        public static string PosRequest(RequestModel model)
        {
            // Sy accumulates the message; Empty is only a source for runs of spaces via PadLeft.
            string Sy = "";
            string Empty = "";
            //报文类型 2
            if (model.TYPE == null || model.TYPE == "")
            {
                // Default message type used when none is given.
                Sy = Sy + "01";
            }
            else
            {

                Sy = Sy + model.TYPE;
            }
            //POSID，8
            if (model.POSID == null || model.POSID == "")
            {
                // Width is enforced only in the blank case; a supplied POSID is appended at
                // whatever length it has.
                Sy += Empty.PadLeft(8, ' ');
            }
            else
            {
                Sy = Sy + model.POSID;
            }
            //操作人员号 8
            if (model.STAFFID == null || model.STAFFID == "")
            {
                Sy += Empty.PadLeft(8, ' ');
            }
            else
            {
                Sy = Sy + model.STAFFID;
            }
            // There is no default here: a null PAYTYPE concatenates as nothing.
            Sy = Sy + model.PAYTYPE;
            // An empty MONEY encodes as zero; a non-numeric one makes decimal.Parse throw
            // FormatException, and parsing follows the current culture's number format.
            decimal d = 0;
            if (model.MONEY != null && model.MONEY != "")
                d = decimal.Parse(model.MONEY);
            Sy = Sy + PayAmount(d);
            // A date is followed by four spaces, so a four-character date fills the same eight
            // columns as the blank case.
            if (model.PAYDATE == null || model.PAYDATE == "")
                Sy += Empty.PadLeft(8, ' ');
            else
                Sy = Sy + model.PAYDATE + "    ";
            if (model.REFERENCE == null || model.REFERENCE == "")
                Sy += Empty.PadLeft(12, ' ');
            else
                Sy = Sy + model.REFERENCE;
            if (model.ORDERID == null || model.ORDERID == "")
                Sy += Empty.PadLeft(6, ' ');
            else
                Sy = Sy + model.ORDERID;
            // LRC, like REFERENCE, ORDERID and AuthCode, is blank-filled when empty but otherwise
            // appended unpadded.
            if (model.LRC == null || model.LRC == "")
                Sy += Empty.PadLeft(3, ' ');
            else
                Sy = Sy + model.LRC;
            if (model.AuthCode == null || model.AuthCode == "")
                Sy += Empty.PadLeft(6, ' ');
            else
                Sy = Sy + model.AuthCode;

            //pos机器名称50
            if (model.poscode == null || model.poscode == "")
                Sy += Empty.PadLeft(50, ' ');
            else
                Sy += model.poscode.PadRight(50, ' ');
            //微信或支付宝二维码，64
            if (model.QRnum == null || model.QRnum == "")
                Sy += Empty.PadLeft(64, ' ');
            else
                Sy += model.QRnum.PadRight(64, ' ');
            //二维码有效时间，32
            if (model.QRtime == null || model.QRtime == "")
                Sy += Empty.PadLeft(32, ' ');
            else
                Sy += model.QRtime.PadRight(32, ' ');
            //后台返回的临通卡或者会员卡，20
            if (model.cardnum == null || model.cardnum == "")
                Sy += Empty.PadLeft(20, ' ');
            else
                Sy += model.cardnum.PadRight(20, ' ');
            //本次停车时长（交易有效时长）或者可抵减时长，4
            if (model.UseDate == null || model.UseDate == "")
                Sy += Empty.PadLeft(4, ' ');
            else
                Sy += model.UseDate;
            //后台与收费对接流水号，26
            if (model.TemTranNum == null || model.TemTranNum == "")
                Sy += Empty.PadLeft(26, ' ');
            else
                Sy += model.TemTranNum;

            // The result's length depends on the supplied values; it has a fixed length only when
            // each unpadded field already has its nominal width.
            return Sy;

        }
        /// <summary>
        /// Encodes an amount as twelve digits of hundredths, left-padded with zeros.
        /// </summary>
        public static string PayAmount(decimal amount)
        {
            // Multiplying by 100 and casting truncates toward zero, so 12.345 becomes 1234. An
            // amount beyond int range throws OverflowException.
            int mon = (int)(amount * 100);
            // If the digit string already has twelve or more characters, i is zero or negative and
            // no zeros are added. A negative amount keeps its minus sign inside the padding: -1.5
            // gives 00000000-150.
            int i = 12 - mon.ToString().Length;
            string str = "";
            for (int a = 0; a < i; a++)
            {
                str += "0";
            }
            str = str + mon;
            return str;
        }

        /// <summary>
        /// Decodes count bytes starting at index as GB2312 and drops NUL characters, so zero-filled
        /// fields read as shorter or empty strings; spaces are kept.
        /// </summary>
        public static string GetString(byte[] val, int index, int count)
        {
            return Encoding.GetEncoding("GB2312").GetString(val, index, count).Replace("\0", "");
        }

        /// <summary>
        /// 解析返回值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static ResponseModel GetResponse(byte[] value)
        {
            // The flags are local constants, so the layout read is fixed: a 150-byte header, a
            // 328-byte discount and QR block, a 4-byte UseDate, then a 21-byte face block, 503
            // bytes in all.
            ResponseModel rp = new ResponseModel();
            // pos must advance by exactly each field's width, because every later read starts from
            // it.
            int pos = 0;//当前读取位置
            int unionFlag = 0;//银联系统信息，0无，1有
            int faceFlag = 1;//人脸识别,0无，1有
            int memberCardFlag = 0;//会员卡，0没有，1有
            int discountFlag = 1;//折扣金额，0没有，1有

            #region
            // A buffer shorter than the bytes being read makes GetString throw
            // ArgumentOutOfRangeException.
            rp.RETURNCODE = GetString(value, pos, 2);//返回码2
            pos += 2;
            rp.TranType = GetString(value, pos, 2);//交易类型2
            pos += 2;
            rp.BANKNO = GetString(value, pos, 4);//币种4
            pos += 4;
            rp.CARDNO = GetString(value, pos, 20);//卡号20
            pos += 20;
            rp.ORDERID = GetString(value, pos, 6);//订单ID6
            pos += 6;
            rp.MONEY = GetString(value, pos, 12);//交易金额12
            pos += 12;
            rp.ERRORMSG = GetString(value, pos, 40);//错误码40
            pos += 40;
            rp.BUSINESSNO = GetString(value, pos, 15);//商户号15
            pos += 15;
            rp.TERMINAL = GetString(value, pos, 8);//终端号8
            pos += 8;
            rp.BATCHNO = GetString(value, pos, 6);//批次号6
            pos += 6;
            rp.PAYDATE = GetString(value, pos, 4);//交易日期4
            pos += 4;
            rp.PAYTIME = GetString(value, pos, 6);//交易时间6
            pos += 6;
            rp.REFERENCE = GetString(value, pos, 12);//参考号12
            pos += 12;
            rp.AUTHORIZE = GetString(value, pos, 6);//授权码6
            pos += 6;
            rp.CLEARDATE = GetString(value, pos, 4);//清算日期4
            pos += 4;
            rp.LRC = GetString(value, pos, 3);//序列号3
            pos += 3;
            #endregion

            //带优惠折扣金额
            if (discountFlag == 1)
            {
                // This block starts at offset 150, the sum of the header widths above.
                rp.DiscountAmount = GetString(value, pos, 12);//带折扣和大额优惠金额12
                pos += 12;
                rp.TwoCode = GetString(value, pos, 200);//扫码返回二维码和APPID200
                pos += 200;
                rp.QRnum = GetString(value, pos, 64);//二维码,明码字符串，64
                pos += 64;
                rp.QRtime = GetString(value, pos, 32);//交易有效时间/Hashcode，32
                pos += 32;
                rp.TranCode = GetString(value, pos, 20);//微信或者支付宝对应商户的账号20
                pos += 20;
            }
            // UseDate is read unconditionally; with the current flags it sits at offset 478.
            rp.UseDate = GetString(value, pos, 4);//本次停车时长4
            pos += 4;
            // This block is skipped while memberCardFlag is 0, so these response fields are not
            // set here.
            if (memberCardFlag == 1)
            {
                rp.PathType = GetString(value, pos, 2);//银联标接口 是否有效2
                pos += 2;
                rp.CashRemainMoney = GetString(value, pos, 12);//银联标接口 现金系统余额12
                pos += 12;
                rp.IntegralRemainMoney = GetString(value, pos, 20);//银联标接口 积分系统的余额20
                pos += 20;
                rp.MemCardTranDate = GetString(value, pos, 8);//银联标接口 会员卡交易日期8
                pos += 8;
                rp.MemTranOrderNum = GetString(value, pos, 14);//银联标接口 会员卡交易单号14
                pos += 14;
                rp.TemTranNum = GetString(value, pos, 26);//银联标接口 与收费对接流水号26
                pos += 26;
            }
            // This block is also skipped while unionFlag is 0; turning on either skipped block
            // moves the face fields that follow it.
            if (unionFlag == 1)
            {
                rp.union_quire_id = GetString(value, pos, 32);//银联标接口 银联系统查询号32
                pos += 32;
                rp.union_tranNo = GetString(value, pos, 32);//银联标接口 银联系统流水号32
                pos += 32;
                rp.union_tranTime = GetString(value, pos, 32);//银联标接口 银联系统交易时间32
                pos += 32;
                rp.union_settle_time = GetString(value, pos, 32);//银联标接口 交易清算日期32
                pos += 32;
                rp.union_settle_ccode = GetString(value, pos, 32);//银联标接口 银联系统商户号32
                pos += 32;
                rp.union_settle_amount = GetString(value, pos, 32);//银联标接口 银联系统终端号32
                pos += 32;
            }
            // Face block at offset 482: a 1-byte card type, then a 20-byte card id, ending at 503.
            if (faceFlag == 1)
            {
                //人脸识别
                rp.rld_card_type = GetString(value, pos, 1);
                pos += 1;
                rp.rld_cardId = GetString(value, pos, 20);
                pos += 20;
            }
            return rp;
        }


        /// <summary>
        /// 过滤特殊符号
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public static string RegexKonge(string strInput)
        {
            // Removes every run of whitespace anywhere in the string, not only at the end,
            // including the ideographic space U+3000. A null input makes Regex.Replace throw
            // ArgumentNullException.
            strInput = Regex.Replace(strInput, "[\\s\u3000\\t]+|[\\s\u3000\\t]+$/", "");
            strInput = Regex.Replace(strInput, @"\s+|\s+$/g", "");
            return strInput;
        }

    }
}
