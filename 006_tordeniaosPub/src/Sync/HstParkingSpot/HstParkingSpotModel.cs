/*
 * Request package that reports a parking spot's total and remaining spaces, identified by package
 * type 0x83. All values are held as strings and exposed as DataContract members for serialization.
 * The binary body carries only the six counts as 16-bit integers: SetBody parses them from bytes,
 * and PackBody writes them back in the same order. ActTime, ParkingSpotId, PlatformId and
 * ComStatus appear only in the data contract, and all but ComStatus also appear in the ToXml text.
 * GetPackageName, SetBody, PackBody and ToXml override members of ClientReqPackage.
 */
namespace tordenia.os.Pub.Sync.HstParkingSpot
{

    using tordenia.os.Util;

    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using tordenia.os.Communicator.Packages;


    /// <summary>
    /// 停车点信息上报请求实体
    /// </summary>
    [DataContract]
    public class HstParkingSpotModel : ClientReqPackage, ClientSyncCommunicatorRequest
    {
        public const int PACKAGE_TYPE = 0x83;

        /// <summary>
        /// Backing fields for the contract properties. The counts are stored as decimal text, even
        /// though the body holds them as 16-bit integers.
        /// </summary>
        private string actTime;
        private string parkingSpotId;
        private string totBerthNum;
        private string monthlyBerthNum;
        private string guesBerthNum;
        private string totRemainNum;
        private string monthlyRemainNum;
        private string guesRemainNum;
        private string platformId;
        private string comStatus;

        #region 参数
        /// <summary>
        /// 操作时间
        /// </summary>
        [DataMember(Name = "actTime")]
        public string ActTime {
            get
            {
                return actTime;
            }
            set
            {
                actTime = value;
            }
        }

        /// <summary>
        /// 停车点编号
        /// </summary>
        [DataMember(Name = "parkingSpotId")]
        public string ParkingSpotId {
            get
            {
                return parkingSpotId;
            }
            set
            {
                parkingSpotId = value;
            }
        }

        /// <summary>
        /// 总车位数
        /// </summary>
        [DataMember(Name = "totBerthNum")]
        public string TotBerthNum {
            get
            {
                return totBerthNum;
            }
            set
            {
                totBerthNum = value;
            }
        }

        /// <summary>
        /// 车库的月租车的车位数量
        /// </summary>
        [DataMember(Name = "monthlyBerthNum")]
        public string MonthlyBerthNum
        {
            get
            {
                return monthlyBerthNum;
            }
            set
            {
                monthlyBerthNum = value;
            }
        }

        /// <summary>
        /// 车库的临停车的车位数量
        /// </summary>
        [DataMember(Name = "guesBerthNum")]
        public string GuesBerthNum {
            get
            {
                return guesBerthNum;
            }
            set
            {
                guesBerthNum = value;
            }
        }

        /// <summary>
        /// 停车点总剩余车位数
        /// </summary>
        [DataMember(Name = "totRemainNum")]
        public string TotRemainNum
        {
            get
            {
                return totRemainNum;
            }
            set
            {
                totRemainNum = value;
            }
        }

        /// <summary>
        /// 停车点月租车剩余数量
        /// </summary>
        [DataMember(Name = "monthlyRemainNum")]
        public string MonthlyRemainNum
        {
            get
            {
                return monthlyRemainNum;
            }
            set
            {
                monthlyRemainNum = value;
            }
        }

        /// <summary>
        /// 停车点临时车剩余数量
        /// </summary>
        [DataMember(Name = "guestRemainNum")]
        public string GuesRemainNum {
            // The contract name here is guestRemainNum, while the matching berth count uses
            // guesBerthNum, so the serialized keys differ in spelling from the field and property
            // names.
            get
            {
                return guesRemainNum;
            }
            set
            {
                guesRemainNum = value;
            }
        }

        /// <summary>
        /// 平台编号
        /// </summary>
        [DataMember(Name = "platformId")]
        public string PlatformId 
        {
            get
            {
                return platformId;
            }
            set
            {
                platformId = value;
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        [DataMember(Name = "Status")]
        public string ComStatus
        {
            // Serialized under the key Status, not comStatus. It is not part of the binary body or
            // the ToXml output.
            get
            {
                return comStatus;
            }
            set
            {
                comStatus = value;
            }
        }
        #endregion

        #region override method
        /// <summary>
        /// 获取包名
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "停车点信息上报请求";
        }


        /// <summary>
        /// 通过报文包可以出初始化参数
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {
            // The body is six consecutive Int16 values, 12 bytes in all: total, monthly and guest
            // berths, then total, monthly and guest remaining, at offsets 0, 2, 4, 6, 8 and 10.
            // BitConverter uses the machine's byte order, so on a little-endian host the bytes
            // 0x64 0x00 at offset 0 give TotBerthNum "100". A body shorter than 12 bytes makes
            // BitConverter throw.
            int offset = 0;

            TotBerthNum = BitConverter.ToInt16(body, offset).ToString();
            offset = offset + 2;


            MonthlyBerthNum = BitConverter.ToInt16(body, offset).ToString();
            offset = offset + 2;

            GuesBerthNum = BitConverter.ToInt16(body, offset).ToString();
            offset = offset + 2;

            TotRemainNum = BitConverter.ToInt16(body, offset).ToString();
            offset = offset + 2;

            MonthlyRemainNum = BitConverter.ToInt16(body, offset).ToString();
            offset = offset + 2;

            GuesRemainNum = BitConverter.ToInt16(body, offset).ToString();
            offset = offset + 2;
        }

        /// <summary>
        /// 打包包体
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            // Writes the same six counts in the same order that SetBody reads them, so the result
            // is 12 bytes and round-trips. Int16.Parse throws on a null or non-numeric string and
            // on values outside -32768 to 32767, so every count must hold a valid number before
            // packing.
            List<byte> list = new List<byte>();

            list.AddRange(BitConverter.GetBytes(Int16.Parse(TotBerthNum)));
            list.AddRange(BitConverter.GetBytes(Int16.Parse(MonthlyBerthNum)));
            list.AddRange(BitConverter.GetBytes(Int16.Parse(GuesBerthNum)));
            list.AddRange(BitConverter.GetBytes(Int16.Parse(TotRemainNum)));
            list.AddRange(BitConverter.GetBytes(Int16.Parse(MonthlyRemainNum)));
            list.AddRange(BitConverter.GetBytes(Int16.Parse(GuesRemainNum)));

            return list.ToArray();
        }



        public override string ToXml()
        {
            // Builds plain text, not XML. A Head section lists the base package's header fields, a
            // Body section lists the report values under Chinese labels, and a Footer holds
            // Validation and End. Each line ends in CRLF.
            string str = String.Empty;
            str += String.Format("{0}: \r\n", "Head");
            str += String.Format("{0} = {1}\r\n", "Start", Start);
            str += String.Format("{0} = {1}\r\n", "FromAddr", FromAddr);
            str += String.Format("{0} = {1}\r\n", "ToAddr", ToAddr);
            str += String.Format("{0} = {1}\r\n", "Version", Version);
            str += String.Format("{0} = {1}\r\n", "Length", Length);
            str += String.Format("{0} = {1}\r\n", "Status", Status);
            str += String.Format("{0} = {1}\r\n", "CommandID", CommandID);

            str += String.Format("{0}: \r\n", "Body");
            str += String.Format("{0} = {1}\r\n", "操作时间", ActTime);
            str += String.Format("{0} = {1}\r\n", "停车点编号", ParkingSpotId);
            str += String.Format("{0} = {1}\r\n", "平台编号", PlatformId);
            str += String.Format("{0} = {1}\r\n", "总车位", TotBerthNum);
            str += String.Format("{0} = {1}\r\n", "月租车位", MonthlyBerthNum);
            
            str += String.Format("{0} = {1}\r\n", "访客车位", GuesBerthNum);
            str += String.Format("{0} = {1}\r\n", "总剩余车位", TotRemainNum);
            str += String.Format("{0} = {1}\r\n", "月租剩余车位", MonthlyRemainNum);
            str += String.Format("{0} = {1}\r\n", "访客剩余车位", GuesRemainNum);

            str += String.Format("{0}: \r\n", "Footer");
            str += String.Format("{0} = {1}\r\n", "Validation", Validation);
            str += String.Format("{0} = {1}\r\n", "End", End);

            return str;
        }
        #endregion

    }
}
