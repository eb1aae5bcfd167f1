/*
 * Describes the door points of access-control controllers for export. The SQL template yields one
 * row per door, with a device number built from the controller and door numbers, zeroed
 * coordinates, and map, node and address columns. SqlTemplate hands the template to the base
 * class.
 */
using MELTERIA.BLL;
using MELTERIA.Entity;
using MELTERIA.Unity;

namespace MELTERIA.Monitor.Acss
{
    /// <summary>
    /// 门禁门点设备
    /// </summary>
    public class DoorDeviceExport : DeviceExportBase
    {
        /// <summary>
        /// Placeholders {0} and {1} become the TypeID and ModuleID columns, and {2} becomes the IN
        /// list of map numbers. For controller C01 and door 2, DevNo and DevName are both C01_2. A
        /// controller with an empty AreaNo lands on map Default, which must be in the {2} list for
        /// that controller to be selected.
        /// </summary>
        private string _sqlTemplate= @"
            SELECT * FROM 
                (select C.ControllerNo+'_'+cast(A.DoorNo as varchar(20)) DevNo,
	                C.ControllerNo +'_'+cast(A.DoorNo as varchar(20)) DevName,
	                0 X,0 Y,0 Z,0 Angle,
	                case when len(isnull(C.AreaNo,''))>0 then C.AreaNo else 'Default' end MapNo,
	                A.DoorNo PartAddress,
	                (case when len(isnull(C.NodeNo,''))=0 then 0 else N.[Address] end) NodeAddress,
	                C.[Address] [Address],
	                0 IsView,{0} TypeID,{1} ModuleID
                FROM Acss_DoorSet A
                INNER JOIN Acss_Controller C on  A.ControllerNo=C.ControllerNo
                LEFT JOIN (SELECT * FROM Pub_Node WHERE ModuleID=1) N on C.NodeNo=N.NodeNo
                ) T
            WHERE T.MapNo in ({2})";
        public DoorDeviceExport(ExportContext context, int typeID)
            : base(context, typeID)
        {
          
        }
        protected override string SqlTemplate
        {
            get { return _sqlTemplate; }
        }
      
    }
}
