/*
 * Holds a packet's header fields. These are binary fields (start mark, addresses, version, length,
 * status, command id, CRC, end byte) and string flags for a text-style framing. The set and order
 * of fields on the wire come from ServerConfig.PackageConfig.Header.Items. From decodes fields in
 * that order and PackHead encodes them in the same order, each item taking item.Length bytes.
 * SetLength and SetStatus change a property and also patch an already packed Data buffer in place.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Communicator.Packages
{
    [Serializable, DataContract]
    public class PackageHead : ResultData
    {
        /// <summary>
        /// 包头长度
        /// </summary>
        public static int PACKAGE_HEAD_LENGTH = ServerConfig.PackageConfig.Header.TotalLength;

        /// <summary>
        /// 包尾长度
        /// </summary>
        public static int PACKAGE_FOOTER_LENGTH = 3;

        private ushort _Start;

        /// <summary>
        /// 开始标识，2字节
        /// </summary>
        public virtual ushort Start
        {
            get { return _Start; }
            set { _Start = value; }
        }

        private int _FromAddr;

        /// <summary>
        /// 请求方地址，4字节
        /// </summary>
        public int FromAddr
        {
            get { return _FromAddr; }
            set { _FromAddr = value; }
        }

        private int _ToAddr;

        /// <summary>
        /// 响应方地址，4字节
        /// </summary>
        public int ToAddr
        {
            get { return _ToAddr; }
            set { _ToAddr = value; }
        }


        /// <summary>
        /// Version 0 means no version, and PackageKeyValue then yields an empty string.
        /// </summary>
        private int _Version = 0;

        /// <summary>
        /// 版本号，0：无版本概念；1，1.0；2，2.0
        /// </summary>
        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        private string _ObjectID;

        /// <summary>
        /// 对象ID，IMEI号或其它系统扩展的标识
        /// </summary>
        public virtual string ObjectID
        {
            get { return _ObjectID; }
            set { _ObjectID = value; }
        }

        /// <summary>
        /// Whether this counts only the body or the whole frame depends on the
        /// Header.LengthIsBodyLength setting, as BodyLength shows.
        /// </summary>
        private int _Length;

        /// <summary>
        /// 数据包长度，4字节
        /// </summary>
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        private int _Status;

        /// <summary>
        /// 状态，0：成功
        /// </summary>
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }


        private int _CommandID;

        /// <summary>
        /// 命令ID，4字节
        /// </summary>
        public virtual int CommandID
        {
            get { return _CommandID; }
            set { _CommandID = value; }
        }

        private string _CommandCode;

        /// <summary>
        /// 命令代码，key值，字符串形式
        /// </summary>
        public virtual string CommandCode
        {
            get { return _CommandCode; }
            set { _CommandCode = value; }
        }

        private DateTime _Time;

        /// <summary>
        /// 执行时间，用于功能判断或日志
        /// </summary>
        public virtual DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }

        /// <summary>
        /// Filled by Pack. PackHead, SetLength and SetStatus all write into this array, so it must
        /// be allocated before them.
        /// </summary>
        private byte[] _Data;

        /// <summary>
        /// 二进制数据包（打包后）
        /// </summary>
        public byte[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        private ushort _Validation;

        /// <summary>
        /// 数据校验
        /// </summary>
        public ushort Validation
        {
            get { return _Validation; }
            set { _Validation = value; }
        }

        private byte _End;

        /// <summary>
        /// 结尾标识，1字节
        /// </summary>
        public byte End
        {
            get { return _End; }
            set { _End = value; }
        }

        /// <summary>
        /// Defaults: start mark 0xAAA5, end byte 0xCD, and addresses from ServerConfig. The string
        /// flags get "~", "&amp;", "&amp;" and "#", while CommandFlag, DataLength and QuestNo stay
        /// null.
        /// </summary>
        public PackageHead()
        {
            this.Start = 0xAAA5;
            this.FromAddr = ServerConfig.FromAddr;
            this.ToAddr = ServerConfig.ToAddr;
            this.End = 0xCD;

            this.StartFlag = "~";
            this.FirstDivisionFlag = "&";
            this.SecondDivisionFlag = "&";
            this.EndFlag = "#";
        }

        /// <summary>
        /// 从字节数组中获取包头
        /// </summary>
        /// <param name="msgBuffer">字节数组</param>
        /// <param name="pos">键跟踪位置</param>
        public static PackageHead From(byte[] msgBuffer, ref int pos)
        {
            PackageHead model = new PackageHead();
            foreach (var item in ServerConfig.PackageConfig.Header.Items)
            {
                switch (item.Name)
                {
                    case "Start":
                        model.Start = ExternalBitConverter.ToUInt16(msgBuffer, pos, item.Length);
                        break;
                    case "FromAddr":
                        model.FromAddr = ExternalBitConverter.ToInt32(msgBuffer, pos, item.Length);
                        break;
                    case "ToAddr":
                        model.ToAddr = ExternalBitConverter.ToInt32(msgBuffer, pos, item.Length);
                        break;
                    case "Version":
                        model.Version = ExternalBitConverter.ToInt32(msgBuffer, pos, item.Length);
                        break;
                    case "Length":
                        model.Length = ExternalBitConverter.ToInt32(msgBuffer, pos, item.Length);
                        break;
                    case "Status":
                        model.Status = ExternalBitConverter.ToInt32(msgBuffer, pos, item.Length);
                        break;
                    case "CommandID":
                        model.CommandID = ExternalBitConverter.ToInt32(msgBuffer, pos, item.Length);
                        break;
                    case "StartFlag":
                        model.StartFlag = ExternalBitConverter.ToStringEncodingGB(msgBuffer, pos, item.Length);
                        break;
                    case "CommandFlag":
                        model.CommandFlag = ExternalBitConverter.ToStringEncodingGB(msgBuffer, pos, item.Length);
                        break;
                    case "FirstDivisionFlag":
                        model.FirstDivisionFlag = ExternalBitConverter.ToStringEncodingGB(msgBuffer, pos, item.Length);
                        break;
                    case "SecondDivisionFlag":
                        model.SecondDivisionFlag = ExternalBitConverter.ToStringEncodingGB(msgBuffer, pos, item.Length);
                        break;
                    case "DataLength":
                        model.DataLength = ExternalBitConverter.ToStringEncodingGB(msgBuffer, pos, item.Length);
                        break;
                    default:
                        break;
                }
                pos += item.Length;
            }
            return model;
        }

        /// <summary>
        /// 打包包头协议
        /// </summary>
        public void PackHead()
        {
            byte[] buffer = null;
            int pos = 0;
            foreach (var item in ServerConfig.PackageConfig.Header.Items)
            {
                switch (item.Name)
                {
                    case "Start":
                        buffer = ExternalBitConverter.GetBytes(this.Start, item.Length);
                        break;
                    case "FromAddr":
                        buffer = ExternalBitConverter.GetBytes(this.FromAddr, item.Length);
                        break;
                    case "ToAddr":
                        buffer = ExternalBitConverter.GetBytes(this.ToAddr, item.Length);
                        break;
                    case "Version":
                        buffer = ExternalBitConverter.GetBytes(this.Version, item.Length);
                        break;
                    case "Length":
                        buffer = ExternalBitConverter.GetBytes(this.Length, item.Length);
                        break;
                    case "Status":
                        buffer = ExternalBitConverter.GetBytes(this.Status, item.Length);
                        break;
                    case "CommandID":
                        buffer = ExternalBitConverter.GetBytes(this.CommandID, item.Length);
                        break;
                    case "StartFlag":
                        buffer = ExternalBitConverter.GetBytesStrGB(this.StartFlag);
                        break;
                    case "CommandFlag":
                        buffer = ExternalBitConverter.GetBytesStrGB(this.CommandFlag);
                        break;
                    case "FirstDivisionFlag":
                        buffer = ExternalBitConverter.GetBytesStrGB(this.FirstDivisionFlag);
                        break;
                    case "SecondDivisionFlag":
                        buffer = ExternalBitConverter.GetBytesStrGB(this.SecondDivisionFlag);
                        break;
                    case "DataLength":
                        buffer = ExternalBitConverter.GetBytesStrGB(this.DataLength);
                        break;
                    default:
                        // Unrecognized items leave their bytes as they are, which is zero in a
                        // freshly allocated frame, and only move pos forward.
                        pos += item.Length;
                        continue;
                }
                buffer.CopyTo(this.Data, pos);
                pos += item.Length;
            }
        }

        /// <summary>
        /// 设置包头信息
        /// </summary>
        /// <param name="packageHead">包头信息</param>
        public void SetHead(PackageHead packageHead)
        {
            this.Start = packageHead.Start;
            this.FromAddr = packageHead.FromAddr;
            this.ToAddr = packageHead.ToAddr;
            this.CommandID = packageHead.CommandID;
            this.Length = packageHead.Length;
            this.Status = packageHead.Status;
            this.Version = packageHead.Version;

            this.StartFlag = packageHead.StartFlag;
            this.CommandFlag = packageHead.CommandFlag;
            this.FirstDivisionFlag = packageHead.FirstDivisionFlag;
            this.SecondDivisionFlag = packageHead.SecondDivisionFlag;
            this.EndFlag = packageHead.EndFlag;
            this.QuestNo = packageHead.QuestNo;
            this.DataLength = packageHead.DataLength;
        }

        /// <summary>
        /// 设置包长度
        /// </summary>
        /// <param name="length">包长度</param>
        public void SetLength(int length)
        {
            this.Length = length;
            if (this.Data != null && this.Data.Length > 0)
            {
                var o = ServerConfig.PackageConfig.Header.Items.Find(obj => obj.Name == "Length");
                if (o == null)
                    o = new PackageHeaderConfig.PackageHeaderItemConfig("Length", 4, 4);
                ExternalBitConverter.GetBytes(length, o.Length).CopyTo(Data, o.StartIndex);
            }
        }

        /// <summary>
        /// 设置响应状态
        /// </summary>
        /// <param name="status">响应状态</param>
        public void SetStatus(PackageStatus status)
        {
            this.Status = (int)status;
            if (this.Data != null && this.Data.Length > 0)
            {
                var o = ServerConfig.PackageConfig.Header.Items.Find(obj => obj.Name == "Status");
                if (o == null)
                    o = new PackageHeaderConfig.PackageHeaderItemConfig("Status", 8, 4);
                ExternalBitConverter.GetBytes(this.Status, o.Length).CopyTo(Data, o.StartIndex);
            }
        }

        //添加匹配应答字段
        private string _StartFlag;

        /// <summary>
        /// （字符串类型）起始标识
        /// </summary>
        public string StartFlag
        {
            get { return _StartFlag; }
            set { _StartFlag = value; }
        }

        private string _CommandFlag;

        /// <summary>
        /// （字符串类型）命令标识
        /// </summary>
        public string CommandFlag
        {
            get { return _CommandFlag; }
            set { _CommandFlag = value; }
        }

        private string _FirstDivisionFlag;

        /// <summary>
        /// （字符串类型）第一分隔符：指令和数据分隔符
        /// </summary>
        public string FirstDivisionFlag
        {
            get { return _FirstDivisionFlag; }
            set { _FirstDivisionFlag = value; }
        }

        private string _SecondDivisionFlag;

        /// <summary>
        /// （字符串类型）第二分隔符：数据分隔符
        /// </summary>
        public string SecondDivisionFlag
        {
            get { return _SecondDivisionFlag; }
            set { _SecondDivisionFlag = value; }
        }

        /// <summary>
        /// Kept as text and GB-encoded by PackHead, unlike the numeric Length field.
        /// </summary>
        private string _DataLength;

        /// <summary>
        /// （字符串类型）数据长度
        /// </summary>
        public string DataLength
        {
            get { return _DataLength; }
            set { _DataLength = value; }
        }

        private string _EndFlag;

        /// <summary>
        /// （字符串类型）结束标识
        /// </summary>
        public string EndFlag
        {
            get { return _EndFlag; }
            set { _EndFlag = value; }
        }

        /// <summary>
        /// Copied by SetHead but neither decoded by From nor encoded by PackHead.
        /// </summary>
        private string _QuestNo;

        /// <summary>
        /// （字符串类型）单位用户标识
        /// </summary>
        public string QuestNo
        {
            get { return _QuestNo; }
            set { _QuestNo = value; }
        }

    }
}
