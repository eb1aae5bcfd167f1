/*
 * Lists the elevators from the data service in a grid, one row each with labels, a generate
 * button, a status text and a progress bar, and rebuilds the stored routes from an elevator to
 * every parking group on its map. Loading runs on a background thread and hands the list to the UI
 * thread, where Init builds the rows and queries how many routes are stored and how many there are
 * in total. A button click deletes that elevator's stored routes and queues ExecPath on the thread
 * pool, which walks every group, computes a path with CreatePath and inserts rows in batches while
 * posting progress back through the Dispatcher. Btn_Click finds a row's controls by child index,
 * so it relies on Init adding six children per row in a fixed order. Closing the window cancels
 * the shared CancellationTokenSource, which stops running loops at their next row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// ElevatorToGroup.xaml 的交互逻辑
    /// </summary>
    public partial class ElevatorToGroup : Window
    {
        /// <summary>
        /// Supplies elevator lists, parking groups, road points and raw SQL access; all database
        /// work in this window goes through it.
        /// </summary>
        private readonly IDataService _dataService;

        /// <summary>
        /// Every generate button created by Init, in row order; BtnAll_OnClick walks this list to
        /// start all rows.
        /// </summary>
        private readonly List<Button> _btnList = new List<Button>();
        /// <summary>
        /// One source shared by every ExecPath run, so closing the window cancels all of them
        /// together.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public ElevatorToGroup(IDataService dataService)
        {
            InitializeComponent();
            _dataService = dataService;
            // The busy indicator stays visible and the content hidden until the loaded handler has
            // built the grid.
            ProgBusy.Visibility = Visibility.Visible;
            SvContent.Visibility = Visibility.Collapsed;
        }

        private void Window_OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Elevator loading runs off the UI thread; only the grid building is marshalled
                // back, because WPF controls may only be touched on the thread that owns them.
                var t = new Thread(() =>
                {
                    try
                    {
                    var elevators = _dataService.GetElevators();
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Appends the count to the existing title, e.g. a title "X" with 12
                        // elevators becomes "X(12)"; a null list shows 0.
                        Title = string.Format("{0}({1})", Title, elevators == null ? 0 : elevators.Count);
                        Init(elevators, Grid2);

                        ProgBusy.Visibility = Visibility.Collapsed;
                        SvContent.Visibility = Visibility.Visible;

                    }), null);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Debug(ex.Message);
                    }
                });
                // A background thread does not keep the process alive if the application exits
                // while loading.
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }
        }

        private void Window_OnClosed(object sender, EventArgs e)
        {
            // Each ExecPath loop checks this token once per row, so a running generation stops at
            // its next row and values collected since its last batch insert are not written.
            _cts.Cancel();
           Close();
        }

        private void BtnAll_OnClick(object sender, RoutedEventArgs e)
        {
            // A disabled button means its row is already running or queued, so only enabled rows
            // are started.
            foreach (var btn in _btnList)
            {
                if (!btn.IsEnabled) continue;
                btn.IsEnabled = false;
                var btn1 = btn;
                // Raising Click runs Btn_Click for that button; Invoke from the UI thread executes
                // synchronously, so each row's delete runs before the next button is handled.
                this.Dispatcher.Invoke(new Action(()=>btn1.RaiseEvent(new RoutedEventArgs(Button.ClickEvent))));
            }
        }

        private void InitRows(int rowCount, Grid g)
        {
            // Adds rowCount auto-height rows; a count of 0 or less adds none.
            while (rowCount-- > 0)
            {
                var row = new RowDefinition();
                row.Height = GridLength.Auto;
                g.RowDefinitions.Add(row);
            }
        }

        private void InitColumns(int colCount, Grid g)
        {
            while (colCount-- > 0)
            {
                var col = new ColumnDefinition();
                // colCount has already been decremented here, so with 5 columns the tests see 4,
                // 3, 2, 1, 0: the first two columns get a fixed width of 150 and the remaining
                // three size to content.
                if (colCount >= 3)
                {
                    col.Width = new GridLength(150);
                }
                else
                {
                    col.Width = GridLength.Auto;
                }
                g.ColumnDefinitions.Add(col);
            }
        }

        private void Init(List<Elevator> elevators, Grid g)
        {
            // A null list leaves the grid empty; an empty list adds no rows.
            if (elevators == null) return;
            InitRows(elevators.Count, g);
            InitColumns(5, g);
            try
            {
                // Each row adds six children in this order: name label, opening time label, floors
                // label, button, status text, progress bar. Btn_Click depends on that order to
                // find a row's status text and progress bar by index.
                for (int index = 0; index < elevators.Count; index++)
                {
                    Label l1 = new Label();
                    l1.Content = string.Format("{0}--{1}", elevators[index].Map.CategoryName, elevators[index].FullName);
                    l1.ToolTip = string.Format("{0}--{1}", elevators[index].Map.CategoryName, elevators[index].FullName);
                    l1.VerticalAlignment = VerticalAlignment.Center;
                    g.Children.Add(l1);
                    Grid.SetColumn(l1, 0);
                    Grid.SetRow(l1, index);

                    Label l2 = new Label();
                    l2.Content = string.Format("{0}-{1}", elevators[index].StartOpenTime,elevators[index].EndOpenTime);
                    l2.Width = 100;
                    l2.VerticalAlignment = VerticalAlignment.Center;
                    g.Children.Add(l2);
                    Grid.SetColumn(l2, 1);
                    Grid.SetRow(l2, index);

                    Label l3 = new Label();
                    l3.Content = elevators[index].ValidFloors;
                    l3.Width = 100;
                    l3.VerticalAlignment = VerticalAlignment.Center;
                    l3.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    g.Children.Add(l3);
                    Grid.SetColumn(l3, 2);
                    Grid.SetRow(l3, index);

                    Button btn = new Button();
                    
                    btn.Width = 80;
                    btn.Height = 40;
                    btn.Content = "生成路线";
                    btn.Name = "BtnUp" + index;
                    // The elevator travels with the button so Btn_Click can recover it from the
                    // sender.
                    btn.Tag = elevators[index];
                    btn.Click += Btn_Click;
                    btn.HorizontalAlignment = HorizontalAlignment.Left;
                    g.Children.Add(btn);
                    Grid.SetColumn(btn, 3);
                    Grid.SetRow(btn, index);

                    _btnList.Add(btn);

                    TextBlock tb = new TextBlock();
                    tb.VerticalAlignment = VerticalAlignment.Top; ;
                    tb.Margin = new Thickness(5);

                    // Both counts are database queries run on the UI thread for every row, and
                    // each falls back to 0 on error.
                    int c = GetCreatedPath(elevators[index].ElevatorNo, elevators[index].MapNo);
                    int t = GetTotalPath(elevators[index].MapNo);
                    // Example: 30 stored of 120 total gives floor(25.0) = 25%. With a total of 0
                    // the float division yields NaN or infinity instead of throwing, and that
                    // value is shown as the percentage.
                    double percent = Math.Floor((float)c / (float)t * 100);
                    tb.Text = string.Format("已生成{0}条路线，总共{1}条...{2}%", c, t, percent);
                    g.Children.Add(tb);
                    Grid.SetColumn(tb, 4);
                    Grid.SetRow(tb, index);


                    ProgressBar pb = new ProgressBar();
                    pb.Width = 200;
                    pb.Height = 10;
                    pb.VerticalAlignment = VerticalAlignment.Bottom;
                    pb.HorizontalAlignment = HorizontalAlignment.Left;
                    pb.Margin=new Thickness(5);
                    g.Children.Add(pb);
                    Grid.SetColumn(pb, 5);
                    Grid.SetRow(pb, index);
                }
            }
            catch (Exception ex)
            {
                // Any failure stops building at that row; rows already added stay in the grid.
                LogHelper.Debug(ex.Message);
            }
        }

        //PLS_ElevatorToGroup
        private int GetCreatedPath(string elevatorNo, string mapNo)
        {
            try
            {
                // Counts the stored routes for this elevator and map; any failure, including an
                // empty result table, is logged and reported as 0.
                string sql = string.Format(@"select  count(*)  as CountPath  from PLS_ElevatorToGroup where elevatorNo='{0}' and mapno='{1}'", SqlText(elevatorNo), SqlText(mapNo));
                DataTable dt = _dataService.getDT(sql);
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return 0;
            }
        }

        private int GetTotalPath(string mapNo)
        {
            try
            {
                // Each parking group row on the map is one route to generate, so this count is the
                // total.
                string sql = string.Format(@"SELECT count(*)  as CountPath FROM PLS_ParkLotGroupInfo where mapno='{0}'", SqlText(mapNo));
                DataTable dt = _dataService.getDT(sql);
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return 0;
            }
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null passes through, and string.Format renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;
            // Disabled first so a second click cannot start a parallel run for the same row;
            // ExecPath enables it again after the last row.
            btn.IsEnabled = false;
            var elevator = btn.Tag as Elevator;
            if (elevator == null) return;

            var row = Grid.GetRow(btn);
            // row * 6 + 4 and row * 6 + 5 are the status text and progress bar of this row,
            // matching the six-children-per-row order set by Init.
            var tb = Grid2.Children[row * 6 + 4] as TextBlock;
            if (tb == null) return;

            var progBar = Grid2.Children[row * 6 + 5] as ProgressBar;
            if (progBar == null) return;

            // Removing the stored routes before regenerating means a rerun replaces the rows
            // instead of adding to them.
            var sql = string.Format(@"delete from PLS_ElevatorToGroup where elevatorNo='{0}' and mapno='{1}'", SqlText(elevator.ElevatorNo), SqlText(elevator.MapNo));
            var result=_dataService.ExcuteSqlTxt(sql);
            
            // Generation runs on a pool thread; the row's controls are passed along so progress
            // can be posted back to them.
            ThreadPool.QueueUserWorkItem(o=>ExecPath(_cts.Token, Tuple.Create(elevator, btn, tb, progBar)));
        }

        private void ExecPath(CancellationToken token, Tuple<Elevator, Button, TextBlock, ProgressBar> args)
        {
            var elevator = args.Item1;
            var btn = args.Item2;
            var tb = args.Item3;
            var prog = args.Item4;

            // count is the 1-based number of the group being processed; it drives both the
            // progress display and batch flushing.
            int count = 0;
            try
            {

            if (elevator != null)
            {
                string sql = string.Format("SELECT * FROM PLS_ParkLotGroupInfo where mapno='{0}'", SqlText(elevator.MapNo));
                DataTable dt = _dataService.getDT(sql);
                var sqlInsert = string.Empty;
                var rowsCount = dt.Rows.Count;
                for (int index = 0; index < rowsCount; index++)
                {
                    // Checked before each row; on cancel the loop ends and any values collected
                    // since the last flush are dropped.
                    if (token.IsCancellationRequested)
                    {
                        LogHelper.Debug("elevator to group task be canceled.");
                        break;
                    }
                    count++;
                    // n copies count for the posted lambda, because count keeps changing before
                    // the Dispatcher runs it. Example: n = 1 of 3 gives floor(33.33) = 33%.
                    int n = count;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        double percent = Math.Floor((float)n / (float)rowsCount * 100);
                        tb.Text = string.Format("共{0}条路线，正在生成第{1}条...{2}%", rowsCount, n, percent);
                        prog.Maximum = rowsCount;
                        prog.Value = n;
                    }));
                  
                    var groupNo = dt.Rows[index]["GroupNo"].ToString();
                    var path = CreatePath(elevator, groupNo);
                    // Groups whose path could not be built come back as an empty string and are
                    // left out of the insert.
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (string.IsNullOrEmpty(sqlInsert))
                        {
                            sqlInsert = sqlInsert + "(" + path + ")";
                        }
                        else
                        {
                            sqlInsert = sqlInsert + ",(" + path + ")";
                        }
                    }
                   

                    // Values are sent as one multi-row insert every 1000 groups and at the end;
                    // with 2500 groups the inserts happen at 1000, 2000 and 2500.
                    if (count == rowsCount || count % 1000 == 0)
                    {
                        sqlInsert = "insert into PLS_ElevatorToGroup (ElevatorNo,MapNo,GroupNo,LinePath) values" +
                                    sqlInsert;
                        _dataService.ExcuteSqlTxt(sqlInsert);
                        sqlInsert = string.Empty;
                    }

                    // Only reaching the last row re-enables the button and shows the final count.
                    if (count == rowsCount)
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            btn.IsEnabled = true;
                            tb.Text = string.Format("共{0}条路线，已生成{1}条。100%！", rowsCount, n);
                        }));
                    }
                    // Pauses 10 ms per group, so 1000 groups take at least 10 seconds.
                    Thread.Sleep(10);
                }
            }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run for this elevator and is only logged.
                LogHelper.Debug(ex.Message);
            }
            
        }

        private string CreatePath(Elevator elevator, string groupNo)
        {
            try
            {
                // Road points are loaded again for every group this method is called for.
                IEnumerable<Vertex> vertexs = _dataService.FindRoadPoints(elevator.MapNo);

                Point start = new Point(elevator.X, elevator.Y);

                CarGroup group = _dataService.GetByGroupNo(elevator.MapNo, groupNo);

                if (group == null)
                {
                    LogHelper.Debug(string.Format("elevator:[{0}] group:[{1}] faild.", elevator.FullName, groupNo));
                    return string.Empty;
                }

                Point end = new Point(group.X, group.Y);

                LogHelper.Debug(string.Format("elevator:[{0}] group:[{1}]", elevator.FullName, group.FullName));

                var toolHelper = new MapPathHelper();
                // FindPath searches the road points between the elevator position and the group
                // position; when the result has no text, the path falls back to the start point
                // alone.
                var roadOut = toolHelper.FindPath(vertexs, start, end);
                var path = Vertex.ToString(roadOut);
                if (string.IsNullOrEmpty(path)) path = start.ToString();

                // Returns one quoted value tuple in ElevatorNo, MapNo, GroupNo, LinePath order,
                // which ExecPath wraps in parentheses to match its insert column list.
                return
                    string.Format("'{0}', '{1}', '{2}','{3}'",
                        SqlText(elevator.ElevatorNo), SqlText(elevator.MapNo), SqlText(groupNo), SqlText(path));

            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return string.Empty;
            }
        }
    }
}
