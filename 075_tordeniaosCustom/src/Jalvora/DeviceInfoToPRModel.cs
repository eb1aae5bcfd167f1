/*
 * Converts a queued upload record for a lane controller or a camera into a device message whose
 * JSON field names are fixed by the DataMember attributes. From picks the source by TableName: for
 * Action 2 it rebuilds the device from the JSON snapshot in Data, and otherwise it loads the
 * current row through ControllerService or VideoSetService using PKV. A result is produced only
 * when the required fields are present. Camera records also need their linked controller, which
 * decides whether the device is typed as entry or exit. Any other table, or missing data, yields
 * null.
 */
using System.Runtime.Serialization;
using tordenia.os.Park.Controller;
using tordenia.os.Park.VideoSet;
using tordenia.os.Pub.Upload;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Jalvora
{
    [DataContract]
    public class DeviceInfoToPRModel
    {
        [DataMember(Name = "parkId")]
        public string ParkId { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "ipvalue")]
        public string IP { get; set; }

        [DataMember(Name = "status")]
        public string Status { get; set; }

        [DataMember(Name = "addrId")]
        public string DeviceID { get; set; }

        [DataMember(Name = "num")]
        public string ControllerNo { get; set; }

        /// <summary>
        /// Carries the upload action number unchanged and is serialised as sort. From also uses
        /// this number to choose status 3 for action 2 and 1 for any other action.
        /// </summary>
        [DataMember(Name = "sort")]
        public int Action { get; set; }

        public DeviceInfoToPRModel()
        {
            // Default for a model built directly. From overwrites it with one of the two-character
            // codes whenever it creates a model.
            Type = "1";
        }

        public static DeviceInfoToPRModel From(UploadModel uploadData, string localIpAddress)
        {
            if (uploadData == null)
            {
                return null;
            }

            DeviceInfoToPRModel deviceInfo = null;
            // Resolved before the switch because both branches use it; the camera branch needs it
            // to find the controller linked to the camera.
            ControllerService controllerService = Util.ObjectFactory.GetService<ControllerService>();
            ControllerModel controller = null;
            switch (uploadData.TableName)
            {
                case "Park_Controller":
                    // For action 2 the controller is rebuilt from the JSON in Data instead of
                    // being looked up. Snapshots without an ID are skipped, and int.Parse throws
                    // if InOutFlag or ID is not numeric.
                    if (uploadData.Action == 2)
                    {
                        var controllerObject = JObject.Parse(uploadData.Data);
                        if (controllerObject["ID"] != null)
                        {
                            controller = new ControllerModel()
                            {
                                Address = controllerObject["Address"].ToString(),
                                InOutFlag = int.Parse(controllerObject["InOutFlag"].ToString()),
                                FullName = controllerObject["FullName"].ToString(),
                                DeviceID = int.Parse(controllerObject["ID"].ToString()),
                                ControllerNo = controllerObject["ControllerNo"].ToString()
                            };
                        }
                    }
                    else
                    {
                        controller = controllerService.GetControllerByNo(uploadData.PKV);
                    }

                    // A controller with no Address produces no message, because the IP below is
                    // built from it.
                    if (controller != null
                        && !string.IsNullOrEmpty(controller.Address))
                    {
                        deviceInfo = new DeviceInfoToPRModel()
                        {
                            ParkId = Util.Config.Get("system.parkID"),
                            Type = controller.InOutFlag == 1 ? "00" : "10",
                            Name = controller.FullName,
                            IP = localIpAddress.Substring(0, localIpAddress.LastIndexOf(".") + 1) + controller.Address,
                            Status = uploadData.Action == 2 ? "3" : "1",
                            DeviceID = controller.DeviceID.ToString(),
                            ControllerNo = controller.ControllerNo,
                            Action = uploadData.Action
                        };
                    }

                    break;
                case "Park_VideoSet":
                    VideoSetService videoSetService = Util.ObjectFactory.GetService<VideoSetService>();
                    VideoSetModel videoSet = null;
                    if (uploadData.Action == 2)
                    {
                        // Uses the same snapshot approach as for controllers but with no ID check,
                        // so a missing field throws. The workstation name is read from the
                        // WorkStationNo key.
                        var controllerObject = JObject.Parse(uploadData.Data);
                        videoSet = new VideoSetModel();
                        videoSet.NetCamIp = controllerObject["NetCamIp"].ToString();
                        videoSet.WorkStationName = controllerObject["WorkStationNo"].ToString();
                        videoSet.ControllerNo1 = controllerObject["ControllerNo1"].ToString();
                        videoSet.VideoNo =
                            int.Parse(controllerObject["VideoNo"].ToString());
                        videoSet.AutoID = int.Parse(controllerObject["AutoID"].ToString());

                    }
                    else
                    {
                        // Here PKV is parsed as the numeric video set id, whereas the controller
                        // branch passes PKV as a controller number.
                        videoSet = videoSetService.GetVideoSet(int.Parse(uploadData.PKV));
                    }

                    if (videoSet != null
                        && !string.IsNullOrEmpty(videoSet.NetCamIp)
                        && !string.IsNullOrEmpty(videoSet.WorkStationName))
                    {
                        // The camera's type comes from the controller named in ControllerNo1, and
                        // without that controller no message is built.
                        controller = controllerService.GetControllerByNo(videoSet.ControllerNo1);
                        if (controller != null)
                        {
                            // Name joins the workstation and video number, e.g. WS1 and 2 give
                            // WS1_2. Type is 01 for InOutFlag 1 and 11 otherwise, and ControllerNo
                            // is left unset.
                            deviceInfo = new DeviceInfoToPRModel()
                            {
                                ParkId = Util.Config.Get("system.parkID"),
                                Type = controller.InOutFlag == 1 ? "01" : "11",
                                Name = videoSet.WorkStationName + '_' + videoSet.VideoNo,
                                IP = videoSet.NetCamIp,
                                Status = uploadData.Action == 2 ? "3" : "1",
                                DeviceID = videoSet.AutoID.ToString(),
                                Action = uploadData.Action
                            };
                        }
                    }

                    break;
                default:
                    // Records from any other table leave deviceInfo null.
                    break;
            }

            return deviceInfo;
        }
    }
}
