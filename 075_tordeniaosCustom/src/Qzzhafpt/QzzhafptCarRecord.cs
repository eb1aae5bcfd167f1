/*
 * Converts park entry and leave records into a data-contract vehicle capture record. The two From
 * overloads map the same fields in the same way: the plate, a plate colour code, the action time
 * reformatted by DateUtil, a device id built from Config.ParkID and the controller number, and an
 * image URL from HZfile. They differ only in the Direction value. Both return null when the model
 * is null or has no image file, so callers must handle a missing record.
 */
using tordenia.os.Common;
using tordenia.os.Park.Car;
using tordenia.os.Pub;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Qzzhafpt
{
    [DataContract]
    public class QzzhafptCarRecord : QzzhafptResquest
    {
        [DataMember(Name = "carLicense")]
        public string CarLicense { get; set; }
        [DataMember(Name = "color")]
        public string Color { get; set; }
        [DataMember(Name = "snapTime")]
        public string SnapTime { get; set; }
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
        [DataMember(Name = "snapPhoto")]
        public string SnapPhoto { get; set; }
        [DataMember(Name = "placeName")]
        public string PlaceName { get; set; }
        [DataMember(Name = "direction")]
        public string Direction { get; set; }

        public QzzhafptCarRecord()
        {

        }

        public static QzzhafptCarRecord From(HstParkEnterModel model)
        {
            // An entry with no HZfile produces no record at all, because SnapPhoto would have
            // nothing to point to.
            if (model == null || string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }

            QzzhafptCarRecord record = new QzzhafptCarRecord();

            record.CarLicense = model.CarNumber;
            record.Color = QzzhafptUtil.GetPlateColorCode(model.PlateColor);
            // ActTime is stored as compact text, so it is parsed to a DateTime first and then
            // re-emitted in DateUtil's standard format.
            DateTime snapTime = DateUtil.FromLongText(model.ActTime);
            record.SnapTime = DateUtil.Format(snapTime);
            record.DeviceId = QzzhafptUtil.GenerateDeviceID(Config.ParkID, model.ControllerNo);
            record.SnapPhoto = CarUtil.GetCarImgUrl(model.HZfile);

            record.PlaceName = model.ControllerName;
            // Records built from an entry model are tagged "2".
            record.Direction = "2";

            return record;
        }
        public static QzzhafptCarRecord From(tordenia.os.Pub.Sync.HstParkLeave.HstParkLeaveModel model)
        {
            if (model == null || string.IsNullOrEmpty(model.HZfile))
            {
                return null;
            }

            QzzhafptCarRecord record = new QzzhafptCarRecord();

            record.CarLicense = model.CarNumber;
            record.Color = QzzhafptUtil.GetPlateColorCode(model.PlateColor);
            DateTime snapTime = DateUtil.FromLongText(model.ActTime);
            record.SnapTime = DateUtil.Format(snapTime);
            record.DeviceId = QzzhafptUtil.GenerateDeviceID(Config.ParkID, model.ControllerNo);
            record.SnapPhoto = CarUtil.GetCarImgUrl(model.HZfile);

            record.PlaceName = model.ControllerName;
            // Records built from a leave model are tagged "1", which is the only thing that tells
            // the two sources apart.
            record.Direction = "1";

            return record;
        }
    }

}
