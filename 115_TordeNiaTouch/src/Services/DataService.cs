/*
 * Reads the parking guidance data behind a touch terminal: plate searches, elevator, terminal,
 * group and barcode placements, and the stored line paths between terminals, elevators and lots.
 * Most methods open their own context from CreateDbContext inside a using block, run one SQL
 * string and then turn the rows into model objects with ConvertTo helpers. Caller values enter
 * that SQL through string.Format after Escape. Plate lookups go to a PlateFinder from CreateFinder
 * instead. Instances share only the connection string, the DbType and the lazily cached SqlHint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TordeNia.Touch.Models;
using TordeNia.Common.Data;
using TordeNia.Touch.Common;

namespace TordeNia.Touch.Services
{
    public partial class DataService:IDataService
    {
        /// <summary>
        /// Base select with no WHERE clause, so callers append one (FindPlateInGroup adds a plate
        /// and status filter). ImgDataPath is returned under three aliases and ParkAddress is
        /// always an empty string. The floorS subquery resolves each row's floor category name from
        /// its map, with the same joins as GetMapCategoryNameByMapNo. The READUNCOMMITTED hint is
        /// written inline here, independent of SqlHint.
        /// </summary>
        private const string SQL_GROUPSTATUS = @"
         select A.GroupNo No
	            ,B.GroupName Name
	            ,A.Status
	            ,A.LicensePlateNo PlateNo
	            ,A.InDate ParkTime
	            ,A.ImgDataPath ThumbImageData
	            ,A.ImgDataPath ImgDataLotPath
	            ,B.MapNo
	            ,B.X
	            ,B.Y
	            ,B.RelationParkLot
	            ,C.CellH CellHeight
	            ,C.CellW CellWidth
	            ,A.ImgDataPath 
	            ,'' as ParkAddress
	            ,(Select C0.Name FROM PLS_MapInfo A0 
		            LEFT JOIN PLS_List B0 ON A0.PID=B0.AutoID
			            left join (Select A1.AutoID ID,A1.PID,A1.FullName Name 
		            FROM PLS_Category A1 INNER JOIN PLS_List B1 ON A1.AutoID=B1.CID 
		            WHERE A1.Code='Floor') C0 on B0.CID=C0.ID where A0.MapNo =c.MapNo) as floorS
	        from PLS_ParkLotGroupStatus A with (READUNCOMMITTED)
	  inner join PLS_ParkLotGroupInfo B on A.GroupNo=B.GroupNo
	  inner join PLS_MapRoad C on B.MapNo=C.MapNo";

        readonly string _conn;
        readonly DbType _type;
        /// <summary>
        /// Stays null until SqlHint is first read, then holds the computed hint for the life of the
        /// instance.
        /// </summary>
        string _sqlHint;
        /// <summary>
        /// Only stores its arguments. A null conn throws only later, when SqlHint calls Contains on
        /// it.
        /// </summary>
        public DataService(string conn,DbType type)
        {
            _conn = conn;
            _type = type;
        }

        protected string SqlHint
        {
            get
            {
                if (_sqlHint == null)
                {
                    // A connection string containing ".sdf" gets an empty hint, and any other gets
                    // the READUNCOMMITTED table hint.
                    _sqlHint = _conn.Contains(".sdf") ? string.Empty : "with (READUNCOMMITTED)";
                }
                return _sqlHint;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: A'1 becomes A''1,
        /// and the SQL reads 'A''1'. Null stays null, which string.Format renders as nothing, so
        /// the literal becomes ''.
        /// </summary>
        static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public virtual IEnumerable<ParkLot> FindByPlate(string plate)
        {

            // The finder is disposed as soon as its result is returned.
            using (PlateFinder finder = CreateFinder())
            {
                return finder.FindByPlate(plate);
            }
        }

        public virtual IEnumerable<ParkLot> FindByFullPlate(string plate)
        {
            // Makes the same finder.FindByPlate call as FindByPlate, so both return the same
            // result for the same plate.
            using (PlateFinder finder = CreateFinder())
            {
                return finder.FindByPlate(plate);
            }
        }

        public virtual IEnumerable<ParkLot> FindNullPlate(string plate)
        {
            using (PlateFinder finder = CreateFinder())
            {
                return finder.FindNullPlateX(plate);
            }
        }

        public List<Elevator> GetElevators()
        {
            IEnumerable<dynamic> data;
            using (var ctx = CreateDbContext())
            {
                // The left join keeps elevators that have no map placement, with null MapNo, X and
                // Y.
                data = ctx.Query("select a.ElevatorNo, a.FullName, a.ValidFloors, b.MapNo, b.X,b.Y, a.StartOpenTime, a.EndOpenTime  from PLS_Elevator a left join PLS_MapElevator b on a.elevatorno = b.elevatorno");
            }
            return ConvertToElevators(data);
        }

        public Elevator GetByElevatorNo(string mapNo, string elevatorNo)
        {
            // Filtering on b columns keeps only elevators placed on the given map. Only the first
            // matching row is converted.
            string sql = string.Format("select a.ElevatorNo, a.FullName, a.ValidFloors, b.MapNo, b.X,b.Y, a.StartOpenTime, a.EndOpenTime  from PLS_Elevator a left join PLS_MapElevator b on a.elevatorno = b.elevatorno where b.elevatorno = '{0}' and b.mapno = '{1}'", Escape(elevatorNo), Escape(mapNo));
            dynamic data;
            using (var ctx = CreateDbContext())
            {
                data = ctx.Query(sql).FirstOrDefault();
            }

            // No placement for this map and elevator gives null rather than an Elevator.
            if (data == null)
                return null;
            return ConvertToElevator(data);
        }

        public CarGroup GetByGroupNo(string mapNo, string groupNo)
        {
            // Select * supplies the GroupNo, GroupName, MapNo, X and Y columns that ConvertToGroup
            // reads.
            string sql = string.Format("select * from PLS_ParkLotGroupInfo where groupNo = '{0}' and mapno = '{1}'", Escape(groupNo), Escape(mapNo));
            dynamic data;
            using (var ctx = CreateDbContext())
            {
                data = ctx.Query(sql).FirstOrDefault();
            }

            if (data == null)
                return null;
            return ConvertToGroup(data);
        }

        /// <summary>
        /// Expects a row. GetByGroupNo returns null without calling this when no group matches the
        /// map and group number, since a member access on a null dynamic throws.
        /// </summary>
        CarGroup ConvertToGroup(dynamic dy)
        {
            CarGroup item = new CarGroup();

            // Dynamic member reads bind at run time, so a missing column or a type that does not
            // convert throws here. GroupName goes to FullName, and X and Y go to PixelX and
            // PixelY.
            item.GroupNo = dy.GroupNo;
            item.FullName = dy.GroupName;
            item.MapNo = dy.MapNo;
            item.PixelX = dy.X;
            item.PixelY = dy.Y;

            return item;
        }

        public DataTable GetOneElevatorPath(string terminalId, string lotNoId)
        {
            // Each row chains two segments through one elevator. Path1 runs from the terminal to
            // the elevator on MapNo1, the terminal's map. Path2 runs from the elevator to the lot
            // on MapNo2. The elevator's opening times are included.
            var sql = string.Format(@"select b.TerminalId,b.ElevatorNo,c.MapNo as MapNo1, 
                    b.linepath as Path1,a.mapno as MapNo2,a.LotNoId,a.linepath as Path2,d.StartOpenTime,d.EndOpenTime
                from PLS_ElevatorToParkLot a
                left join PLS_TerminalToElevator b on a.Elevatorno=b.Elevatorno
                left join pls_terminal c on b.Terminalid = c.TerminalNo
                left join PLS_Elevator d on a.Elevatorno = d.Elevatorno
                where lotnoid='{0}' and terminalid='{1}'", Escape(lotNoId), Escape(terminalId));
            var dt = new DataTable();
            try
            {
                using (var ctx = CreateDbContext())
                {
                    dt = ctx.QueryTable(sql);
                }
                return dt;
            }
            catch
            {
                return dt;
            }
        }

        public DataTable GetOneElevatorPathByGroup(string terminalId, string lotNoId)
        {
            // Same shape as GetOneElevatorPath, but GroupNo is aliased to LotNoId so callers read
            // a group route through the same column names.
            var sql = string.Format(@"select b.TerminalId,b.ElevatorNo,c.MapNo as MapNo1, 
                    b.linepath as Path1,a.mapno as MapNo2,a.GroupNo LotNoId,a.linepath as Path2,d.StartOpenTime,d.EndOpenTime
                from PLS_ElevatorToGroup a
                left join PLS_TerminalToElevator b on a.Elevatorno=b.Elevatorno
                left join pls_terminal c on b.Terminalid = c.TerminalNo
                left join PLS_Elevator d on a.Elevatorno = d.Elevatorno
                where a.GroupNo='{0}' and b.terminalid='{1}'", Escape(lotNoId), Escape(terminalId));
            var dt = new DataTable();
            try
            {
                using (var ctx = CreateDbContext())
                {
                    dt = ctx.QueryTable(sql);
                }
                return dt;
            }
            catch
            {
                return dt;
            }
        }

        public List<Terminal> GetTerminals()
        {
            IEnumerable<dynamic> data = null;
            using (var ctx = CreateDbContext())
            {
                // Workstations are joined on workstation number equal to the terminal's FullName.
                // Terminals whose workstation has no IP are dropped, and the rest are ordered by
                // TerminalNo.
                data = ctx.Query(@"select a.TerminalNo,b.FullName,a.MapNo,c.MapName,a.X,a.Y,d.IP,d.VerNumber
                    from PLS_MapTerminal a
                    left join pls_terminal b on a.terminalno=b.terminalno
                    left join pls_mapinfo c on a.mapno=c.mapno
                    left join Park_SelfServiceWorkStation d on d.workstationno=b.fullname
                    where ip is Not NULL
                    order by a.TerminalNo");
            }
            return ConvertToTerminals(data);
        }

        public List<Elevator> GetMapElevators()
        {
            IEnumerable<dynamic> data = null;
            using (var ctx = CreateDbContext())
            {
                // Driven from the placement table, so this gives one row per elevator placement,
                // unlike GetElevators, which starts from the elevator list.
                data = ctx.Query(@"select a.ElevatorNo,a.MapNo,a.X,a.Y,b.FullName,b.StartOpenTime,
                            b.EndOpenTime,b.ValidFloors from PLS_MapElevator a
                    left join PLS_Elevator b on a.elevatorno=b.elevatorno");
            }
            return ConvertToElevators(data);
        }

        public string GetTerminalToElevatorPath(string terminalNo,string elevatorNo)
        {
            string sql = string.Format("select LinePath from PLS_TerminalToElevator where terminalid='{0}' and elevatorno='{1}'", Escape(terminalNo), Escape(elevatorNo));
            using (var ctx=CreateDbContext())
            {
                DataTable dt = ctx.QueryTable(sql);
                if (dt != null && dt.Rows.Count>0)
                {
                    // A database null LinePath comes back as an empty string, because
                    // DBNull.ToString returns empty. Either way the caller cannot tell this from a
                    // missing row.
                    return dt.Rows[0]["LinePath"].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string GetElevatorToElevatorPath(string srcElevatorNo, string tagElevatorNo,string mapNo)
        {
            // Direction matters. A path from elevator A to B is matched only by srcElevatorNo A
            // and tagElevatorNo B on that map.
            string sql = string.Format("select LinePath from PLS_ElevatorToElevator where srcElevatorNo='{0}' and tagElevatorNo='{1}' and mapNo='{2}'", Escape(srcElevatorNo), Escape(tagElevatorNo), Escape(mapNo));
            using (var ctx = CreateDbContext())
            {
                DataTable dt = ctx.QueryTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["LinePath"].ToString();
                }
                else { return string.Empty; }
            }
        }

        public string GetElevatorToParkLot(string elevatorNo, string lotNo)
        {
            // Select * is used, but only LinePath from the first row is read.
            string sql = string.Format("select * from PLS_ElevatorToParkLot where elevatorno='{0}' and lotnoid='{1}'", Escape(elevatorNo), Escape(lotNo));
            using (var ctx=CreateDbContext())
            {
                DataTable dt = ctx.QueryTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["LinePath"].ToString();
                }
                else { return string.Empty; }
            }
        }

        public string GetElevatorToParkLotGroup(string elevatorNo, string groupNo)
        {
            string sql = string.Format("select * from PLS_ElevatorToGroup where elevatorno='{0}' and GroupNo='{1}'", Escape(elevatorNo), Escape(groupNo));
            using (var ctx = CreateDbContext())
            {
                DataTable dt = ctx.QueryTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["LinePath"].ToString();
                }
                else { return string.Empty; }
            }
        }
        /// <summary>
        /// 连接数据库是否正常
        /// </summary>
        public bool IsConnect()
        {
            try
            {
                // Any exception, including failure to open the connection, makes the result false.
                using (var ctx = CreateDbContext())
                {
                    ctx.Excute("select 1");
                }
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        public string GetMapCategoryNameByMapNo(string mapNo)
        {
            string sql = string.Format(@"Select C.Name CategoryName FROM PLS_MapInfo A LEFT JOIN PLS_List B ON A.PID=B.AutoID left join (Select A1.AutoID ID,A1.PID,A1.FullName Name FROM PLS_Category A1 INNER JOIN PLS_List B1 ON A1.AutoID=B1.CID WHERE A1.Code='Floor') C on B.CID=C.ID where A.MapNo ='{0}'", Escape(mapNo));
            using (var ctx = CreateDbContext())
            {
                var result = ctx.Query(sql);
                if (result != null)
                {
                    // The first row's CategoryName is returned. No matching map gives an empty
                    // string.
                    dynamic dy = result.FirstOrDefault();
                    if (dy != null)
                        return dy.CategoryName;
                   
                }
            }
            return string.Empty;
        }

        public List<Barcode> GetBarcodes()
        {
            IEnumerable<dynamic> data = null;
            using (var ctx = CreateDbContext())
            {
                // NetMapObjectNo is aliased to BarcodeNo for ConvertToBarcodes.
                data = ctx.Query(@"select a.NetMapObjectNo as BarcodeNo, a.FullName, a.MapNo, 
                        a.X, a.Y, a.ImgData, b.MapName from PLS_NetMapObject a
                    left join PLS_MapInfo b on a.MapNo=b.MapNo");
            }
            return ConvertToBarcodes(data);
        }

        public IEnumerable<ParkLot> FindPlateInGroup(string plate)
        {
            // Substring match restricted to Status 1: plate 12 matches AB123. Escape doubles only
            // quotes, so a % or _ in the plate still acts as a LIKE wildcard.
            string sql =string.Format("{0} where A.LicensePlateNo like '%{1}%' and A.Status=1",SQL_GROUPSTATUS,Escape(plate));
            IEnumerable<dynamic> data = null;
            using (var ctx = CreateDbContext())
            {
                data = ctx.Query(sql);
            }
            return ConvertToParkLotGroupList(data);
        }

        public bool SetInvoiceType(string wsNo, bool isInvoice)
        {
            var ctx =CreateDbContext();
            
            try
            {
                // Adds the TaxFlag bit column, default 0, when sys.columns shows it missing. This
                // makes the later update work on older schemas.
                ctx.Excute(@"if not exists(select top 1 1 from sys.columns where object_id = object_id(N'Park_SelfServiceWorkStation') and name = 'TaxFlag')
                begin
                alter table Park_SelfServiceWorkStation add TaxFlag bit default(0)
                end");
            }
            finally
            {
                // Disposing in finally releases the context even when the schema check throws. The
                // exception then propagates and the update never runs.
                if (ctx != null)
                    ctx.Dispose();
            }

            // The update runs as its own batch on a new context, so it compiles after the column
            // may have just been added. isInvoice true writes 1 and false writes 0.
            int b = isInvoice ? 1 : 0;
            var sql = string.Format("update Park_SelfServiceWorkStation set TaxFlag={0} where WorkStationNo='{1}'",b,Escape(wsNo));
            ctx = CreateDbContext();
            try
            {
                ctx.Excute(sql);
            }
            finally
            {
                if (ctx != null)
                    ctx.Dispose();
            }
            // True means only that both statements ran without throwing. A wsNo that matches no
            // workstation updates nothing and still returns true.
            return true;
        }
    }
}
