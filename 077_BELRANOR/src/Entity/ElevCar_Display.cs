/*
 * Holds one display-device record as a flat set of properties, most of them nullable so that a
 * missing database value can stay null. It derives from Entity, so EntityExtention can fill it
 * from a DataRow and build insert or update commands for it. That code matches properties to
 * columns by name and skips any property without a matching column, so renaming a property drops
 * it from both reads and writes.
 */
using System.ComponentModel.DataAnnotations;
using BELRANOR.Entity;

namespace BELRANOR.Entity
{
    public class ElevCar_Display:Entity
    {
        public string LEDNo { get; set; }
        /// <summary>
        /// DeviceID is not nullable, so a NULL cell leaves it at 0, and inserts always send a
        /// number for it.
        /// </summary>
        public short DeviceID { get; set; }
        public string LEDName { get; set; }
        /// <summary>
        /// A smallint cell arrives as Int16 and reaches this short? through ChangeType's generic
        /// branch: for example, 3 is converted to (short)3 and then wrapped as new short?(3).
        /// </summary>
        public short? LEDMode { get; set; }
        public short? LEDType { get; set; }
        public short? CommType { get; set; }
        public int? ElevId { get; set; }
        public string ControllerNo { get; set; }
        public short? FloorId { get; set; }
        public string Channel { get; set; }
        public string Address { get; set; }
        public short? ConnectType { get; set; }
        public string WorkStationNo { get; set; }
        public short? ControlAddr { get; set; }
        public short? LEDUsage { get; set; }
        public short? Baudrate { get; set; }
        public string FixedInfo { get; set; }
        public short? LEDLen { get; set; }
        public string FstFrontStatic { get; set; }
        public string FstFrontDynamic { get; set; }
        public string FstBackStatic { get; set; }
        public string FstBackDynamic { get; set; }
        public string LstFrontStatic { get; set; }
        public string LstFrontDynamic { get; set; }
        public string LstBackStatic { get; set; }
        public string LstBackDynamic { get; set; }
        public short? DisplayType { get; set; }
        public short? DelaySecond { get; set; }
        public short? ShiftRate { get; set; }
        public string Remark { get; set; }
        public string AreaNoList { get; set; }
        /// <summary>
        /// Address2 and Address22 are numeric properties, separate from the string Address, and
        /// each maps only to a column with its own name.
        /// </summary>
        public short? Address2 { get; set; }
        public short? Address22 { get; set; }
        public string FstFrontAreaNo { get; set; }
        public short? FstFrontContent { get; set; }
        public string FstBackAreaNo { get; set; }
        public short? FstBackContent { get; set; }
        public string LstFrontAreaNo { get; set; }
        public short? LstFrontContent { get; set; }
        public string LstBackAreaNo { get; set; }
        public short? LstBackContent { get; set; }
        public string FixedInfo2 { get; set; }
        /// <summary>
        /// A bit cell arrives as Boolean, and ChangeType wraps it into bool? in the same way it
        /// wraps short values.
        /// </summary>
        public bool? ShowTime { get; set; }
        public short? ArrowPos { get; set; }
        public short? ArrowOrient { get; set; }
        public short? NumColor { get; set; }
        public bool? FourBit { get; set; }
    }
}
