/*
 * Lists every barcode with its map's category name, a generate button and a status text, and
 * builds each barcode's routes to its map's elevators on demand. A button click disables the
 * button, runs ExecPath on a thread-pool thread and marshals the stored-route count back to the UI
 * thread. The all button raises the click of every idle row, so several barcodes can be computed
 * at once. ExecPath opens one connection, deletes the barcode's old rows, then inserts one route
 * per known elevator, using the shared Command and Execute helpers.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// 条码(寻车码)到电梯路径: one row per barcode; its button computes the route from the barcode's point to each
    /// elevator of its map (PLS_MapElevator) over the map's roads, as the sibling route windows do, and stores them in
    /// PLS_BarcodeToElevator (BarcodeNo, ElevatorNo, LinePath, MapNo) in place of the barcode's old ones.
    /// </summary>
    public partial class BarcodeToElevatorPath : Window
    {
        private readonly IDataService _dataService;
        private readonly List<Button> _btnList = new List<Button>();

        public BarcodeToElevatorPath(IDataService dataService)
        {
            InitializeComponent();
            _dataService = dataService;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            List<Barcode> barcodes;
            try
            {
                barcodes = _dataService.GetBarcodes();
            }
            catch (Exception ex)
            {
                // If loading fails, the window keeps no rows and its title gets no count.
                LogHelper.Debug(ex.Message);
                return;
            }
            // For example, a title "X" with 12 barcodes becomes "X(12)".
            Title = string.Format("{0}({1})", Title, barcodes.Count);
            foreach (var barcode in barcodes)
            {
                var row = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(2) };
                row.Children.Add(new Label { Content = barcode.FullName, Width = 150 });
                row.Children.Add(new Label { Content = _dataService.GetMapCategoryNameByMapNo(barcode.MapNo), Width = 150 });
                var btn = new Button { Content = "生成路线", Width = 80, Height = 30, Tag = barcode };
                btn.Click += Btn_Click;
                row.Children.Add(btn);
                // This status block must stay the fourth child, because Btn_Click finds it as
                // Children[3].
                row.Children.Add(new TextBlock { Margin = new Thickness(5), VerticalAlignment = VerticalAlignment.Center });
                SpRows.Children.Add(row);
                _btnList.Add(btn);
            }
        }

        private void BtnAll_OnClick(object sender, RoutedEventArgs e)
        {
            foreach (var btn in _btnList)
            {
                // A disabled button marks a run still in progress, so it is skipped rather than
                // started a second time for the same barcode.
                if (!btn.IsEnabled) continue;
                // RaiseEvent calls Btn_Click at once; each call only queues its work, so all rows
                // run in parallel.
                btn.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            var btn = (Button)sender;
            var barcode = (Barcode)btn.Tag;
            var tb = (TextBlock)((StackPanel)btn.Parent).Children[3];
            // The button stays disabled until the completion callback re-enables it.
            btn.IsEnabled = false;
            tb.Text = "正在生成...";
            ThreadPool.QueueUserWorkItem(o =>
            {
                var count = ExecPath(barcode);
                // The controls belong to the UI thread, so they are updated through the
                // dispatcher.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    btn.IsEnabled = true;
                    // A count of 0 is shown both when the map has no usable elevators and when
                    // ExecPath hit an exception.
                    tb.Text = string.Format("已生成{0}条路线。", count);
                }));
            });
        }

        /// <summary>Replaces the barcode's routes to the elevators of its map; answers how many were stored.</summary>
        private int ExecPath(Barcode barcode)
        {
            var count = 0;
            try
            {
                var points = _dataService.FindRoadPoints(barcode.MapNo);
                var start = new Point(barcode.PointX, barcode.PointY);
                using (var conn = new SqlConnection(ConfigurationManager.AppSettings["DBConnection"]))
                {
                    conn.Open();
                    Execute(conn, "delete from PLS_BarcodeToElevator where BarcodeNo=@p0 and MapNo=@p1", barcode.BarCodeNo, barcode.MapNo);
                    var elevators = new DataTable();
                    using (var cmd = Command(conn, "select ElevatorNo from PLS_MapElevator where MapNo=@p0", barcode.MapNo))
                    using (var reader = cmd.ExecuteReader())
                    {
                        // The reader is drained into a table before the loop, so it is closed
                        // before the insert commands run on the same connection.
                        elevators.Load(reader);
                    }
                    foreach (DataRow row in elevators.Rows)
                    {
                        var elevator = _dataService.GetByElevatorNo(barcode.MapNo, row["ElevatorNo"].ToString());
                        // An elevator that is listed for the map but unknown to the data service
                        // gets no row.
                        if (elevator == null) continue;
                        var path = Vertex.ToString(new MapPathHelper().FindPath(points, start, new Point(elevator.X, elevator.Y)));
                        // When no route is found, the barcode's own point is stored, as the sibling windows do.
                        if (string.IsNullOrEmpty(path)) path = start.ToString();
                        count += Execute(conn, "insert into PLS_BarcodeToElevator (BarcodeNo,ElevatorNo,LinePath,MapNo) values (@p0,@p1,@p2,@p3)",
                            barcode.BarCodeNo, elevator.ElevatorNo, path, barcode.MapNo);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so the returned count covers the rows inserted
                // before the failure.
                LogHelper.Debug(ex.Message);
            }
            return count;
        }

        private static SqlCommand Command(SqlConnection conn, string sql, params object[] values)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (var i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? (object)DBNull.Value);
            return cmd;
        }

        private static int Execute(SqlConnection conn, string sql, params object[] values)
        {
            using (var cmd = Command(conn, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
