/*
 * Builds and checks hex-string packets for a card reader, and loads settings for a top-up page.
 * GetReadRequest and GetReadResponse both rely on CRC for a single check byte. A response is
 * rejected unless its recomputed CRC matches its last byte. Page_Load reads two Parking settings
 * through GetItemValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.Entity;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    /// <summary>
    /// 读卡器读卡
    /// </summary>
    public class YCTCardReader
    {
        /// <summary>发送请求</summary>
        public string GetReadRequest()
        {
            // The timestamp digits go straight into the hex string, two digits per byte, which
            // gives a 13-byte payload. The AA header is added in front after the CRC is computed,
            // so the header is not covered by the check byte.
            string src = "000C010023" + DateTime.Now.ToString("yyyyMMddHHmmss") + "00";
            byte[] bytes = TordeNia.CardSystem.Server.Packages.ByteHelper.HexStringToBytes(src);

            byte check = CRC(bytes);
            string checkhex = TordeNia.CardSystem.Server.Packages.ByteHelper.BytesToHexString(new byte[] { check });
            return "AA" + src + checkhex;
        }

        /// <summary>接收响应</summary>
        public string GetReadResponse(string hexes)
        {
            byte[] src = TordeNia.CardSystem.Server.Packages.ByteHelper.HexStringToBytes(hexes);
            // Byte 0 must be the BB header, and at least 8 bytes are needed because bytes 6 and 7
            // hold the status and the return code.
            if (src[0] != 0xBB)
                throw new Exception("包头部错误");
            if (src.Length < 8)
                throw new Exception("包太短");
            // The CRC covers every byte between the header and the last byte, which is the check
            // byte; for a 16-byte packet that is bytes 1 to 14.
            byte[] bytes = new byte[src.Length - 2];//校验的字节数组
            Array.Copy(src, 1, bytes, 0, bytes.Length);
            //校验
            byte check = CRC(bytes);
            if (check != src[src.Length - 1])
            {
                throw new Exception("包校验错误");
            }
            var errdic = new List<Tuple<byte, string>>();
            errdic.Add(new Tuple<byte, string>(0x33, "余额不足"));
            errdic.Add(new Tuple<byte, string>(0x55, "sam故障"));
            errdic.Add(new Tuple<byte, string>(0x66, "无卡"));
            errdic.Add(new Tuple<byte, string>(0x77, "黑名单卡"));
            errdic.Add(new Tuple<byte, string>(0x88, "操作错误"));
            errdic.Add(new Tuple<byte, string>(0x99, "卡数据错"));
            errdic.Add(new Tuple<byte, string>(0xE0, "不存在的指令码"));
            errdic.Add(new Tuple<byte, string>(0xFc, "通讯校验码错误"));
            var status = src[6];
            // A zero status means no error; a non-zero status that is missing from the table gives
            // null, which leads to the generic message below.
            var e = status > 0 ? errdic.FirstOrDefault(i => i.Item1 == status) : null;
            var returncode = src[7];
            //默认卡号8连0
            string cardid = "00000000";
            //卡片中卡号
            byte[] outcardid = new byte[4];
            // Code 1 reads the card number from bytes 12 to 15, and code 2 reads it from bytes 8
            // to 11. Any other code, or a packet too short for those bytes, throws. The status is
            // ignored whenever the return code succeeds.
            if (returncode == 1 && src.Length > 15)//读成功
            {
                Array.Copy(src, 12, outcardid, 0, 4);
            }
            else if (returncode == 2 && src.Length > 11)//判定成功
            {
                Array.Copy(src, 8, outcardid, 0, 4);
            }
            else
            {
                if (e != null)
                {
                    throw new Exception(e.Item2);
                }
                throw new Exception("读卡错误");
            }
            // The card number is returned as eight zeros followed by its four bytes in hex.
            return cardid + TordeNia.CardSystem.Server.Packages.ByteHelper.BytesToHexString(outcardid);
        }

        /// <summary>计算CRC校验码</summary>
        public byte CRC(byte[] bytes)
        {
            int len = bytes.Length;
            byte i = 0;
            byte crc = 0x00; /* 计算的初始crc值 */
            int idx = 0; //第几个字节

            // Bits are taken lowest first: i runs from 0x01 to 0x80 and the loop stops when the
            // byte shift wraps it to 0. For each bit, crc shifts right and is XORed with 0x8C if a
            // 1 was shifted out, then XORed with 0x8C again if the data bit is set. The single
            // byte 0x01 yields 0x5E, and an empty array yields 0.
            while (len > 0)
            {
                i = 0x01;
                while (i != 0)
                {
                    if ((crc & 0x01) != 0 /* 判断右移时的移出位是“1”还是“0” */) /* 若为“1”，右移后异或 */
                    {
                        crc = (byte)(crc >> 1);			 /* 右移一位 */
                        crc = (byte)(crc ^ 0x8c);  /* 消去 poly */
                    }
                    else					/* 若为“0”，直接右移一位 */
                        crc = (byte)(crc >> 1);
                    if ((bytes[idx] & i) != 0) /* 判断数据中的当前位是“1“还是“0” */
                        crc = (byte)(crc ^ 0x8c);  /* 消去 poly */
                    i <<= 1;			/* 移动一下循环变量 */
                }
                idx++;
                len--;
            }
            return crc;
        }
    }

    public class StoredCharge : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        private int _DecimalPlacesOnMonthCharge;

        /// <summary>
        /// 小数位保留,1,2,3
        /// </summary>
        protected int DecimalPlacesOnMonthCharge
        {
            get { return _DecimalPlacesOnMonthCharge; }
            set { _DecimalPlacesOnMonthCharge = value; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric setting leaves 0 decimal places. The local variable only
            // shares the property's name. TeamHasDeposit likewise keeps "0" when its setting is
            // missing.
            var DecimalPlacesOnMonthCharge = GetItemValue("Parking", "DecimalPlacesOnMonthCharge");
            int tDecimalPlacesOnMonthCharge = 0;
            int.TryParse(DecimalPlacesOnMonthCharge, out tDecimalPlacesOnMonthCharge);
            this.DecimalPlacesOnMonthCharge = tDecimalPlacesOnMonthCharge;


            //本次充值包括团队押金
            TeamHasDeposit = GetItemValue("Parking", "TeamHasDeposit") ?? TeamHasDeposit;


        }

        public string GetItemValue(string sysType, string itemName)//获取设置信息
        {
            // Returns the matching setting's ItemValue, or null when no setting has this type and
            // name.
            PELVOTO.Entity.Sys_InfoSet model = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName(sysType, itemName);
            if (model != null)
            {
                return model.ItemValue;
            }
            return null;
        }

        /// <summary>
        /// 本次充值包括团队押金
        /// </summary>
        public string TeamHasDeposit = "0";
    }
}
