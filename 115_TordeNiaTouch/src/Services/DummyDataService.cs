/*
 * Answers IDataService calls from memory without touching a database. The constructor builds 24
 * parking lots once, and the lot queries filter that list. Map, terminal, localizer and device
 * lookups build fixed objects and ignore their arguments. Lot queries use case-sensitive substring
 * matching through string.Contains inside LINQ Where, which runs lazily each time the result is
 * enumerated. Record-writing methods return fixed true or false answers without storing anything,
 * and table queries return null, so callers must handle a null DataTable.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using TordeNia.Touch.Models;
using System.IO;
using System.Data;
namespace TordeNia.Touch.Services
{
    public class DummyDataService : IDataService
    {
        private IEnumerable<ParkLot> _lots;

        public DummyDataService()
        {
            // Building the lots reads images/ad/ad1.jpg for every lot, so if that file is missing
            // relative to the working directory, construction throws.
            _lots = CreateParkLots();
        }

        public IEnumerable<ParkLot> CreateParkLots()
        {
            List<ParkLot> result = new List<ParkLot>();
            // Lot i gets No and Name "E" plus i padded to three digits, plate 粤BRB plus the same
            // digits, and a parking time i+2 hours before now: E000 parked 2 hours ago and E023 25
            // hours ago.
            for (int i = 0; i < 24; i++)
            {
                ParkLot lot = CreateLot();
                lot.No = "E" + i.ToString().PadLeft(3, '0');
                lot.Name = lot.No;
                lot.PlateNo = "粤BRB" + i.ToString().PadLeft(3, '0');
                lot.ParkTime = DateTime.Now.AddHours((-i) - 2);
                result.Add(lot);
            }

            return result;
        }

        private ParkLot CreateLot()
        {
            // The No, Name, PlateNo and ParkTime set here are overwritten by CreateParkLots. The
            // image bytes, map M01 and pixel position 860,860 are the same for every lot.
            var lot = new ParkLot
            {
                No = "E01",
                Name = "E01",
                PlateNo = "粤BRB169",
                ParkTime = DateTime.Now.AddHours(-3),
                ImageData = File.ReadAllBytes("images/ad/ad1.jpg"),
                ThumbImageData = File.ReadAllBytes("images/ad/ad1.jpg"),
                MapNo = "M01",
                PixelX = 860,
                PixelY = 860
            };
            return lot;
        }

        public IEnumerable<ParkLot> FindByPlate(string plate)
        {
            // This is a substring match, not an exact one: "BRB01" returns the ten lots 粤BRB010 to
            // 粤BRB019, an empty string returns all 24, and null throws ArgumentNullException.
            // FindByFullPlate, FindPlateFX and FindNullPlate use the same test.
            return _lots.Where((i) => i.PlateNo.Contains(plate));
        }

        public IEnumerable<ParkLot> FindByFullPlate(string plate)
        {
            return _lots.Where((i) => i.PlateNo.Contains(plate));
        }

        public IEnumerable<ParkLot> FindPlateFX(string plate)
        {
            return _lots.Where((i) => i.PlateNo.Contains(plate));
        }

        public IEnumerable<Model_Park_SelfServiceLog> FindParkLog(string vaNs)
        {
            return null;
        }

        public DataTable FindParkInDate(string plate)
        { return null; }
        public DataTable FindParkInDateBuild(string plate)
        { return null; }
        public bool InsertPrakInDate(string plate)
        { return false; }

        public IEnumerable<ParkLot> FindByHour(string hour)
        {
            // This matches against the lot name, not a time: "01" returns 11 lots, E001 and E010
            // to E019.
            return _lots.Where((i) => i.Name.Contains(hour));
        }

        public IEnumerable<ParkLot> FindByLotName(string name)
        {
            return _lots.Where((i) => i.Name.Contains(name));
        }

        public IEnumerable<ParkLot> FindByGroupName(string name)
        {
            throw new NotImplementedException();
        }

        public ParkLot FindGroupByLicensePlate(string licensePlate)
        {
            throw new NotImplementedException();
        }

        public int GetTermialToParklotPathCount()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<ParkLot> FindByScan(string plate)
        {
            // This also matches on the lot name, so scanned text finds a lot only if it appears
            // inside a name such as E007.
            return _lots.Where((i) => i.Name.Contains(plate));
        }

        private Map CreateMap()
        {
            // Builds a new Map on every call: 1000 by 800 pixels with 20-pixel cells, giving 50
            // columns by 40 rows, plus one background image of the same size in a single column.
            var map = new Map();
            map.No = "M01";
            map.Name = "M01";
            map.CategoryName = "地下一层";
            map.Barriers = "<?xml version=\"1.0\" encoding=\"utf-16\"?>  <Item ID=\"Obstruction\" Value=\"20_11,21_11,23_11,24_11,22_11,24_12,24_13,24_14,24_15,23_15,22_15,21_15,20_15,19_15,19_16,19_17,19_18,19_19,20_19,21_19,24_19,22_19,23_19\" />";
            map.CellWidth = 20;
            map.CellHeight = 20;
            map.Size = new System.Drawing.Size(1000, 800);
            var img = new CombinedImage();
            img.ImageList = new List<CombinedImage>();
            img.ColumnNumber = 1;
            img.ImageList.Add(new CombinedImage("images/ad/ad1.jpg", map.Size.Width, map.Size.Height));
            img.Width = map.Size.Width;
            img.Height = map.Size.Height;
            map.ImgSource = img;
            return map;
        }

        public Map FindMapByNo(string no)
        {
            // The no argument is ignored, and every call returns the M01 map.
            return CreateMap();
        }

        public Terminal FindTerminalByID(string id)
        {
            // The id argument is ignored; every call returns a new terminal at logic position
            // 19,19 on map M01.
            return CreateTerminal();
        }

        public Terminal FindTerminalExById(string terminalNo, string mapNo)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<ParkLot> FindNullPlate(string plate)
        {
            return _lots.Where((i) => i.PlateNo.Contains(plate));
        }

        public List<Elevator> GetElevators()
        {
            throw new NotImplementedException();
        }

        public Elevator GetByElevatorNo(string mapNo, string elevatorNo)
        {
            throw new NotImplementedException();
        }

        public CarGroup GetByGroupNo(string mapNo, string groupNo)
        {
            throw new NotImplementedException();
        }

        public DataTable GetOneElevatorPath(string terminalId, string lotNoId)
        {
            throw new NotImplementedException();
        }

        public DataTable GetOneElevatorPathByGroup(string terminalId, string lotNoId)
        {
            throw new NotImplementedException();
        }

        public List<Terminal> GetTerminals()
        {
            throw new NotImplementedException();
        }

        public List<Elevator> GetMapElevators()
        {
            throw new NotImplementedException();
        }

        public string GetTerminalToElevatorPath(string terminalNo, string elevatorNo)
        {
            throw new NotImplementedException();
        }

        public string GetElevatorToElevatorPath(string srcElevatorNo, string tagElevatorNo, string mapNo)
        {
            throw new NotImplementedException();
        }

        public string GetElevatorToParkLot(string elevatorNo, string lotNo)
        {
            throw new NotImplementedException();
        }

        public string GetElevatorToParkLotGroup(string elevatorNo, string groupNo)
        {
            throw new NotImplementedException();
        }

        public bool IsConnect()
        {
            throw new NotImplementedException();
        }

        public string GetMapCategoryNameByMapNo(string mapNo)
        {
            throw new NotImplementedException();
        }

        public List<Barcode> GetBarcodes()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<ParkLot> FindPlateInGroup(string plate)
        {
            throw new NotImplementedException();
        }

        public bool SetInvoiceType(string wsNo, bool isInvoice)
        {
            throw new NotImplementedException();
        }

        Terminal CreateTerminal()
        {
            return new Terminal()
            {
                ID = "123",
                Name = "sss",
                LogicX = 19,
                LogicY = 19,
                Baud = 9600,
                CarLocalizerSect = 8,
                ParkSect = 7,
                Channel = 3,
                MapNo = "M01",
            };
        }


        public IEnumerable<ParkLot> FindEmptyPlate()
        {
            // Every generated lot has a plate, so this yields an empty sequence.
            return _lots.Where((i) => string.IsNullOrWhiteSpace(i.PlateNo));
        }

        public ParkLot FindByLotNo(string no)
        {
            // Returns the first lot, in creation order, whose name contains no, or null if none
            // does. For example, "E01" returns E010, because E000 to E009 do not contain that
            // text. FindByParkLotNo and FindByLotNoIndate behave identically.
            return _lots.Where((i) => i.Name.Contains(no)).FirstOrDefault();
        }

        public ParkLot FindLotByNo(string no)
        {
            throw new NotImplementedException();
        }

        public ParkLot FindByParkLotNo(string no)
        {
            return _lots.Where((i) => i.Name.Contains(no)).FirstOrDefault();
        }

        public ParkLot FindByLotNoIndate(string no)
        {
            return _lots.Where((i) => i.Name.Contains(no)).FirstOrDefault();
        }

        public Localizer FindLocalizerByID(string id)
        {
            // The id argument is ignored, and a new localizer is built on each call.
            return new Localizer()
            {
                No = "123",
                Name = "sss",
                LogicX = 660,
                LogicY = 660,
                AreaName = "test",
                MapNo = "M011",
            };
        }

        public string GetDogInfo()
        {
            // Returns the same constant text on every call.
            return "303030313130303131313131313131313131314646464646464646464646463132303134303832383632353620312d31313131313030313230313430383238203220333131313131313030443734314536363738424663666537";
        }

        public bool ExcuteSqlTxt(string sql)
        {
            return false;
        }

        public string ExcuteSqlOneValue(string sql)
        {
            return "";
        }

        public DataTable getDT(string sql)
        {
            return null;
        }

        /// <summary>
        /// This reports false without storing the record, while the log, refund, event and door
        /// inserts below report true, so callers see the two groups differently.
        /// </summary>
        public bool insertPark_Record(Park_SelfchargeRecord SelfRecord)
        {
            return false;
        }

        public bool UpdateDevice(Model_SelfServiceDevice vans)
        {
            return true;
        }

        public DataTable FinWorkStation()
        {
            return null;
        }

        public Model_SelfServiceDevice FindSelfDevice(string aa)
        {
            // Returns a new default-constructed device on each call and ignores aa, so no state
            // carries over between calls.
            Model_SelfServiceDevice model = new Model_SelfServiceDevice();
            return model;
        }

        public bool FindUser(string SelfRecord)
        {
            return false;
        }

        public bool insertPark_Log(Model_Park_SelfServiceLog vans)
        {
            return true;
        }

        public bool insertPark_Refund(Park_SelfRefund vans)
        {
            return true;
        }

        public bool insertPark_Event(Model_Park_SelfServiceEvent vans)
        {
            return true;
        }

        public System.Data.DataTable findDoorCount()
        {
            return null;
        }

        public bool insertDoor(string vans)
        {
            return true;
        }

        /// <summary>
        /// The method is virtual, so a subclass can supply road points; here it yields null rather
        /// than an empty sequence.
        /// </summary>
        public virtual IEnumerable<Vertex> FindRoadPoints(string mapNo)
        {

            return null;
        }

        public string GetTouchAppSetting(string key)
        {
            throw new NotImplementedException();
        }

        public bool UpdateTouchVersion(string verNumber)
        {
            throw new NotImplementedException();
        }

        public bool UpdateTouchPreviousVersion(string verNumber)
        {
            throw new NotImplementedException();
        }
    }
}
