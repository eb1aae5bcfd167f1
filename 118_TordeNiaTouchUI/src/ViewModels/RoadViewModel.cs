/*
 * Builds the route screen that shows a path from the kiosk's own terminal to a looked-up target,
 * either a parking lot or a lot group. The constructor resolves the target through the data
 * service, then Init picks a route kind: a direct path on one map, a path from an extended
 * terminal record, a route through one elevator over two pages, or a route through two elevators
 * over three pages. Each setup method fills the same state: Map, CellWidth, CellHeight, Position
 * and Vertexes. NotifyChangeMap then refreshes the computed Start, End, Path, Tip and
 * BackgroundImage bindings. PlayNexMap and PlayUpMap step through the pages stored in _playedMap,
 * and SetScale fits the map into the rotated container.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using TordeNia.Common.Log;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UI.ViewModels
{
    /// <summary>
    /// Every drawable value is derived on read from the current Map, cell size, Position and
    /// Vertexes, so switching pages only means reassigning those members and raising change
    /// notifications.
    /// </summary>
    public class RoadViewModel : ViewModelBase
    {
        /// <summary>
        /// One logger is shared by all instances; LogDebug writes through it.
        /// </summary>
        private static readonly ILog Log = new ServiceFactory().CreateLog();
        /// <summary>
        /// Container width and height are stored after accounting for rotation, so SetScale
        /// compares them against the unrotated map size.
        /// </summary>
        private readonly double _containerHeight;
        private readonly double _containerWidth;
        /// <summary>
        /// Holds the legs of a multi-page elevator route and the current page index; it is created
        /// once per instance, and the setup methods only ever add to its lists.
        /// </summary>
        private readonly PlayedMap _playedMap = new PlayedMap();

        /// <summary>
        /// Starts as the device angle and is exposed through Angle and NegativeAngle.
        /// </summary>
        private int _angle;
        private int _offset = -1;
        /// <summary>
        /// Route kind chosen by Init: ZeroEle for single-page routes, OneEle or TwoEle for paged
        /// ones. It controls IsShowClick and which branch PlayNexMap and PlayUpMap take; a
        /// not-found result leaves it at its default value.
        /// </summary>
        private EnumElevatorType _enumElevatorType;
        private bool _isEnableNextBtn;
        private bool _isEnableUpBtn;
        private bool _isNotFound;
        private bool _isVisibleNextBtn;
        private bool _isVisibleUpBtn;
        private string _pageDescription;

        /// <summary>
        /// Reciprocal of Scale, handed to every ImageViewModel built for the Start and End markers;
        /// it stays 1.0 when Init fails and SetScale is skipped.
        /// </summary>
        private double _positionScale = 1.0;
        /// <summary>
        /// Map-to-container fit factor computed by SetScale; it remains 0 when Init returns false.
        /// </summary>
        private double _scale;

        public RoadViewModel(string id, string type, int containerWidth, int containerHeight)
        {
            // The device angle is read here and again below, so both values come from the same
            // context object.
            _angle = DeviceContext.Current.Angle;

            Position position;
            var service = new ServiceFactory().CreateDataService();
            // The type code selects the lookup: "0" goes to FindByLotNo, "2" to
            // FindGroupByLicensePlate, and any other value, null included, to FindLocalizerByID. A
            // null result is handled by Init as the not-found case.
            if (type == "0")
            {
                position = service.FindByLotNo(id);
            }
            else if (type == "2")
            {
                position = service.FindGroupByLicensePlate(id);
            }
            else
            {
                position = service.FindLocalizerByID(id);
            }
            // Integer division makes 90 and 270 give an odd quotient (1 and 3), so width and
            // height are swapped; 0 and 180 give 0 and 2, so they are kept. For example, with a
            // 1920x1080 container at 90 degrees the stored width is 1080 and the stored height is
            // 1920.
            if (((DeviceContext.Current.Angle / 90) % 2) == 1)
            {
                _containerWidth = containerHeight;
                _containerHeight = containerWidth;
            }
            else
            {
                _containerWidth = containerWidth;
                _containerHeight = containerHeight;
            }
            // Scaling needs Map, which Init sets on success; on failure Scale stays 0 and no
            // marker refresh is raised here.
            if (Init(DeviceContext.Current.Terminal, position))
            {
                SetScale();
            }
        }

        /// <summary>
        /// Cell sizes are copied from Map whenever Map changes and feed both ConvertToPoint
        /// overloads, so they must be updated together with Map.
        /// </summary>
        protected int CellHeight { get; private set; }

        protected int CellWidth { get; private set; }

        protected Map Map { get; private set; }

        /// <summary>
        /// Where the End marker is drawn. On paged routes it is swapped between an elevator
        /// position and the target lot; in the not-found case with no target it is the terminal
        /// itself.
        /// </summary>
        protected Position Position { get; private set; }

        protected Terminal Terminal { get; private set; }

        /// <summary>
        /// Grid cells of the current page's route; the first one anchors the Start marker and all
        /// of them make up Path.
        /// </summary>
        protected IEnumerable<Vertex> Vertexes { get; set; }

        /// <summary>
        /// IsShowClick is notified here as well because it is computed and has no setter of its
        /// own.
        /// </summary>
        public bool IsVisibleNextBtn
        {
            get { return _isVisibleNextBtn; }
            set
            {
                _isVisibleNextBtn = value;
                OnPropertyChanged("IsVisibleNextBtn");
                OnPropertyChanged("IsShowClick");
            }
        }

        public bool IsVisibleUpBtn
        {
            get { return _isVisibleUpBtn; }
            set
            {
                _isVisibleUpBtn = value;
                OnPropertyChanged("IsVisibleUpBtn");
                OnPropertyChanged("IsShowClick");
            }
        }

        /// <summary>
        /// Hidden only for single-page routes. Each setup method assigns _enumElevatorType before
        /// it sets the button visibility, so the notification raised by those setters reports the
        /// new value.
        /// </summary>
        public bool IsShowClick
        {
            get
            {
                if (_enumElevatorType == EnumElevatorType.ZeroEle)
                {
                    return false;
                }
                return true;
            }
        }

        public int Offset
        {
            get
            {
                if (_offset == -1) _offset = Math.Min(CellHeight, CellWidth);
                return 12;
            }
            set
            {
                _offset = value;
                OnPropertyChanged("Offset");
            }
        }

        public EnumPointType StartType { get; set; }

        public EnumPointType EndType { get; set; }

        /// <summary>
        /// A new marker is built on every read, positioned at the centre of the first route cell;
        /// with no vertexes there is no start marker.
        /// </summary>
        public ImageViewModel Start
        {
            get
            {
                if (Vertexes == null || !Vertexes.Any()) return null;
                var point = ConvertToPoint(Vertexes.First());
                var img = new ImageViewModel(point, StartType, _positionScale, Offset);
                return img;
            }
        }

        /// <summary>
        /// Uses Position's grid X and Y rather than the last vertex, so the end marker follows
        /// whichever Position the current page assigned.
        /// </summary>
        public ImageViewModel End
        {
            get
            {
                var point = ConvertToPoint(Position.X, Position.Y);
                var img1 = new ImageViewModel(point, EndType, _positionScale, Offset);
                return img1;
            }
        }

        public double PathThick
        {
            get { return Offset; }
        }

        /// <summary>
        /// The geometry is rebuilt from Vertexes on each read and is null for an empty route.
        /// </summary>
        public PathGeometry Path
        {
            get { return GetPath(Vertexes); }
        }

        public CombinedImage BackgroundImage
        {
            get { return Map.ImgSource; }
        }

        public string Tip
        {
            get { return Position.Tip; }
        }

        public bool IsNotFound
        {
            get { return _isNotFound; }
            set
            {
                _isNotFound = value;
                OnPropertyChanged("IsNotFound");
            }
        }

        public string NotFoundTip
        {
            // A not-found message formatted around the current Tip.
            get { return string.Format("没有找到路线 {0}", Tip); }
        }

        public double Scale
        {
            get { return _scale; }
            set
            {
                if (value == _scale) return;
                _scale = value;
            }
        }

        public int Angle
        {
            get { return _angle; }
            set { if (value != _angle) _angle = value; }
        }

        /// <summary>
        /// Exposes the current angle negated, so 90 gives -90.
        /// </summary>
        public int NegativeAngle
        {
            get { return -1 * _angle; }
        }


        public double ContainerWidth
        {
            get { return _containerWidth; }
        }

        public double ContainerHeight
        {
            get { return _containerHeight; }
        }

        public string PageDescription
        {
            get { return _pageDescription; }
            set
            {
                _pageDescription = value;
                OnPropertyChanged("PageDescription");
            }
        }

        public bool IsEnableNextBtn
        {
            get { return _isEnableNextBtn; }
            set
            {
                _isEnableNextBtn = value;
                OnPropertyChanged("IsEnableNextBtn");
            }
        }

        public bool IsEnableUpBtn
        {
            get { return _isEnableUpBtn; }
            set
            {
                _isEnableUpBtn = value;
                OnPropertyChanged("IsEnableUpBtn");
            }
        }

        /// <summary>
        /// Produces a single open figure: it starts at the first vertex's cell centre and adds one
        /// straight segment to each later vertex. Three vertices give a start point plus two
        /// LineSegments, and one vertex gives a figure with no segments.
        /// </summary>
        private PathGeometry GetPath(IEnumerable<Vertex> vertexes)
        {
            var points = vertexes.ToList();
            if (points.Count == 0) return null;
            var tmpPart = new PathFigure();
            var tmpPoint = points.First();
            tmpPart.StartPoint = ConvertToPoint(tmpPoint);
            var pathSegments = new PathSegmentCollection();
            for (var i = 1; i < points.Count; i++)
            {
                var lineTo = new LineSegment();
                lineTo.Point = ConvertToPoint(points[i]);
                pathSegments.Add(lineTo);
            }
            tmpPart.Segments = pathSegments;

            var allPart = new PathFigureCollection();
            allPart.Add(tmpPart);

            return new PathGeometry
            {
                Figures = allPart
            };
        }

        #region

        /// <summary>
        /// Tries route kinds from simplest to most complex and returns true once one of them has
        /// set Map, Position and Vertexes. A false result means the screen shows not-found or hit
        /// an exception, and the constructor then skips scaling.
        /// </summary>
        private bool Init(Terminal terminal, Position position)
        {
            try
            {
                // With no target, the terminal's own map is shown and the terminal is used as
                // Position, so the End marker sits on the terminal and the route is empty.
                if (position == null)
                {
                    StartType = EnumPointType.T;
                    EndType = EnumPointType.X;

                    Terminal = terminal;
                    Position = terminal;
                    Map = terminal.Map;
                    CellHeight = Map.CellHeight;
                    CellWidth = Map.CellWidth;
                    Vertexes = new List<Vertex>();
                    IsNotFound = true;
                    IsVisibleNextBtn = false;
                    IsVisibleUpBtn = false;
                    LogDebug(string.Format(" {0}未找到路径！", terminal.Name));
                    return false;
                }

                var service = new ServiceFactory().CreateDataService();
                // The group check must come first, because a group on the same map reads its path
                // from a different table than a single lot.
                if (terminal.MapNo == position.MapNo && position.IsGroup)
                {
                    SetTerminalToGroup(service, terminal, position);
                }
                else if (terminal.MapNo == position.MapNo)
                {
                    SetTerminalToLot(service, terminal, position);
                }
                else
                {
                    // Cross-map routes fall through in order: extended terminal, then one
                    // elevator, then two elevators. A failed one-elevator attempt calls
                    // SetNotFound, and a later two-elevator success clears IsNotFound again.
                    var setExtTer = SetExtTerninalToLot(service, terminal, position);
                    if (!setExtTer)
                    {
                        var setOneEle = SetOneElevatorToLot(service, terminal, position);
                        if (!setOneEle)
                        {
                            var setTwoEle = SetTwoElevatorToLot(service, terminal, position);
                            if (!setTwoEle)
                            {
                                // When every strategy fails, the target's map is shown with an
                                // empty route and not-found flags, so the End marker still marks
                                // the target.
                                StartType = EnumPointType.T;
                                EndType = EnumPointType.X;
                                Map = position.Map;
                                CellHeight = Map.CellHeight;
                                CellWidth = Map.CellWidth;
                                Position = position;
                                Terminal = terminal;
                                Vertexes = new List<Vertex>();
                                IsNotFound = true;
                                IsVisibleNextBtn = false;
                                IsVisibleUpBtn = false;
                                LogDebug(string.Format(" {0}未找到路径！", terminal.Name));
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed ParkLot cast or a malformed path string, is
                // logged with its stack trace. Init then returns false with whatever state had
                // been assigned before the throw.
                LogDebug(string.Format("获取路线错误：{0}", ex.StackTrace));
                return false;
            }
            return true;
        }

        /// <summary>
        ///     分machinebase查看 不需要考虑否到了电梯接口
        /// </summary>
        private void SetTerminalToLot(IDataService service, Terminal terminal, Position position)
        {
            // Used when terminal and lot share a map, so the route is read as a single stored
            // path. A null or empty path gives an empty Vertexes rather than a not-found screen.
            StartType = EnumPointType.T;
            EndType = EnumPointType.X;
            Map = position.Map;
            CellHeight = Map.CellHeight;
            CellWidth = Map.CellWidth;
            Position = position;
            Terminal = terminal;
            // Throws InvalidCastException for non-ParkLot positions, which Init catches.
            var lotNo = ((ParkLot)position).No;

            // The identifiers are embedded as quoted literals after EscapeSql doubles their single
            // quotes; the query returns a single path string.
            var sqlPath = "select path from Park_SeIfPath where TerminalID='" + EscapeSql(terminal.ID) + "' and lotNoID='" +
                          EscapeSql(lotNo) + "'";
            var path = service.ExcuteSqlOneValue(sqlPath);
            Vertexes = ConvertPathToVertexs(path);

            // The route kind is set before the visibility setters so that IsShowClick is notified
            // with the new value.
            _enumElevatorType = EnumElevatorType.ZeroEle;
            PageDescription = "";
            IsVisibleNextBtn = false;
            IsVisibleUpBtn = false;
        }

        /// <summary>
        ///     分machinebase查看 不需要考虑否到了电梯接口
        /// </summary>
        private void SetTerminalToGroup(IDataService service, Terminal terminal, Position position)
        {
            // Same as SetTerminalToLot, except the path comes from the terminal-to-group table,
            // whose LinePath column is aliased to path.
            StartType = EnumPointType.T;
            EndType = EnumPointType.X;
            Map = position.Map;
            CellHeight = Map.CellHeight;
            CellWidth = Map.CellWidth;
            Position = position;
            Terminal = terminal;
            var lotNo = ((ParkLot)position).No;

            var sqlPath = "select LinePath path from PLS_TerminalToGroup where TerminalNo='" + EscapeSql(terminal.ID) +
                          "' and GroupNo='" + EscapeSql(lotNo) + "'";
            var path = service.ExcuteSqlOneValue(sqlPath);
            Vertexes = ConvertPathToVertexs(path);

            _enumElevatorType = EnumElevatorType.ZeroEle;
            PageDescription = "";
            IsVisibleNextBtn = false;
            IsVisibleUpBtn = false;
        }

        private bool SetExtTerninalToLot(IDataService service, Terminal terminal, Position position)
        {
            // Succeeds only if an extended record for this terminal exists on the target's map and
            // a stored path exists for it. Otherwise it returns false without touching any state,
            // so Init can go on to the elevator strategies.
            var extTer = service.FindTerminalExById(terminal.ID, position.MapNo);
            if (extTer == null || extTer.MapNo != position.MapNo)
            {
                return false;
            }
            var lotNo = ((ParkLot)position).No;
            string sqlPath = null;
            if (!position.IsGroup)
            {
                sqlPath = "select path from Park_SeIfPath where TerminalID='" + EscapeSql(terminal.ID) + "' and lotNoID='" +
                        EscapeSql(lotNo) + "'";
            }
            else
            {
                sqlPath = "select LinePath path from PLS_TerminalToGroup where TerminalNo='" + EscapeSql(terminal.ID) + "' and GroupNo='" +
                        EscapeSql(lotNo) + "'";
            }
            var path = service.ExcuteSqlOneValue(sqlPath);
            // A missing path counts as failure here, unlike the same-map methods, which accept an
            // empty route.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            
            StartType = EnumPointType.T;
            EndType = EnumPointType.X;
            Terminal = terminal;
            Position = position;
            Map = position.Map;
            CellHeight = Map.CellHeight;
            CellWidth = Map.CellWidth;
            Vertexes = ConvertPathToVertexs(path);

            _enumElevatorType = EnumElevatorType.ZeroEle;
            // Labels the result as page 1 of 1, although no paging buttons are shown.
            PageDescription = "第1页/共1页";
            IsVisibleNextBtn = false;
            IsVisibleUpBtn = false;

            return true;
        }

        private bool SetOneElevatorToLot(IDataService service, Terminal terminal, Position position)
        {
            // The candidate rows come from a group-specific or a lot-specific query. Each row
            // describes one elevator with its two maps and the path on each side.
            var lotNo = ((ParkLot)position).No;
            DataTable dt = null;
            if (position.IsGroup)
            {
                dt = service.GetOneElevatorPathByGroup(terminal.ID, lotNo);
            }
            else
            {
                dt = service.GetOneElevatorPath(terminal.ID, lotNo);
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                // Returns the open row with the shortest first-leg path, or -1 when no row's open
                // hours include the current time.
                var idx = GetValidElevator(dt);
                if (idx == -1)
                {
                    SetNotFound();
                    return false;
                }
                var elevatorNo = dt.Rows[idx]["ElevatorNo"].ToString();
                var mapNo1 = dt.Rows[idx]["MapNo1"].ToString();
                var mapNo2 = dt.Rows[idx]["MapNo2"].ToString();
                var path1 = dt.Rows[idx]["Path1"].ToString();
                var path2 = dt.Rows[idx]["Path2"].ToString();

                _enumElevatorType = EnumElevatorType.OneEle;
                // Page state: leg 0 runs on MapNo1 from the terminal to the elevator, and leg 1
                // runs on MapNo2 from the elevator to the lot; PlayNexMap and PlayUpMap read them
                // by index.
                _playedMap.MpaIndex = EnumMapIndex.First;
                _playedMap.SelfTerminal = terminal;
                _playedMap.LotPosition = position;
                _playedMap.OneElevatorPaths.Add(Tuple.Create(mapNo1, elevatorNo, path1));
                _playedMap.OneElevatorPaths.Add(Tuple.Create(mapNo2, elevatorNo, path2));

                IsVisibleNextBtn = true;
                IsVisibleUpBtn = true;
                IsEnableNextBtn = true;
                IsEnableUpBtn = false;
                IsNotFound = false;
                PageDescription = "第1页/共2页";

                StartType = EnumPointType.T;
                EndType = EnumPointType.D;
                Terminal = terminal;
                // On the first page the End marker is the elevator on the terminal's map, looked
                // up by map and elevator number.
                Position = service.GetByElevatorNo(mapNo1, elevatorNo);
                Map = Position.Map;
                CellHeight = Map.CellHeight;
                CellWidth = Map.CellWidth;
                Vertexes = ConvertPathToVertexs(path1);

                // Raised after everything is assigned, so the bindings rebuild Start, End, Path,
                // Tip and BackgroundImage from consistent values.
                NotifyChangeMap();
            }
            else
            {
                SetNotFound();
                return false;
            }

            return true;
        }

        private bool SetTwoElevatorToLot(IDataService service, Terminal terminal, Position position)
        {
            var lotNo = ((ParkLot)position).No;
            // Elevators outside their open hours are dropped before any pairing. Each Elevator
            // record is one stop of an elevator on one map.
            var elevators = service.GetMapElevators().Where(p => IsInTime(p.StartOpenTime, p.EndOpenTime)).ToList();
            if (elevators.Count > 0)
            {
                // Groups the stops by elevator number, so each entry lists every map that elevator
                // reaches.
                var eve = new Dictionary<string, List<Elevator>>();
                foreach (var elevator in elevators)
                {
                    if (eve.ContainsKey(elevator.ElevatorNo))
                    {
                        eve[elevator.ElevatorNo].Add(elevator);
                    }
                    else
                    {
                        var newElevators = new List<Elevator>() { elevator };
                        eve.Add(elevator.ElevatorNo, newElevators);
                    }
                }

                // Elevators that reach both the terminal's map and the target's map are removed,
                // leaving only those that cover one end. As a result, no elevator can appear both
                // as a source and as a target below.
                var willRemoveKeys = new List<string>();

                foreach (var key in eve.Keys)
                {
                    var values = eve[key];
                    if (values.Exists(p => p.MapNo.Equals(terminal.MapNo)) &&
                        values.Exists(p => p.MapNo.Equals(position.MapNo)))
                    {
                        willRemoveKeys.Add(key);
                    }
                }
                foreach (var key in willRemoveKeys)
                {
                    eve.Remove(key);
                }

                // Sources reach the terminal's map and targets reach the target's map. Because of
                // the removal above, a source never reaches the target's map and a target never
                // reaches the terminal's map.
                var sources =
                    eve.Where(p => p.Value.Any(t => t.MapNo.Equals(terminal.MapNo)));
                var tags =
                    eve.Where(p => p.Value.Any(t => t.MapNo.Equals(position.MapNo)));

                // Pairs every source with every target that shares a map; by the removal rule that
                // shared map is a third, intermediate map.
                var eToE = GetElevatorToElevators(sources, tags);

                // Picks the pair whose terminal-to-source path is shortest, or null when no pair
                // exists.
                var elevatorToElevator = GetNearlyElevator(service, terminal, eToE);
                if (elevatorToElevator != null)
                {
                    _enumElevatorType = EnumElevatorType.TwoEle;
                    _playedMap.MpaIndex = EnumMapIndex.First;
                    _playedMap.SelfTerminal = terminal;
                    _playedMap.LotPosition = position;

                    // Leg 0 is stored as (terminal map, source elevator, empty, path). Item2 holds
                    // the elevator left from and Item3 the elevator arrived at.
                    var path3 = service.GetTerminalToElevatorPath(terminal.ID, elevatorToElevator.SrcElevatorNo);
                    _playedMap.TwoElevatorPaths.Add(Tuple.Create(terminal.MapNo, elevatorToElevator.SrcElevatorNo,
                        string.Empty, path3));

                    var path2 = service.GetElevatorToElevatorPath(elevatorToElevator.SrcElevatorNo,
                        elevatorToElevator.TagElevatorNo,
                        elevatorToElevator.MapNo);
                    // Leg 1 runs on the intermediate map from the source elevator to the target
                    // elevator.
                    _playedMap.TwoElevatorPaths.Add(Tuple.Create(elevatorToElevator.MapNo,
                        elevatorToElevator.SrcElevatorNo,
                        elevatorToElevator.TagElevatorNo, path2));

                    string path1 = null;
                    if (position.IsGroup)
                    {
                        path1 = service.GetElevatorToParkLotGroup(elevatorToElevator.TagElevatorNo, lotNo);
                    }
                    else
                    {
                        path1 =
                            service.GetElevatorToParkLot(elevatorToElevator.TagElevatorNo, lotNo);
                    }
                    // Leg 2 runs on the target's map from the target elevator to the lot or group.
                    _playedMap.TwoElevatorPaths.Add(Tuple.Create(position.MapNo, string.Empty,
                        elevatorToElevator.TagElevatorNo, path1));

                    IsVisibleNextBtn = true;
                    IsVisibleUpBtn = true;
                    IsEnableNextBtn = true;
                    IsEnableUpBtn = false;
                    IsNotFound = false;
                    PageDescription = "第1页/共3页";

                    StartType = EnumPointType.T;
                    EndType = EnumPointType.D;
                    Terminal = terminal;
                    // The first page ends at the source elevator on the terminal's map.
                    Position = service.GetByElevatorNo(terminal.MapNo, elevatorToElevator.SrcElevatorNo);
                    Map = Position.Map;
                    CellHeight = Map.CellHeight;
                    CellWidth = Map.CellWidth;
                    Vertexes = ConvertPathToVertexs(path3);

                    NotifyChangeMap();
                }
                else
                {
                    SetNotFound();
                    return false;
                }
            }
            else
            {
                SetNotFound();
                return false;
            }

            return true;
        }

        private ElevatorToElevator GetNearlyElevator(IDataService service, Terminal terminal,
            List<ElevatorToElevator> eleToEles)
        {
            // Each candidate's list index is mapped to its terminal-to-source path distance; this
            // calls the service once per candidate.
            var dic = new Dictionary<int, double>();
            for (var i = 0; i < eleToEles.Count; i++)
            {
                var mapPath = service.GetTerminalToElevatorPath(terminal.ID, eleToEles[i].SrcElevatorNo);
                var dis = MapPathHelper.GetPathDistance(mapPath);
                dic.Add(i, dis);
            }
            if (dic.Count == 0) return null;
            // Ordering by distance and taking the first gives the nearest candidate. OrderBy is
            // stable, so on a tie the earlier candidate wins: distances 7, 3, 3 select index 1.
            var idx =
                dic.Keys.Select(x => new { x = x, y = dic[x] })
                    .OrderBy(x => x.y)
                    .First().x;
            return eleToEles[idx];
        }

        private List<ElevatorToElevator> GetElevatorToElevators(IEnumerable<KeyValuePair<string, List<Elevator>>> srcDic,
            IEnumerable<KeyValuePair<string, List<Elevator>>> tagDic)
        {
            // Every source is compared with every target, so 2 sources and 3 targets mean 6
            // checks.
            var results = new List<ElevatorToElevator>();
            foreach (var src in srcDic)
            {
                var srcMapNos = src.Value.Select(p => p.MapNo);
                foreach (var tag in tagDic)
                {
                    var tagMapNos = tag.Value.Select(p => p.MapNo);
                    // Only the first shared map number, in the source's order, is kept;
                    // FirstOrDefault yields null when the two share no map, and the pair is
                    // skipped.
                    var intersectMapNo = srcMapNos.Intersect(tagMapNos).FirstOrDefault();
                    if (intersectMapNo != null)
                    {
                        results.Add(new ElevatorToElevator()
                        {
                            SrcElevatorNo = src.Key,
                            TagElevatorNo = tag.Key,
                            MapNo = intersectMapNo
                        });
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Hides both paging buttons and shows the not-found state, but leaves Map, Position and
        /// Vertexes as they were.
        /// </summary>
        private void SetNotFound()
        {
            IsVisibleNextBtn = false;
            IsVisibleUpBtn = false;
            IsNotFound = true;
        }

        /// <summary>
        /// Advances one page: OneEle goes from page 1 to 2, and TwoEle goes from 1 to 2 to 3. On
        /// the last page, or for ZeroEle, nothing changes but NotifyChangeMap is still raised.
        /// </summary>
        public void PlayNexMap(IDataService service)
        {
            if (_enumElevatorType == EnumElevatorType.OneEle)
            {
                if (_playedMap.MpaIndex == EnumMapIndex.First)
                {
                    _playedMap.MpaIndex = EnumMapIndex.Second;
                    IsVisibleNextBtn = true;
                    IsVisibleUpBtn = true;
                    IsEnableNextBtn = false;
                    IsEnableUpBtn = true;
                    PageDescription = "第2页/共2页";

                    StartType = EnumPointType.D;
                    EndType = EnumPointType.X;
                    Terminal = _playedMap.SelfTerminal;
                    Position = _playedMap.LotPosition;
                    Map = Position.Map;
                    CellHeight = Map.CellHeight;
                    CellWidth = Map.CellWidth;
                    // The final page of a one-elevator route ends at the lot and draws leg 1's
                    // path.
                    Vertexes = ConvertPathToVertexs(_playedMap.OneElevatorPaths[1].Item3);
                }
            }
            else if (_enumElevatorType == EnumElevatorType.TwoEle)
            {
                if (_playedMap.MpaIndex == EnumMapIndex.First)
                {
                    _playedMap.MpaIndex = EnumMapIndex.Second;
                    IsVisibleNextBtn = true;
                    IsVisibleUpBtn = true;
                    IsEnableNextBtn = true;
                    IsEnableUpBtn = true;
                    PageDescription = "第2页/共3页";

                    StartType = EnumPointType.D;
                    EndType = EnumPointType.D;
                    Terminal = _playedMap.SelfTerminal;
                    // The middle page ends at the target elevator (Item3) on the intermediate map
                    // (Item1).
                    Position = service.GetByElevatorNo(_playedMap.TwoElevatorPaths[1].Item1,
                        _playedMap.TwoElevatorPaths[1].Item3);
                    Map = Position.Map;
                    CellHeight = Map.CellHeight;
                    CellWidth = Map.CellWidth;
                    Vertexes = ConvertPathToVertexs(_playedMap.TwoElevatorPaths[1].Item4);
                }
                else if (_playedMap.MpaIndex == EnumMapIndex.Second)
                {
                    _playedMap.MpaIndex = EnumMapIndex.Third;
                    IsVisibleNextBtn = true;
                    IsVisibleUpBtn = true;
                    IsEnableNextBtn = false;
                    IsEnableUpBtn = true;
                    PageDescription = "第3页/共3页";

                    StartType = EnumPointType.D;
                    EndType = EnumPointType.X;
                    Terminal = _playedMap.SelfTerminal;
                    Position = _playedMap.LotPosition;
                    Map = Position.Map;
                    CellHeight = Map.CellHeight;
                    CellWidth = Map.CellWidth;
                    Vertexes = ConvertPathToVertexs(_playedMap.TwoElevatorPaths[2].Item4);
                }
            }

            // Always raised, so the bindings re-read even when the page did not change.
            NotifyChangeMap();
        }

        /// <summary>
        /// Steps back one page, mirroring PlayNexMap; on the first page it only re-raises the
        /// notifications.
        /// </summary>
        public void PlayUpMap(IDataService service)
        {
            if (_enumElevatorType == EnumElevatorType.OneEle)
            {
                if (_playedMap.MpaIndex == EnumMapIndex.Second)
                {
                    _playedMap.MpaIndex = EnumMapIndex.First;
                    IsVisibleNextBtn = true;
                    IsVisibleUpBtn = true;
                    IsEnableNextBtn = true;
                    IsEnableUpBtn = false;
                    PageDescription = "第1页/共2页";

                    StartType = EnumPointType.T;
                    EndType = EnumPointType.D;
                    Terminal = _playedMap.SelfTerminal;
                    // Page 1 again ends at the elevator on the first leg's map, looked up from leg
                    // 0's map and elevator number.
                    Position = service.GetByElevatorNo(_playedMap.OneElevatorPaths[0].Item1,
                        _playedMap.OneElevatorPaths[0].Item2);
                    Map = Position.Map;
                    CellHeight = Map.CellHeight;
                    CellWidth = Map.CellWidth;
                    Vertexes = ConvertPathToVertexs(_playedMap.OneElevatorPaths[0].Item3);
                }
            }
            else if (_enumElevatorType == EnumElevatorType.TwoEle)
            {
                if (_playedMap.MpaIndex == EnumMapIndex.Second)
                {
                    _playedMap.MpaIndex = EnumMapIndex.First;
                    IsVisibleNextBtn = true;
                    IsVisibleUpBtn = true;
                    IsEnableNextBtn = true;
                    IsEnableUpBtn = false;
                    PageDescription = "第1页/共3页";

                    StartType = EnumPointType.T;
                    EndType = EnumPointType.D;
                    Terminal = _playedMap.SelfTerminal;
                    Position = service.GetByElevatorNo(_playedMap.TwoElevatorPaths[0].Item1,
                        _playedMap.TwoElevatorPaths[0].Item2);
                    Map = Position.Map;
                    CellHeight = Map.CellHeight;
                    CellWidth = Map.CellWidth;
                    Vertexes = ConvertPathToVertexs(_playedMap.TwoElevatorPaths[0].Item4);
                }
                else if (_playedMap.MpaIndex == EnumMapIndex.Third)
                {
                    _playedMap.MpaIndex = EnumMapIndex.Second;
                    IsVisibleNextBtn = true;
                    IsVisibleUpBtn = true;
                    IsEnableNextBtn = true;
                    IsEnableUpBtn = true;
                    PageDescription = "第2页/共3页";

                    StartType = EnumPointType.D;
                    EndType = EnumPointType.D;
                    Terminal = _playedMap.SelfTerminal;
                    Position = service.GetByElevatorNo(_playedMap.TwoElevatorPaths[1].Item1,
                        _playedMap.TwoElevatorPaths[1].Item3);
                    Map = Position.Map;
                    CellHeight = Map.CellHeight;
                    CellWidth = Map.CellWidth;
                    Vertexes = ConvertPathToVertexs(_playedMap.TwoElevatorPaths[1].Item4);
                }
            }

            NotifyChangeMap();
        }

        /// <summary>
        /// These members are computed on read and have no setters of their own, so they are
        /// refreshed only through this call.
        /// </summary>
        private void NotifyChangeMap()
        {
            OnPropertyChanged("Start");
            OnPropertyChanged("End");
            OnPropertyChanged("Path");
            OnPropertyChanged("Tip");
            OnPropertyChanged("BackgroundImage");
        }

        private void SetScale()
        {
            // Fits the map inside the container while keeping its aspect ratio. For a 1080x1920
            // container the ratio is 0.5625; a 2000x1000 map has ratio 2, so the map is
            // width-bound and Scale = 1080 / 2000 = 0.54.
            var diff = _containerWidth/_containerHeight;
            var mapWidth = Map.Size.Width;
            var mapHeight = Map.Size.Height;

            // Casting before the division keeps the fractional ratio, so a 3x2 map gives 1.5
            // rather than 1.
            var mapDiff = (double) mapWidth/(double) mapHeight;
            if (mapDiff > diff)
            {
                //width is main
                Scale = _containerWidth/mapWidth;
            }
            else
            {
                Scale= _containerHeight/mapHeight;
            }
            // For Scale 0.54 the marker scale is about 1.85. Start and End are re-raised because
            // they capture this value when they are built.
            _positionScale = 1/Scale;
            OnPropertyChanged("Start");
            OnPropertyChanged("End");
        }

        private Point ConvertToPoint(Vertex v)
        {
            // Returns the centre of a grid cell using integer halves. With CellWidth 20 and column
            // 3 the result is 60 + 10 = 70; with an odd CellWidth of 15 the half rounds down to 7.
            var width = v.Widths*CellWidth + CellWidth/2;
            var height = v.Heights*CellHeight + CellHeight/2;
            var p = new Point(width, height);
            return p;
        }

        private Point ConvertToPoint(int width, int height)
        {
            var w = width*CellWidth + CellWidth/2;
            var h = height*CellHeight + CellHeight/2;
            var p = new Point(w, h);
            return p;
        }

        /// <summary>
        /// Parses a space-separated list of "column,row" pairs, so "3,4 5,4 5,9" yields three
        /// vertices. Null or empty input returns an empty list.
        /// </summary>
        private IEnumerable<Vertex> ConvertPathToVertexs(string strPath)
        {
            var results = new List<Vertex>();
            if (string.IsNullOrEmpty(strPath))
            {
                return results;
            }
            // An entry with no comma, including the empty entry left by a double space, throws
            // IndexOutOfRangeException, and non-numeric parts throw FormatException.
            var pathes = strPath.Split(' ');
            foreach (var path in pathes)
            {
                var p = new Vertex
                {
                    Widths = Convert.ToInt32(path.Split(',')[0]),
                    Heights = Convert.ToInt32(path.Split(',')[1])
                };

                results.Add(p);
            }
            return results;
        }


        /// <summary>
        /// Returns the row index of the open elevator with the shortest Path1 distance, or -1 when
        /// no row's hours include the current time.
        /// </summary>
        private int GetValidElevator(DataTable dt)
        {
            var dic = new Dictionary<int, double>();
            // Row indexes are kept as keys so that the chosen index still points at the original
            // DataTable row.
            for (var i = 0; i < dt.Rows.Count; i++)
            {
                if (IsInTime(dt.Rows[i]["StartOpenTime"].ToString(), dt.Rows[i]["EndOpenTime"].ToString()))
                {
                    var path = dt.Rows[i]["Path1"].ToString();
                    var dis = MapPathHelper.GetPathDistance(path);
                    dic.Add(i, dis);
                }
            }
            if (dic.Count == 0)
            {
                return -1;
            }
            var idx =
                dic.Keys.Select(x => new {x = x, y = dic[x]})
                    .OrderBy(x => x.y)
                    .First().x;
            return idx;
        }

        private bool IsInTime(string startTime, string endTime)
        {
            // Time-only strings parse to today's date, so the window is compared against today's
            // clock.
            var start = Convert.ToDateTime(startTime);
            var end = Convert.ToDateTime(endTime);

            // An end at or before the start is treated as a window that wraps past midnight. With
            // 22:00 to 06:00, 23:30 and 05:00 are inside but 12:00 is not; equal start and end
            // accept every time.
            if (end <= start)
            {
                if (DateTime.Now >= start || DateTime.Now <= end)
                {
                    return true;
                }
            }
            else
            {
                // For a normal window both bounds are inclusive, so 08:00 to 20:00 accepts exactly
                // 08:00 and 20:00.
                if (DateTime.Now >= start && DateTime.Now <= end)
                {
                    return true;
                }
            }
            return false;
        }

        private static string EscapeSql(string value)
        {
            // Doubles every single quote so a value stays inside its quoted SQL literal, for
            // example A'1 becomes A''1; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private static void LogDebug(string arg)
        {
            // The format puts the timestamp first and the message second and ends each entry with
            // CRLF.
            var log = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff.fff"));
            Log.Write(log);
        }

        #endregion
    }
}
