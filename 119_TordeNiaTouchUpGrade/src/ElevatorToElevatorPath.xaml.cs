/*
 * Shows one grid row per elevator and, on request, computes a route from that elevator to every
 * other elevator on the same map, then stores the routes with SQL. Loading runs on a background
 * thread and hands the results to Init on the UI thread. Init builds six controls per row and tags
 * each row's button with its Elevator. A button click deletes that elevator's stored routes, then
 * ExecPath runs on the thread pool, calling CreatePath for each target, inserting the results in
 * batches and posting progress back through the Dispatcher. Closing the window cancels the shared
 * token so running loops stop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using TordeNia.Touch.Services;
using TordeNia.Touch.Models;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// ElevatorToElevatorPath.xaml 的交互逻辑
    /// </summary>
    public partial class ElevatorToElevatorPath
    {
        #region Fields

        private readonly IDataService _dataService;
        /// <summary>
        /// Generation buttons in row order; BtnAll_OnClick walks this list to start every row that
        /// is still enabled.
        /// </summary>
        private readonly List<Button> _btnList = new List<Button>();

        /// <summary>
        /// One token source shared by every generation run; cancelling it on close makes each
        /// ExecPath loop stop at its next target.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        #endregion

        public ElevatorToElevatorPath(IDataService dataService)
        {
            InitializeComponent();

            _dataService = dataService;

            // The busy indicator stays up until the background work in Window_OnLoaded has built
            // the grid.
            ProgBusy.Visibility = Visibility.Visible;
            SvContent.Visibility = Visibility.Collapsed;
        }

        #region Events
        private void Window_OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetElevators runs off the UI thread; controls are touched only inside
                // Dispatcher.BeginInvoke, because WPF objects belong to the thread that created
                // them.
                ThreadStart threadFunc = () =>
                {
                    try
                    {
                    var elevators = _dataService.GetElevators();
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Appends the elevator count, e.g. a title "X" with 12 elevators becomes
                        // "X(12)".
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
                };

                new Thread(threadFunc) {IsBackground = true}.Start();
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }
        }

        private void Window_OnClosed(object sender, EventArgs e)
        {
            // Signals every running ExecPath loop through the shared token.
            _cts.Cancel();
            Close();
        }

        private void BtnAll_OnClick(object sender, RoutedEventArgs e)
        {
            // Disabled buttons are already running and are skipped. Each other button is disabled
            // and given a synthetic Click, so Btn_Click queues a separate thread-pool run per
            // elevator and all of them run at once.
            foreach (var btn in _btnList)
            {
                if (!btn.IsEnabled) continue;
                btn.IsEnabled = false;
                var btn1 = btn;

                Dispatcher.Invoke(
                    new Action(
                        () => btn1.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent))));
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. A'1 becomes
        /// A''1; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void InitRows(int rowCount, Grid g)
        {
            // Adds rowCount rows, one per elevator, each with a default GridLength height.
            while (rowCount-- > 0)
            {
                var rd = new RowDefinition {Height = new GridLength()};
                g.RowDefinitions.Add(rd);
            }
        }

        private void InitColumns(int colCount, Grid g)
        {
            // colCount is decremented before the body runs, so for 5 the body sees 4, 3, 2, 1, 0:
            // the first two columns added get 150 pixels and the last three the default
            // GridLength.
            while (colCount-- > 0)
            {
                var rd = new ColumnDefinition();

                if (colCount >= 3)
                {
                    rd.Width = new GridLength(150);
                }
                else
                {
                    rd.Width = new GridLength();
                }

                g.ColumnDefinitions.Add(rd);
            }
        }

        private void Init(List<Elevator> elevators, Grid g)
        {
            // With a null list the grid stays empty, but the caller still swaps out the busy
            // indicator.
            if (elevators == null) return;

            InitRows(elevators.Count, g);

            InitColumns(5, g);

            try
            {
                for (var i = 0; i < elevators.Count; i++)
                {
                    // Each row gets exactly six children in this order: name label, opening-hours
                    // label, floors label, button, progress text and progress bar. Btn_Click finds
                    // a row's text and bar by this order.
                    var lb1 = new Label
                        {
                            Content = string.Format("{0}--{1}", elevators[i].Map.CategoryName, elevators[i].FullName),
                            ToolTip = string.Format("{0}--{1}", elevators[i].Map.CategoryName, elevators[i].FullName),
                            VerticalAlignment = VerticalAlignment.Center
                        };
                    g.Children.Add(lb1);
                    Grid.SetColumn(lb1, 0);
                    Grid.SetRow(lb1, i);


                    var lb2 = new Label
                        {
                            Content = string.Format("{0}-{1}", elevators[i].StartOpenTime, elevators[i].EndOpenTime),
                            Width = 100,
                            VerticalAlignment = VerticalAlignment.Center
                        };
                    g.Children.Add(lb2);
                    Grid.SetColumn(lb2, 1);
                    Grid.SetRow(lb2, i);

                    var lb3 = new Label
                        {
                            Content = elevators[i].ValidFloors,
                            Width = 100,
                            VerticalAlignment = VerticalAlignment.Center,
                            HorizontalAlignment = HorizontalAlignment.Center
                        };
                    g.Children.Add(lb3);
                    Grid.SetColumn(lb3, 2);
                    Grid.SetRow(lb3, i);

                    // The Tag carries the Elevator that Btn_Click reads to know which routes to
                    // generate.
                    var btn = new Button
                        {
                            Width = 80,
                            Height = 40,
                            Content = "生成路线",
                            Name = "BtnUp" + i,
                            Tag = elevators[i]
                        };
                    btn.Click += Btn_Click;
                    btn.HorizontalAlignment = HorizontalAlignment.Left;
                    g.Children.Add(btn);
                    Grid.SetColumn(btn, 3);
                    Grid.SetRow(btn, i);
                    _btnList.Add(btn);

                    var tb = new TextBlock
                        {
                            VerticalAlignment = VerticalAlignment.Top,
                            Margin = new Thickness(5)
                        };
                    // These two counts each run one query per elevator on the UI thread while the
                    // grid is built.
                    var processed = GetCreatedPath(elevators[i].ElevatorNo, elevators[i].MapNo);
                    var total = GetTotalPath(elevators[i].ElevatorNo, elevators[i].MapNo);

                    // Floor of the share already done, e.g. 37 of 80 gives 46.25, shown as 46%.
                    var percent = Math.Floor((float) processed/(float) total*100);
                    tb.Text = string.Format("已生成{0}条路线，总共{1}条...{2}%", processed, total, percent);

                    g.Children.Add(tb);
                    Grid.SetColumn(tb, 4);
                    Grid.SetRow(tb, i);

                    var progBar = new ProgressBar
                        {
                            Width = 200,
                            Height = 10,
                            VerticalAlignment = VerticalAlignment.Bottom,
                            HorizontalAlignment = HorizontalAlignment.Left,
                            Margin = new Thickness(5)
                        };

                    g.Children.Add(progBar);
                    Grid.SetColumn(progBar, 5);
                    Grid.SetRow(progBar, i);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }
        }

        private int GetCreatedPath(string elevatorNo, string mapNo)
        {
            try
            {
                // Counts routes already stored with this elevator as source on this map; any
                // failure, including an empty result, is logged and counted as 0.
                var query = string.Format(@"select  count(*)  as CountPath  from PLS_ElevatorToElevator where srcelevatorNo='{0}' and mapno='{1}'",
                    EscapeSql(elevatorNo), EscapeSql(mapNo));
                var dt = _dataService.getDT(query);
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return 0;
            }
        }

        private int GetTotalPath(string elevatorNo, string mapNo)
        {
            try
            {
                // The total is the number of other elevators on the same map, one route per
                // target, matching the rows ExecPath iterates.
                var query = string.Format(@"select  count(*)  as CountPath  from PLS_MapElevator where elevatorNo<>'{0}' and mapno='{1}'",
                    EscapeSql(elevatorNo), EscapeSql(mapNo));
                var dt = _dataService.getDT(query);
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return 0;
            }
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            //禁用按钮
            var btn = sender as Button;
            if (btn == null) return;
            // Disabled first so the same row cannot be started twice; ExecPath re-enables it only
            // after its last target.
            btn.IsEnabled = false;

            var elevator = btn.Tag as Elevator;
            if (elevator == null) return;

            //进度
            var row = Grid.GetRow(btn);
            // Relies on Init's order of six children per row: index row*6+4 is the progress text
            // and row*6+5 the bar, e.g. row 2 gives 16 and 17. This holds only if Grid2 has no
            // other children before them.
            var tb = Grid2.Children[row * 6 + 4] as TextBlock;
            if (tb == null) return;

            //进度条
            var progBar = Grid2.Children[row * 6 + 5] as ProgressBar;
            if (progBar == null) return;

            //先删除该区域下该电梯已生成的路径
            var delSql = string.Format(@"delete from PLS_ElevatorToElevator where srcelevatorNo='{0}' and mapno='{1}'",
                EscapeSql(elevator.ElevatorNo), EscapeSql(elevator.MapNo));
            var del = _dataService.ExcuteSqlTxt(delSql);

            // The long loop runs on the thread pool; the tuple hands ExecPath the elevator and
            // this row's controls.
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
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

            int n = 0;
            if (elevator != null)
            {
                var sql =
                    string.Format(
                        @"select * from PLS_MapElevator where elevatorNo<>'{0}' and mapno='{1}'",
                        EscapeSql(elevator.ElevatorNo), EscapeSql(elevator.MapNo));
                // Each other elevator on the map is one target, and rowsCount sets the progress
                // maximum.
                var dt = _dataService.getDT(sql);

                //设计路线
                string pathSql = string.Empty;

                int rowsCount = dt.Rows.Count;
                for (int i = 0; i < rowsCount; i++)
                {
                    // Checked once per target, so cancellation stops after the current route;
                    // routes gathered since the last batch insert are then not written.
                    if (token.IsCancellationRequested)
                    {
                        LogHelper.Debug("elevator to elevator path be canceled.");
                        break;
                    }

                    n++;
                    // A copy of n for the closure, because BeginInvoke runs later while n keeps
                    // changing.
                    var current = n;
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var percent = Math.Floor((float) current/(float) rowsCount*100);
                        tb.Text = string.Format("共{0}条路线，正在生成第{1}条...{2}%", rowsCount, current, percent);

                        prog.Maximum = rowsCount;
                        prog.Value = current;
                    }));

                    // CreatePath returns the text of one VALUES tuple, or empty; empty results are
                    // left out of the batch.
                    var value = CreatePath(elevator, dt.Rows[i]["ElevatorNo"].ToString());
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (string.IsNullOrEmpty(pathSql))
                        {
                            pathSql += "(" + value + ")";
                        }
                        else
                        {
                            pathSql += ",(" + value + ")";
                        }
                    }

                    // Flushes every 1000 targets and at the last one, e.g. 2500 targets insert at
                    // 1000, 2000 and 2500, which keeps each INSERT statement bounded.
                    if (n == rowsCount || (n%1000) == 0)
                    {
                        pathSql = "insert into PLS_ElevatorToElevator (SrcElevatorNo,TagElevatorNo,MapNo,LinePath) values" +
                                  pathSql;
                        var retValue = _dataService.ExcuteSqlTxt(pathSql);
                        //刷新sql文本
                        pathSql = string.Empty;
                    }

                    // Only the final target restores the button and shows 100%; with no targets
                    // the loop never runs and the button stays disabled.
                    if (n == rowsCount)
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                            {
                                btn.IsEnabled = true;
                                tb.Text = string.Format("共{0}条路线，已生成{1}条。100%！", rowsCount, current);

                            }));
                    }
                    Thread.Sleep(10);
                }
            }
        }

        private string CreatePath(Elevator srcElevator, string tagElevatorNo)
        {
            try
            {
                // Road points for the map are fetched again for every target.
                var points = _dataService.FindRoadPoints(srcElevator.MapNo);
                var srcPoint = new System.Windows.Point((double) srcElevator.X, (double) srcElevator.Y);

                var tagElevator = _dataService.GetByElevatorNo(srcElevator.MapNo, tagElevatorNo);
                if (tagElevator == null)
                {
                    // A missing target is logged and skipped by returning empty.
                    LogHelper.Debug(string.Format("elevator:[{0}] elevator:[{1}] faild.", srcElevator.FullName, tagElevatorNo));
                    return string.Empty;
                }
                var tagPoint = new System.Windows.Point((double) tagElevator.X, (double) tagElevator.Y);

                LogHelper.Debug(string.Format("elevator:[{0}] elevator:[{1}]", srcElevator.FullName, tagElevator.FullName));

                MapPathHelper helper = new MapPathHelper();
                var pathPoints = helper.FindPath(points, srcPoint, tagPoint);
                string value = Vertex.ToString(pathPoints);

                // If FindPath yields no text, the source point's own text is stored as the path.
                if (string.IsNullOrEmpty(value))
                    value = srcPoint.ToString();

                // Quoted, escaped values in the column order SrcElevatorNo, TagElevatorNo, MapNo,
                // LinePath used by the insert in ExecPath.
                return string.Format("'{0}', '{1}', '{2}','{3}'", EscapeSql(srcElevator.ElevatorNo), EscapeSql(tagElevator.ElevatorNo),
                    EscapeSql(srcElevator.MapNo), EscapeSql(value));
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return string.Empty;
            }
        }
        #endregion
    }
}
