/*
 * Builds a window that lists terminals and, for each one, regenerates the stored route from the
 * terminal to every group on its map. On load, a background thread fetches the terminals, and the
 * dispatcher then builds one grid row per terminal with a generate button. A button click deletes
 * that terminal's stored routes, then a thread-pool worker computes a path per group, writes the
 * rows in batched inserts and pushes progress to the row's text and bar through the dispatcher.
 * All button handlers share a cancellation source that is cancelled when the window closes, which
 * stops any running worker at its next row.
 */
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// TerminalToGroup.xaml 的交互逻辑
    /// </summary>
    public partial class TerminalToGroup : Window
    {
        /// <summary>
        /// Supplies terminals, road points, groups and raw SQL access. It is used from the UI
        /// thread, the load thread and pool workers alike.
        /// </summary>
        readonly IDataService _dataService;
        /// <summary>
        /// Holds every generate button created by Init, in row order, so BtnAll_OnClick can trigger
        /// them all.
        /// </summary>
        readonly List<Button> _btnList=new List<Button>();
         /// <summary>
         /// A single source for the window's lifetime. It is shared by every worker started from
         /// Btn_Click, so cancelling it stops all of them.
         /// </summary>
         readonly CancellationTokenSource _cts=new CancellationTokenSource();  
        public TerminalToGroup(IDataService dataService)
        {
            InitializeComponent();           
            _dataService = dataService;
            // Shows the busy indicator and hides the content until Window_Loaded has filled the
            // grid.
            ProgBusy.Visibility = Visibility.Visible;
            SvContent.Visibility = Visibility.Collapsed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Fetches terminals off the UI thread so the window stays responsive. IsBackground
                // lets the process exit even if the fetch is still running.
                new Thread(() =>
                    {
                        try
                        {
                        var terminals = _dataService.GetTerminals();                        
                        // Controls may only be touched on the UI thread, so the title, the grid
                        // and the visibility switch are marshalled through the dispatcher.
                        Dispatcher.BeginInvoke(new Action(
                            () =>
                                {   
                                    // Appends the terminal count to the existing title; for
                                    // example, "Upgrade" with 12 terminals becomes "Upgrade(12)".
                                    Title=string.Format("{0}({1})", Title, terminals.Count);
                                    Init(terminals, Grid2);
                                    ProgBusy.Visibility = Visibility.Collapsed;
                                    SvContent.Visibility = Visibility.Visible;
                                }));
                        }
                        catch (Exception ex)
                        {
                            // If the fetch fails, only the message is logged, and the busy
                            // indicator stays visible.
                            LogHelper.Debug(ex.Message);
                        }
                    }) { IsBackground = true }.Start();                             
            }
            catch (Exception ex)
            {
                // This catch covers only starting the thread; exceptions inside the thread are
                // caught and logged there.
                LogHelper.Debug(ex.Message);
            }            
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Signals every running ExecPath loop, which checks the token before each row and
            // breaks out.
            _cts.Cancel();  
            this.Close();        
        }
        private void BtnAll_OnClick(object sender, RoutedEventArgs e)
        {
            // Each enabled button is disabled at once and its Click is queued rather than raised
            // directly. The handlers therefore run after this loop returns, and a button that is
            // already disabled, because it is running or queued, is skipped.
            foreach (var btn1 in _btnList)
            {
                if (!btn1.IsEnabled) continue;
                btn1.IsEnabled = false;
                Dispatcher.BeginInvoke(new Action(() => btn1.RaiseEvent(new RoutedEventArgs(Button.ClickEvent))));                     
            }          
        }
        
        /// <summary>
        /// Adds rowCount rows with a default GridLength height; a count of zero or less adds none.
        /// </summary>
        void InitRows(int rowCount, Grid g)
        {
            while ((rowCount--) > 0)
            {
                var row = new RowDefinition { Height = new GridLength() };
                g.RowDefinitions.Add(row);
            }
        }
        /// <summary>
        /// Because the check decrements the count, the loop body sees 4, 3, 2, 1, 0 for colCount =
        /// 5. The first two columns added (indexes 0 and 1) get 150 pixels, and the last three get
        /// the default GridLength.
        /// </summary>
        void InitColumns(int colCount, Grid g)
        {
            while ((colCount--) > 0)
            {
                var row = new ColumnDefinition();
                if (colCount >= 3)
                {
                    row.Width = new GridLength(150);
                }
                else
                {                    
                    row.Width = new GridLength();
                }
                g.ColumnDefinitions.Add(row);
            }
        }

        /// <summary>
        /// Fills the grid with one row per terminal: name and category, IP, version, generate
        /// button, progress text and progress bar. The list index i is used as the grid row, so
        /// rows stay aligned with the list.
        /// </summary>
        void Init(List<Terminal> terminals, Grid g)
        {
            // With null or no terminals the grid is left untouched, and the caller still swaps the
            // busy indicator for the content.
            if (terminals == null || terminals.Count == 0) return;
            InitRows(terminals.Count, g);
            InitColumns(5, g);                                       
            try
            {
                for (int i = 0; i < terminals.Count; i++)
                {
                    // A terminal without a Map gets no controls, which leaves its grid row empty.
                    // Btn_Click therefore finds controls by row and column rather than by child
                    // position.
                    if (terminals[i].Map == null) continue;
                    var l = new Label
                        {
                            Content = string.Format("{0}--{1}", terminals[i].Name, terminals[i].Map.CategoryName),
                            ToolTip = string.Format("{0}--{1}", terminals[i].Name, terminals[i].Map.CategoryName),
                            VerticalAlignment = System.Windows.VerticalAlignment.Center
                        };
                    g.Children.Add(l);
                    Grid.SetColumn(l, 0);
                    Grid.SetRow(l, i);

                    var l1 = new Label
                    {
                        Content = terminals[i].IP,                        
                        Width = 100,
                        VerticalAlignment = System.Windows.VerticalAlignment.Center
                    };
                    g.Children.Add(l1);
                    Grid.SetColumn(l1, 1);
                    Grid.SetRow(l1, i);

                    var tb = new TextBlock()
                    {
                        Width = 150,                        
                        Text = terminals[i].Version,
                        TextAlignment = TextAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center                        
                    };
                    g.Children.Add(tb);
                    Grid.SetColumn(tb, 2);
                    Grid.SetRow(tb, i);
        
                    // Tag carries the terminal so Btn_Click can recover it from the sender.
                    var btn = new Button
                        {
                            Tag = terminals[i],
                            Width = 80,
                            Height = 40,
                            Content = "生成路线",
                            Name = "BtnUp" + i,
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Left
                        };
                    btn.Click += Btn_Click;                    
                    g.Children.Add(btn);
                    Grid.SetColumn(btn, 3);
                    Grid.SetRow(btn, i);

                    _btnList.Add(btn);

                    var tb1 = new TextBlock()
                    {
                        VerticalAlignment = System.Windows.VerticalAlignment.Top,
                        Margin = new System.Windows.Thickness(5)                                              
                    };
                    // Two count queries per terminal run on the UI thread while the grid is built.
                    int createdPath=this.GetCreatedPath(terminals[i].ID, terminals[i].MapNo);
                    int totalPath = this.GetTotalPath(terminals[i].MapNo);
                    // Floors the ratio to a whole percent; for example, 37 created of 120 total
                    // gives 30.83, shown as 30%.
                    double perc = Math.Floor(createdPath/(float)totalPath * 100);
                    tb1.Text = string.Format("已生成{0}条路线，总共{1}条...{2}%", createdPath, totalPath,perc);
                    g.Children.Add(tb1);
                    Grid.SetColumn(tb1, 4);
                    Grid.SetRow(tb1, i);

                    var prog = new System.Windows.Controls.ProgressBar()
                    {
                        Width = 200,
                        Height = 10,
                        VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                        Margin = new System.Windows.Thickness(5)
                    };
                    g.Children.Add(prog);
                    Grid.SetColumn(prog, 5);
                    Grid.SetRow(prog, i);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }           
        }

        /// <summary>
        /// Counts the routes already stored for this terminal and map. Any failure, such as an
        /// empty result or a database error, is logged and reported as 0.
        /// </summary>
        private int GetCreatedPath(string terminalNo, string mapNo)
        {
            try
            {
                string sql = string.Format("select count(*) as CountPath from PLS_TerminalToGroup where TerminalNo='{0}' and MapNo='{1}'", EscapeSql(terminalNo), EscapeSql(mapNo));
                var dt = _dataService.getDT(sql);
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Counts the groups on the map, which is the number of routes a terminal should end up
        /// with. Failures are logged and reported as 0.
        /// </summary>
        private int GetTotalPath(string mapNo)
        {
            try
            {
                string sql = string.Format("SELECT count(*) as CountPath FROM PLS_ParkLotGroupInfo where MapNo='{0}'", EscapeSql(mapNo));
                var dt = _dataService.getDT(sql);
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
            var btn = sender as Button;
            if (btn == null) return;
            // Disabled first so a second click or BtnAll cannot start another worker for the same
            // row. It is re-enabled only when the worker finishes or throws.
            btn.IsEnabled = false;
            var terminal = btn.Tag as Terminal;
            if (terminal == null) return;
            var row = Grid.GetRow(btn);
            // Each terminal row adds six children (label, IP, version, button, progress text,
            // progress bar), but rows without a Map add none, so the text (column 4) and the bar
            // (column 5) are looked up by this button's row instead of by index.
            var tb = Grid2.Children.OfType<TextBlock>().FirstOrDefault(c => Grid.GetRow(c) == row && Grid.GetColumn(c) == 4);  //进度显示
            if (tb == null) return;
            var progBar = Grid2.Children.OfType<System.Windows.Controls.ProgressBar>().FirstOrDefault(c => Grid.GetRow(c) == row && Grid.GetColumn(c) == 5);  //进度条
            if (progBar == null) return;
            // Deletes the terminal's existing routes on this map so that regeneration replaces
            // them instead of adding duplicates. This runs on the UI thread before the worker
            // starts.
            string sql = string.Format("delete from PLS_TerminalToGroup where terminalNo='{0}' and mapno='{1}'", EscapeSql(terminal.ID), EscapeSql(terminal.MapNo));
            bool b = _dataService.ExcuteSqlTxt(sql);
            // The path computation runs on a pool thread. If it throws, the error is logged and
            // the button is re-enabled so the row can be retried.
            System.Threading.ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    this.ExecPath(_cts.Token, Tuple.Create(terminal, btn, tb, progBar));
                }
                catch (Exception ex)
                {
                    LogHelper.Debug(ex.Message);
                    Dispatcher.BeginInvoke(new Action(() => btn.IsEnabled = true));
                }
            });
        }
       
        /// <summary>
        /// Loads every group on the terminal's map and builds a path for each. Value tuples are
        /// accumulated and flushed as one multi-row insert.
        /// </summary>
        private void ExecPath(CancellationToken token, Tuple<Terminal, Button, TextBlock, System.Windows.Controls.ProgressBar> args)
        {
            var terminal = args.Item1;
            var btn = args.Item2;
            var tb = args.Item3;
            var prog = args.Item4;
            var n = 0;
            if (terminal != null)
            {
               
                var sql = string.Format("SELECT * FROM PLS_ParkLotGroupInfo where mapno='{0}'", EscapeSql(terminal.MapNo));
                var dataTable = _dataService.getDT(sql);
                string insertSql = string.Empty;
                var rowsCount = dataTable.Rows.Count;
                for (int i = 0; i < rowsCount; i++)
                {                 
                    Action action = null;                    
                    if (token.IsCancellationRequested)
                    {
                        LogHelper.Debug("terminal to group task be canceled.");
                        break;
                    }
                    ++n;
                    // Copies n into a per-iteration local because the queued progress update runs
                    // later, by which time n may have advanced.
                    var current = n;
                    Dispatcher.BeginInvoke(new Action(() => {
                        // For example, row 250 of 1000 shows 25% and sets the bar to 250 of a
                        // maximum of 1000.
                        var perc = Math.Floor(current / (float)rowsCount * 100);
                        tb.Text = string.Format("共{0}条路线，正在生成第{1}条...{2}%", rowsCount, current, perc);
                        prog.Maximum = rowsCount;
                        prog.Value = current;
                    }));  
                    var path = this.CreatePath(terminal, dataTable.Rows[i]["GroupNo"].ToString());
                    // Groups whose path could not be built return an empty string and are left out
                    // of the insert.
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (string.IsNullOrEmpty(insertSql))
                        {
                            insertSql = insertSql + "(" + path + ")";
                        }
                        else
                        {
                            insertSql = insertSql + ",(" + path + ")";
                        }
                    }
                    // Flushes every 1000 rows and at the last row; for example, 2500 groups are
                    // written as inserts at rows 1000, 2000 and 2500. Rows buffered when the loop
                    // is cancelled are not written.
                    if (n == rowsCount || n % 1000 == 0)
                    {                        
                        insertSql = "insert into PLS_TerminalToGroup (TerminalNo,GroupNo,LinePath,MapNo) values" + insertSql;
                        _dataService.ExcuteSqlTxt(insertSql);
                        insertSql = string.Empty;
                    }
                    // Only a run that reaches the last row re-enables the button and shows the
                    // completion text. After cancellation, the button stays disabled.
                    if (n == rowsCount)
                    {
                        this.Dispatcher.BeginInvoke
                            (action = () =>
                            { 
                                btn.IsEnabled = true;
                                tb.Text = string.Format("共{0}条路线，已生成{1}条。100%！", rowsCount, current); 
                            });
                    }                                           
                    // Pauses 10 ms per group, which throttles the database and the dispatcher
                    // queue.
                    System.Threading.Thread.Sleep(10);                    
                }
            }

        }

        /// <summary>
        /// Returns one quoted value tuple in the column order TerminalNo, GroupNo, LinePath, MapNo,
        /// or an empty string when the group is missing or any step throws.
        /// </summary>
        private string CreatePath(Terminal terminal, string groupNo)
        {
            try
            {
                // The map's road points are fetched again for every group, since the method is
                // called once per group row.
                var roadPoints = _dataService.FindRoadPoints(terminal.MapNo);
                var start = new Point(terminal.X, terminal.Y);
                var group = _dataService.GetByGroupNo(terminal.MapNo, groupNo);
                if (group == null)
                {
                    LogHelper.Debug(string.Format("terminal:[{0}] group:[{1}] faild.", terminal.Name, groupNo));
                    return string.Empty;
                }
                var end = new Point(group.X, group.Y);
                LogHelper.Debug(string.Format("terminal:[{0}] group:[{1}]", terminal.Name, group.FullName));
                var finder = new MapPathHelper();
                var result = finder.FindPath(roadPoints, start, end);
                string linePath = Vertex.ToString(result);
                // When no path is found, the start point's text is stored instead, so the LinePath
                // column is never empty.
                if (string.IsNullOrEmpty(linePath)) linePath = start.ToString();
                return string.Format("'{0}','{1}' ,'{2}','{3}'", EscapeSql(terminal.ID), EscapeSql(groupNo), EscapeSql(linePath), EscapeSql(terminal.MapNo));
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return string.Empty;
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. Null
            // passes through as null, and string.Format renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
