/*
 * Header bar control showing a support phone number, a device name and an optional left logo.
 * Before InitializeComponent, the constructor reads the Tel touch setting and looks up this device
 * by the wsNo app setting. It uses the device's WorkName as NameT, falling back to the device code
 * when WorkName is empty. When no device is found, NameT keeps its empty default. On Loaded it
 * paints LeftLogoBd with Images\Logo\top_left_logo.png under the current directory, but only if
 * that file exists.
 */
namespace TordeNia.Touch.UI.UserControls
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using TordeNia.Touch.Models;
    using TordeNia.Touch.Services;
    using TordeNia.Touch;


    /// <summary>
    /// Interaction logic for Header.xaml
    /// </summary>
    public partial class Header : UserControl
    {
        /// <summary>
        /// Dependency properties so XAML bindings pick up the values; Tel keeps this metadata
        /// default until the constructor sets it.
        /// </summary>
        public static readonly DependencyProperty TelProperty = DependencyProperty.Register(
            "Tel",
            typeof(string),
            typeof(MainWindow),
            new PropertyMetadata("400-000-0000"));

        public static readonly DependencyProperty NameTProperty = DependencyProperty.Register(
            "NameT",
            typeof(string),
            typeof(MainWindow),
            new PropertyMetadata(""));



        /// <summary>
        /// Initializes a new instance of the <see cref="Header"/> class.
        /// </summary>
        public Header()
        {
            var m = new ServiceFactory().CreateDataService();
            this.Tel = m.GetTouchAppSetting("Tel");
            string DeviceCode = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
            Model_SelfServiceDevice sss = new ServiceFactory().CreateDataService().FindSelfDevice(DeviceCode);
            if (sss != null)
            {
                string DeviceName = sss.WorkName == "" ? DeviceCode : sss.WorkName;
                this.NameT = DeviceName;
            }
            InitializeComponent();
            // The logo is applied on Loaded, after InitializeComponent has created LeftLogoBd.
            this.Loaded += OnLoaded;
        }
        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            //添加动态左Logo
            string logDymicLeftPath = System.IO.Directory.GetCurrentDirectory() + "\\Images\\Logo\\";
            if (System.IO.Directory.Exists(logDymicLeftPath))//是否存在路径
            {
                string DymicLef = logDymicLeftPath + "top_left_logo.png";
                // The path is absolute because it starts from the current directory, which the Uri
                // constructor requires here; a missing file leaves the XAML background unchanged.
                if (System.IO.File.Exists(DymicLef)) this.LeftLogoBd.Background = new ImageBrush(new BitmapImage(new Uri(DymicLef)));
            }
        }

        /// <summary>
        /// Gets or sets Tel.
        /// </summary>
        public string Tel
        {
            get
            {
                return (string)this.GetValue(TelProperty);
            }

            set
            {
                this.SetValue(TelProperty, value);
            }
        }
        public string NameT
        {
            get
            {
                return (string)this.GetValue(NameTProperty);
            }
            set { this.SetValue(NameTProperty, value); }
        }

        public void getName()
        {
        }

    }
}
