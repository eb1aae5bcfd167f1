/*
 * Turns one change record into a lane-information upload request. From acts only on records for
 * the Park_Controller table; for any other table it returns a request whose Data list is empty.
 * When Action is 2, lane fields are read from the JSON snapshot stored in the record and State is
 * set to 1. For every other action, the controller is looked up by the record key through
 * ControllerService and State is set to 0. Each Park_Controller record adds exactly one
 * PassageInfoData to Data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Pub.Upload;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.Controller;
using tordenia.os.Pub;

namespace tordenia.os.Custom.Ixvofen
{
    ///<summary>
    ///车道信息数据推送请求数据实体对象
    ///</summary>
    [Serializable]
    [DataContract]
    public class IxvofenParkingPassageInfoRequest : IxvofenRequest
    {

        ///<summary>
        ///待存入停车场车道信息数据实体对象（必填)
        ///</summary>
        [DataMember(Name = "datas")]
        private List<PassageInfoData> passageInfoDatas = new List<PassageInfoData>();
        /// <summary>
        /// The setter accepts null, which is why From checks for null before adding.
        /// </summary>
        public List<PassageInfoData> Data
        {
            get { return this.passageInfoDatas; }
            set { this.passageInfoDatas = value; }
        }


        public IxvofenParkingPassageInfoRequest()
            : base()
        {
            // The business type code is assigned after the base constructor runs, so it replaces
            // whatever the base class set.
            this.BusiTypeCode = "PARKING_parking_passage_info";
        }

        public static IxvofenParkingPassageInfoRequest From(UploadModel uploadData)
        {
            // A null record yields null, not an empty request, so callers must handle both a null
            // result and an empty Data list.
            if (uploadData == null)
            {
                return null;
            }

            IxvofenParkingPassageInfoRequest request = new IxvofenParkingPassageInfoRequest();
            PassageInfoData data = new PassageInfoData();

            // The parking code is taken from configuration for every entry, even when no lane
            // fields get filled.
            data.ParkingCode = IxvofenConfig.ParkCode;

            Park.Controller.ControllerService cSvr = ObjectFactory.GetService<ControllerService>();

            ControllerModel c = null;

            if (uploadData.TableName == "Park_Controller")
            {
                // For action 2 the lane data comes only from the record's JSON text, not from the
                // controller service, and the entry is flagged with State 1.
                if (uploadData.Action == 2)
                {
                    JObject json = Newtonsoft.Json.Linq.JObject.Parse(uploadData.Data);

                    // Without an ID key the entry is still added, carrying only ParkingCode. If ID
                    // is present but ControllerNo, FullName or InOutFlag is missing, the ToString
                    // call throws; a non-numeric InOutFlag makes int.Parse throw. Neither
                    // exception is caught here.
                    if (json["ID"] != null)
                    {
                        data.PassageId = json["ControllerNo"].ToString();
                        data.PassageName = json["FullName"].ToString();
                        data.PassageType = int.Parse(json["InOutFlag"].ToString());
                        data.RunningStatus = 0; //正常
                        data.State = 1;
                        data.DataSourceId = json["ID"].ToString();
                    }
                }
                else
                {
                    // PKV is treated as the controller number. If no controller matches, the entry
                    // is still added with only ParkingCode set.
                    c = cSvr.GetControllerByNo(uploadData.PKV);

                    if (c != null)
                    {
                        data.PassageId = c.ControllerNo;
                        data.PassageName = c.FullName;

                        // InOutFlag is copied as is, with no mapping, into the 0/1 encoding
                        // described for passageType.
                        data.PassageType = c.InOutFlag;
                        data.RunningStatus = 0; //正常
                        data.State = 0;

                        data.DataSourceId = c.ItemId;
                    }
                }

                if (request.Data == null)
                {
                    request.Data = new List<PassageInfoData>();
                }
                request.Data.Add(data);
            }

            return request;
        }

        ///<summary>
        ///车道信息数据实体对象
        ///</summary>
        [DataContract]
        public class PassageInfoData
        {
            ///<summary>
            ///停车场编码（必填）
            ///</summary>
            [DataMember(Name = "parkingCode")]
            private string parkingCode;
            public string ParkingCode
            {
                get { return this.parkingCode; }
                set { this.parkingCode = value; }
            }

            ///<summary>
            ///停车场车道标识（必填）
            ///</summary>
            [DataMember(Name = "passageId")]
            private string passageId;
            public string PassageId
            {
                get { return this.passageId; }
                set { this.passageId = value; }
            }

            ///<summary>
            ///车道名称（必填）
            ///</summary>
            [DataMember(Name = "passageName")]
            private string passageName;
            public string PassageName
            {
                get { return this.passageName; }
                set { this.passageName = value; }
            }

            ///<summary>
            ///车辆行为类型枚举
            ///0 ：出场
            ///1 ：入场  （必填）
            ///</summary>
            [DataMember(Name = "passageType")]
            private int passageType;
            public int PassageType
            {
                get { return this.passageType; }
                set { this.passageType = value; }
            }

            ///<summary>
            ///运行状态枚举：
            ///0：正常
            ///1：停止  （必填）
            ///</summary>
            [DataMember(Name = "runningStatus")]
            private int runningStatus;
            /// <summary>
            /// From always sends 0 here and never reports a stopped lane.
            /// </summary>
            public int RunningStatus
            {
                get { return this.runningStatus; }
                set { this.runningStatus = value; }
            }

            ///<summary>
            ///删除标志（必填）
            ///1 ：已删除
            ///0 ： 未删除
            ///</summary>
            [DataMember(Name = "state")]
            private int state;
            /// <summary>
            /// From sets 1 for action-2 records and 0 for all others.
            /// </summary>
            public int State
            {
                get { return this.state; }
                set { this.state = value; }
            }

            ///<summary>
            ///数据来源Id（必填）
            ///</summary>
            [DataMember(Name = "dataSourceId")]
            private string dataSourceId;
            /// <summary>
            /// Filled from the JSON ID for action 2, or from the controller's ItemId otherwise.
            /// </summary>
            public string DataSourceId
            {
                get { return this.dataSourceId; }
                set { this.dataSourceId = value; }
            }
        }
    }
}
