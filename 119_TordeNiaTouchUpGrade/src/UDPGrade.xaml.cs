/*
 * Shows the workstations returned by the data service in a grid, one row each with number, IP, an
 * upgrade button and version. Clicking a row's button reads the IP from that row's label, creates
 * a UdpClient connected to port 18800 on that address, and calls SetUP to send a fixed 15-byte
 * packet. The udpClient field is shared: each click replaces it, and SetUP uses whichever client
 * was created last, so a client must be set before SetUP runs. btn_Click_1 does the same for one
 * fixed address.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.UpGrade
{
    /// <summary>
    /// UDPGrade.xaml 的交互逻辑
    /// </summary>
    public partial class UDPGrade : Window
    {
        private UdpClient udpClient;
        private IPEndPoint ipEndPoint;
        public UDPGrade()
        {
            InitializeComponent();
           
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DataTable dt = new ServiceFactory().CreateDataService().FinWorkStation();
            Init(dt, Grid2);
        }


        private void InitRows(int rowCount, Grid g)
        {
            while (rowCount-- > 0)
            {
                RowDefinition row = new RowDefinition();
                row.Height = GridLength.Auto;
                g.RowDefinitions.Add(row);
            }
        }

        private void InitColumns(int colCount, Grid g)
        {
            while (colCount-- > 0)
            {
                ColumnDefinition col = new ColumnDefinition();
                // colCount is decremented before the test, so of 5 columns the first two get width
                // 150 and the last three size to content.
                if (colCount >= 3)
                {
                    col.Width = new GridLength(150);
                }
                else
                {
                    col.Width =GridLength.Auto;
                }
                g.ColumnDefinitions.Add(col);
            }
        } 

        private void Init(DataTable dt, Grid g)
        {
            InitRows(dt.Rows.Count, g);
            InitColumns(5, g);
            // Each row adds four children in this order: number label, IP label, button, version
            // label; btn_Click relies on this order.
            for (int index = 0; index < dt.Rows.Count;index++ )
            {
                Label l1 = new Label();
                l1.Content = dt.Rows[index]["WorkStationNo"].ToString();
                l1.Width = 60;
                g.Children.Add(l1);
                Grid.SetColumn(l1, 0);
                Grid.SetRow(l1, index);

                Label l2 = new Label();
                l2.Content =dt.Rows[index]["IP"].ToString();
                l2.Width = 100;
                g.Children.Add(l2);
                Grid.SetColumn(l2, 1);
                Grid.SetRow(l2, index);

                Button btn = new Button();
                btn.Width =  60;
                btn.Height=40;
                btn.Content = "升级";
                btn.Name = "BtnUp" + index;
                btn.Click += btn_Click;
                btn.HorizontalAlignment= HorizontalAlignment.Left;
                g.Children.Add(btn);
                Grid.SetColumn(btn, 2);
                Grid.SetRow(btn, index);


                Label l3 = new Label();
                l3.Content = dt.Rows[index]["VerNumber"].ToString();
                l3.Width = 100;
                g.Children.Add(l3);
                Grid.SetColumn(l3, 3);
                Grid.SetRow(l3, index);
            }
        }


        private  void  btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                var row = Grid.GetRow(btn);
                var col = Grid.GetColumn(btn);
                // row * 4 + 1 is the IP label of the clicked row. Content that is not a valid IP
                // address makes Parse throw, and the message is shown in a box.
                Label l1 = Grid2.Children[row * 4 + 1] as Label;
                IPAddress ipAddress = IPAddress.Parse(l1.Content.ToString());
                IPEndPoint iep = new IPEndPoint(ipAddress, 18800);
                udpClient = new UdpClient();

                udpClient.Connect(iep);

                // Runs only after udpClient was assigned above.
                SetUP();
                MessageBox.Show("发送成功");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Builds the fixed 15-byte upgrade packet and sends it through udpClient, so a click
        /// handler must create the client first.
        /// </summary>
        private void SetUP()
        {
            //升级
            byte[] data = new byte[15];
            data[0] = 0xf5;
            data[1] = 0x92;
            data[2] = 0x1E;
            data[3] = 0x00;
            data[4] = 0x0E;
            data[5] = 0x00;
            data[6] = 0x00;
            data[7] = 0x00;
            data[8] = 0x00;
            data[9] = 0x00;
            data[10] = 0x00;
            data[11] = 0x90;
            data[12] = 0x11;
            data[13] = 0x00;
            data[14] = 0x00;

            udpClient.Send(data, data.Length, ipEndPoint);    
        }

        private void btn_Click_1(object sender, RoutedEventArgs e)
        {
            // Same sequence as btn_Click, but for a fixed address instead of a row's IP, and
            // without catching errors.
            IPAddress ipAddress = IPAddress.Parse("192.168.10.199");
                IPEndPoint iep = new IPEndPoint(ipAddress, 18800);
                udpClient = new UdpClient();

                udpClient.Connect(iep);

                SetUP();
        }
    }
}
