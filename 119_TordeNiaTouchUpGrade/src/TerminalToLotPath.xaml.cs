/*
 * Builds a table of terminals and generates a stored route from each terminal to every parking lot
 * on its map. Terminals are loaded on a background thread. Init then lays out one grid row per
 * terminal, showing the counts of existing routes and of lots. A row's button deletes that
 * terminal's stored routes and queues ExecPath on the thread pool. ExecPath computes one path per
 * lot with CreatePath, batches the rows into multi-row inserts and reports progress through the
 * Dispatcher. A single cancellation source is shared by all runs and is cancelled when the window
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using Button = System.Windows.Controls.Button;
using Grid = System.Windows.Controls.Grid;
using Label = System.Windows.Controls.Label;
using TextBlock = System.Windows.Controls.TextBlock;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// TerminalToLotPath.xaml 的交互逻辑
    /// </summary>
    public partial class TerminalToLotPath
    {
        private readonly IDataService _dataService;
        /// <summary>
        /// Holds the generate buttons in row order so BtnAll_OnClick can trigger each one.
        /// </summary>
        private readonly List<Button> _btnList = new List<Button>();
        /// <summary>
        /// One source shared by every generation run; cancelling it stops all running ExecPath
        /// loops at their next row check.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        public TerminalToLotPath(IDataService dataService)
        {
            InitializeComponent();
            _dataService = dataService;
            // The busy bar stays visible until the Loaded callback has built the grid and swaps
            // the two visibilities.
            ProgBusy.Visibility = Visibility.Visible;
            SvContent.Visibility = Visibility.Collapsed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Terminals are fetched on a background thread so the window can show the busy
                // bar; all control work is marshalled back through the Dispatcher. Failures inside
                // the thread are logged there.
                new Thread(() =>
                {
                    try
                    {
                    var terminals = _dataService.GetTerminals();
                    this.Dispatcher.BeginInvoke(new Action(() =>
                   {
                       // The count covers every fetched terminal, including those Init skips
                       // because they have no map.
                       Title = string.Format("{0}({1})", Title, terminals.Count);
                       Init(terminals, Grid2);
                       ProgBusy.Visibility = Visibility.Collapsed;
                       SvContent.Visibility = Visibility.Visible;
                   }));
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Debug(ex.Message);
                    }
                })
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Running ExecPath loops see the cancelled token before their next row and stop.
            _cts.Cancel();
            Close();
        }

        private void BtnAll_OnClick(object sender, RoutedEventArgs e)
        {
            foreach (var btn in _btnList)
            {
                // Disabled buttons belong to rows already generating, so they are skipped rather
                // than started twice.
                if (!btn.IsEnabled) continue;
                btn.IsEnabled = false;
                var btn1 = btn;
                // Raising Click through BeginInvoke runs each row's Btn_Click after this handler
                // returns, and each click queues its own thread-pool job.
                this.Dispatcher.BeginInvoke(new Action(() => btn1.RaiseEvent(new RoutedEventArgs(Button.ClickEvent))));
            }
        }

        //行定义
        private void InitRows(int rowCount, Grid g)
        {
            // Post-decrement runs the body exactly rowCount times. Rows are indexed by terminal
            // position, so rows of skipped terminals stay empty.
            while (rowCount-- > 0)
            {
                var row = new RowDefinition { Height = new GridLength() };
                g.RowDefinitions.Add(row);
            }
        }

        //列定义
        private void InitColumns(int colCount, Grid g)
        {
            while (colCount-- > 0)
            {
                var column = new ColumnDefinition { Width = new GridLength() };
                // colCount is already decremented here, so for InitColumns(5) the iterations see
                // 4, 3, 2, 1 and 0. Only the first two columns added, columns 0 and 1, get a width
                // of 150; the rest keep a default GridLength.
                if (colCount >= 3) column.Width = new GridLength(150);
                g.ColumnDefinitions.Add(column);
            }
        }

        /// <summary>
        /// Builds one row per terminal with six cells, always added in the order label, IP,
        /// version, button, status text, progress bar. Btn_Click finds a row's status text and
        /// progress bar by their row and column.
        /// </summary>
        private void Init(List<Terminal> terminals, Grid g)
        {
            if (terminals == null || terminals.Count == 0)
                return;
            InitRows(terminals.Count, g);
            InitColumns(5, g);
            try
            {
                for (int i = 0; i < terminals.Count; i++)
                {
                    //终端地图没选中或者为空的不执行
                    if (terminals[i].Map == null)
                        continue;
                    var lbl = new Label
                    {
                        Content = string.Format("{0}--{1}", terminals[i].Name, terminals[i].Map.CategoryName),
                        ToolTip = string.Format("{0}--{1}", terminals[i].Name, terminals[i].Map.CategoryName),
                        VerticalAlignment = VerticalAlignment.Center
                    };
                    g.Children.Add(lbl);
                    Grid.SetColumn(lbl, 0);
                    Grid.SetRow(lbl, i);
                    var lbl1 = new Label
                    {
                        Content = terminals[i].IP,
                        Width = 100,
                        VerticalAlignment = VerticalAlignment.Center
                    };
                    g.Children.Add(lbl1);
                    Grid.SetColumn(lbl1, 1);
                    Grid.SetRow(lbl1, i);
                    var btnV = new TextBlock
                    {
                        Width = 150,
                        Text = terminals[i].Version,
                        TextAlignment = TextAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Center
                    };
                    g.Children.Add(btnV);
                    Grid.SetColumn(btnV, 2);
                    Grid.SetRow(btnV, i);
                    // Tag carries the terminal to Btn_Click, which reads it back to know what to
                    // generate.
                    var btn = new Button
                    {
                        Tag = terminals[i],
                        Width = 80,
                        Height = 40,
                        Content = "生成路线",
                        Name = "BtnUp" + i
                    };
                    btn.Click += Btn_Click;
                    btn.HorizontalAlignment = HorizontalAlignment.Left;
                    g.Children.Add(btn);
                    Grid.SetColumn(btn, 3);
                    Grid.SetRow(btn, i);
                    _btnList.Add(btn);
                    var btnT = new TextBlock() { VerticalAlignment = VerticalAlignment.Top, Margin = new Thickness(5) };
                    // Both counts are queried synchronously on the UI thread, one pair of queries
                    // per terminal row.
                    var createdPath = GetCreatedPath(terminals[i].ID, terminals[i].MapNo);
                    var totalPath = GetTotalPath(terminals[i].MapNo);
                    // Float division, so 37 created of 120 gives 30.83, floored to 30. When
                    // totalPath is 0 the division yields NaN or infinity instead of throwing.
                    var notCreatedPath = Math.Floor(createdPath * 1f / totalPath * 100);
                    btnT.Text = string.Format("已生成{0}条路线，总共{1}条...{2}%", createdPath, totalPath, notCreatedPath);
                    g.Children.Add(btnT);
                    Grid.SetColumn(btnT, 4);
                    Grid.SetRow(btnT, i);
                    var prog = new ProgressBar
                    {
                        Width = 200,
                        Height = 10,
                        VerticalAlignment = VerticalAlignment.Bottom,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        Margin = new Thickness(5)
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
        /// 获取指定车位到终端的路线条数，为了做进度
        /// </summary>
        private int GetCreatedPath(string terminalId, string mapNo)
        {
            try
            {
                // Any failure, such as an empty result or an unconvertible value, is logged and
                // counted as 0.
                var sql = string.Format("select count(*) as CountPath from park_seifpath where terminalid='{0}' and mapno='{1}'", EscapeSql(terminalId), EscapeSql(mapNo));
                var dataTable = _dataService.getDT(sql);
                return Convert.ToInt32(dataTable.Rows[0]["CountPath"].ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 获取总共的条数，进度用
        /// </summary>
        private int GetTotalPath(string mapNo)
        {
            try
            {
                var sql = string.Format("SELECT count(*) as CountPath FROM PLS_ParkLotInfo where mapno='{0}'", EscapeSql(mapNo));
                var dataTable = _dataService.getDT(sql);
                return Convert.ToInt32(dataTable.Rows[0]["CountPath"].ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return 0;
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps a value inside its quoted SQL literal; null stays null,
            // and string.Format renders it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;
            // The button is disabled before any lookup, so a repeated click cannot start a second
            // run for the row.
            btn.IsEnabled = false;
            var terminal = btn.Tag as Terminal;
            if (terminal == null) return;
            var row = Grid.GetRow(btn);
            // The status text and progress bar are looked up by the row and column Init gave them.
            var tb = Grid2.Children.OfType<TextBlock>().FirstOrDefault(c => Grid.GetRow(c) == row && Grid.GetColumn(c) == 4);
            if (tb == null) return;
            var progBar = Grid2.Children.OfType<ProgressBar>().FirstOrDefault(c => Grid.GetRow(c) == row && Grid.GetColumn(c) == 5);
            if (progBar == null) return;
            // Existing routes for this terminal and map are deleted first, so regeneration does
            // not add duplicates. The delete runs on the UI thread before the background job
            // starts.
            var sql = string.Format("delete from park_seifpath where terminalid='{0}' and mapno='{1}'", EscapeSql(terminal.ID), EscapeSql(terminal.MapNo));
            var result = _dataService.ExcuteSqlTxt(sql);
            // Generation runs on a pool thread. ExecPath touches the button, text and progress bar
            // only through the Dispatcher.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    ExecPath(_cts.Token, Tuple.Create(terminal, btn, tb, progBar));
                }
                catch (Exception ex)
                {
                    LogHelper.Debug(ex.Message);
                }
            });
        }
        //自动生成终端到停车位的路线
        private void ExecPath(CancellationToken token, Tuple<Terminal, Button, TextBlock, ProgressBar> args)
        {
            var terminal = args.Item1;
            var btn = args.Item2;
            var tb = args.Item3;
            var prog = args.Item4;
            int iNum = 0;
            if (terminal != null)
            {
                string sql = string.Format("SELECT ParkLotNo,ParkLotAngle,ParkLotName,MapNo FROM PLS_ParkLotInfo where mapno='{0}'", EscapeSql(terminal.MapNo));
                DataTable dt = _dataService.getDT(sql);
                string strSql = string.Empty;
                int rowsCount = dt.Rows.Count;
                for (var i = 0; i < rowsCount; i++)
                {
                    // Breaking here skips the final flush and the re-enable step, so rows gathered
                    // since the last insert are not written and the button stays disabled.
                    if (token.IsCancellationRequested)
                    {
                        LogHelper.Debug("terminal to lot path task be canceled.");
                        break;
                    }
                    iNum += 1;
                    // Copies the counter so each queued progress update shows its own row number,
                    // not the value iNum has when the update runs.
                    var current = iNum;
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var n = Math.Floor(current * 1f / rowsCount * 100);
                        tb.Text = string.Format("共{0}条路线，正在生成第{1}条...{2}%", rowsCount, current, n);
                        prog.Maximum = rowsCount;
                        prog.Value = current;
                    }));
                    var str = CreatePath(terminal, dt.Rows[i]["ParkLotNo"].ToString());
                    // Lots for which CreatePath returned empty text add no values tuple.
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (string.IsNullOrEmpty(strSql))
                            strSql = strSql + "(" + str + ")";
                        else
                            strSql = strSql + ",(" + str + ")";
                    }
                    // Values are flushed every 1000 rows and at the last row. With 2500 lots,
                    // inserts run after rows 1000, 2000 and 2500.
                    if (iNum == rowsCount || iNum % 1000 == 0)
                    {
                        strSql = "insert into Park_SeIfPath (TerminalID,LotNoID,Path,MapNo) values" + strSql;
                        _dataService.ExcuteSqlTxt(strSql);
                        strSql = string.Empty;
                    }
                    if (iNum == rowsCount)
                    {
                        // The button is enabled again only once the loop reaches the last lot.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            btn.IsEnabled = true;
                            tb.Text = string.Format("共{0}条路线，已生成{1}条。100%！", rowsCount, current);
                        }));
                    }
                    // Pauses 10 ms per lot, so 2500 lots add at least 25 seconds to a run.
                    Thread.Sleep(10);
                }
            }
        }

        private string CreatePath(Terminal terminal, string parkLot)
        {
            try
            {
                var mapNo = terminal.MapNo;
                // Road points are loaded again for every lot, since CreatePath is called once per
                // row.
                var points = _dataService.FindRoadPoints(mapNo);
                var sp = new Point(terminal.X, terminal.Y);
                var lot = _dataService.FindLotByNo(parkLot);
                if (lot == null)
                {
                    LogHelper.Debug(string.Format("terminal:[{0}] parkLot:[{1}] faild.", terminal.Name, parkLot));
                    // An empty result makes ExecPath skip this lot in the insert.
                    return string.Empty;
                }
                var ep = new Point(lot.X, lot.Y);
                LogHelper.Debug(string.Format("terminal:[{0}] parkLot:[{1}]", terminal.Name, lot.Name));
                var helper = new MapPathHelper();
                var path = helper.FindPath(points, sp, ep);
                var str = Vertex.ToString(path);
                // When no path text comes back, the terminal's own point is stored as the path.
                if (string.IsNullOrEmpty(str)) str = sp.ToString();
                // Gives one values tuple in the order TerminalID, LotNoID, Path, MapNo, matching
                // the column list of ExecPath's insert, with every value quote-escaped.
                return String.Format("'{0}','{1}' ,'{2}','{3}'", EscapeSql(terminal.ID), EscapeSql(parkLot), EscapeSql(str), EscapeSql(terminal.MapNo));
            }
            catch (Exception ex)
            {
                LogHelper.Debug(ex.Message);
                return string.Empty;
            }
        }

        private void btnCeShi_Click(object sender, RoutedEventArgs e)
        {
            // Opens the ModifyPath window modally; it is built without the data service.
            var t = new ModifyPath();
            t.ShowDialog();
        }
    }
}
