/*
 * Maps one row of the Gat2_Controller table to an object for LINQ to SQL. Neither [Table] nor any
 * [Column] gives a Name, so the table and each column take the class and property names exactly,
 * and renaming a property changes the column it binds to. A DataContext tracks, updates and
 * deletes these rows by ControllerNo, the only key.
 */
namespace NORLALIX.DeviceDeploy.Repositories.Linq
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [Table]
    public class Gat2_Controller
    {
        /// <summary>
        /// ControllerNo alone is the identity key: the DataContext uses it to find the row for
        /// updates and deletes, and treats two objects with the same value as the same row.
        /// </summary>
        [Column(IsPrimaryKey=true)]
        public string ControllerNo { get; set; }

        [Column]
        public string FullName { get; set; }

        [Column]
        public string WorkStationNo { get; set; }

        /// <summary>
        /// DeviceID is a non-nullable short, so it cannot hold a database NULL, and a property left
        /// unset is written as 0 on insert.
        /// </summary>
        [Column]
        public short DeviceID { get; set; }

        /// <summary>
        /// Every other value-type column in this class is nullable, so a NULL in the table reads
        /// back as null rather than 0 or false.
        /// </summary>
        [Column]
        public short? CommType { get; set; }

        [Column]
        public string Channel { get; set; }

        [Column]
        public short? Address { get; set; }

        [Column]
        public short? Location { get; set; }

        [Column]
        public int? AreaID { get; set; }

        [Column]
        public short? CardInterval { get; set; }

        [Column]
        public short? WorkMode { get; set; }

        [Column]
        public short? Speed { get; set; }

        [Column]
        public short? AllowEnterTime { get; set; }

        [Column]
        public short? WarningTime { get; set; }

        [Column]
        public short? PassTime { get; set; }

        [Column]
        public bool? PowerOff { get; set; }

        [Column]
        public bool? Counter { get; set; }

        [Column]
        public string LogoIn { get; set; }

        [Column]
        public string LogoOut { get; set; }

        [Column]
        public string LEDIn { get; set; }

        [Column]
        public string LEDOut { get; set; }

        [Column]
        public int? MainCtrlID { get; set; }

        [Column]
        public bool? Reader1 { get; set; }

        [Column]
        public bool? Reader2 { get; set; }

        [Column]
        public bool? Reader3 { get; set; }

        [Column]
        public bool? Suspend { get; set; }

        [Column]
        public short? DisorderCount { get; set; }

        [Column]
        public bool? MemoryEnabled { get; set; }

        [Column]
        public bool? StorageFlag { get; set; }

        [Column]
        public short? DownloadStatus { get; set; }

        [Column]
        public string Reader1VideoControllerNo { get; set; }

        [Column]
        public string Reader2VideoControllerNo { get; set; }

        [Column]
        public bool? EnableTemperatureCheck { get; set; }

        [Column]
        public string Reader1FingerControllerNo { get; set; }

        [Column]
        public string Reader2FingerControllerNo { get; set; }

        [Column]
        public string Remark { get; set; }

        /// <summary>
        /// Nothing in the mapping fills these four columns; they are written exactly as the caller
        /// sets them, and as null when left unset.
        /// </summary>
        [Column]
        public short? COperID { get; set; }

        [Column]
        public DateTime? CDateTime { get; set; }

        [Column]
        public short? LMOperID { get; set; }

        [Column]
        public DateTime? LMDateTime { get; set; }
    }
}
