/*
 * Maps five database tables to plain classes for LINQ to SQL, so a DataContext can query them and,
 * where a key is declared, track changes to them. Each [Table] without a Name maps to the table
 * with the class's own name, and each [Column] without a Name maps to the column with the
 * property's name. No Association attributes are declared, so rows of different classes are
 * related only by joins written in queries.
 */
using System;
using System.Data.Linq.Mapping;

namespace PELVOTO.DeviceDeploy.Repositories.Linq
{
    /// <summary>
    /// Objects are tracked by DeviceID, so two rows with the same DeviceID read through one
    /// DataContext come back as the same instance.
    /// </summary>
    [Table]
    public class Park_WorkStation
    {
        [Column]
        public string WorkStationNo { get; set; }
        [Column]
        public string FullName { get; set; }
        /// <summary>
        /// DeviceID is not database-generated, so the caller must assign it before an insert,
        /// within the short range of -32768 to 32767.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public short DeviceID { get; set; }
        /// <summary>
        /// Non-nullable members such as this one throw when a row holding NULL in that column is
        /// materialized; nullable columns are declared with the ? types below.
        /// </summary>
        [Column]
        public short WorkStationType { get; set; }
        [Column]
        public string HostName { get; set; }
        [Column]
        public string IPAddress { get; set; }
        [Column]
        public short? PortNo { get; set; }
        /// <summary>
        /// KioskNo and PCNo are held as plain strings; matching them to Park_Kiosk.KioskNo or
        /// Pub_PCSet.PCNo needs an explicit join.
        /// </summary>
        [Column]
        public string KioskNo { get; set; }
        [Column]
        public short? WSWorkMode { get; set; }
        [Column]
        public bool? RecogniseSever { get; set; }
        [Column]
        public short? VideoCardType { get; set; }
        [Column]
        public short? PayTerm { get; set; }
        [Column]
        public short? AutoRecognise { get; set; }
        [Column]
        public short? RecogniseMode { get; set; }
        [Column]
        public string MajorRServer { get; set; }
        [Column]
        public string MinorRServer { get; set; }
        [Column]
        public short? RecogniseCount { get; set; }
        [Column]
        public short? MCExitCompare { get; set; }
        [Column]
        public string PhotoDirectory { get; set; }
        [Column]
        public string VideoDirectory { get; set; }
        [Column]
        public short? VideoReserveDay { get; set; }
        [Column]
        public string LoginName { get; set; }
        [Column]
        public string LoginPassword { get; set; }
        [Column]
        public string MappedDirectory { get; set; }
        [Column]
        public string FileServer { get; set; }
        [Column]
        public string Remark { get; set; }
        [Column]
        public short? COperID { get; set; }
        [Column]
        public DateTime? CDateTime { get; set; }
        [Column]
        public short? LMOperID { get; set; }
        [Column]
        public DateTime? LMDateTime { get; set; }
        [Column]
        public bool? MCEntranceCompare { get; set; }
        [Column]
        public short? StartUI { get; set; }
        [Column]
        public bool? HasGPS { get; set; }
        [Column]
        public short? GPSCOM { get; set; }
        [Column]
        public short? CentralAddr { get; set; }
        [Column]
        public string PCNo { get; set; }
        [Column]
        public bool? PhotoNetSave { get; set; }
        [Column]
        public string PhotoPCIP { get; set; }
        [Column]
        public string PosNo { get; set; }
        [Column]
        public short? TaxComNo { get; set; }
        [Column]
        public bool? LinkGate { get; set; }
        [Column]
        public int? GateComNo { get; set; }
        [Column]
        public bool? Unmanned { get; set; }
        [Column]
        public bool? AloneLeaveTime { get; set; }
        [Column]
        public int? FreeLeaveMinute { get; set; }
        [Column]
        public bool? FastpassWorkstation { get; set; }
        [Column]
        public bool? Monitor { get; set; }
        [Column]
        public bool? HasBankPos { get; set; }
        [Column]
        public short? BankPosCOM { get; set; }
        [Column]
        public bool? UseLCD { get; set; }
        [Column]
        public string LCDIp { get; set; }
        [Column]
        public string LogDirectory { get; set; }
        [Column]
        public int? FreeLeaveTimes { get; set; }
    }

    [Table]
    public class Pub_PCSet
    {
        /// <summary>
        /// Because IsDbGenerated is set, the database assigns AutoID on insert and the value is
        /// read back into the property after SubmitChanges, so a value set beforehand is not
        /// written.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public long AutoID { get; set; }
        [Column]
        public string PCNo { get; set; }
        [Column]
        public string HostName { get; set; }
        [Column]
        public string IPAddress { get; set; }
        [Column]
        public short? PortNo { get; set; }
        [Column]
        public short? Location { get; set; }
        [Column]
        public bool? HasGPS { get; set; }
        [Column]
        public short? GPSCOM { get; set; }
        [Column]
        public string Remark { get; set; }
        [Column]
        public short? COperID { get; set; }
        [Column]
        public DateTime? CDateTime { get; set; }
        [Column]
        public short? LMOperID { get; set; }
        [Column]
        public DateTime? LMDateTime { get; set; }
        [Column]
        public long? UserID { get; set; }
    }

    [Table]
    public class Pub_ProtocolTransferD
    {
        /// <summary>
        /// AutoID here follows the same rule as in Pub_PCSet: the database assigns it on insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public long AutoID { get; set; }
        [Column]
        public string TransferNo { get; set; }
        /// <summary>
        /// PortNo and DeviceID are non-nullable, so each row must carry both values; DeviceID is
        /// joined to Park_WorkStation.DeviceID only in queries.
        /// </summary>
        [Column]
        public short PortNo { get; set; }
        [Column]
        public short DeviceID { get; set; }
    }

    [Table]
    public class Park_Kiosk
    {
        /// <summary>
        /// KioskNo is a caller-supplied string key, so it must be set and unique before an insert.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string KioskNo { get; set; }
        [Column]
        public short SiteID { get; set; }
        [Column]
        public string KioskName { get; set; }
        [Column]
        public string Remark { get; set; }
        [Column]
        public short? COperID { get; set; }
        [Column]
        public DateTime? CDateTime { get; set; }
        [Column]
        public short? LMOperID { get; set; }
        [Column]
        public DateTime? LMDateTime { get; set; }
    }
    [Table]
    public class Sys_InfoSet
    {
        
        /// <summary>
        /// No member is marked IsPrimaryKey, so a DataContext can read these rows but cannot track
        /// them for insert, update or delete.
        /// </summary>
        [Column(IsDbGenerated = true)]
        public long AutoID { get; set; }
        [Column]
        public string SysType { get; set; }
        [Column]
        public string ItemName { get; set; }
        /// <summary>
        /// ItemValue is stored as a string, so a reader must parse any numeric or boolean setting
        /// itself.
        /// </summary>
        [Column]
        public string ItemValue { get; set; }
    }
}
