/*
 * Builds one access record, a pass through a controlled point, that can also carry a
 * body-temperature reading. Static From overloads fill it from six sources: two kinds of
 * controller packet, a bare QR code, a video controller plus a QR code, a temperature record or
 * log, and a database row. The rest of the class is plain fields behind get/set properties, so any
 * field a factory leaves unset keeps its default: null, 0, false, DateTime.MinValue, or null for
 * the nullable temperature time. No state is shared between instances, and none of the factories
 * must be called in any order.
 */
using System;
using System.Data;
using NORLALIX.Packages;
using MELTERIA.Entity;

namespace NORLALIX.Entity
{
    /// <summary>
    /// Gat_2.0通行记录
    /// </summary>
    public class Gat2_IORecord
    {
        /// <summary>
        /// Copies the card-read fields from a response packet and stamps CollectDateTime with the
        /// local clock at the time of the call, not the packet time. The packet's own Time goes to
        /// IODateTime, so the two timestamps can differ by however long the record took to be
        /// collected.
        /// </summary>
        public static Gat2_IORecord From(X32D0ResPackage ret, String controllerNo, Int32 operID)
        {
            Gat2_IORecord r = new Gat2_IORecord();
            r.ControllerNo = controllerNo;
            r.ReaderNo = ret.ReaderNo;
            r.CardID = ret.CardID;
            r.CardMaterial = ret.CardMaterial;
            r.IODateTime = ret.Time;
            r.OpenMode = ret.OpenMode;
            r.InOutFlag = ret.InOutFlag;
            r.CollectDateTime = DateTime.Now;
            r.OperID = operID;

            return r;
        }

        /// <summary>
        /// Same field mapping as the response-packet overload, but takes no operator argument, so
        /// OperID is always set to 0.
        /// </summary>
        public static Gat2_IORecord From(X3282ReqPackage ret, String controllerNo)
        {
            Gat2_IORecord r = new Gat2_IORecord();
            r.ControllerNo = controllerNo;
            r.ReaderNo = ret.ReaderNo;
            r.CardID = ret.CardID;
            r.CardMaterial = ret.CardMaterial;
            r.IODateTime = ret.Time;
            r.OpenMode = ret.OpenMode;
            r.InOutFlag = ret.InOutFlag;
            r.CollectDateTime = DateTime.Now;
            r.OperID = 0;

            return r;
        }

        /// <summary>
        /// Builds a record from a QR code alone, with no controller, so ControllerNo and ReaderNo
        /// stay at their defaults. CardMaterial is fixed at 7, OpenMode at 1 and InOutFlag at 0.
        /// DateTime.Now is read twice, so IODateTime and CollectDateTime can differ by a few ticks.
        /// </summary>
        public static Gat2_IORecord From(String qrcode)
        {
            Gat2_IORecord r = new Gat2_IORecord();
            r.CardID = qrcode;
            r.CardMaterial = 7;
            r.IODateTime = DateTime.Now;
            r.OpenMode = 1;
            r.InOutFlag = 0;
            r.CollectDateTime = DateTime.Now;
            r.OperID = 0;

            return r;
        }

        /// <summary>
        /// Same fixed QR values as the string-only overload, but the controller number, name and
        /// in/out flag come from the video controller.
        /// </summary>
        public static Gat2_IORecord From(Pub_VideoCtrl videoCtrl, String qrcode)
        {
            Gat2_IORecord r = new Gat2_IORecord();
            r.ControllerNo = videoCtrl.ControllerNo;
            r.ControllerName = videoCtrl.FullName;
            r.CardID = qrcode;
            r.CardMaterial = 7;
            r.IODateTime = DateTime.Now;
            r.OpenMode = 1;
            r.InOutFlag = videoCtrl.IOFlag;
            r.CollectDateTime = DateTime.Now;
            r.OperID = 0;

            return r;
        }

        /// <summary>
        /// 从温度记录对象构建
        /// </summary>
        public static Gat2_IORecord From(TemperatureRecord temperatureRecord, Gat2_IORecord ioRecord)
        {
            // With a null argument a fresh record is created. Otherwise the caller's record is
            // changed in place and the same instance is returned, keeping its card and time
            // fields.
            if (ioRecord == null)
            {
                ioRecord = new Gat2_IORecord();
            }

            // Without DeviceInfo the controller fields are left as they were. With it, the parent
            // controller goes to ControllerNo/ControllerName and the temperature device itself
            // goes to TemperatureCtrlNo/TemperatureCtrlName.
            if (temperatureRecord.DeviceInfo != null)
            {
                ioRecord.ControllerNo = temperatureRecord.DeviceInfo.PControllerNo;
                ioRecord.ControllerName = temperatureRecord.DeviceInfo.PControllerName;
                ioRecord.TemperatureCtrlNo = temperatureRecord.DeviceInfo.ControllerNo;
                ioRecord.TemperatureCtrlName = temperatureRecord.DeviceInfo.FullName;
            }

            ioRecord.Temperature = temperatureRecord.Temperature;
            ioRecord.MaxTemperature = temperatureRecord.MaxTemperature;
            ioRecord.MinTemperature = temperatureRecord.MinTemperature;

            // The boolean alarm is stored as an integer: true becomes 3 and false becomes 1, never
            // 0.
            ioRecord.TemperatureAlarm = temperatureRecord.TemperatureAlarm ? 3 : 1;
            ioRecord.TemperaturePhoto = temperatureRecord.Photo;

            ioRecord.TemperatureCDateTime = temperatureRecord.CDateTime;
            return ioRecord;
        }

        /// <summary>
        /// Builds a complete record from a temperature log in one call, with CardMaterial fixed at
        /// 10 and the card number supplied by the caller. The log's CDateTime fills both IODateTime
        /// and TemperatureCDateTime.
        /// </summary>
        public static Gat2_IORecord From(Pub_TemperatureLog temperatureLog, String cardId)
        {
            Gat2_IORecord r = new Gat2_IORecord();
            r.ControllerNo = temperatureLog.PControllerNo;
            r.ControllerName = temperatureLog.PControllerName;
            r.CardID = cardId;
            r.CardMaterial = 10;
            r.IODateTime = temperatureLog.CDateTime;
            // The alarm flag also selects OpenMode: 7 when the alarm is set, 30 otherwise.
            if (temperatureLog.TemperatureAlarm == true)
            {
                r.OpenMode = 7;
            }
            else
            {
                r.OpenMode = 30;
            }
            r.InOutFlag = temperatureLog.IOFlag;
            r.CollectDateTime = DateTime.Now;
            r.OperID = 0;

            r.TemperatureCtrlNo = temperatureLog.ControllerNo;
            r.TemperatureCtrlName = temperatureLog.ControllerName;
            r.Temperature = temperatureLog.Temperature;
            r.MaxTemperature = temperatureLog.MaxTemperature;
            r.MinTemperature = temperatureLog.MinTemperature;

            // Same 3/1 encoding of the alarm as the temperature-record overload.
            r.TemperatureAlarm = temperatureLog.TemperatureAlarm ? 3 : 1;
            r.TemperaturePhoto = temperatureLog.Photo;

            r.TemperatureCDateTime = temperatureLog.CDateTime;
            return r;
        }

        /// <summary>
        /// Reads a stored record back from a DataRow. Every column named below must exist in the
        /// row's table, or the indexer throws. ControllerName, OpenModeName, UserNo and UserName
        /// are never read here and stay null.
        /// </summary>
        public static Gat2_IORecord From(DataRow row)
        {
            Gat2_IORecord r = new Gat2_IORecord();

            // DBNull converts to an empty string, so a null numeric or date column is skipped and
            // the field keeps its default. Non-empty text that does not parse, such as "abc",
            // makes Parse throw.
            if (row["AutoID"].ToString() != "") r.AutoID = Int64.Parse(row["AutoID"].ToString());
            r.ControllerNo = row["ControllerNo"].ToString();
            if (row["ReaderNo"].ToString() != "") r.ReaderNo = Int32.Parse(row["ReaderNo"].ToString());
            r.CardID = row["CardID"].ToString();
            if (row["CardMaterial"].ToString() != "") r.CardMaterial = Int32.Parse(row["CardMaterial"].ToString());
            if (row["IODateTime"].ToString() != "") r.IODateTime = DateTime.Parse(row["IODateTime"].ToString());
            if (row["OpenMode"].ToString() != "") r.OpenMode = Int32.Parse(row["OpenMode"].ToString());
            if (row["InOutFlag"].ToString() != "") r.InOutFlag = Int32.Parse(row["InOutFlag"].ToString());
            if (row["CollectDateTime"].ToString() != "") r.CollectDateTime = DateTime.Parse(row["CollectDateTime"].ToString());
            if (row["OperID"].ToString() != "") r.OperID = Int32.Parse(row["OperID"].ToString());

            // String columns are taken as-is, so a DBNull value becomes an empty string rather
            // than null.
            r.TemperatureCtrlNo = row["TemperatureCtrlNo"].ToString();
            r.TemperatureCtrlName = row["TemperatureCtrlName"].ToString();

            // Temperature columns are checked against DBNull directly, and the value is parsed
            // from its text form.
            if (row["Temperature"] != DBNull.Value)
            {
                r.Temperature = Single.Parse(row["Temperature"].ToString());
            }
            if (row["MaxTemperature"] != DBNull.Value)
            {
                r.MaxTemperature = Single.Parse(row["MaxTemperature"].ToString());
            }
            if (row["MinTemperature"] != DBNull.Value)
            {
                r.MinTemperature = Single.Parse(row["MinTemperature"].ToString());
            }
            if (row["TemperatureAlarm"] != DBNull.Value)
            {
                // Read as an integer, so it holds whatever code was stored, such as the 3 or 1
                // written by the temperature factories.
                r.TemperatureAlarm = Convert.ToInt32(row["TemperatureAlarm"]);
            }
            // Left null when the column is DBNull, which is how a record with no temperature
            // reading is told apart.
            if (row["TemperatureCDateTime"] != DBNull.Value)
            {
                r.TemperatureCDateTime = Convert.ToDateTime(row["TemperatureCDateTime"]);
            }
            r.TemperaturePhoto = row["TemperaturePhoto"].ToString();

            // Only this factory sets IsGuest. Every other overload leaves it false.
            if (row["IsGuest"] != DBNull.Value)
            {
                r.IsGuest = Convert.ToBoolean(row["IsGuest"]);
            }

            return r;
        }

        /// <summary>
        /// Row key read from the AutoID column. The other factories never set it, so new records
        /// carry 0.
        /// </summary>
        private Int64 autoID;

        public Int64 AutoID
        {
            get { return this.autoID; }
            set { this.autoID = value; }
        }

        private String controllerNo;

        public String ControllerNo
        {
            get { return this.controllerNo; }
            set { this.controllerNo = value; }
        }

        private String controllerName;

        public String ControllerName
        {
            get { return this.controllerName; }
            set { this.controllerName = value; }
        }

        private Int32 readerNo;

        public Int32 ReaderNo
        {
            get { return this.readerNo; }
            set { this.readerNo = value; }
        }

        private String cardID;

        public String CardID
        {
            get { return this.cardID; }
            set { this.cardID = value; }
        }

        /// <summary>
        /// Holds the fixed code 7 for QR records and 10 for temperature-log records; packet and
        /// database values are copied unchanged.
        /// </summary>
        private Int32 cardMaterial;

        public Int32 CardMaterial
        {
            get { return this.cardMaterial; }
            set { this.cardMaterial = value; }
        }

        private DateTime ioDateTime;

        public DateTime IODateTime
        {
            get { return this.ioDateTime; }
            set { this.ioDateTime = value; }
        }

        private Int32 openMode;

        public Int32 OpenMode
        {
            get { return this.openMode; }
            set { this.openMode = value; }
        }

        /// <summary>
        /// No factory here fills this. It stays null unless set from outside.
        /// </summary>
        private String openModeName;

        public String OpenModeName
        {
            get { return this.openModeName; }
            set { this.openModeName = value; }
        }

        private Int32 inOutFlag;

        public Int32 InOutFlag
        {
            get { return this.inOutFlag; }
            set { this.inOutFlag = value; }
        }

        private DateTime collectDateTime;

        public DateTime CollectDateTime
        {
            get { return this.collectDateTime; }
            set { this.collectDateTime = value; }
        }

        private Int32 operID;

        public Int32 OperID
        {
            get { return this.operID; }
            set { this.operID = value; }
        }

        private String temperatureCtrlNo;

        public String TemperatureCtrlNo
        {
            get { return this.temperatureCtrlNo; }
            set { this.temperatureCtrlNo = value; }
        }

        private String temperatureCtrlName;

        public String TemperatureCtrlName
        {
            get { return this.temperatureCtrlName; }
            set { this.temperatureCtrlName = value; }
        }

        private Single temperature;

        public Single Temperature
        {
            get { return this.temperature; }
            set { this.temperature = value; }
        }

        private Single maxTemperature;

        public Single MaxTemperature
        {
            get { return this.maxTemperature; }
            set { this.maxTemperature = value; }
        }

        private Single minTemperature;

        public Single MinTemperature
        {
            get { return this.minTemperature; }
            set { this.minTemperature = value; }
        }

        /// <summary>
        /// Integer code written by the factories as 3 for alarm and 1 for no alarm, or copied as
        /// stored from a database row.
        /// </summary>
        private Int32 temperatureAlarm;

        public Int32 TemperatureAlarm
        {
            get { return this.temperatureAlarm; }
            set { this.temperatureAlarm = value; }
        }

        private String temperaturePhoto;

        public String TemperaturePhoto
        {
            get { return this.temperaturePhoto; }
            set { this.temperaturePhoto = value; }
        }

        /// <summary>
        /// The only nullable field, so "no temperature time" can be kept apart from a real date.
        /// The temperature factories and a non-null database column are the only places that set
        /// it.
        /// </summary>
        private DateTime? temperatureCDateTime;

        public DateTime? TemperatureCDateTime
        {
            get { return this.temperatureCDateTime; }
            set { this.temperatureCDateTime = value; }
        }

        /// <summary>
        /// Neither UserNo nor UserName is set by any factory in this class.
        /// </summary>
        private String userNo;

        public String UserNo
        {
            get { return this.userNo; }
            set { this.userNo = value; }
        }

        private String userName;

        public String UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        private Boolean isGuest;

        public Boolean IsGuest
        {
            get { return this.isGuest; }
            set { this.isGuest = value; }
        }
    }
}
