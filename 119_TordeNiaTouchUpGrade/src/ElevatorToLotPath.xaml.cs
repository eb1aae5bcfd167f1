/*
 * Shows one grid row per elevator and builds elevator-to-parking-lot routes on request. Elevators
 * are loaded on a background thread and handed to the UI thread, which builds six controls per
 * row: three labels, a button, a status text and a progress bar. Clicking a row's button deletes
 * that elevator's stored routes for its map, then a thread-pool job computes a path to every lot
 * on the map and inserts the results in batches. It reports progress back through the Dispatcher.
 * One shared cancellation source, cancelled when the window closes, stops every running job.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// ElevatorToLotPath.xaml 的交互逻辑
    /// </summary>
    public partial class ElevatorToLotPath : Window
    {
        /// <summary>
        /// Supplies elevators, lots, road points and raw SQL execution; both the UI thread and
        /// worker threads use it.
        /// </summary>
        private readonly IDataService _dataService;
        /// <summary>
        /// Row buttons in row order, so the all-rows button can trigger each one.
        /// </summary>
        private readonly List<Button> _btnList = new List<Button>();
        /// <summary>
        /// Shared by every generation job started from this window; one Cancel stops them all.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public ElevatorToLotPath(IDataService dataService)
        {
            InitializeComponent();
            _dataService = dataService;
            // The busy indicator stays up and the content stays hidden until the elevator list has
            // loaded.
            ProgBusy.Visibility = Visibility.Visible;
            SvContent.Visibility = Visibility.Collapsed;
        }

        private void Window_OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetElevators runs off the UI thread so the window stays responsive; IsBackground
                // keeps this thread from holding the process open.
                new Thread(() =>
                {
                    try
                    {
                    var elevators = _dataService.GetElevators();
                    // WPF controls can only be touched on their owning thread, so all grid
                    // building is posted back through the Dispatcher.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Appends the elevator count to the existing title, e.g. a title T with 12
                        // elevators becomes "T(12)".
                        Title = string.Format("{0}({1})", Title, elevators.Count);
                        Init(elevators, Grid2);
                        ProgBusy.Visibility = Visibility.Collapsed;
                        SvContent.Visibility = Visibility.Visible;
                    }));
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Debug(ex.Message);
                    }
                }) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }
        }

        private void Window_OnClosed(object sender, EventArgs e)
        {
            // Running ExecPath loops check this token once per lot, so they stop at the next lot
            // instead of finishing the map.
            _cts.Cancel();
            Close();
        }

        private void BtnAll_OnClick(object sender, RoutedEventArgs e)
        {
            // Disabled buttons belong to jobs that are already running and are skipped. Enabled
            // ones are disabled first, then clicked, so each starts exactly one job.
            foreach (var btn1 in _btnList)
            {
                if (!btn1.IsEnabled) continue;
                btn1.IsEnabled = false;
                // On the UI thread, Invoke runs the raised Click synchronously, so Btn_Click for
                // this row finishes before the loop moves on.
                Dispatcher.Invoke(new Action(() => btn1.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent))));
            }
        }

        private void InitRows(int rowCount, Grid g)
        {
            while (rowCount-- > 0)
            {
                var r = new RowDefinition();
                // A default GridLength is Auto, so each row sizes to its tallest control.
                r.Height = new GridLength();
                g.RowDefinitions.Add(r);
            }
        }

        private void InitColumns(int colCount, Grid g)
        {
            // The counter is decremented before the body runs, so with 5 it takes the values 4, 3,
            // 2, 1, 0. Only the first two columns get 150 pixels; the last three are Auto.
            while (colCount-- > 0)
            {
                var c = new ColumnDefinition();
                if (colCount >= 3)
                {
                    c.Width = new GridLength(150);
                }
                else
                {
                    c.Width = new GridLength();
                }
                g.ColumnDefinitions.Add(c);
            }
        }

        /// <summary>
        /// Per row, children are added in a fixed order: title, time, floors, button, status text,
        /// progress bar. Btn_Click depends on this order to find a row's controls by index.
        /// </summary>
        private void Init(List<Elevator> elevators, Grid g)
        {
            if (elevators == null) return;

            InitRows(elevators.Count, g);
            InitColumns(5, g);

            try
            {
                for (int i = 0; i < elevators.Count; i++)
                {
                    var laTitle = new Label();
                    laTitle.Content = string.Format("{0}--{1}", elevators[i].Map.CategoryName, elevators[i].FullName);
                    laTitle.ToolTip = string.Format("{0}--{1}", elevators[i].Map.CategoryName, elevators[i].FullName);
                    laTitle.VerticalAlignment = VerticalAlignment.Center;
                    g.Children.Add(laTitle);
                    Grid.SetColumn(laTitle, 0);
                    Grid.SetRow(laTitle, i);

                    var laTime = new Label();
                    laTime.Content = string.Format("{0}-{1}", elevators[i].StartOpenTime, elevators[i].EndOpenTime);
                    laTime.Width = 100;
                    laTime.VerticalAlignment = VerticalAlignment.Center;
                    g.Children.Add(laTime);
                    Grid.SetColumn(laTime, 1);
                    Grid.SetRow(laTime, i);

                    var laValidFloors = new Label();
                    laValidFloors.Content = elevators[i].ValidFloors;
                    laValidFloors.Width = 100;
                    laValidFloors.VerticalAlignment = VerticalAlignment.Center;
                    laValidFloors.HorizontalAlignment = HorizontalAlignment.Center;
                    g.Children.Add(laValidFloors);
                    Grid.SetColumn(laValidFloors, 2);
                    Grid.SetRow(laValidFloors, i);

                    var btnToLot = new Button();
                    btnToLot.Width = 80;
                    btnToLot.Height = 40;
                    btnToLot.Content = "生成路线";
                    btnToLot.Name = "BtnUp" + i;
                    btnToLot.Tag = elevators[i];
                    btnToLot.Click += Btn_Click;
                    btnToLot.HorizontalAlignment = HorizontalAlignment.Left;
                    g.Children.Add(btnToLot);
                    Grid.SetColumn(btnToLot, 3);
                    Grid.SetRow(btnToLot, i);
                    _btnList.Add(btnToLot);

                    var tb = new TextBlock();
                    tb.VerticalAlignment = VerticalAlignment.Top;
                    tb.Margin = new Thickness(5);
                    // Current progress is existing routes divided by the map's lot count, e.g. 3
                    // of 8 gives 37.5, floored to 37. A zero lot count makes the float division
                    // give NaN or infinity rather than throw.
                    var existsPath = GetCreatedPath(elevators[i].ElevatorNo, elevators[i].MapNo); //该电梯已生成路线
                    var totalPath = GetTotalPath(elevators[i].MapNo); //该电梯总计路线
                    var per = Math.Floor((float)existsPath / totalPath * 100);
                    tb.Text = string.Format("已生成{0}条路线，总共{1}条...{2}%", existsPath, totalPath, per);
                    g.Children.Add(tb);
                    Grid.SetColumn(tb, 4);
                    Grid.SetRow(tb, i);

                    var pb = new ProgressBar();
                    pb.Width = 200;
                    pb.Height = 10;
                    pb.VerticalAlignment = VerticalAlignment.Bottom;
                    pb.HorizontalAlignment = HorizontalAlignment.Left;
                    pb.Margin = new Thickness(5);
                    g.Children.Add(pb);
                    // Only five columns are defined, so WPF places index 5 in the last column. The
                    // bar shares that cell with the status text, the text at the top and the bar
                    // at the bottom.
                    Grid.SetColumn(pb, 5);
                    Grid.SetRow(pb, i);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. A'1 becomes
        /// A''1. Null stays null, which string.Format renders as empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Counts the routes already stored for this elevator and map. Any failure, such as an
        /// empty result, is logged and gives 0.
        /// </summary>
        private int GetCreatedPath(string elevatorNo, string mapNo)
        {
            try
            {
                var sql = string.Format(@"select  count(*)  as CountPath  from PLS_ElevatorToParkLot where elevatorNo='{0}' and mapno='{1}'",SqlText(elevatorNo),SqlText(mapNo));
                var dt = _dataService.getDT(sql);
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// The total is the number of lots on the map, since one route is generated per lot.
        /// </summary>
        private int GetTotalPath(string mapNo)
        {
            try
            {
                var sql = string.Format(@"SELECT count(*)  as CountPath FROM PLS_ParkLotInfo where mapno='{0}'", SqlText(mapNo));
                var dt = _dataService.getDT(sql);
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }
            return 0;
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;
            // Disabled before any early return, so a second click cannot start a second job for
            // the same row.
            btn.IsEnabled = false;
            var elevator = btn.Tag as Elevator;
            if (elevator == null) return;

            var r = Grid.GetRow(btn);
            // With six children per row, row r's status text is child r*6+4 and its progress bar
            // is r*6+5, e.g. row 2 uses children 16 and 17. This holds only if Grid2 contains
            // nothing but the controls added by Init.
            var tb = Grid2.Children[r * 6 + 4] as TextBlock;
            if (tb == null) return;
            var progBar = Grid2.Children[r * 6 + 5] as ProgressBar;
            if (progBar == null) return;

            //清除该电梯指定地图下的路线。
            var sql = string.Format(@"delete from PLS_ElevatorToParkLot where elevatorNo='{0}' and mapno='{1}'", SqlText(elevator.ElevatorNo), SqlText(elevator.MapNo));
            // The delete runs synchronously here, before the job is queued, so the new inserts do
            // not mix with this elevator's old routes.
            var ret = _dataService.ExcuteSqlTxt(sql);
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    // The four row objects are packed into one tuple so the job gets the elevator
                    // together with the controls it updates.
                    ExecPath(_cts.Token, Tuple.Create(elevator, btn, tb, progBar));
                }
                catch (Exception ex)
                {
                    LogHelper.Debug(ex.Message);
                }
            });
        }

        private void ExecPath(CancellationToken token, Tuple<Elevator, Button, TextBlock, ProgressBar> args)
        {
            var elevator = args.Item1;
            var btn = args.Item2;
            var tb = args.Item3;
            var prog = args.Item4;

            var n = 0;
            if (elevator != null)
            {
                var parkSql = string.Format(@"SELECT ParkLotNo,ParkLotAngle,ParkLotName,MapNo FROM PLS_ParkLotInfo where mapno='{0}'", SqlText(elevator.MapNo));
                var parkDt = _dataService.getDT(parkSql);
                var insertSql =string.Empty;
                var rowsCount = parkDt.Rows.Count;
                for (int i = 0; i < rowsCount; i++)
                {
                    if (token.IsCancellationRequested)
                    {
                        LogHelper.Debug("elevator to lot path be canceled.");
                        break;
                    }

                    // The loop copies n into current so each posted update shows its own lot
                    // number rather than whatever n has reached when the UI thread runs it.
                    n++;
                    var current = n;
                    Action actEnd = null;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var per = Math.Floor((float)current / rowsCount * 100);
                        tb.Text = string.Format("共{0}条路线，正在生成第{1}条...{2}%", rowsCount, current, per);
                        prog.Maximum = rowsCount;
                        prog.Value = current;
                    }));

                    // An empty id means the lot was not found or path building failed. That lot
                    // adds no value tuple, but it still counts toward n and the batch limits.
                    var pId = CreatePath(elevator, parkDt.Rows[i]["ParkLotNo"].ToString());
                    if(!string.IsNullOrEmpty(pId))
                    {
                      if (string.IsNullOrEmpty(insertSql) )
                      {
                        insertSql = insertSql + "(" + pId + ")";
                      }
                      else
                      {
                        insertSql = insertSql + ",(" + pId + ")";
                      }
                    }
                                                        
                    // Flushes every 1000 lots and at the last lot, e.g. 2500 lots give inserts
                    // after lots 1000, 2000 and 2500. If the loop is cancelled, tuples built since
                    // the last flush are not inserted.
                    if(n==rowsCount || n%1000==0)
                    {
                       insertSql = "insert into PLS_ElevatorToParkLot (ElevatorNo,MapNo,LotNoID,LinePath) values" + insertSql;
                       _dataService.ExcuteSqlTxt(insertSql);
                       insertSql=string.Empty;
                    }
                    // The button is re-enabled and the final text shown only when the last lot has
                    // been processed. A cancelled loop never reaches this.
                    if (n == rowsCount)
                    {
                        this.Dispatcher.BeginInvoke(actEnd??(actEnd=() =>
                        {
                            btn.IsEnabled = true;
                            tb.Text = string.Format("共{0}条路线，已生成{1}条。100%！", rowsCount, current);
                        }));
                    }

                    // Adds at least 10 ms per lot, so a map with 1000 lots takes at least 10
                    // seconds.
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Returns one quoted value tuple whose fields follow the insert's column order: elevator,
        /// map, lot, path. Any exception is logged and gives an empty string, which ExecPath skips.
        /// </summary>
        private string CreatePath(Elevator elevator, string parkLot)
        {
            try
            {
                //获取路点
                var vts =
                  _dataService.FindRoadPoints(elevator.MapNo);
                var pointFrom = new Point(elevator.X, elevator.Y);
                var lot = _dataService.FindLotByNo(parkLot);

                if (lot == null)
                {
                    LogHelper.Debug(string.Format("elevator:[{0}] parkLot:[{1}] faild.", elevator.FullName, parkLot));
                    return string.Empty;
                }
                var pointTo = new Point(lot.X, lot.Y);

                LogHelper.Debug(string.Format("elevator:[{0}] parkLot:[{1}]", elevator.FullName, lot.Name));
                var pathHelper = new MapPathHelper();
                var path = pathHelper.FindPath(vts, pointFrom, pointTo);

                var str = Vertex.ToString(path);
                // When the serialized path is empty, the elevator's start point is stored instead,
                // so the row still gets a non-empty path value.
                if(string.IsNullOrEmpty(str))
                    str = pointFrom.ToString();
                return string.Format("'{0}', '{1}', '{2}','{3}'" ,
                    SqlText(elevator.ElevatorNo), SqlText(elevator.MapNo), SqlText(parkLot), SqlText(str));
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return string.Empty;
            }
        }
    }
}
