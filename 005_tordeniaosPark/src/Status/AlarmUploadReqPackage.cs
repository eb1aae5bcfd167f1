/*
 * Defines the alarm upload request packet used by the communicator layer, plus a synchronisation
 * response that reuses the same body. SetBody decodes a received byte array into the alarm fields
 * and PackBody encodes them again, so both must walk the same fixed layout in the same order.
 * ToXml renders the header and the body as readable name = value lines. The response subclass
 * changes only the name and the type constant, and marks itself as not a request.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using tordenia.os.Common;

namespace tordenia.os.Park.Status
{
    /// <summary>
    /// 告警上报请求包
    /// </summary>
    public class AlarmUploadReqPackage : ClientReqPackage
    {
        /// <summary>
        /// Type code that identifies this packet on the wire; the response class below declares its
        /// own, different code.
        /// </summary>
        public const int PACKAGE_TYPE = 15794177; // 0xF10001

        /// <summary>
        /// AutoID and SendStatus are not part of the packed body, so their values do not survive a
        /// round trip through PackBody and SetBody.
        /// </summary>
        public int AutoID { get; set; }
        public int ObjectType { get; set; }
        public int Reason { get; set; }
        public int Level { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// Overrides the base ObjectID, and is read from and written to a fixed 100-byte text slot
        /// in the body.
        /// </summary>
        public override string ObjectID { get; set; }
        public string Description { get; set; }
        public DateTime OccurTime { get; set; }
        public DateTime RetractTime { get; set; }
        /// <summary>
        /// 在车道包含此字段可以判断该设备上的告警是否已经来自Client
        /// </summary>
        public DataSendStatus SendStatus { get; set; }

        public override string GetPackageName()
        {
            return "告警上报请求";
        }

        /// <summary>
        /// Reads a 228-byte layout: four 4-byte integers at offsets 0 to 15, ObjectID at 16,
        /// Description at 116, OccurTime at 216 and RetractTime at 222.
        /// </summary>
        public override void SetBody(byte[] body)
        {
            int _Position = 0;
            this.ObjectType = ExternalBitConverter.ToInt32(body, _Position);
            _Position += 4;
            this.Reason = ExternalBitConverter.ToInt32(body, _Position);
            _Position += 4;
            this.Level = ExternalBitConverter.ToInt32(body, _Position);
            _Position += 4;
            this.Type = ExternalBitConverter.ToInt32(body, _Position);
            _Position += 4;
            // Strings occupy a fixed 100 bytes whatever their content length, so the offset always
            // advances by exactly 100.
            this.ObjectID = ExternalBitConverter.ToString(body, _Position, 100);
            _Position += 100;
            this.Description = ExternalBitConverter.ToString(body, _Position, 100);
            _Position += 100;
            // Each date takes 6 bytes in this layout.
            this.OccurTime = ExternalBitConverter.ToDateTime(body, _Position);
            _Position += 6;
            this.RetractTime = ExternalBitConverter.ToDateTime(body, _Position);
            _Position += 6;
        }

        /// <summary>
        /// Appends the fields in exactly the order and widths that SetBody reads them. Reordering
        /// either method on its own would shift every later field.
        /// </summary>
        protected override byte[] PackBody()
        {
            List<byte> _Body = new List<byte>();
            _Body.AddRange(ExternalBitConverter.GetBytes(this.ObjectType));
            _Body.AddRange(ExternalBitConverter.GetBytes(this.Reason));
            _Body.AddRange(ExternalBitConverter.GetBytes(this.Level));
            _Body.AddRange(ExternalBitConverter.GetBytes(this.Type));

            // The string is passed 100 so that it fills the 100-byte slot SetBody reads.
            _Body.AddRange(ExternalBitConverter.GetBytes(this.ObjectID, 100, 100));
            _Body.AddRange(ExternalBitConverter.GetBytes(this.Description, 100, 100));
            _Body.AddRange(ExternalBitConverter.GetBytes(this.OccurTime));
            _Body.AddRange(ExternalBitConverter.GetBytes(this.RetractTime));

            return _Body.ToArray();
        }

        /// <summary>
        /// Despite the name, the output is plain text, not XML: a Head section with the base header
        /// fields, then a Body section with one name = value line per field.
        /// </summary>
        public override string ToXml()
        {
            string _Xml = string.Empty;

            _Xml += string.Format("{0}: \r\n", "Head");
            _Xml += string.Format("{0} = {1}\r\n", "Version", this.Version);
            _Xml += string.Format("{0} = {1}\r\n", "Length", this.Length);
            _Xml += string.Format("{0} = {1}\r\n", "Status", this.Status);
            _Xml += string.Format("{0} = {1}\r\n", "CommandID", this.CommandID);

            _Xml += string.Format("{0}: \r\n", "Body");
            _Xml += string.Format("{0} = {1}\r\n", "ObjectType", this.ObjectType);
            _Xml += string.Format("{0} = {1}\r\n", "Reason", this.Reason);
            _Xml += string.Format("{0} = {1}\r\n", "Level", this.Level);
            _Xml += string.Format("{0} = {1}\r\n", "Type", this.Type);
            _Xml += string.Format("{0} = {1}\r\n", "ObjectID", this.ObjectID);
            _Xml += string.Format("{0} = {1}\r\n", "Description", this.Description);
            _Xml += string.Format("{0} = {1}\r\n", "OccurTime", DateUtil.Format(this.OccurTime));
            // A RetractTime that DateUtil.IsEmpty reports as empty prints as a blank value instead
            // of a formatted date.
            _Xml += string.Format("{0} = {1}\r\n", "RetractTime", DateUtil.IsEmpty(this.RetractTime) ? null : DateUtil.Format(this.RetractTime));

            return _Xml;
        }
    }

    /// <summary>
    /// 告警上报应答包
    /// </summary>
    public class AlarmSyncResPackage : AlarmUploadReqPackage
    {
        /// <summary>
        /// AlarmSyncResPackage.PACKAGE_TYPE gives this value, while
        /// AlarmUploadReqPackage.PACKAGE_TYPE still gives the request's value.
        /// </summary>
        public const int PACKAGE_TYPE = 15794180; //0xF10004

        /// <summary>
        /// Returning false marks this packet as a response; the body layout and parsing are
        /// inherited unchanged.
        /// </summary>
        public override bool IsRequest
        {
            get { return false; }
        }

        public override string GetPackageName()
        {
            return "告警同步应答";
        }
        public override string ToXml()
        {
            return base.ToXml();
        }
    }

}
