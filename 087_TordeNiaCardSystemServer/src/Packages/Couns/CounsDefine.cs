/*
 * Defines the fixed-layout request and reply packets of the Couns protocol as classes keyed by
 * command code. Each constructor sets Command, sets ReqRes to 0 for requests and 2 for replies,
 * and sets PackageKeyValue, mostly to the command number as text; most also allocate a fixed-size
 * Data payload. Properties then read and write fields at fixed offsets inside Data, handing dates,
 * numbers, card numbers and strings to base-class helpers, CounsByteConvert or ByteConvert. Some
 * fields use ASCII digit codes 0x30/0x31 and others raw 0x00/0x01, so the coding must be checked
 * class by class. A few setters replace Data outright instead of writing into it.
 */
using System;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    //授权状态回复包
    public class X28ResPackage : CounsResPackage
    {
        public X28ResPackage()
        {
            this.Command = 40;
            this.ReqRes = 2;
            this.Data = new byte[11];
            // Reply keys are the bare command number, so this reply and X28ReqPackage both carry
            // the key "40".
            this.PackageKeyValue = this.Command.ToString();
        }

        /// <summary>
        /// Getter and setter use different codings. Setting 0x00 writes 0x31, which reads back as
        /// 0x00; any other value writes 0x30, which reads back as 0x05. A freshly built package
        /// holds 0x00 in byte 0, which is not 0x30, so it reads as 0x00.
        /// </summary>
        public override byte Status
        {
            get
            {
                if (Data[0] == 0x30)
                {
                    return 0x05;
                }
                return 0x00;
            }
            set
            {
                if (value == 0x00)
                {
                    //允许进出系统
                    Data[0] = 0x31;
                }
                else
                {
                    //不允许进出系统.
                    Data[0] = 0x30;
                }
            }
        }

        /// <summary>
        /// The 10-byte card number sits right after the status byte and fills bytes 1–10 of the
        /// 11-byte payload.
        /// </summary>
        public string CardNo
        {
            get { return CounsByteConvert.BytesToCardNo(this.Data, 1, 10); }
            set
            {
                byte[] d = CounsByteConvert.CardNoToBytes(value, 10);
                // CopyTo throws if the encoded card number is longer than the 10 bytes left after
                // offset 1.
                d.CopyTo(this.Data, 1);
            }
        }
    }

    //参数十通行密码对比请求
    public class X28ReqPackage : CounsReqPackage
    {
        public X28ReqPackage()
        {
            this.Command = 40;
            this.ReqRes = 0;
            // The payload is the 10-byte card number alone, starting at offset 0, because the
            // request has no status byte.
            this.Data = new byte[10];
            this.PackageKeyValue = string.Format("{0}",
                this.Command);
        }

        public string CardNo
        {
            get { return CounsByteConvert.BytesToCardNo(this.Data, 0, 10); }
            set
            {
                byte[] d = CounsByteConvert.CardNoToBytes(value, 10);
                d.CopyTo(this.Data, 0);
            }
        }
    }

    //权限操作请求回复包
    public class X71ResPackage : CounsResPackage
    {
        public X71ResPackage()
        {
            this.Command = 113;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }
        /// <summary>
        /// One raw byte, laid out the same as in X71ReqPackage, with no digit coding applied.
        /// </summary>
        public byte AllowOperateType
        {
            get { return Data[0]; }
            set { Data[0] = value; }
        }
    }


    //权限操作请求包
    public class X71ReqPackage : CounsReqPackage
    {
        /// <summary>
        /// Request and reply share command 113 and the one-byte AllowOperateType field; only ReqRes
        /// differs.
        /// </summary>
        public X71ReqPackage()
        {
            this.Command = 113;
            this.ReqRes = 0;
            this.Data = new byte[1];
            this.PackageKeyValue = 113.ToString();
        }
        public byte AllowOperateType
        {
            get { return Data[0]; }
            set { Data[0] = value; }
        }
    }

    //卡数量请求包
    public class X2AReqPackage : CounsReqPackage
    {
        public X2AReqPackage()
        {
            this.Command = 42;
            this.ReqRes = 0;
            this.Data = new byte[1];
            this.PackageKeyValue = 42.ToString();
        }

        /// <summary>
        /// The card type byte is sent exactly as given; the count comes back in X2AResPackage.
        /// </summary>
        public byte CardType
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }
    }

    //卡数量回复包
    public class X2AResPackage : CounsResPackage
    {
        public X2AResPackage()
        {
            this.Command = 42;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }

        /// <summary>
        /// The getter hands the whole Data array to BytesToNumber, whatever its length. The setter
        /// does not write into the one-byte array the constructor made; it replaces Data with
        /// NumberToBytes(value, 6), so the payload length can change after the first write.
        /// </summary>
        public int CardNumber
        {
            get { return BytesToNumber(Data); }
            set { this.Data = NumberToBytes(value, 6); }
        }
    }

    //通行记录请求
    public class X30ReqPackage : CounsReqPackage
    {
        public X30ReqPackage()
        {
            this.Command = 48;
            this.ReqRes = 0;
            // Layout: card number in bytes 0–9, begin date in bytes 10–15, end date in bytes
            // 16–21.
            this.Data = new byte[22];
            this.PackageKeyValue = 48.ToString();
        }

        public string CardNo
        {
            get { return CounsByteConvert.BytesToCardNo(this.Data, 0, 10); }
            set
            {
                byte[] d = CounsByteConvert.CardNoToBytes(value, 10);
                d.CopyTo(this.Data, 0);
            }
        }

        public DateTime BeginDate
        {
            // The six date bytes are copied into their own array because BytesToDate takes a whole
            // array, not an offset.
            get
            {
                byte[] d = new byte[6];
                Array.Copy(this.Data, 10, d, 0, 6);
                return BytesToDate(d);
            }
            set
            {
                // Only the first six encoded bytes are copied in, so the card number and end date
                // stay untouched; Array.Copy throws if DateToBytes returns fewer than six.
                byte[] d = DateToBytes(value);
                Array.Copy(d, 0, this.Data, 10, 6);
            }
        }

        public DateTime EndDate
        {
            // Same pattern as BeginDate, six bytes further on at offset 16, ending exactly at the
            // last of the 22 bytes.
            get
            {
                byte[] d = new byte[6];
                Array.Copy(this.Data, 16, d, 0, 6);
                return BytesToDate(d);
            }
            set
            {
                byte[] d = DateToBytes(value);
                Array.Copy(d, 0, this.Data, 16, 6);
            }
        }
    }

    //通行记录回复包
    public class X30ResPackage : CounsResPackage
    {
        public X30ResPackage()
        {
            this.Command = 48;
            this.ReqRes = 2;
            // Layout: record type in byte 0, card number in bytes 1–10, record time in bytes
            // 11–20.
            this.Data = new byte[21];
            this.PackageKeyValue = this.Command.ToString();
        }

        /// <summary>
        /// Overridden here and again in X61ResPackage, which reuses this whole layout.
        /// </summary>
        public override string GetPackageName()
        {
            return "通行记录";
        }

        /// <summary>
        /// A raw byte; ToDesc turns it into text through CounsPackageUtility.GetOpenModeName.
        /// </summary>
        public byte RecordType
        {
            get { return Data[0]; }
            set { Data[0] = value; }
        }

        public string CardNo
        {
            get { return CounsByteConvert.BytesToCardNo(this.Data, 1, 10); }
            set
            {
                byte[] d = CounsByteConvert.CardNoToBytes(value, 10);
                d.CopyTo(this.Data, 1);
            }
        }

        public DateTime RecordTime
        {
            get
            {
                // Unlike the request's dates, the time is read straight from Data by passing
                // offset 11.
                return base.BytesToDateTime(this.Data, 11);
            }
            set
            {
                // The setter writes the first 10 encoded bytes (yyMMddHHmm) at offset 11, keeping
                // the record type and card number.
                byte[] d = DateTimeToBytes(value);
                Array.Copy(d, 0, this.Data, 11, 10);
            }
        }

        /// <summary>
        /// Reads RecordTime, CardNo and RecordType back out of Data each time it is called, so the
        /// text always reflects the current payload.
        /// </summary>
        public override string ToDesc()
        {
            return string.Format("记录时间={0},卡号={1},记录类型={2}",
                this.RecordTime.ToString("yyyy-MM-dd HH:mm:ss"),
                this.CardNo,
                CounsPackageUtility.GetOpenModeName(this.RecordType));
        }
    }

    //记录号回复包
    public class X31ResPackage : CounsResPackage
    {
        public X31ResPackage()
        {
            this.Command = 49;
            this.ReqRes = 2;
            this.Data = new byte[3];
            this.PackageKeyValue = this.Command.ToString();
        }

        public int RecordNumber
        {
            get { return BytesToNumber(Data); }
            // A width of 3 matches the three-byte payload this constructor allocates.
            set { this.Data = NumberToBytes(value, 3); }
        }
    }

    //继续请求包
    public class X31ReqPackage : CounsReqPackage
    {
        public X31ReqPackage()
        {
            this.Command = 49;
            this.ReqRes = 0;
            this.Data = new byte[1];
            // The key lists 48, 49 and 50, the command numbers of X30ResPackage, X31ResPackage and
            // X32ResPackage, not 49 alone.
            this.PackageKeyValue = string.Format("{0},{1},{2}", 48, 49, 50);
        }

        public byte ContinueType
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }
    }

    //记录号回复包
    public class X32ResPackage : CounsResPackage
    {
        public X32ResPackage()
        {
            // Command 50 is one of the three commands named in the X31ReqPackage key.
            this.Command = 50;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }

        public int RecordNumber
        {
            get { return BytesToNumber(Data); }
            // As in X2AResPackage, the setter swaps the one-byte payload for a six-wide array from
            // NumberToBytes.
            set { this.Data = NumberToBytes(value, 6); }
        }
    }

    //通行记录请求包（读指定日期内的通行记录）
    public class X39ReqPackage : CounsReqPackage
    {
        public X39ReqPackage()
        {
            this.Command = 57;
            this.ReqRes = 0;
            this.Data = new byte[6];
            // The key lists 56 and 57, the commands of X38ResPackage and X39ResPackage.
            this.PackageKeyValue = string.Format("{0},{1}", 56, 57);
        }

        public DateTime Date
        {
            get
            {
                return base.BytesToDate(this.Data);
            }
            set
            {
                // Replaces Data with whatever DateToBytes returns rather than copying into the six
                // bytes allocated above.
                Data = DateToBytes(value);
            }
        }
    }

    //回复包
    public class X39ResPackage : CounsResPackage
    {
        public X39ResPackage()
        {
            this.Command = 57;
            this.ReqRes = 2;
            this.Data = new byte[6];
            this.PackageKeyValue = this.Command.ToString();
        }
        public int RecordNumber
        {
            get { return BytesToNumber(Data); }
            // A width of 6 matches the six-byte payload allocated above.
            set { this.Data = NumberToBytes(value, 6); }
        }
    }

    //（读指定组合的开门时间段）请求包
    public class X40ReqPackage : CounsReqPackage
    {
        public X40ReqPackage()
        {
            this.Command = 64;
            this.ReqRes = 0;
            // Layout: group number in byte 0, begin time in bytes 1–4, end time in bytes 5–8.
            this.Data = new byte[9];
            this.PackageKeyValue = 64.ToString();
        }

        public byte GroupNo
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }

        public DateTime BeginTime
        {
            // Each time is copied out to a 4-byte array for Bytes4ToTime and written back from
            // TimeToBytes4 at the same offset, so the two time fields never overlap.
            get
            {
                byte[] d = new byte[4];
                Array.Copy(Data, 1, d, 0, 4);
                return Bytes4ToTime(d);
            }
            set
            {
                byte[] d = TimeToBytes4(value);
                Array.Copy(d, 0, Data, 1, 4);
            }
        }

        public DateTime EndTime
        {
            get
            {
                byte[] d = new byte[4];
                Array.Copy(Data, 5, d, 0, 4);
                return Bytes4ToTime(d);
            }
            set
            {
                byte[] d = TimeToBytes4(value);
                Array.Copy(d, 0, Data, 5, 4);
            }
        }
    }

    //（读指定组合的开门时间段）回复包
    public class X40ResPackage : CounsResPackage
    {
        /// <summary>
        /// Mirrors X40ReqPackage: the same nine bytes at the same offsets, so group and times can
        /// be copied property by property between the two.
        /// </summary>
        public X40ResPackage()
        {
            this.Command = 64;
            this.ReqRes = 2;
            this.Data = new byte[9];
            this.PackageKeyValue = this.Command.ToString();
        }
        public byte GroupNo
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }

        public DateTime BeginTime
        {
            get
            {
                byte[] d = new byte[4];
                Array.Copy(Data, 1, d, 0, 4);
                return Bytes4ToTime(d);
            }
            set
            {
                byte[] d = TimeToBytes4(value);
                Array.Copy(d, 0, Data, 1, 4);
            }
        }

        public DateTime EndTime
        {
            get
            {
                byte[] d = new byte[4];
                Array.Copy(Data, 5, d, 0, 4);
                return Bytes4ToTime(d);
            }
            set
            {
                byte[] d = TimeToBytes4(value);
                Array.Copy(d, 0, Data, 5, 4);
            }
        }
    }

    //写开门时间段组合号
    public class X4BReqPackage : CounsReqPackage
    {
        public X4BReqPackage()
        {
            this.Command = 75;
            this.ReqRes = 0;
            this.Data = new byte[1];
            this.PackageKeyValue = 75.ToString();
        }

        /// <summary>
        /// A single raw byte with no coding applied; X4BResPackage has the same one-byte layout.
        /// </summary>
        public byte FunctionType
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }
    }

    //写开门时间段组合号
    public class X4BResPackage : CounsResPackage
    {
        public X4BResPackage()
        {
            this.Command = 75;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }
        public byte FunctionType
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }
    }

    //（日有效控制读指定日期的开门时间段）请求包
    public class X4CReqPackage : CounsReqPackage
    {
        public X4CReqPackage()
        {
            this.Command = 76;
            this.ReqRes = 0;
            this.Data = new byte[4];
            this.PackageKeyValue = 76.ToString();
        }

        /// <summary>
        /// The setter replaces the whole four-byte payload with the result of DateToBytes4;
        /// X4DReqPackage and X4EResPackage use the same accessor.
        /// </summary>
        public DateTime Date
        {
            get { return Bytes4ToDate(Data); }
            set { this.Data = DateToBytes4(value); }
        }
    }

    //（日有效控制读指定日期的开门时间段）回复包
    public class X4CResPackage : CounsResPackage
    {
        public X4CResPackage()
        {
            this.Command = 76;
            this.ReqRes = 2;
            this.Data = new byte[4];
            this.PackageKeyValue = this.Command.ToString();
        }
        public DateTime Date
        {
            get { return Bytes4ToDate(Data); }
            set { this.Data = DateToBytes4(value); }
        }
    }

    //请求包
    public class X4DReqPackage : CounsReqPackage
    {
        public X4DReqPackage()
        {
            this.Command = 77;
            this.ReqRes = 0;
            this.Data = new byte[4];
            this.PackageKeyValue = 77.ToString();
        }
        public DateTime Date
        {
            get { return Bytes4ToDate(Data); }
            set { this.Data = DateToBytes4(value); }
        }
    }

    //回复包
    public class X4DResPackage : CounsResPackage
    {
        public X4DResPackage()
        {
            this.Command = 77;
            this.ReqRes = 2;
            // Sets no Data and exposes no fields, so this reply has no payload accessors.
            this.PackageKeyValue = this.Command.ToString();
        }
    }

    //读参数请求包
    public class X54ReqPackage : CounsReqPackage
    {
        public X54ReqPackage()
        {
            this.Command = 84;
            this.ReqRes = 0;
            // Layout: seven one-byte settings in the order OpenTime, OpenMode, AlarmTime,
            // SecurityMode, door-monitor flag, CompatibleReader, Language. In this request the
            // choices are ASCII digits from 0x30 up.
            this.Data = new byte[7];
            this.PackageKeyValue = 84.ToString();
        }
        /// <summary>
        /// OpenTime and AlarmTime are plain numeric bytes, shown by ToDesc as seconds and minutes,
        /// so each ranges 0–255.
        /// </summary>
        public byte OpenTime
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }

        public byte OpenMode
        {
            get { return this.Data[1]; }
            set { this.Data[1] = value; }
        }

        public byte AlarmTime
        {
            get { return this.Data[2]; }
            set { this.Data[2] = value; }
        }

        public byte SecurityMode
        {
            get { return this.Data[3]; }
            set { this.Data[3] = value; }
        }

        public bool MonitorDoorStatus
        {
            // Any byte other than 0x30 reads as true, including 0x00; the setter only ever writes
            // 0x31 or 0x30.
            get { return this.Data[4] != 0x30; }
            set
            {
                if (value == true)
                {
                    this.Data[4] = 0x31;
                }
                else
                {
                    this.Data[4] = 0x30;
                }
            }
        }

        public byte CompatibleReader
        {
            get { return this.Data[5]; }
            set { this.Data[5] = value; }
        }

        public byte Language
        {
            get { return this.Data[6]; }
            set { this.Data[6] = value; }
        }

        public override string ToDesc()
        {
            // Maps codes to text. OpenMode 0x30 means card only, 0x31 card plus password, and
            // anything else card or password. SecurityMode 0x30 means off, 0x31 a 10-minute lock
            // after ten invalid cards, 0x32 an alarm after ten, and anything else unknown.
            // CompatibleReader 0x30 means WG34 and anything else WG26. Language 0x30 means
            // Simplified Chinese and anything else English.
            return string.Format("开门时间(秒)={0},开门模式={1},报警时间(分钟)={2},安全模式={3},门状态监视={4},读卡器兼容={5},显示语言={6}",
                this.OpenTime,
                this.OpenMode == 0x30 ? "读卡开门" : (this.OpenMode == 0x31 ? "卡加密码" : "卡或密码"),
                this.AlarmTime,
                this.SecurityMode == 0x30 ? "关闭" : (this.SecurityMode == 0x31 ? "连续10张非法卡后锁死10分钟" : (this.SecurityMode == 0x32 ? "连续10张非法卡后启动报警" : "未知")),
                this.MonitorDoorStatus ? "启用" : "不启用",
                this.CompatibleReader == 0x30 ? "读卡器输入输出为WG34，10位数字" : "读卡器输入输出为WG26，7位数字",
                this.Language == 0x30 ? "简体中文" : "英语"
                );
        }
    }

    //读参数回复包
    public class X54ResPackage : CounsResPackage
    {
        public X54ResPackage()
        {
            this.Command = 84;
            this.ReqRes = 2;
            this.Data = new byte[7];
            this.PackageKeyValue = this.Command.ToString();
        }

        public byte OpenTime
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }

        public byte OpenMode
        {
            get { return this.Data[1]; }
            set { this.Data[1] = value; }
        }

        public byte AlarmTime
        {
            get { return this.Data[2]; }
            set { this.Data[2] = value; }
        }

        public byte SecurityMode
        {
            get { return this.Data[3]; }
            set { this.Data[3] = value; }
        }

        public bool MonitorDoorStatus
        {
            // This reply uses raw 0x01/0x00 instead of the request's 0x31/0x30, and only 0x01
            // reads as true, so a byte of 0x31 here reads as false.
            get { return this.Data[4] == 0x01; }
            set
            {
                if (value == true)
                {
                    this.Data[4] = 0x01;
                }
                else
                {
                    this.Data[4] = 0x00;
                }
            }
        }

        public byte CompatibleReader
        {
            get { return this.Data[5]; }
            set { this.Data[5] = value; }
        }

        public byte Language
        {
            get { return this.Data[6]; }
            set { this.Data[6] = value; }
        }

        public override string ToDesc()
        {
            // OpenMode, SecurityMode and CompatibleReader are compared with raw codes 0x00–0x02
            // here rather than with the request's ASCII digits; the display texts are the same.
            return string.Format("开门时间(秒)={0},开门模式={1},报警时间(分钟)={2},安全模式={3},门状态监视={4},读卡器兼容={5},显示语言={6}",
                this.OpenTime,
                this.OpenMode == 0x00 ? "读卡开门" : (this.OpenMode == 0x01 ? "卡加密码" : "卡或密码"),
                this.AlarmTime,
                this.SecurityMode == 0x00 ? "关闭" : (this.SecurityMode == 0x01 ? "连续10张非法卡后锁死10分钟" : (this.SecurityMode == 0x02 ? "连续10张非法卡后启动报警" : "未知")),
                this.MonitorDoorStatus ? "启用" : "不启用",
                this.CompatibleReader == 0x00 ? "读卡器输入输出为WG34，10位数字" : "读卡器输入输出为WG26，7位数字",
                this.Language == 0x30 ? "简体中文" : "英语"
                );
        }
    }

    //读实时信号请求包
    public class X5FReqPackage : CounsReqPackage
    {
        public X5FReqPackage()
        {
            this.Command = 95;
            this.ReqRes = 0;
            // No Data is assigned, so this request carries no payload fields; the requests for
            // commands 94, 98, 116 and 78 are built the same way.
            this.PackageKeyValue = 95.ToString();
        }
    }

    //读实时信号回复包
    public class X5FResPackage : CounsResPackage
    {
        public X5FResPackage()
        {
            this.Command = 95;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }

        public bool ResetStatus
        {
            // Only 0x31 reads as true; 0x30, 0x00 or any other byte reads as false.
            get { return this.Data[0] == 0x31; }
            set
            {
                if (value == true)
                {
                    this.Data[0] = 0x31;
                }
                else
                {
                    this.Data[0] = 0x30;
                }
            }
        }
    }

    //读取身份证开门请求包
    public class X5EReqPackage : CounsReqPackage
    {
        public X5EReqPackage()
        {
            this.Command = 94;
            this.ReqRes = 0;
            this.PackageKeyValue = 94.ToString();
        }
    }

    //读取身份证开门回复包
    public class X5EResPackage : CounsResPackage
    {
        public X5EResPackage()
        {
            this.Command = 94;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }

        public bool ResetStatus
        {
            // Same 0x31/0x30 coding as X5FResPackage.
            get { return this.Data[0] == 0x31; }
            set
            {
                if (value == true)
                {
                    this.Data[0] = 0x31;
                }
                else
                {
                    this.Data[0] = 0x30;
                }
            }
        }
    }

    //读实时状态回复包
    public class X61ResPackage : X30ResPackage
    {
        public X61ResPackage()
        {
            // The X30ResPackage constructor has already run and set command 48. These lines
            // overwrite the command and key and allocate a fresh 21-byte payload, while CardNo,
            // RecordType, RecordTime and ToDesc are inherited unchanged.
            this.Command = 97;
            this.ReqRes = 2;
            this.Data = new byte[21];
            this.PackageKeyValue = this.Command.ToString();
        }

        /// <summary>
        /// Only this display name separates it from the inherited record layout.
        /// </summary>
        public override string GetPackageName()
        {
            return "实时状态";
        }
    }

    //读控制器状态请求包
    public class X62ReqPackage : CounsReqPackage
    {
        public X62ReqPackage()
        {
            this.Command = 98;
            this.ReqRes = 0;
            this.PackageKeyValue = 98.ToString();
        }
    }

    //读控制器状态回复包
    public class X62ResPackage : CounsResPackage
    {
        public X62ResPackage()
        {
            this.Command = 98;
            this.ReqRes = 2;
            // Layout: byte 0 holds five one-bit flags at bits 0–4; byte 1 holds a 3-bit door-open
            // state at bits 0–2 plus flags at bits 3–6; bytes 2–13 hold a 12-character sequence
            // number.
            this.Data = new byte[14];
            this.PackageKeyValue = this.Command.ToString();
        }

        public bool SystemReset
        {
            // The two numbers passed to GetBitValue and SetBitValue are the bit position and width
            // used throughout this class; each flag getter compares with 0x01, and each setter
            // writes 0x01 or 0x00 into the same slot.
            get { return (Data[0].GetBitValue(0, 1) == 0x01 ? true : false); }
            set { Data[0] = Data[0].SetBitValue((byte)(value == true ? 0x01 : 0x00), 0, 1); }
        }

        public bool DoorMagnet
        {
            get { return (Data[0].GetBitValue(1, 1) == 0x01 ? true : false); }
            set { Data[0] = Data[0].SetBitValue((byte)(value == true ? 0x01 : 0x00), 1, 1); }
        }

        public bool PasswordReset
        {
            get { return (Data[0].GetBitValue(2, 1) == 0x01 ? true : false); }
            set { Data[0] = Data[0].SetBitValue((byte)(value == true ? 0x01 : 0x00), 2, 1); }
        }
        public bool Tamper
        {
            get { return (Data[0].GetBitValue(3, 1) == 0x01 ? true : false); }
            set { Data[0] = Data[0].SetBitValue((byte)(value == true ? 0x01 : 0x00), 3, 1); }
        }
        public bool TcpIpPasswordSelect
        {
            get { return (Data[0].GetBitValue(4, 1) == 0x01 ? true : false); }
            set { Data[0] = Data[0].SetBitValue((byte)(value == true ? 0x01 : 0x00), 4, 1); }
        }
        public byte DoorOpenState
        {
            // Three bits wide, so it holds 0–7; bits 3–6 of the same byte belong to the flags
            // below.
            get { return (byte)Data[1].GetBitValue(0, 3); }
            set { Data[1] = Data[1].SetBitValue(value, 0, 3); }
        }
        public bool SettingUp
        {
            get { return (Data[1].GetBitValue(3, 1) == 0x01 ? true : false); }
            set { Data[1] = Data[1].SetBitValue((byte)(value == true ? 0x01 : 0x00), 3, 1); }
        }

        public bool SecurityModeCrashing
        {
            get { return (Data[1].GetBitValue(4, 1) == 0x01 ? true : false); }
            set { Data[1] = Data[1].SetBitValue((byte)(value == true ? 0x01 : 0x00), 4, 1); }
        }

        public bool DoorOpening
        {
            get { return (Data[1].GetBitValue(5, 1) == 0x01 ? true : false); }
            set { Data[1] = Data[1].SetBitValue((byte)(value == true ? 0x01 : 0x00), 5, 1); }
        }

        public bool Warning
        {
            get { return (Data[1].GetBitValue(6, 1) == 0x01 ? true : false); }
            set { Data[1] = Data[1].SetBitValue((byte)(value == true ? 0x01 : 0x00), 6, 1); }
        }

        public string SeqNo
        {
            // The sequence number fills the 12 bytes after the two status bytes, up to the end of
            // the payload.
            get { return ByteConvert.BytesToStringFix(this.Data, 2, 12); }
            set
            {
                byte[] d = ByteConvert.StringToBytesFixEmpty(value, 12);
                d.CopyTo(this.Data, 2);
            }
        }
    }

    //允许远程锁请求包
    public class X74ReqPackage : CounsReqPackage
    {
        public X74ReqPackage()
        {
            this.Command = 116;
            this.ReqRes = 0;
            this.PackageKeyValue = 116.ToString();
        }
    }

    //允许远程锁回复包
    public class X74ResPackage : CounsResPackage
    {
        public X74ResPackage()
        {

            this.Command = 116;
            this.ReqRes = 2;
            this.PackageKeyValue = this.Command.ToString();
        }
    }

    //查询工作状态请求包
    public class X75ReqPackage : CounsReqPackage
    {
        /// <summary>
        /// Request and reply for command 117 each carry one raw WorkStatus byte at offset 0.
        /// </summary>
        public X75ReqPackage()
        {

            this.Command = 117;
            this.ReqRes = 0;
            this.Data = new byte[1];
            this.PackageKeyValue = 117.ToString();
        }

        public byte WorkStatus
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }
    }

    //查询工作状态回复包
    public class X75ResPackage : CounsResPackage
    {
        public X75ResPackage()
        {

            this.Command = 117;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }

        public byte WorkStatus
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }
    }

    //修改通信密码请求包
    public class X50ReqPackage : CounsReqPackage
    {
        public X50ReqPackage()
        {
            this.Command = 80;
            this.ReqRes = 0;
            // Layout: 12-byte sequence number in bytes 0–11, 6-byte new password in bytes 12–17.
            this.Data = new byte[18];
            this.PackageKeyValue = 80.ToString();
        }
        public string SeqNo
        {
            get { return ByteConvert.BytesToStringFix(this.Data, 0, 12); }
            set
            {
                byte[] d = ByteConvert.StringToBytesFixEmpty(value, 12);
                d.CopyTo(this.Data, 0);
            }
        }

        public string NewPassword
        {
            get { return ByteConvert.BytesToStringFix(this.Data, 12, 6); }
            set
            {
                byte[] d = ByteConvert.StringToBytesFixEmpty(value, 6);
                d.CopyTo(this.Data, 12);
            }
        }
    }

    //修改通信密码回复包
    public class X50ResPackage : CounsResPackage
    {
        public X50ResPackage()
        {
            this.Command = 80;
            this.ReqRes = 2;
            // The reply carries only the 6-byte password, at offset 0.
            this.Data = new byte[6];
            this.PackageKeyValue = this.Command.ToString();
        }
        public string NewPassword
        {
            get { return ByteConvert.BytesToStringFix(this.Data, 0, 6); }
            set
            {
                byte[] d = ByteConvert.StringToBytesFixEmpty(value, 6);
                d.CopyTo(this.Data, 0);
            }
        }
    }

    //修改系统密码请求包
    public class X51ReqPackage : CounsReqPackage
    {
        /// <summary>
        /// Command 81 uses the same 18-byte layout of sequence number plus password as command 80.
        /// </summary>
        public X51ReqPackage()
        {
            this.Command = 81;
            this.ReqRes = 0;
            this.Data = new byte[18];
            this.PackageKeyValue = 81.ToString();
        }

        public string SeqNo
        {
            get { return ByteConvert.BytesToStringFix(this.Data, 0, 12); }
            set
            {
                byte[] d = ByteConvert.StringToBytesFixEmpty(value, 12);
                d.CopyTo(this.Data, 0);
            }
        }

        public string NewPassword
        {
            get { return ByteConvert.BytesToStringFix(this.Data, 12, 6); }
            set
            {
                byte[] d = ByteConvert.StringToBytesFixEmpty(value, 6);
                d.CopyTo(this.Data, 12);
            }
        }
    }

    //修改系统密码回复包
    public class X51ResPackage : CounsResPackage
    {
        public X51ResPackage()
        {

            this.Command = 81;
            this.ReqRes = 2;
            this.Data = new byte[6];
            this.PackageKeyValue = this.Command.ToString();
        }

        public string NewPassword
        {
            get { return ByteConvert.BytesToStringFix(this.Data, 0, 6); }
            set
            {
                byte[] d = ByteConvert.StringToBytesFixEmpty(value, 6);
                d.CopyTo(this.Data, 0);
            }
        }
    }

    //错误回复包
    public class X70ResPackage : CounsResPackage
    {
        public X70ResPackage()
        {
            this.Command = 112;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }

        public byte ErrCode
        {
            get { return Data[0]; }
            set { Data[0] = value; }
        }
        /// <summary>
        /// Codes 0x31 to 0x38 map to fixed messages. Any other value, including the 0x00 of a fresh
        /// package, falls through to the unknown-error text. For example, 0x34 gives the message
        /// that the command held illegal data.
        /// </summary>
        public string ErrMsg
        {
            get
            {
                string message = "未知的错误";
                switch (ErrCode)
                {
                    case 0x31:
                        message = "通信密码错误，操作无效，回复表示通迅正常";
                        break;
                    case 0x32:
                        message = "十次通信密码错误回复：十分钟不接受命令，只回复此指令";
                        break;
                    case 0x33:
                        message = "在增加用户卡等操作时，贮存已满或内存芯片损坏";
                        break;
                    case 0x34:
                        message = "命令中有数据非法";
                        break;
                    case 0x35:
                        message = "版本错误";
                        break;
                    case 0x36:
                        message = "无效指令";
                        break;
                    case 0x37:
                        message = "本操作需要系统密码";
                        break;
                    case 0x38:
                        message = "比较序列号错误";
                        break;
                    default:
                        break;
                }
                return message;
            }
        }
        public override string ToDesc()
        {
            return this.ErrMsg;
        }
    }
    //回复包
    public class X38ResPackage : CounsResPackage
    {
        public X38ResPackage()
        {
            this.Command = 56;
            this.ReqRes = 2;
            this.Data = new byte[6];
            this.PackageKeyValue = this.Command.ToString();
        }
        /// <summary>
        /// Six-byte record number; the setter swaps Data for a six-wide array from NumberToBytes.
        /// </summary>
        public int RecordNumber
        {
            get { return BytesToNumber(Data); }
            set { this.Data = NumberToBytes(value, 6); }
        }
    }

    //（读指定组合的开门时间段）请求包
    public class X42ReqPackage : CounsReqPackage
    {
        public X42ReqPackage()
        {
            this.Command = 66;
            this.ReqRes = 0;
            this.PackageKeyValue = 64.ToString();
        }
    }

    //（读道里共用多少开门时间段）请求包
    public class X41ReqPackage : CounsReqPackage
    {
        public X41ReqPackage()
        {
            this.Command = 65;
            this.ReqRes = 0;
            this.Data = new byte[1];
            this.PackageKeyValue = 65.ToString();
        }

        /// <summary>
        /// One raw group-number byte; X41ResPackage has the same layout.
        /// </summary>
        public byte GroupNo
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }
    }

    //（读道里共用多少开门时间段）请求包
    public class X41ResPackage : CounsResPackage
    {
        public X41ResPackage()
        {
            this.Command = 65;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }
        public byte GroupNo
        {
            get { return this.Data[0]; }
            set { this.Data[0] = value; }
        }
    }

    //（读开门时间表）请求包
    public class X4EReqPackage : CounsReqPackage
    {
        public X4EReqPackage()
        {
            this.Command = 78;
            this.ReqRes = 0;
            this.PackageKeyValue = 78.ToString();
        }
    }

    //（读开门时间表）回复包
    public class X4EResPackage : CounsResPackage
    {
        public X4EResPackage()
        {
            this.Command = 78;
            this.ReqRes = 2;
            this.Data = new byte[4];
            this.PackageKeyValue = this.Command.ToString();
        }
        /// <summary>
        /// The setter replaces the four-byte payload with the result of DateToBytes4.
        /// </summary>
        public DateTime Date
        {
            get { return Bytes4ToDate(Data); }
            set { this.Data = DateToBytes4(value); }
        }
    }

    //开机复位信号回复包
    public class X73ResPackage : CounsResPackage
    {
        public X73ResPackage()
        {
            this.Command = 115;
            this.ReqRes = 2;
            // The whole 16-byte payload is the version text, read and written through ByteConvert
            // with a width of 16.
            this.Data = new byte[16];
            this.PackageKeyValue = this.Command.ToString();
        }
        public override string GetPackageName()
        {
            return "开机复位信号";
        }

        public string VersionInfo
        {
            get
            {
                return ByteConvert.BytesToStringFix(this.Data, 0, 16);
            }
            set
            {
                byte[] d = ByteConvert.StringToBytesFixEmpty(value, 16);
                d.CopyTo(this.Data, 0);
            }
        }
        public override string ToDesc()
        {
            return string.Format("版本信息={0}",
                this.VersionInfo);
        }
    }

    //设备实时状态回复包
    public class XFFResPackage : CounsResPackage
    {
        public XFFResPackage()
        {
            this.Command = 255;
            this.ReqRes = 2;
            this.Data = new byte[1];
            this.PackageKeyValue = this.Command.ToString();
        }

        public override string GetPackageName()
        {
            return "设备实时状态";
        }

        /// <summary>
        /// The connection state lives in bit 0 of the single payload byte.
        /// </summary>
        public bool ConnectStatus
        {
            get
            {
                return Data[0].GetBitValue(0, 1) == 0x01 ? true : false;
            }
            set
            {
                byte d = (byte)(value == true ? 0x01 : 0x00);
                Data[0] = Data[0].SetBitValue(d, 0, 1);
            }
        }

        /// <summary>
        /// The address comes from DestAddr2 on the base class, not from Data; the state reads as
        /// connected when bit 0 of byte 0 is set and as disconnected otherwise.
        /// </summary>
        public override string ToDesc()
        {
            return string.Format("IP={0}，状态={1}",
                this.DestAddr2,
                (this.ConnectStatus ? "连接" : "断开"));
        }
    }
}
