/*
 * Shows one grid row per terminal and generates, for each terminal, a stored path to every
 * elevator on its map. Terminals load on a background thread, and the grid is then built on the UI
 * thread, with each row's label, IP, version, button, status text and progress bar placed by row
 * and column. A row's button deletes that terminal's stored paths, then queues a thread-pool job.
 * The job computes a path per elevator, inserts the results in batches and posts progress back
 * through the Dispatcher. One shared cancellation source lets closing the window stop every
 * running job.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    ///     终端机到电梯路径
    /// </summary>
    public partial class TerminalToElevatorPath
    {
        private readonly IDataService _dataService;
        /// <summary>
        /// Holds every row button that Init creates, so BtnAll_OnClick can trigger them all.
        /// </summary>
        private readonly List<Button> _btnList = new List<Button>(); 

        /// <summary>
        /// Shared by all generation jobs; cancelling it on close makes each job's loop stop at its
        /// next elevator.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public TerminalToElevatorPath(IDataService dataService)
        {
            InitializeComponent();

            _dataService = dataService;

            // The busy indicator stays up and the content stays hidden until the Loaded worker has
            // built the grid.
            ProgBusy.Visibility = Visibility.Visible;
            SvContent.Visibility = Visibility.Collapsed;
        }

        private void Window_OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The terminal query runs off the UI thread, so a slow data service does not
                // freeze the window while loading.
                new Thread(() =>
                {
                    List<Terminal> terminals = null;
                    try
                    {
                        terminals = _dataService.GetTerminals();
                    }
                    catch (Exception ex)
                    {
                        // On failure, terminals stays null: the title shows (0), Init returns at
                        // once, and the busy indicator is still swapped out.
                        LogHelper.Debug(ex.Message);
                    }

                    // Grid building must touch UI elements, so it is marshalled back onto the
                    // Dispatcher thread.
                    Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // Appends the terminal count to the existing title, e.g. a title of "Path"
                        // with 12 terminals becomes "Path(12)".
                        Title = string.Format("{0}({1})", Title, terminals == null ? 0 : terminals.Count);

                        Init(terminals, Grid2);

                        ProgBusy.Visibility = Visibility.Collapsed;
                        SvContent.Visibility = Visibility.Visible;
                    }));
                }) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }
        }

        private void Window_OnClosed(object sender, EventArgs e)
        {
            _cts.Cancel();

            Close();
        }

        private void BtnAll_OnClick(object sender, RoutedEventArgs e)
        {
            // Buttons already disabled are skipped, because their jobs are running or the click
            // handler turned them off.
            foreach (var btn in _btnList)
            {
                if (!btn.IsEnabled)
                    continue;
                btn.IsEnabled = false;
                // On the UI thread this raises Click at once, so Btn_Click runs for each button in
                // turn and queues one job per terminal. The jobs then run in parallel.
                Dispatcher.Invoke(new Action(() => btn.RaiseEvent(new RoutedEventArgs(Button.ClickEvent))));
            }
        }

        private void InitRows(int rowCount, Grid g)
        {
            // Adds one Auto-height row per terminal. Terminals skipped by Init for having no Map
            // still get an empty row.
            while (rowCount-- > 0)
            {
                var tmpRow = new RowDefinition
                {
                    Height = GridLength.Auto
                };

                g.RowDefinitions.Add(tmpRow);
            }
        }

        private void InitColumns(int colCount, Grid g)
        {
            while (colCount-- > 0)
            {
                var tmpCol = new ColumnDefinition
                {
                    Width = colCount < 3 ? GridLength.Auto : new GridLength(150)
                };

                g.ColumnDefinitions.Add(tmpCol);
            }
        }

        private void Init(List<Terminal> terminals, Grid g)
        {
            if (terminals == null || terminals.Count == 0)
                return;

            InitRows(terminals.Count, g);
            InitColumns(5, g);

            try
            {
                // The loop index doubles as the grid row, so Btn_Click can find a row's status
                // text and progress bar from the button's row.
                for (var i = 0; i < terminals.Count; i++)
                {
                    if (terminals[i].Map == null)
                        continue;

                    //显示绑定终端机
                    var lbName = new Label
                    {
                        Content = string.Format("{0}--{1}", terminals[i].Name, terminals[i].Map.CategoryName),
                        ToolTip = string.Format("{0}--{1}", terminals[i].Name, terminals[i].Map.CategoryName),
                        VerticalAlignment = VerticalAlignment.Center
                    };
                    g.Children.Add(lbName);
                    Grid.SetColumn(lbName, 0);
                    Grid.SetRow(lbName, i);

                    var lbIp = new Label
                    {
                        Content = terminals[i].IP,
                        Width = 100,
                        VerticalAlignment = VerticalAlignment.Center
                    };
                    g.Children.Add(lbIp);
                    Grid.SetColumn(lbIp, 1);
                    Grid.SetRow(lbIp, i);

                    var tbVser = new TextBlock
                    {
                        Width = 150,
                        Text = terminals[i].Version,
                        TextAlignment = TextAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Center
                    };
                    g.Children.Add(tbVser);
                    Grid.SetColumn(tbVser, 2);
                    Grid.SetRow(tbVser, i);

                    var btn = new Button();
                    // The Tag carries the terminal to Btn_Click, which needs its ID, MapNo and
                    // coordinates.
                    btn.Tag = terminals[i];
                    btn.Width = 80;
                    btn.Height = 40;
                    btn.Content = "生成路线";
                    btn.Name = "BtnUp" + i;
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
                    // Both counts are queried synchronously on the UI thread, two queries per
                    // terminal row.
                    var createdCount = GetCreatedPath(terminals[i].ID, terminals[i].MapNo);
                    var totalCount = GetTotalPath(terminals[i].MapNo);
                    // Shows the stored share of paths, e.g. 45 created of 120 total gives
                    // floor(37.5) = 37%.
                    var percent = Math.Floor(((float)createdCount / totalCount) * 100);
                    tb.Text = string.Format("已生成{0}条路线，总共{1}条...{2}%", createdCount, totalCount, percent);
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

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. Null
            // passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        private int GetCreatedPath(string terminalId, string mapNo)
        {
            try
            {
                var sql = string.Format("select  count(*)  as CountPath  from PLS_TerminalToElevator where terminalid='{0}' and mapno='{1}'", EscapeSql(terminalId), EscapeSql(mapNo));
                var dt = _dataService.getDT(sql);

                // Reads the count from the first result row. Any exception, such as an empty
                // table, is logged and 0 is returned.
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception exception)
            {
                LogHelper.Debug(exception.Message);
                
                return 0;
            }
        }

        private int GetTotalPath(string mapNo)
        {
            try
            {
                // The total is the number of elevator rows for the map, which is the same set
                // ExecPath walks.
                var sql = string.Format("SELECT  count(*)  as CountPath FROM PLS_MapElevator where mapno='{0}'", EscapeSql(mapNo));
                var dt = _dataService.getDT(sql);

                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception exception)
            {
                LogHelper.Debug(exception.Message);

                return 0;
            }
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;

            if (btn == null) return;
            
            btn.IsEnabled = false; //执行过程禁用

            var r = Grid.GetRow(btn);

            // Finds the row's status text and progress bar by the row and column Init gave them.
            var tb = Grid2.Children.OfType<TextBlock>().FirstOrDefault(c => Grid.GetRow(c) == r && Grid.GetColumn(c) == 4);
            if (tb == null) return;
            
            var progBar = Grid2.Children.OfType<ProgressBar>().FirstOrDefault(c => Grid.GetRow(c) == r && Grid.GetColumn(c) == 5);
            if (progBar == null) return;

            var terminal = btn.Tag as Terminal;
            if (terminal == null) return;

            // Existing paths for this terminal and map are removed first, on the UI thread, so
            // regeneration does not add rows on top of old ones.
            var sql = string.Format("delete from PLS_TerminalToElevator where terminalid='{0}' and mapno='{1}'", EscapeSql(terminal.ID), EscapeSql(terminal.MapNo));
            _dataService.ExcuteSqlTxt(sql);

            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    // The controls travel to the worker in a Tuple. The worker only touches them
                    // through Dispatcher.BeginInvoke.
                    ExecPath(_cts.Token, Tuple.Create(terminal, btn, tb, progBar));
                }
                catch (Exception ex)
                {
                    LogHelper.Debug(ex.Message);
                }
            });
        }

        private void ExecPath(CancellationToken token, Tuple<Terminal, Button, TextBlock, ProgressBar> args)
        {
            var terminal = args.Item1;
            var btn = args.Item2;
            var tb = args.Item3;
            var prog = args.Item4;
                
            var num = 0;
            if (terminal != null)
            {
                int rowsCount;
                //电梯出发口路径统一处理
                string sql = " SELECT ElevatorNo,MapNo FROM PLS_MapElevator where mapno='" + EscapeSql(terminal.MapNo) + "'";
                DataTable tepPath = _dataService.getDT(sql);
                var res = string.Empty;
                rowsCount = tepPath.Rows.Count;
                for (int i = 0; i < rowsCount; i++)
                {
                    // Cancellation is checked once per elevator, and the break skips the remaining
                    // flushes. Values gathered since the last insert are not written, and the
                    // button is not re-enabled.
                    if (token.IsCancellationRequested)
                    {
                        LogHelper.Debug("terminal to elevator path task be canceled.");
                        break;
                    }
                    num++;

                    // Each queued UI update captures its own copy, because num keeps changing
                    // before the Dispatcher runs the lambda.
                    var n = num;

                    Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // For example, with 3 elevators, step 2 shows floor(66.67) = 66% and sets
                        // the bar to 2 of 3.
                        var percent = Math.Floor(((float)n / rowsCount) * 100);
                        tb.Text = string.Format("共{0}条路线，正在生成第{1}条...{2}%", rowsCount, n, percent);
                        prog.Maximum = rowsCount;
                        prog.Value = n;
                    }));

                    var path = CreatePath(terminal, tepPath.Rows[i]["ElevatorNo"].ToString());

                    // An empty result from CreatePath, for a missing elevator or an error, adds no
                    // value tuple. Its step is still counted.
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (string.IsNullOrEmpty(res))
                        {
                            // Builds a comma-separated list of value groups, e.g. "(a),(b)", for a
                            // single multi-row insert.
                            res = res + "(" + path + ")";
                        }
                        else
                        {
                            res = res + ",(" + path + ")";
                        }
                    }

                    // Writes a batch every 1000 elevators and at the last one. For example, 2500
                    // elevators give inserts after steps 1000, 2000 and 2500.
                    if (n == rowsCount || n % 1000 == 0)
                    {
                        res = "insert into PLS_TerminalToElevator (TerminalID,ElevatorNo,LinePath,MapNo) values" + res;

                        _dataService.ExcuteSqlTxt(res);

                        res = string.Empty;
                    }

                    // Only a run that reaches the last elevator re-enables the button and shows
                    // the final 100% text.
                    if (n == rowsCount)
                        Dispatcher.BeginInvoke((Action)(() => {
                            btn.IsEnabled = true; //执行结束可用
                            tb.Text = string.Format("共{0}条路线，已生成{1}条。100%！", rowsCount, n);
                        }));

                    // Adds at least 2 ms per elevator, so 1000 elevators take at least 2 seconds.
                    Thread.Sleep(2);
                }
            }
        }

        private string CreatePath(Terminal terminal, string elevatorNo) 
        {
            try
            {
                // Road points are fetched again for every elevator, because CreatePath is called
                // once per elevator row.
                var linePoint = _dataService.FindRoadPoints(terminal.MapNo);
                var sPoint = new Point(terminal.X, terminal.Y);
                //获取出发点电梯
                Elevator elevatorPoint = _dataService.GetByElevatorNo(terminal.MapNo, elevatorNo);
                
                // Returns empty when the elevator cannot be found, which makes ExecPath leave this
                // elevator out of the insert.
                if (elevatorPoint == null)
                {
                    LogHelper.Debug(string.Format("terminal:[{0}] elevator:[{1}] faild.", terminal.Name, elevatorNo));
                    return string.Empty;
                }
                
                var ePoint = new Point(elevatorPoint.X, elevatorPoint.Y);
                LogHelper.Debug(string.Format("terminal:[{0}] elevator:[{1}]", terminal.Name, elevatorPoint.FullName));
                var mapPath = new MapPathHelper();
                var p = mapPath.FindPath(linePoint, sPoint, ePoint);
                var linePath = Vertex.ToString(p);

                // When no route is found, the stored path falls back to the terminal's own point.
                if (string.IsNullOrEmpty(linePath))
                    linePath = sPoint.ToString();

                // Values are quoted in the column order of the insert built in ExecPath:
                // TerminalID, ElevatorNo, LinePath, MapNo.
                return string.Format("'{0}', '{1}', '{2}','{3}'", EscapeSql(terminal.ID), EscapeSql(elevatorNo), EscapeSql(linePath), EscapeSql(terminal.MapNo));
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return string.Empty;
            }
        }
    }
}
