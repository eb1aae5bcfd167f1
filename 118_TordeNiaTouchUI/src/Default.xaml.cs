/*
 * Runs the kiosk's home page. It picks which of the pay and find-car buttons to show from a
 * data-service setting, rotates ad images as the page background on a background thread, and runs
 * a voice call to a speaker server. Pressing the speaker button loads the server settings and
 * opens a TCP connection, then waits for a sample-rate message that starts the player and the
 * recorder. Recorded sound is cut into fixed-size intervals, mu-law encoded into RTP packets,
 * passed through a recording jitter buffer, framed by the protocol object and sent. Incoming
 * frames go through the same protocol object into a playing jitter buffer, then are decoded and
 * played. The call state lives in shared fields (m_Client, m_PlayerClient, m_Recorder_Client and
 * the jitter buffers), so each start and stop method checks them for null before acting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using TordeNia.Common.Log;
using TordeNia.Touch.Common;
using TordeNia.Touch.Services;
using TordeNia.Touch.Serial;
using TordeNia.Touch.SpeakerClient;
using TordeNia.Touch.UI.UserControls;
using TordeNia.Touch.UI.ViewModels;
using TordeNia.Touch.WinSound;
using Bitmap = System.Drawing.Bitmap;
using DragEventHandler = System.Windows.DragEventHandler;
using Image = System.Windows.Controls.Image;
using MessageBox = System.Windows.MessageBox;
using Point = System.Windows.Point;
using Timer = System.Windows.Forms.Timer;
using System.Windows.Media;
using System.Windows.Interop;

namespace TordeNia.Touch.UI
{
    public partial class Default
    {
        /// <summary>
        /// Buffer count for the recording jitter buffer. Unlike the playing buffer, it does not
        /// follow m_Config.JitterBufferCountClient.
        /// </summary>
        private const int RecordingJitterBufferCount = 8;
        /// <summary>
        /// Seconds Work sleeps between ad changes, read from DeviceContext in the constructor.
        /// </summary>
        private readonly int _interval;
        private ImageSource[] Sources;
        /// <summary>
        /// Number of ad files found. It is the modulus for _index, and Work is started only when it
        /// is above zero.
        /// </summary>
        private int _count;
        private string[] _files;
        /// <summary>
        /// Position of the ad currently shown as background. Work keeps it in the range 0 to _count
        /// - 1.
        /// </summary>
        private int _index;
        /// <summary>
        /// Storyboard from the page resources that Work plays on picCache after each background
        /// change.
        /// </summary>
        private Storyboard _stDisplay;
        private Storyboard _stHide;
        /// <summary>
        /// Ad-rotation thread. It stays null when animation is disabled or no ad images exist.
        /// </summary>
        private System.Threading.Thread _thread;
        /// <summary>
        /// Connection to the speaker server. It is null while no call is set up and is replaced on
        /// each ConnectClient.
        /// </summary>
        private TCPClient m_Client;
        private byte[] m_FilePayloadBuffer;
        /// <summary>
        /// Holds incoming RTP packets until OnJitterBufferClientDataAvailablePlaying plays them.
        /// StartPlayingToSounddevice_Client rebuilds it on each call start.
        /// </summary>
        private JitterBuffer m_JitterBufferClientPlaying;
        /// <summary>
        /// Holds outgoing RTP packets until OnJitterBufferClientDataAvailableRecording sends them.
        /// </summary>
        private JitterBuffer m_JitterBufferClientRecording;
        private JitterBuffer m_JitterBufferServerRecording;
        /// <summary>
        /// Output device for call audio. Whether it is null also decides how
        /// OnProtocolClient_DataComplete reads an incoming frame: as a config message when null, as
        /// audio otherwise.
        /// </summary>
        private Player m_PlayerClient;
        /// <summary>
        /// Sound-card recorder. It is non-null only between a successful Start and
        /// StopRecordingFromSounddevice_Client.
        /// </summary>
        private Recorder m_Recorder_Client;
        private Recorder m_Recorder_Server;
        /// <summary>
        /// RTP timestamp for the next packet. ToRTPPacket advances it by each packet's encoded byte
        /// count.
        /// </summary>
        private long m_TimeStamp;
        private Timer m_TimerDrawProgressBar;
        private EventTimer m_TimerMixed;

        private readonly ILog log = new ServiceFactory().CreateLog();
        /// <summary>
        /// Fixed RTP header values copied into every outgoing packet by ToRTPPacket: no CSRC
        /// entries, extension, marker or padding, payload type 0 (the RTP type for mu-law audio),
        /// source id 0 and version 2.
        /// </summary>
        private readonly int m_CSRCCount = 0;
        private readonly Configuration m_Config = new Configuration();
        /// <summary>
        /// Code page 1252 is used only to decode config messages such as the sample-rate command.
        /// </summary>
        private readonly Encoding m_Encoding = Encoding.GetEncoding(1252);
        private readonly bool m_Extension = false;
        private readonly bool m_IsFormMain = true;
        private readonly bool m_Marker = false;
        private readonly bool m_Padding = false;
        private readonly int m_PayloadType = 0;
        /// <summary>
        /// Frames outgoing packets and reassembles incoming bytes. Its DataComplete event is wired
        /// once, in Init.
        /// </summary>
        private readonly Protocol m_PrototolClient = new Protocol(ProtocolTypes.LH, Encoding.Default);
        /// <summary>
        /// With the recording jitter buffer on, each recorder buffer holds this many intervals. An
        /// interval of N bytes gives a 4N-byte buffer, which OnDataReceivedFromSoundcard_Client
        /// splits into four packets.
        /// </summary>
        private readonly uint m_RecorderFactor = 4;
        /// <summary>
        /// Number of buffers handed to the recorder's Start.
        /// </summary>
        private readonly int m_SoundBufferCount = 8;
        private readonly uint m_SourceId = 0;
        private readonly Timer m_TimerProgressBarPlayingClient = new Timer();
        private readonly int m_Version = 2;        
        /// <summary>
        /// Decides whether the speaker button starts recording right away after connecting. Init
        /// sets it true; any hang-up or playback stop sets it false, so from the second call on,
        /// recording starts without waiting for the sample-rate message.
        /// </summary>
        private bool IsFirstStart = true;

        private object LockerDictionary = new object();
        private WaveFileHeader m_FileHeader = new WaveFileHeader();
        /// <summary>
        /// Millisecond value passed to both jitter buffers when they are created.
        /// </summary>
        private uint m_Milliseconds = 20;
        private int m_RTPPartsLength = 0;
        /// <summary>
        /// First RTP sequence number. ToRTPPacket increments it per packet and resets it to 0 once
        /// it no longer fits in 16 bits.
        /// </summary>
        private long m_SequenceNumber = 4596;              
        private Timer m_TimerProgressBarFile = new Timer();
        /// <summary>
        /// Init runs before InitializeComponent because it only builds jitter buffers and wires the
        /// protocol event, with no XAML element. At that point m_Config still has its defaults, so
        /// the playing jitter buffer starts with 20 buffers until FormToConfig and
        /// StartPlayingToSounddevice_Client replace it.
        /// </summary>
        public Default()
        {
            Init();
            InitializeComponent();
            this.DataContext = DeviceContext.Current;
            DeviceContext.Current.IsDefaultView = true;
            this.Loaded += new RoutedEventHandler(Default_Loaded);
            this.Unloaded += Default_Unloaded;
            _interval = DeviceContext.Current.AnimationInterval;
        }

       

        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Always true, so StartPlayingToSounddevice_Client never skips its body.
        /// </summary>
        private bool IsPlayingToSoundDeviceWanted
        {
            get { return true; }
        }
        /// <summary>
        /// False when no client exists; otherwise it reports the client's own Connected flag.
        /// </summary>
        private bool IsClientConnected
        {
            get
            {
                if (m_Client != null)
                {
                    return m_Client.Connected;
                }
                return false;
            }
        }

        /// <summary>
        /// False when no recorder exists. Callers use it to avoid a second start and to skip
        /// stopping a recorder that never started.
        /// </summary>
        private bool IsRecorderFromSounddeviceStarted_Client
        {
            get
            {
                if (m_Recorder_Client != null)
                {
                    return m_Recorder_Client.Started;
                }
                return false;
            }
        }
        /// <summary>
        /// Read on every use, so a FormToConfig run between start and stop changes which path both
        /// methods take.
        /// </summary>
        private bool UseJitterBufferClientRecording
        {
            get { return m_Config.UseJitterBufferClientRecording; }
        }

        /// <summary>
        /// Aborts the ad-rotation thread when the page unloads. If the thread was never created,
        /// nothing happens; any exception from the abort is logged with its stack trace.
        /// </summary>
        private void Default_Unloaded(object sender, RoutedEventArgs e)
        {
            if (null != _thread)
            {
                try
                {
                    _thread.Abort();
                }
                catch (Exception ex)
                {
                    Log(ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Sets button layout from the PayOrFindCar setting. "1" and any unknown value show only
        /// Pay, centred, when the finder is enabled; "2" shows only Find, centred; "3" puts Pay on
        /// top (when the finder is enabled) and Find at the bottom. When the finder is disabled
        /// under "1" or the default case, the XAML visibility is left as it is.
        /// </summary>
        private void InitConfig()
        {
            try
            {
                IDataService _service =  new ServiceFactory().CreateDataService();
                string strPayOrCar = _service.GetTouchAppSetting("PayOrFindCar");
                switch (strPayOrCar)
                {
                    case "1":
                        if(DeviceContext.Current.IsEnableFinder)
                        {
                            this.BtnPay.Visibility = Visibility.Visible;
                            BtnPay.VerticalAlignment = VerticalAlignment.Center;
                            BtnFind.Visibility = Visibility.Collapsed;
                             
                        } 
                       break;
                    case "2":
                        BtnFind.Visibility = Visibility.Visible;
                        BtnFind.VerticalAlignment = VerticalAlignment.Center;
                        BtnPay.Visibility = Visibility.Collapsed;
                        break;
                    case "3":
                        if (DeviceContext.Current.IsEnableFinder)
                        {
                            this.BtnPay.Visibility = Visibility.Visible;
                            BtnPay.VerticalAlignment = VerticalAlignment.Top;
                            BtnFind.Visibility = Visibility.Collapsed;

                        } 
                        // This runs after the branch above, so with the finder enabled both
                        // buttons end up visible, stacked top and bottom.
                        BtnFind.Visibility = Visibility.Visible;
                        BtnFind.VerticalAlignment = VerticalAlignment.Bottom;
                        break;
                    default:
                        if (DeviceContext.Current.IsEnableFinder)
                        {
                            BtnPay.Visibility = Visibility.Visible;
                            BtnPay.VerticalAlignment = VerticalAlignment.Center;
                            BtnFind.Visibility = Visibility.Collapsed;
                        } 
                            break;
                }
            }
            catch (Exception ex)
            {
                // If the setting cannot be read, the page falls back to a single centred Pay
                // button.
                this.BtnPay.Visibility = Visibility.Visible;
                BtnPay.VerticalAlignment = VerticalAlignment.Center;
                BtnFind.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Sets an image file as the grid background. UriSource must be assigned between BeginInit
        /// and EndInit for the bitmap to load it. UniformToFill fills the whole grid while keeping
        /// the aspect ratio, cropping any overflow.
        /// </summary>
        private void SetHomeImage(string imgPath)
        {
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = new Uri(imgPath, UriKind.Relative);
            ImageBrush myBrush = new ImageBrush();
            myBrush.ImageSource = bitmap;
            myBrush.Stretch = Stretch.UniformToFill;
            bitmap.EndInit();
            this.BgGrid.Background = myBrush;
        }


        /// <summary>
        /// Runs on every page load. It applies button layout and sets PaperSerial.QRCodePoll to
        /// false before the animation check, so both happen even when ads are off.
        /// </summary>
        private void Default_Loaded(object sender, RoutedEventArgs e)
        {
            InitConfig();
            PaperSerial.QRCodePoll = false;
            if (!DeviceContext.Current.EnableAnimation) return;
            _stDisplay = (Storyboard)FindResource("stDisplay");
            _stDisplay.Stop();

            var path = Directory.GetCurrentDirectory();
            // Only names ending in lowercase jpg, png or bmp match, because the pattern is
            // case-sensitive; a file such as AD.JPG is skipped.
            _files = Directory.GetFiles("Images\\Ad").Where(f => Regex.IsMatch(f, @"^.+\.(jpg|png|bmp)$")).ToArray();
            _count = _files.Length;


            if (Directory.Exists("Images\\Home"))
            {
                var homeImgs =
                    Directory.GetFiles("Images\\Home")
                        .Where(f => Regex.IsMatch(f, @"^.+\.(jpg|png|bmp)$"))
                        .ToArray();
                if (homeImgs.Length > 0)
                {
                    // The first matching home image becomes the background straight away. Work
                    // later replaces it with ads.
                    Dispatcher.BeginInvoke((Action)(() => SetHomeImage(homeImgs[0])));
                }
            }

            // With no ad images the rotation thread is not started, so the home image stays.
            if (_count == 0) return;

            _thread = new System.Threading.Thread(Work);
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// Returns the bytes behind a BitmapImage's StreamSource, read from position 0. It returns
        /// null when there is no stream, the stream is empty or reading fails. Disposing the
        /// BinaryReader also closes the source stream.
        /// </summary>
        public static byte[] BitmapImageToByteArray(BitmapImage bmp)
        {
            byte[] byteArray = null;
            try
            {
                Stream smarty = bmp.StreamSource;
                if (smarty != null && smarty.Length > 0)
                {
                    smarty.Position = 0;
                    using (BinaryReader reader = new BinaryReader(smarty))
                    {
                        byteArray = reader.ReadBytes((int)smarty.Length);
                    }
                }
            }
            catch
            {
            }
            return byteArray;
        }

        /// <summary>
        /// Loops for the thread's lifetime. Each pass sleeps _interval seconds, then on the UI
        /// thread sets the current ad as background, loads the next ad into picCache at opacity 0
        /// and plays stDisplay on it. With three ads and _index 2, the background becomes file 2,
        /// picCache gets file 0, and _index wraps to 0.
        /// </summary>
        private void Work(object stateInfo)
        {
            while (true)
            {
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(_interval));
                Dispatcher.BeginInvoke((Action)(() =>
                   {
                       SetHomeImage(_files[_index % _count]);
                       

                       var imgSource = new ImageSourceConverter();
                       // The file is read fully into memory before conversion, so the image file
                       // itself is not held open by the decoder.
                       var stream = new MemoryStream(File.ReadAllBytes(_files[(_index + 1) % _count]));
                       picCache.Source = imgSource.ConvertFrom(stream) as BitmapFrame;
                       picCache.Opacity = 0;
                       _stDisplay.Begin(this.picCache);
                       _index += 1;
                       _index %= _count;
                   }));
            }
        }

        /// <summary>
        /// Ends any active call before leaving, so sound stops on the payment page. It then
        /// navigates, resets the search fields in DeviceContext and plays the voice prompt file.
        /// SoundPlayer.Play returns without waiting for playback to finish.
        /// </summary>
        private void OnPay_Click(object sender, RoutedEventArgs e)
        {

            if (IsClientConnected || IsRecorderFromSounddeviceStarted_Client)
            {
                StopRecordingFromSounddevice_Client();
                StopPlayingToSounddevice_Client();
            }
            var url = "/carfinding/NavigatorPayment.xaml"; // 跳转地址
            var uriToNavigate = new Uri(url, UriKind.Relative); // 跳转
            if (NavigationService != null) NavigationService.Source = uriToNavigate;
            DeviceContext.Current.FindPlate = "1";
            DeviceContext.Current.SearchSource = 0;
            DeviceContext.Current.ScanMapId = "";
            DeviceContext.Current.ShowSuId = "0";
            string str = "voice/请输入您的车牌号码.wav";
            System.Media.SoundPlayer player = new System.Media.SoundPlayer(str);
            player.Play();
        }

        /// <summary>
        /// Shows a ShowText dialog with the given text on the UI thread and blocks the caller until
        /// it closes, because both Dispatcher.Invoke and ShowDialog are synchronous. The dialog is
        /// owned by this page's window handle when one exists, which keeps it above the page.
        /// </summary>
        public void Func(string ShTxt)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                ShowText st = new ShowText(ShTxt);
                System.Windows.Interop.HwndSource hwndSource = PresentationSource.FromDependencyObject(this) as HwndSource;
                if (hwndSource != null)
                {
                    WindowInteropHelper wih = new WindowInteropHelper(st);
                    wih.Owner = hwndSource.Handle;
                }
                st.ShowDialog();
            }));
        }

        /// <summary>
        /// Toggles the call. The settings are reloaded on every press. When connected, it restores
        /// the button text, shows Pay, disconnects and marks later calls as non-first. Otherwise it
        /// connects, and from the second call on it starts recording immediately using the sample
        /// rate already in m_Config.
        /// </summary>
        private void btnSpeaker_Click(object sender, RoutedEventArgs e)
        {
            try
            {
               FormToConfig();
                if (IsClientConnected)
                {
                    btnSpeaker.Dispatcher.Invoke(new Action(() => 
                    {
                        btnSpeaker.Content = "语音呼叫";
                    }));
                    BtnPay.Dispatcher.Invoke(new Action(() => 
                    {
                        {
                            BtnPay.Visibility = Visibility.Visible;
                        }
                    }));
                    
                    DisconnectClient();
                    StopRecordingFromSounddevice_Client();
                    IsFirstStart = false;
                }
                else
                {
                    ConnectClient();

                    if (!IsFirstStart)
                    {
                        StartRecordingFromSounddevice_Client();
                    }
                }
                // Blocks the UI thread for 100 ms after every press.
                System.Threading.Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                Log("启动语音出错:" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Builds both jitter buffers and hooks the protocol's DataComplete event. A failure is
        /// logged, and the page still constructs.
        /// </summary>
        private void Init()
        {
            try
            {
                InitJitterBufferClientRecording();
                InitJitterBufferClientPlaying();
                InitProtocolClient();
                IsFirstStart = true;
            }
            catch (Exception ex)
            {
                Log("语音初始化出错:" + ex.StackTrace);
            }
        }
 

        /// <summary>
        /// Requests a payment QR code from the ChargeUrl and sign settings. On a true Status, it
        /// draws the "qrcode" field of the returned JSON into ErWei on that control's dispatcher.
        /// Any exception ends it silently, leaving ErWei unchanged.
        /// </summary>
        private void ShowCode()
        {
            try
            {
                IDataService _service = new ServiceFactory().CreateDataService();
                string strPayUrl = _service.GetTouchAppSetting("ChargeUrl");
                string sign = _service.GetTouchAppSetting("sign");
                var resJson = CaCenterUtil.parkPayQrcode(strPayUrl, sign);
                if (resJson.Status)
                {
                    JObject jo = (JObject)resJson.Data;
                    var ErWeiMa = QRCodeUtil.CreateQRCodeImg(jo["qrcode"].ToString(), 4);


                    ErWei.Dispatcher.BeginInvoke(new Action(() => { ErWei.Source = ChangeBitmapToImageSource(ErWeiMa); }));
                    
                }

            }
            catch (Exception ex)
            {
                return;
            }
        }

        /// <summary>
        /// Converts a GDI+ bitmap to a WPF ImageSource. GetHbitmap creates a GDI handle the caller
        /// must free. The WPF source does not need the handle after creation, so it is deleted at
        /// once. If deletion fails, a Win32Exception carries the last error, recorded because
        /// DeleteObject is declared with SetLastError.
        /// </summary>
        public static ImageSource ChangeBitmapToImageSource(Bitmap bitmap)
        {
            var hBitmap = bitmap.GetHbitmap();

            var wpfBitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap,
                IntPtr.Zero,
                Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            if (!DeleteObject(hBitmap))
            {
                throw new Win32Exception();
            }
            return wpfBitmap;

        }

        private delegate int AsyncEnrolldelegate();
        /// <summary>
        /// Subscribes once, from Init. Adding the handler again would play each frame twice.
        /// </summary>
        private void InitProtocolClient()
        {
            if (m_PrototolClient != null)
            {
                m_PrototolClient.DataComplete += new Protocol.DelegateDataComplete(OnProtocolClient_DataComplete);
            }
        }

        /// <summary>
        /// Handles each complete frame from the protocol parser. While no player exists, a frame is
        /// a config message. While an opened player exists, it is an RTP packet queued for
        /// playback. A frame that arrives while the player exists but is not opened is dropped.
        /// Errors go to the console only.
        /// </summary>
        private void OnProtocolClient_DataComplete(object sender, byte[] data)
        {
            try
            {
                if (m_PlayerClient != null)
                {
                    if (m_PlayerClient.Opened)
                    {
                        var rtp = new RTPPacket(data);
                        if (rtp.Data != null)
                        {
                            if (m_JitterBufferClientPlaying != null)
                            {
                                m_JitterBufferClientPlaying.AddData(rtp);
                            }
                        }
                    }
                }
                else
                {
                    OnClientConfigReceived(sender, data);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Reads "KEY:value" text in code page 1252, matching the key without regard to case. Only
        /// SAMPLESPERSECOND is acted on: "samplespersecond:8000" stores 8000 and then starts
        /// playback and recording on the UI thread. Other keys are ignored, and a missing or
        /// non-numeric value throws and is logged.
        /// </summary>
        private void OnClientConfigReceived(object sender, byte[] data)
        {
            try
            {
                var reqData = m_Encoding.GetString(data);
                if (reqData.Length > 0)
                {
                    var arrayConfigData = reqData.Split(':');
                    switch (arrayConfigData[0].ToUpper())
                    {
                        case "SAMPLESPERSECOND":
                            var Hz = Convert.ToInt32(arrayConfigData[1]);
                            m_Config.SamplesPerSecondClient = Hz;
                            Dispatcher.BeginInvoke(new MethodInvoker(() =>
                            {
                                StartPlayingToSounddevice_Client();
                                StartRecordingFromSounddevice_Client();
                            }));
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log("配置客户端接收数据时异常:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Replaces the playing jitter buffer with a fresh one sized from the current config (8
        /// after FormToConfig) before starting it, so packets from an earlier call are not
        /// replayed. The player is created only when none exists, using the sample rate from the
        /// config message.
        /// </summary>
        private void StartPlayingToSounddevice_Client()
        {
            if (IsPlayingToSoundDeviceWanted)
            {
                if (m_JitterBufferClientPlaying != null)
                {
                    InitJitterBufferClientPlaying();
                    m_JitterBufferClientPlaying.Start();
                }

                if (m_PlayerClient == null)
                {
                    m_PlayerClient = new Player();
                    m_PlayerClient.Open(m_Config.SoundOutputDeviceNameClient, m_Config.SamplesPerSecondClient, m_Config.BitsPerSampleClient, m_Config.ChannelsClient, (int)m_Config.JitterBufferCountClient);
                }
                m_TimerProgressBarPlayingClient.Start();
            }
        }

        /// <summary>
        /// Nulls the player so the next incoming frame is read as a config message again. It also
        /// marks later calls as non-first.
        /// </summary>
        private void StopPlayingToSounddevice_Client()
        {
            IsFirstStart = false;
            if (m_PlayerClient != null)
            {
                m_PlayerClient.Close();
                m_PlayerClient = null;
            }

            if (m_JitterBufferClientPlaying != null)
            {
                m_JitterBufferClientPlaying.Stop();
            }

            m_TimerProgressBarPlayingClient.Stop();
        }

        /// <summary>
        /// Detaches the old buffer's handler before replacing it, so a discarded buffer can no
        /// longer send packets.
        /// </summary>
        private void InitJitterBufferClientRecording()
        {
            if (m_JitterBufferClientRecording != null)
            {
                m_JitterBufferClientRecording.DataAvailable -= new JitterBuffer.DelegateDataAvailable(OnJitterBufferClientDataAvailableRecording);
            }
            m_JitterBufferClientRecording = new JitterBuffer(null, RecordingJitterBufferCount, m_Milliseconds);
            m_JitterBufferClientRecording.DataAvailable += new JitterBuffer.DelegateDataAvailable(OnJitterBufferClientDataAvailableRecording);
        }

        /// <summary>
        /// Same replace-and-rewire pattern as the recording buffer. The size comes from
        /// m_Config.JitterBufferCountClient, so calls before FormToConfig get 20 and later ones 8.
        /// </summary>
        private void InitJitterBufferClientPlaying()
        {
            if (m_JitterBufferClientPlaying != null)
            {
                m_JitterBufferClientPlaying.DataAvailable -= new JitterBuffer.DelegateDataAvailable(OnJitterBufferClientDataAvailablePlaying);
            }
            m_JitterBufferClientPlaying = new JitterBuffer(null, m_Config.JitterBufferCountClient, m_Milliseconds);
            m_JitterBufferClientPlaying.DataAvailable += new JitterBuffer.DelegateDataAvailable(OnJitterBufferClientDataAvailablePlaying);
        }

        /// <summary>
        /// Plays each packet the jitter buffer releases: mu-law bytes are expanded to linear
        /// samples at the configured bit depth and channel count. Packets are dropped when the
        /// player is missing or closed, or MuteClientPlaying is set. Errors are logged with file
        /// and line details.
        /// </summary>
        private void OnJitterBufferClientDataAvailablePlaying(object sender, RTPPacket rtp)
        {
            try
            {
                if (m_PlayerClient != null)
                {
                    if (m_PlayerClient.Opened)
                    {
                        if (m_IsFormMain)
                        {
                            if (!m_Config.MuteClientPlaying)
                            {
                                var linearData = Utils.MuLawToLinear(rtp.Data, m_Config.BitsPerSampleClient, m_Config.ChannelsClient);
                                m_PlayerClient.PlayData(linearData, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var st = new StackFrame(true);
                Log(string.Format("Exception: {0} StackTrace: {1}. FileName: {2} Method: {3} Line: {4}"
                                    , ex.Message, ex.StackTrace, st.GetFileName(), st.GetMethod(), st.GetFileLineNumber()));
            }
        }

        /// <summary>
        /// Sends each packet the recording jitter buffer releases: the RTP bytes are wrapped by the
        /// protocol framing and written to the socket. Empty packets and packets that arrive after
        /// the connection drops are skipped.
        /// </summary>
        private void OnJitterBufferClientDataAvailableRecording(object sender, RTPPacket rtp)
        {
            try
            {
                if (rtp != null)
                {
                    if (m_Client != null)
                    {
                        if (rtp.Data != null && rtp.Data.Length > 0)
                        {
                            if (IsClientConnected)
                            {
                                if (m_IsFormMain)
                                {
                                    var data = rtp.ToBytes();
                                    m_Client.Send(m_PrototolClient.ToBytes(data));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var st = new StackFrame(true);
                Log(string.Format("Exception: {0} StackTrace: {1}. FileName: {2} Method: {3} Line: {4}"
                                    , ex.Message, ex.StackTrace, st.GetFileName(), st.GetMethod(), st.GetFileLineNumber()));
            }
        }

        /// <summary>
        /// Does nothing if a recorder is already running or the computed interval size is zero or
        /// negative. With the jitter buffer on, the recorder buffer is four intervals, so each
        /// callback carries several packets; without it, one interval per callback.
        /// </summary>
        private void StartRecordingFromSounddevice_Client()
        {
            try
            {
                if (!IsRecorderFromSounddeviceStarted_Client)
                {
                    var bytesEachInterval = 0;
                    if (UseJitterBufferClientRecording)
                    {
                        bytesEachInterval = Utils.GetBytesPerInterval((uint)m_Config.SamplesPerSecondClient, m_Config.BitsPerSampleClient, m_Config.ChannelsClient) * (int)m_RecorderFactor;
                    }
                    else
                    {
                        bytesEachInterval = Utils.GetBytesPerInterval((uint)m_Config.SamplesPerSecondClient, m_Config.BitsPerSampleClient, m_Config.ChannelsClient);
                    }

                    if (bytesEachInterval > 0)
                    {
                        // The recorder is created only if none exists.
                        // StopRecordingFromSounddevice_Client nulls it only when it had started. A
                        // recorder whose Start returned false is released here, so a later call
                        // creates a new one.
                        if (m_Recorder_Client == null)
                        {
                            m_Recorder_Client = new Recorder();
                            m_Recorder_Client.DataRecorded += new Recorder.DelegateDataRecorded(OnDataReceivedFromSoundcard_Client);
                            m_Recorder_Client.RecordingStopped += new Recorder.DelegateStopped(OnRecordingStopped_Client);

                            // The recording jitter buffer is started only after the recorder has
                            // started successfully.
                            if (m_Recorder_Client.Start(m_Config.SoundInputDeviceNameClient,
                                                        m_Config.SamplesPerSecondClient,
                                                        m_Config.BitsPerSampleClient,
                                                        m_Config.ChannelsClient,
                                                        m_SoundBufferCount,
                                                        bytesEachInterval))
                            {
                                ShowStreamingFromSounddeviceStarted_Client();
                                if (UseJitterBufferClientRecording)
                                {
                                    m_JitterBufferClientRecording.Start();
                                }
                            }
                            else
                            {
                                m_Recorder_Client.DataRecorded -= new Recorder.DelegateDataRecorded(OnDataReceivedFromSoundcard_Client);
                                m_Recorder_Client.RecordingStopped -= new Recorder.DelegateStopped(OnRecordingStopped_Client);
                                m_Recorder_Client = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log("启动录音时异常:" + ex.StackTrace);
            }
        }

        private void ShowStreamingFromSounddeviceStarted_Client()
        {
        }

        /// <summary>
        /// Builds a new client only when not connected and both an IP and a positive port are
        /// configured; otherwise the button and Pay are left as they are. Handlers are attached
        /// before Connect so events raised during connection are caught. Any exception clears
        /// m_Client, shows the failure text and restores Pay.
        /// </summary>
        private void ConnectClient()
        {
            try
            {
                if (!IsClientConnected)
                {
                    if (m_Config.IpAddressClient.Length > 0 && m_Config.PortClient > 0)
                    {
                     m_Client = new TCPClient(m_Config.IpAddressClient, m_Config.PortClient);
                        m_Client.ClientConnected += new TCPClient.DelegateConnection(OnClientConnected);
                        m_Client.ClientDisconnected += new TCPClient.DelegateConnection(OnClientDisconnected);
                        m_Client.ExceptionAppeared += new TCPClient.DelegateException(OnClientExceptionAppeared);
                        m_Client.DataReceived += new TCPClient.DelegateDataReceived(OnClientDataReceived);
                        m_Client.Connect();
                        btnSpeaker.Dispatcher.Invoke(new Action(() => 
                        {
                            btnSpeaker.Content = "停止呼叫";
                        }));
                        BtnPay.Dispatcher.Invoke(new Action(() =>
                        {
                            {
                                BtnPay.Visibility = Visibility.Hidden;
                            }
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                m_Client = null;
                Log("启动连接到服务器时发生异常:" + ex.StackTrace);
                btnSpeaker.Dispatcher.Invoke(new Action(() => { btnSpeaker.Content = "呼叫失败"; }));
                BtnPay.Dispatcher.Invoke(new Action(() =>
                    {
                        {
                            BtnPay.Visibility = Visibility.Visible;
                        }
                    }));
            }
        }

        /// <summary>
        /// Stops recording first, so no more packets are produced for a closing connection. It then
        /// disconnects, detaches every handler and clears the client. Playback is not stopped here.
        /// </summary>
        private void DisconnectClient()
        {
            try
            {
                StopRecordingFromSounddevice_Client();
                if (m_Client != null)
                {
                    m_Client.Disconnect();
                    m_Client.ClientConnected -= new TCPClient.DelegateConnection(OnClientConnected);
                    m_Client.ClientDisconnected -= new TCPClient.DelegateConnection(OnClientDisconnected);
                    m_Client.ExceptionAppeared -= new TCPClient.DelegateException(OnClientExceptionAppeared);
                    m_Client.DataReceived -= new TCPClient.DelegateDataReceived(OnClientDataReceived);
                    m_Client = null;
                }
            }
            catch (Exception ex)
            {
                Log("断开连接时异常:" + ex.StackTrace);
            }
        }


        /// <summary>
        /// Passes raw socket bytes to the protocol object. Its DataComplete event, wired in
        /// InitProtocolClient, reaches OnProtocolClient_DataComplete.
        /// </summary>
        private void OnClientDataReceived(TCPClient client, byte[] bytes)
        {
            try
            {
                if (m_PrototolClient != null)
                {
                    m_PrototolClient.Receive_LH(client, bytes);
                }
            }
            catch (Exception ex)
            {
                Log("接收数据时发生异常:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// A socket error ends the call: recording stops and the client is released before the
        /// error is logged.
        /// </summary>
        private void OnClientExceptionAppeared(TCPClient client, Exception ex)
        {
            DisconnectClient();
            Log("连接时发生异常:" + ex.StackTrace);
        }

        /// <summary>
        /// Acts only on a started recorder. It stops the recorder, detaches its handlers and nulls
        /// it so the next start builds a new one, then stops the recording jitter buffer when that
        /// path is in use.
        /// </summary>
        private void StopRecordingFromSounddevice_Client()
        {
            try
            {
                if (IsRecorderFromSounddeviceStarted_Client)
                {
                    m_Recorder_Client.Stop();
                    m_Recorder_Client.DataRecorded -= new Recorder.DelegateDataRecorded(OnDataReceivedFromSoundcard_Client);
                    m_Recorder_Client.RecordingStopped -= new Recorder.DelegateStopped(OnRecordingStopped_Client);
                    m_Recorder_Client = null;
                    if (UseJitterBufferClientRecording)
                    {
                        m_JitterBufferClientRecording.Stop();
                    }
                    ShowStreamingFromSounddeviceStopped_Client();
                }
            }
            catch (Exception ex)
            {
                Log("停止录音时异常:" + ex.StackTrace);
            }
        }

        private void ShowStreamingFromSounddeviceStopped_Client()
        {
        }

        private void OnRecordingStopped_Client()
        {
        }

        /// <summary>
        /// Splits each recorded buffer into whole intervals and turns each into an RTP packet.
        /// Trailing bytes that do not fill an interval are dropped: with 320-byte intervals and
        /// 1300 bytes recorded, four packets are made and 20 bytes lost. A zero interval size
        /// throws on division and is only written to debug output.
        /// </summary>
        private void OnDataReceivedFromSoundcard_Client(byte[] data)
        {
            try
            {
                // The lock serializes callbacks from the recorder, so packets keep their sequence
                // order.
                lock (this)
                {
                    if (IsClientConnected)
                    {
                        if (!m_Config.ClientNoSpeakAll)
                        {
                            var bytesEachInterval = Utils.GetBytesPerInterval((uint)m_Config.SamplesPerSecondClient, m_Config.BitsPerSampleClient, m_Config.ChannelsClient);
                            var dataCount = data.Length / bytesEachInterval;
                            var dataIndex = 0;

                            for (var i = 0; i < dataCount; i++)
                            {
                                var bytesTemp = new byte[bytesEachInterval];
                                Array.Copy(data, dataIndex, bytesTemp, 0, bytesEachInterval);
                                dataIndex += bytesEachInterval;

                                var rtp = ToRTPPacket(bytesTemp, m_Config.BitsPerSampleClient, m_Config.ChannelsClient);
                                if (UseJitterBufferClientRecording)
                                {
                                    m_JitterBufferClientRecording.AddData(rtp);
                                }
                                else
                                {
                                    var rtpData = ToRTPData(data, m_Config.BitsPerSampleClient, m_Config.ChannelsClient);

                                    m_Client.Send(m_PrototolClient.ToBytes(rtpData));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds one packet through ToRTPPacket, so it advances the sequence number and timestamp
        /// like any other packet.
        /// </summary>
        private byte[] ToRTPData(byte[] data, int bitsPerSample, int channels)
        {
            var rtp = ToRTPPacket(data, bitsPerSample, channels);
            var rtpData = rtp.ToBytes();
            return rtpData;
        }

        /// <summary>
        /// Mu-law encodes the samples and fills a minimal RTP header from the fixed fields. The
        /// timestamp advances by the encoded length: 160 encoded bytes move it 160 ahead.
        /// </summary>
        private RTPPacket ToRTPPacket(byte[] linearData, int bitsPerSample, int channels)
        {
            var data = Utils.LinearToMulaw(linearData, bitsPerSample, channels);
            var rtp = new RTPPacket();
            rtp.Data = data;
            rtp.CSRCCount = m_CSRCCount;
            rtp.Extension = m_Extension;
            rtp.HeaderLength = RTPPacket.MinHeaderLength;
            rtp.Marker = m_Marker;
            rtp.Padding = m_Padding;
            rtp.PayloadType = m_PayloadType;
            rtp.Version = m_Version;
            rtp.SourceId = m_SourceId;
            try
            {
                // At 65536 the conversion throws, the counter resets to 0 and this packet's
                // SequenceNumber is left unassigned; the next packet gets 0.
                rtp.SequenceNumber = Convert.ToUInt16(m_SequenceNumber);
                m_SequenceNumber++;
            }
            catch (Exception ex)
            {
                m_SequenceNumber = 0;
            }
            try
            {
                rtp.Timestamp = Convert.ToUInt32(m_TimeStamp);
                m_TimeStamp += data.Length;
            }
            catch (Exception ex)
            {
                // The timestamp wraps the same way once it exceeds the uint range, and the
                // overflowing packet keeps an unassigned timestamp.
                m_TimeStamp = 0;
            }
            return rtp;
        }

        /// <summary>
        /// Raised by the client when the link drops. It stops playback and recording, then resets
        /// the button and Pay asynchronously on the UI thread. Handlers are detached, but m_Client
        /// keeps its reference, so IsClientConnected then depends on the client's Connected flag.
        /// </summary>
        private void OnClientDisconnected(TCPClient client, string info)
        {
            StopPlayingToSounddevice_Client();
            StopRecordingFromSounddevice_Client();
            btnSpeaker.Dispatcher.BeginInvoke(new Action(() =>
            {
                btnSpeaker.Content = "语音呼叫";
                BtnPay.Visibility = Visibility.Visible;
            }));
            if (m_Client != null)
            {
                m_Client.ClientConnected -= new TCPClient.DelegateConnection(OnClientConnected);
                m_Client.ClientDisconnected -= new TCPClient.DelegateConnection(OnClientDisconnected);
                m_Client.ExceptionAppeared -= new TCPClient.DelegateException(OnClientExceptionAppeared);
                m_Client.DataReceived -= new TCPClient.DelegateDataReceived(OnClientDataReceived);
            }
        }

        private void OnClientConnected(TCPClient client, string info)
        {
        }

        /// <summary>
        /// Reloads call settings from the data service on every speaker press. Fields are assigned
        /// in order, so if the port fails to parse, the new IP is already stored while the port
        /// keeps its previous value (0 at first); ConnectClient then skips connecting. A failure is
        /// logged and returns false.
        /// </summary>
        private bool FormToConfig()
        {
            try
            {
                IDataService _service = new ServiceFactory().CreateDataService();

                string wsNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                m_Config.IpAddressClient = _service.GetTouchAppSetting("SpeakerServerIP");
                m_Config.IPAddressServer = _service.GetTouchAppSetting("SpeakerServerIP");
                // int.Parse throws on a missing or non-numeric setting, which ends the method at
                // the catch.
                m_Config.PortClient = int.Parse(_service.GetTouchAppSetting("SpeakerServerPort"));
                m_Config.PortServer = int.Parse(_service.GetTouchAppSetting("SpeakerServerPort"));
                m_Config.SoundInputDeviceNameClient = "";
                m_Config.SoundOutputDeviceNameClient = "";
                m_Config.JitterBufferCountServer = 8;
                // These override the Configuration defaults of 20 buffers. The client sample rate
                // is not set here; it comes from the server's SAMPLESPERSECOND message.
                m_Config.JitterBufferCountClient = 8;
                m_Config.SamplesPerSecondServer = 44100;
                m_Config.BitsPerSampleServer = 16;
                m_Config.BitsPerSampleClient = 16;
                m_Config.ChannelsServer = 1;
                m_Config.ChannelsClient = 1;
                m_Config.UseJitterBufferClientRecording = true;
                m_Config.UseJitterBufferServerRecording = true;                


                return true;
            }
            catch (Exception ex)
            {
                Log("设置软件配置项出错:" + ex.StackTrace);
                return false;
            }
        } 

        /// <summary>
        /// Writes one line per message: the local time to the millisecond, two tabs, then the text.
        /// </summary>
        private void Log(string arg)
        {
            string logInfo = string.Format("{1}\t\t{0}\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(logInfo);
        }

        /// <summary>
        /// Navigates to the car-search page. Unlike OnPay_Click, it leaves any running call as it
        /// is.
        /// </summary>
        private void OnFind_Click(object sender, RoutedEventArgs e)
        {
            string url = "/carfinding/NavigatorCarSearch.xaml"; // 跳转地址
            var uriToNavigate = new Uri(url, UriKind.Relative); // 跳转
            if (NavigationService != null) NavigationService.Source = uriToNavigate;
        }

        /// <summary>
        /// Clears the IsDefaultView flag that the constructor sets.
        /// </summary>
        private void Default_OnUnloaded(object sender, RoutedEventArgs e)
        {
            DeviceContext.Current.IsDefaultView = false;
        }

        /// <summary>
        /// Static, so every Default instance shares the same dictionary; each key maps to a queue
        /// of byte lists.
        /// </summary>
        public static Dictionary<object, Queue<List<byte>>> DictionaryMixed = new Dictionary<object, Queue<List<byte>>>();




        #region Nested type: Configuration


        /// <summary>
        /// Mutable settings bag for the call. The defaults (8000 Hz, 16-bit mono, 20 jitter
        /// buffers) apply until FormToConfig runs, and the client sample rate is later replaced by
        /// the server's message.
        /// </summary>
        public class Configuration
        {
            public int BitsPerSampleClient = 16;
            public int BitsPerSampleServer = 16;
            public int ChannelsClient = 1;
            public int ChannelsServer = 1;
            public bool ClientNoSpeakAll = false;
            public string FileName = "";
            public string IPAddressServer = "";
            public string IpAddressClient = "";
            public uint JitterBufferCountClient = 20;
            public uint JitterBufferCountServer = 20;
            public bool LoopFile = false;
            public bool MuteClientPlaying = false;
            public bool MuteServerListen = false;
            public int PortClient = 0;
            public int PortServer = 0;
            public int SamplesPerSecondClient = 8000;
            public int SamplesPerSecondServer = 8000;
            public bool ServerNoSpeakAll = false;
            public string SoundInputDeviceNameClient = "";
            public string SoundInputDeviceNameServer = "";
            public string SoundOutputDeviceNameClient = "";
            public string SoundOutputDeviceNameServer = "";
            public bool UseJitterBufferClientRecording = true;
            public bool UseJitterBufferServerRecording = true;
        }

        #endregion
    }
}
