/*
 * Decodes a colon-separated QR string whose last field is Base64 text of a hex string. It produces
 * the community number, the rooms, a usage limit, a begin and expiry time, and a visitor id.
 * ToString turns the result into one log line. After hex decoding, with n rooms, the layout is:
 * community in bytes 0 to 3, n in byte 4, four bytes per room from byte 5, then limit, seconds,
 * minutes and visitor id. Each failed check throws CAException: 503 for empty, 500 for no colon,
 * 501 for fewer than four fields, 502 for data too short.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TordeNia.Common;

namespace ALROREN.AC.Monitor.Models
{
    public class DalretorQrcodeInfo
    {
        public virtual long CommunityNo { get; set; }
        public virtual List<DalretorRoomInfo> Rooms { get; set; }
        public virtual int LimitCount { get; set; }
        public virtual DateTime BeginTime { get; set; }
        public virtual DateTime ExpireTime { get; set; }
        public virtual long VisitorID { get; set; }

        public static DalretorQrcodeInfo Parse(string qrcode)
        {
            if (string.IsNullOrEmpty(qrcode))
            {
                throw new CAException(503, "二维码为空");
            }
            string[] strs = qrcode.Split(':');
            if (strs.Length == 1)
            {
                throw new CAException(500, "非蓝桥二维码");
            }
            if (strs.Length < 4)
            {
                throw new CAException(501, "二维码格式错误");
            }
            byte[] data = Convert.FromBase64String(strs[strs.Length - 1]);
            // This checks the Base64-decoded text. The hex decoding below roughly halves the byte
            // count.
            if (data.Length < 15) //长度不低于15
            {
                throw new CAException(502, "梯控识别加密串长度不足");
            }
            TordeNia.CardSystem.Server.Packages.Package p = new TordeNia.CardSystem.Server.Packages.Package();
            string s = Encoding.UTF8.GetString(data);
            byte[] info = p.HexStringToBytes(s);
            if (info == null || info.Length < 5)
            {
                throw new CAException(502, "梯控识别加密串长度不足");
            }

            DalretorQrcodeInfo q = new DalretorQrcodeInfo();

            q.CommunityNo = p.FourByteToUInt(info, 0);
            int roomNum = info[4];
            // The data needs 4n+16 bytes. With one room, the room is bytes 5 to 8, the limit byte
            // 9, the seconds bytes 10 to 13, the minutes bytes 14 and 15, and the visitor id bytes
            // 16 to 19, so 20 bytes in all.
            if (info.Length < (roomNum - 1) * 4 + 20)
            {
                throw new CAException(502, "梯控识别加密串长度不足");
            }
            q.Rooms = new List<DalretorRoomInfo>(roomNum);
            for (int i = 0; i < roomNum; i++)
            {
                // Each room is read as an unsigned number, written in decimal and padded to 8
                // digits, then split into two-digit fields. For example, 1020304 becomes
                // "01020304": building 1, cell 2, floor 3, room 4.
                string roomInfo = p.FourByteToUInt(info, i * 4 + 5).ToString().PadLeft(8, '0');
                DalretorRoomInfo room = new DalretorRoomInfo();
                room.CommunityNo = q.CommunityNo;
                room.BuildingID = int.Parse(roomInfo.Substring(0, 2));
                room.CellID = int.Parse(roomInfo.Substring(2, 2));
                room.FloorNo = int.Parse(roomInfo.Substring(4, 2));
                room.RoomID = int.Parse(roomInfo.Substring(6, 2));
                q.Rooms.Add(room);
            }

            q.LimitCount = info[(roomNum - 1) * 4 + 9];

            long time = p.FourByteToUInt(info, (roomNum - 1) * 4 + 10);
            int expireMin = p.TwoByteToUShort(info, (roomNum - 1) * 4 + 14);

            // Adds the seconds to the local-time value of 1970-01-01. The expiry adds the minutes
            // to that, so 90 minutes gives 1.5 hours later.
            q.BeginTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(time);
            q.ExpireTime = q.BeginTime.AddMinutes(expireMin);

            q.VisitorID = p.FourByteToUInt(info, (roomNum - 1) * 4 + 16);
            return q;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Rooms are joined with ";". "无" is shown when there are none.
            if (Rooms != null && Rooms.Count > 0)
            {
                foreach (DalretorRoomInfo r in Rooms)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(";");
                    }
                    sb.AppendFormat("楼栋：{0}, 单元：{1}, 楼层：{2}, 房号：{3}", r.BuildingID, r.CellID, r.FloorNo, r.RoomID);
                }
            }
            else
            {
                sb.Append("无");
            }

            return string.Format("小区编号：{0}, 业主房号：({1}), 限制次数：{2}, 开始时间：{3}, 过期时间：{4}, 访客ID：{5}",
                CommunityNo, sb, LimitCount,
                BeginTime.ToString("yyyy-MM-dd HH:mm:ss"),
                ExpireTime.ToString("yyyy-MM-dd HH:mm:ss"),
                VisitorID);
        }
    }
}
