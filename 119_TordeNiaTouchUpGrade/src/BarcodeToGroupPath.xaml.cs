/*
 * Lists every barcode returned by the data service in a grid, one row per barcode, and generates
 * records in PLS_BarcodeToGroup linking that barcode to each group row stored for its map in
 * PLS_ParkLotGroupInfo. Barcodes load on a background thread, then Init builds the rows on the UI
 * thread and shows how many routes already exist against the total. Clicking a row's button
 * deletes that barcode's existing routes and queues ExecPath on the thread pool. ExecPath builds
 * one value tuple per group through CreatePath, batches the tuples into INSERT statements and
 * posts progress back through the Dispatcher. A shared CancellationTokenSource, cancelled when the
 * window closes, stops running generation loops.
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
    /// BarcodeToGroupPath.xaml 的交互逻辑
    /// </summary>
    public partial class BarcodeToGroupPath : Window
    {
        /// <summary>
        /// Supplies barcodes, map data and raw SQL execution, and is called from the UI thread, the
        /// loader thread and thread-pool workers alike.
        /// </summary>
        private readonly IDataService _dataService;

        /// <summary>
        /// Each row's generate button in row order; BtnAll_OnClick walks this list to start every
        /// row that is not already running.
        /// </summary>
        private readonly List<Button> _btnList = new List<Button>();

        /// <summary>
        /// Shared by all generation tasks, so one Cancel in Window_Closed stops every ExecPath loop
        /// at its next row.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        public BarcodeToGroupPath(IDataService dataService)
        {
            InitializeComponent();
            _dataService = dataService;
            // The busy indicator stays up and the content stays hidden until the loader thread
            // hands the barcodes back to the UI thread.
            ProgBusy.Visibility = Visibility.Visible;
            SvContent.Visibility = Visibility.Collapsed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetBarcodes runs off the UI thread; IsBackground lets the process exit without
                // waiting for this thread.
                var t = new Thread(() =>
                {
                    try
                    {
                    var barcodes = _dataService.GetBarcodes();
                    // Title, Init and the visibility changes touch WPF elements, so they must run
                    // on the Dispatcher thread.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Appends the barcode count to the current title; for example, a title X
                        // with 12 barcodes becomes X(12).
                        this.Title = string.Format("{0}({1})", Title, barcodes.Count);
                        Init(barcodes, Grid2);
                        ProgBusy.Visibility = Visibility.Collapsed;
                        SvContent.Visibility = Visibility.Visible;
                    }));
                    }
                    catch (Exception ex)
                    {
                        // A failure is only logged, so the busy indicator stays visible and the
                        // grid stays empty.
                        LogHelper.Debug(ex.Message);
                    }
                }) { IsBackground = true };
                t.Start();
            }
            catch (Exception exception)
            {
                LogHelper.Debug(exception.Message);
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Every ExecPath loop checks this token once per group row and stops there.
            _cts.Cancel();
            Close();
        }

        private void BtnAll_OnClick(object sender, RoutedEventArgs e)
        {
            foreach (var btn in _btnList)
            {
                // The local copy gives each queued lambda its own button, whatever the foreach
                // capture rules of the language version.
                var btn1 = btn;
                // A disabled button belongs to a row that is already generating, so it is skipped.
                if (!btn1.IsEnabled) continue;
                btn.IsEnabled = false;
                // Each click is queued, so every Btn_Click runs after this loop ends and each one
                // starts its own task.
                this.Dispatcher.BeginInvoke(new Action(() => btn1.RaiseEvent(new RoutedEventArgs(Button.ClickEvent))));
            }
        }

        private void InitRows(int rowCount, Grid g)
        {
            // The post-decrement runs the body exactly rowCount times; zero or a negative count
            // adds no rows.
            while (rowCount-- > 0)
            {
                var rd = new RowDefinition
                {
                    Height = GridLength.Auto
                };
                g.RowDefinitions.Add(rd);
            }
        }

        private void InitColumns(int colCount, Grid g)
        {
            while (colCount-- > 0)
            {
                var cd = new ColumnDefinition();
                // colCount has already been decremented, so for 5 the loop sees 4,3,2,1,0: columns
                // 0 and 1 get 150 pixels and columns 2 to 4 are Auto.
                if (colCount>=3)
                {
                    cd.Width = new GridLength(150);
                }
                else
                {
                    cd.Width = GridLength.Auto;
                }
                g.ColumnDefinitions.Add(cd);
            }
        }

        private void Init(List<Barcode> barcodes, Grid g)
        {
            // With no barcodes the grid gets no rows or columns at all.
            if (barcodes == null || barcodes.Count == 0)
                return;
            InitRows(barcodes.Count, g);
            InitColumns(5, g);
            try
            {
                for (var i = 0; i < barcodes.Count; i++)
                {
                    var label = new Label()
                    {
                        Content = string.Format("{0}", barcodes[i].FullName),
                        ToolTip = string.Format("{0}", barcodes[i].FullName),
                        VerticalAlignment = VerticalAlignment.Center,
                    };
                    // Each row adds exactly six children in this order: name label, fixed label,
                    // category label, button, text block, progress bar. Btn_Click relies on this
                    // order to find a row's controls by index.
                    g.Children.Add(label);
                    Grid.SetColumn(label, 0);
                    Grid.SetRow(label, i);
                    
                    var label1 = new Label
                    {
                        Content = "寻车码",
                        Width = 100,
                        VerticalAlignment = VerticalAlignment.Center,
                    };
                    g.Children.Add(label1);
                    Grid.SetColumn(label1, 1);
                    Grid.SetRow(label1, i);

                    // One data-service lookup per row turns the barcode's MapNo into a category
                    // name.
                    var label2 = new Label()
                    {
                        Content = _dataService.GetMapCategoryNameByMapNo(barcodes[i].MapNo),
                        Width = 150,
                        VerticalAlignment = VerticalAlignment.Center,
                    };
                    g.Children.Add(label2);
                    Grid.SetColumn(label2, 2);
                    Grid.SetRow(label2, i);
                    
                    // Tag carries the barcode so that Btn_Click can recover it from the sender.
                    var btn = new Button
                    {
                        Tag = barcodes[i],
                        Width = 80,
                        Height = 40,
                        Content = "生成路线",
                        Name = "BtnUp" + i
                    };

                    //绑定事件
                    btn.Click += Btn_Click;
                    btn.HorizontalAlignment = HorizontalAlignment.Left;
                    g.Children.Add(btn);
                    Grid.SetColumn(btn, 3);
                    Grid.SetRow(btn, i);
                    _btnList.Add(btn);

                    var textBlock = new TextBlock()
                    {
                        VerticalAlignment = VerticalAlignment.Top,
                        Margin = new Thickness(5)
                    };
                    // Both counts are SQL queries run on the UI thread, two per barcode.
                    var createPath = GetCreatedPath(barcodes[i].BarCodeNo, barcodes[i].MapNo);
                    var path = GetTotalPath(barcodes[i].MapNo);
                    // For example, 37 of 120 routes gives 30.83, floored to 30. With a total of
                    // zero the float division gives NaN, or infinity if any routes exist, and
                    // Math.Floor passes that through to the text.
                    var percent = Math.Floor((createPath / (float)path) * 100);
                    textBlock.Text = string.Format("已生成{0}条路线，总共{1}条...{2}%",
                        createPath, path, percent);
                    g.Children.Add(textBlock);
                    Grid.SetColumn(textBlock, 4);
                    Grid.SetRow(textBlock, i);

                    // Shares column 4 with the text block and sits at the bottom of the cell,
                    // below the top-aligned text.
                    var progressBar = new ProgressBar
                    {
                        Width = 200,
                        Height = 10,
                        VerticalAlignment = VerticalAlignment.Bottom,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        Margin = new Thickness(5)
                    };
                    g.Children.Add(progressBar);
                    Grid.SetColumn(progressBar, 4);
                    Grid.SetRow(progressBar, i);

                }
            }
            catch (Exception e)
            {
               // An exception stops the loop, so rows added before it stay and later barcodes get
               // no row.
               LogHelper.Debug(e.Message);
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so a'b becomes a''b; null stays null, and string.Format
            // renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取已经生成路线的数量
        /// </summary>
        /// <param name="barcodeNo"></param>
        /// <param name="mapNo"></param>
        /// <returns></returns>
        private int GetCreatedPath(string barcodeNo,string mapNo)
        {
            try
            {
                // Counts the routes already stored for this barcode on this map.
                var sqlStr = string.Format("select count(*) as CountPath from PLS_BarcodeToGroup where BarcodeNo='{0}' and mapno='{1}'", EscapeSql(barcodeNo), EscapeSql(mapNo));
                var dt = _dataService.getDT(sqlStr);
                // Reads the single count row; any failure, including an empty table, is logged and
                // gives 0.
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception e)
            {
                LogHelper.Debug(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 获取总路线的数量
        /// </summary>
        /// <param name="mapNo"></param>
        /// <returns></returns>
        private int GetTotalPath(string mapNo)
        {
            try
            {
                // Counts the group rows for the map, which is the number of routes a full
                // generation produces.
                var sqlStr = string.Format("SELECT count(*) as CountPath FROM PLS_ParkLotGroupInfo where mapno='{0}'", EscapeSql(mapNo));
                var dt = _dataService.getDT(sqlStr);
                return Convert.ToInt32(dt.Rows[0]["CountPath"].ToString());
            }
            catch (Exception e)
            {
                LogHelper.Debug(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 生成路线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Click(object sender,RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;
            // The button is only enabled again by ExecPath once it reaches the last group row.
            btn.IsEnabled = false;
            var barcode = btn.Tag as Barcode;
            if (barcode == null) return;
            var sqlStr1 = Grid.GetRow(btn);
            // Six children per row in Init's order puts the text block at row*6+4 and the progress
            // bar at row*6+5; for row 2 these are children 16 and 17.
            var tb = Grid2.Children[sqlStr1 * 6 + 4] as TextBlock;
            if (tb == null) return;
            var progBar = Grid2.Children[sqlStr1 * 6 + 5] as ProgressBar;
            if (progBar == null) return;
            // Existing routes for this barcode and map are removed first, so the inserts that
            // follow do not add to old ones.
            var sqlStr = string.Format("delete from PLS_BarcodeToGroup where barcodeno='{0}' and mapno='{1}'",
                EscapeSql(barcode.BarCodeNo), EscapeSql(barcode.MapNo));
            var result = _dataService.ExcuteSqlTxt(sqlStr);
            // Generation runs on a thread-pool thread; its exceptions are logged instead of
            // reaching the UI.
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    ExecPath(_cts.Token, Tuple.Create(barcode, btn, tb, progBar));
                }
                catch (Exception ex)
                {
                    LogHelper.Debug(ex.Message);
                }
            });
        }

        //执行生成路线
        private void ExecPath(CancellationToken token, Tuple<Barcode, Button, TextBlock, ProgressBar> args)
        {
            var barcode = args.Item1;
            var btn = args.Item2;
            var tb = args.Item3;
            var prog = args.Item4;
            int n = 0;
            if (barcode == null) return;
            // One route is built for each group row of the barcode's map.
            var sqlStr = string.Format("SELECT * FROM PLS_ParkLotGroupInfo where mapno='{0}'", EscapeSql(barcode.MapNo));
            var dt = _dataService.getDT(sqlStr);
            var sql = string.Empty;
            var rowsCount = dt.Rows.Count;
            for (int i = 0; i < rowsCount; i++)
            {
                // A break here skips the final flush, so tuples gathered since the last batch are
                // not inserted and the button stays disabled. With zero rows the loop never runs
                // and the button also stays disabled.
                if (token.IsCancellationRequested)
                {
                    LogHelper.Debug("barcode to group task be canceled.");
                    break;
                }
                n++;
                // The copy fixes this iteration's value for the queued UI lambda, since n keeps
                // changing.
                var current = n;
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // For example, row 250 of 1000 shows 25%.
                    var percent = Math.Floor((current / (float)rowsCount) * 100);
                    tb.Text = string.Format("共{0}条路线，正在生成第{1}条...{2}%", rowsCount,current,percent);
                    prog.Maximum = rowsCount;
                    prog.Value = current;
                }));
                // An empty result (group missing or path failure) is left out of the batch.
                var rowValues = CreatePath(barcode,dt.Rows[i]["GroupNo"].ToString());
                if (!string.IsNullOrEmpty(rowValues))
                {
                    if (string.IsNullOrEmpty(sql))
                    {
                        sql = sql + "(" + rowValues + ")";
                    }
                    else
                    {
                        sql = sql + ",(" + rowValues + ")";
                    }
                }
                // Flushes every 1000 rows and at the last row; for 2500 rows that means inserts
                // after rows 1000, 2000 and 2500.
                if (current == rowsCount || current % 1000 == 0)
                {
                    sql = "insert into PLS_BarcodeToGroup (BarcodeNo,GroupNo,LinePath,MapNo) values" + sql;
                    _dataService.ExcuteSqlTxt(sql);
                    sql = string.Empty;
                }
                // Only a run that completes every row re-enables the button and shows 100%.
                if (current == rowsCount)
                {
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        btn.IsEnabled = true;
                        tb.Text = string.Format("共{0}条路线，已生成{1}条。100%！", rowsCount, current);
                    }));
                }
                // Adds 10 ms per row, so 1000 groups take at least 10 seconds.
                Thread.Sleep(10);
            }
        }


        /// <summary>
        /// 生成路线
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="groupNo"></param>
        /// <returns></returns>
        string CreatePath(Barcode barcode, string groupNo)
        {
            try
            {
                // Road points are fetched again for every group.
                var points = _dataService.FindRoadPoints(barcode.MapNo);
                var end = new System.Windows.Point(barcode.PointX, barcode.PointY);

                // A missing group is logged and skipped by returning empty.
                var carGroup = _dataService.GetByGroupNo(barcode.MapNo, groupNo);
                if (carGroup == null)
                {
                    LogHelper.Debug(string.Format("barcode:[{0}] group:[{1}] faild.", barcode.FullName, groupNo));
                    return string.Empty;
                }

                //车位的坐标
                var start = new System.Windows.Point(((Position)carGroup).X, ((Position)carGroup).Y);

                LogHelper.Debug(string.Format("barcode:[{0}] group:[{1}]", barcode.FullName, carGroup.FullName));

                var mapPathHelper = new MapPathHelper();
                // Passes the barcode point first and the group position second.
                var list = mapPathHelper.FindPath(points, end, start);

                var linePath = Vertex.ToString(list);
                // When no path string is produced, the barcode point alone is stored as the path.
                if (string.IsNullOrEmpty(linePath))
                    linePath = end.ToString();

                // Builds the quoted BarcodeNo, GroupNo, LinePath, MapNo values in the column order
                // of ExecPath's INSERT.
                var s = string.Format("'{0}','{1}' ,'{2}','{3}'", EscapeSql(barcode.BarCodeNo), EscapeSql(groupNo), EscapeSql(linePath), EscapeSql(barcode.MapNo));

                return s;
            }
            catch (Exception e)
            {
                LogHelper.Debug(e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Opens a ModifyPath window modally, blocking this window until it closes.
        /// </summary>
        private void btnCeShi_Click(object sender, RoutedEventArgs e)
        {
            var modifyPath = new ModifyPath();
            modifyPath.ShowDialog();
        }
    }
}
