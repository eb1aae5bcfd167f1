/*
 * Ties a kiosk page frame to a card reader and an idle countdown. When the view loads, Init starts
 * the reader on a thread-pool thread in Localizer mode, starts one endless countdown loop, and
 * hooks the frame's Navigated event to show or hide the back button. Each accepted card resets the
 * countdown, passes the reader's checks and navigates the frame to a route page. The countdown
 * field is shared: the timer thread decrements it, while card handling and the UI callbacks reset
 * it. All frame and message-box work from other threads goes through the dispatcher captured in
 * the constructor. Unloading disposes the reader through End.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using System.Threading;
using System.Windows.Input;
using System.Configuration;
using TordeNia.Common.Log;

namespace TordeNia.Touch.UI.ViewModels
{
    public class CardReaderViewModel : ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Captured from the thread that runs the constructor, so pool-thread code can reach the
        /// frame through Invoke or BeginInvoke.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        private readonly Frame _frame;
        private readonly InteractionService _msg;
        /// <summary>
        /// Created once per view model from the terminal and disposed in End; a later Init reuses
        /// this same instance.
        /// </summary>
        private readonly TordeNia.Touch.Models.CardReader _reader;
        ILog log;
        #endregion Private Fields
        /// <summary>
        /// The AutoNavigate setting, cast to int, replaces the field's initial 90 as the countdown
        /// start. For example, a setting of 60 sends the frame home after about 60 one-second ticks
        /// without a reset.
        /// </summary>
        public CardReaderViewModel(Frame frame, InteractionService msg)
        {
            _reader =DeviceContext.Current.Terminal.Create();
            _dispatcher = Dispatcher.CurrentDispatcher;
            _frame = frame;
            _originCount = (int)DeviceContext.Current.AutoNavigate;
            _count = _originCount;

            _originSource = frame.Source;
            log = new ServiceFactory().CreateLog();
            _msg = msg;
        }


        #region Public Commands

        /// <summary>
        /// Each read builds a new RelayCommand; the view fires this one on load to run Init.
        /// </summary>
        public ICommand LoadedCommand {
            get { return new RelayCommand(Init); }
        }

        public ICommand UnloadedCommand {
            get { return new RelayCommand(End); }
        }

        /// <summary>
        /// Lets the view restart the idle countdown from its full value.
        /// </summary>
        public ICommand ReCountCommand {
            get { return new RelayCommand(ReCount); }
        }

        #endregion Public Commands
        #region Public Properties

        private Visibility _backButtonVisibility;

        public Visibility BackButtonVisibility {
            get { return _backButtonVisibility; }
            set {
                // PropertyChanged is raised only on a real change, so navigating between pages of
                // the same kind sends no notification.
                if (!value.Equals(_backButtonVisibility)) {
                    _backButtonVisibility = value;
                    OnPropertyChanged("BackButtonVisibility");
                }
            }
        }
        #endregion Public Properties

        private void Log(string arg) {
            // Each log line is a timestamp, then the message, then CRLF.
            string ex=string.Format("{1}{0}\r\n",arg,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff.fff"));
            log.Write(ex);
        }
        private void Init() {
           
            // The card reader is only started in Localizer mode with the reader enabled; the idle
            // timer below starts in every mode, once, on the first load.
            if (DeviceContext.Current.WorkMode==WorkMode.Localizer&&DeviceContext.Current.Terminal.IsEnableCardReader) {
                // Reader setup runs off the UI thread, so Init returns without waiting for the
                // device.
                ThreadPool.QueueUserWorkItem(InitComWork);
            }
            // The flag keeps a second load from starting another endless countdown loop.
            if (!_autoNavigateStarted) {
                _autoNavigateStarted = true;
                ThreadPool.QueueUserWorkItem(AutoNavigate);
            }
            // Runs on every Init call, and each call subscribes a new Navigated handler.
            InitFrame(_frame);
        }
        private void InitFrame(Frame frame) {
            try {
                // The back button is hidden on any source ending in Default.xaml, and visible for
                // every other source, including a null one.
                frame.Navigated += (s, e) => {
                    if (frame.NavigationService.Source == null) {
                        BackButtonVisibility = Visibility.Visible;

                    } else if ((frame.NavigationService.Source != null) && (frame.NavigationService.Source.ToString().EndsWith(";component/Default.xaml") || frame.NavigationService.Source.ToString().EndsWith("Default.xaml"))) {
                        BackButtonVisibility = Visibility.Hidden;
                    } else {
                        BackButtonVisibility = Visibility.Visible;
                    }
                };
            } catch (Exception) {
                // If subscribing throws, the button is simply left visible.
                BackButtonVisibility = Visibility.Visible;
            }
        }
        private void InitComWork(object stateInfo) {
            if (_reader!=null) {
                try {
                    // If Init fails, the error is shown synchronously on the UI thread, and
                    // execution still goes on to register the Accept callback below.
                    _reader.Init(DeviceContext.Current.IsDebug);
                } catch (Exception ex) {
                    _dispatcher.Invoke(new Action(() => {
                        MessageBox.Show(string.Format("读头初始化失败,{0}", ex.Message));
                    }));

                }
                // For each card string the reader delivers, the value is logged and then handled
                // on another pool thread rather than inside the callback.
                _reader.Accept(s => {
                    Log(s);
                    ThreadPool.QueueUserWorkItem(o => { NavigateToLocalizer(s); });
                });
            }
        }

        private void NavigateToLocalizer(string cardID) {

            // The countdown is reset first, so the timer does not send the frame home while this
            // card is being handled.
            ReCount();
            bool isdebug = DeviceContext.Current.IsDebug;
            try {
                // In debug mode, Random.Next(5) yields an id from 0 to 4 without reading the card;
                // otherwise the localizer number comes from the reader.
                var id = isdebug ? new Random().Next(5) : _reader.GetLocalizerNo();
                var localizer = new ServiceFactory().CreateDataService().FindLocalizerByID(id.ToString());
                // Only debug mode tells the user that no localizer was found; otherwise a missing
                // localizer is just logged further down, after the card checks.
                if (isdebug&&localizer == null) {
                    _msg.ShowMessageBox("目标未找到");
                    return;
                }

                #region 检查限制
                // Outside debug mode, the card must first be in the park and then localized; the
                // first failed check shows a message and stops.
                if ((!isdebug)&& !_reader.IsInPark()) {
                    _msg.ShowMessageBox("此卡未入场");
                    return;
                }
                if ((!isdebug)&&!_reader.IsLocalize()) {
                    _msg.ShowMessageBox("此卡未定位");
                    return;
                }
                #endregion
                if (localizer != null) {
                    // Invoke blocks this pool thread until the UI thread has issued the
                    // navigation, and SearchSource is set only after that. For example, id 3 gives
                    // "\CarFinding\Road.xaml?id=3&type=1".
                    _dispatcher.Invoke(new Action(() => {
                        var b = string.Format("\\CarFinding\\Road.xaml?id={0}&type=1", id);
                        _frame.Navigate(new Uri(b, UriKind.Relative));
                    }));
                    DeviceContext.Current.SearchSource = 1;
                } else {
                    Log("未找到寻车机");
                }
            } catch (Exception ex) {
                // Any failure is only logged with its stack trace; the user sees no message.
                Log(ex.StackTrace);
            }

        }

        private void End() {
            try {
                if (_reader != null) {
                    // Exceptions from Dispose are swallowed, so unloading continues either way.
                    _reader.Dispose();
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// The constructor always overwrites this initial value with the configured AutoNavigate
        /// count.
        /// </summary>
        private readonly int _originCount = 90;
        /// <summary>
        /// Decremented once a second by the timer thread; reset by ReCount, card handling and the
        /// timeout callbacks.
        /// </summary>
        private int _count;
        private Uri _originSource;
        /// <summary>
        /// Set by Init the first time the view loads.
        /// </summary>
        private bool _autoNavigateStarted;

        private void ReCount() {
            _count = _originCount;
        }
        private void AutoNavigates(object stateInfo) {
            while (true) {
           
                Thread.Sleep(1000);
                _count -= 1;
                //当倒数为0的时候回到首页
                if (_count <= 0)
                    _dispatcher.BeginInvoke(new Action(() =>
                      {
                          try {
                              if (((TordeNia.Touch.UI.CarFinding.ParkLotList)(((TordeNia.Touch.UI.CarFinding.Navigator)(_frame.NavigationService.Content)).frame.NavigationService.Content)).txtRed.Text == "2") {
                                  _count = _originCount;
                              } else {
                                  while (_frame.NavigationService.CanGoBack) {
                                      _frame.NavigationService.GoBack();
                                      if (_frame.NavigationService.Source == null)
                                          continue;

                                      if (_frame.NavigationService.Source.ToString().EndsWith(";component/Default.xaml")
                                          ) {
                                          break;
                                      }
                                  }
                                  _count = _originCount;
                              }
                          } catch {
                              try {
                                  while (_frame.NavigationService.CanGoBack) {
                                      if (_frame.NavigationService.Source == null) continue;
                                      if (_frame.NavigationService.Source.ToString().EndsWith(";component/Maintain/MainTain.xaml")) {
                                          _count = _originCount;
                                          break;
                                      }
                                      if(_frame.NavigationService.Source.ToString().EndsWith(";component/Maintain/LoginPage.xaml")) {
                                          _count = _originCount;
                                          break;
                                      }
                                      if (_frame.NavigationService.Source.ToString().EndsWith("Maintain/MainTain.xaml")) {
                                          Model_Park_SelfServiceEvent model = new Model_Park_SelfServiceEvent();
                                          model.Source = "操作员";
                                          model.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                                          model.Type1 = 1;
                                          model.Type2 = 11;
                                          model.Description = "自助机退出维护";
                                          model.CDateTime = DateTime.Now;
                                          bool b = new ServiceFactory().CreateDataService().insertPark_Event(model);
                                      }
                                      if (_frame.NavigationService.Source.ToString().EndsWith(";component/Default.xaml")
                                          || _frame.NavigationService.Source.ToString().EndsWith("Default.xaml")
                                          ) {
                                          _count = _originCount;
                                          break;
                                      }
                                      if (_frame.NavigationService.Source.ToString().EndsWith(" TordeNia.Touch.UI;component/Default.xaml")) {
                                          _count = _originCount;
                                          break;
                                      }
                                      _frame.NavigationService.GoBack();
                                      _count = _originCount;
                                      break;
                                  }
                              } catch (Exception ex) {
                                  Log("二，定时返回错误" + ex.StackTrace);
                                  _count = _originCount;
                              }
                          }
                      }));
            }
        }

        /// <summary>
        /// Runs on a pool thread and never exits. Once the count reaches zero or below, the work is
        /// posted with BeginInvoke without waiting. The count stays at or below zero until a
        /// callback resets it, so a new callback can be posted every second until then.
        /// </summary>
        private void AutoNavigate(object stateInfo) {
            while(true) {
                Thread.Sleep(1000);
                _count -= 1;
                //当倒数为0的时候回到首页
                if (_count <= 0)
                    _dispatcher.BeginInvoke(new Action(() =>
                    {
                      
                        try
                        {
                           
                            // While a zoom or payment page is showing, a timeout only restarts the
                            // countdown, and the page stays.
                            if ((_frame.NavigationService.Content as Page).Title == "ZoomImage" || (_frame.NavigationService.Content as Page).Title == "ChoicePayment" || (_frame.NavigationService.Content as Page).Title == "SeparateCashPayment" || (_frame.NavigationService.Content as Page).Title == "VIPPayment" || (_frame.NavigationService.Content as Page).Title == "VXPayment") {
                                _count = _originCount;
                                return;
                            }
                            // The NavigatorBig and login pages go straight to Default.xaml without
                            // a reset. The count stays at or below zero, so the callback runs
                            // again next second until a branch that resets it is reached.
                            if (_frame.NavigationService.Source.ToString().EndsWith("carfinding/NavigatorBig.xaml")) {

                                var path1 = string.Format("\\Default.xaml");
                                _frame.NavigationService.Navigate(new Uri(path1, UriKind.Relative));
                                return;
                            } else if (_frame.NavigationService.Source.ToString().EndsWith(";component/NavigatorBig.xaml")) {
                                var path1 = string.Format("\\Default.xaml");
                                _frame.NavigationService.Navigate(new Uri(path1, UriKind.Relative));
                                return;

                            } else if (_frame.NavigationService.Source.ToString().EndsWith("TordeNia.Touch.UI;component/Maintain/LoginPage.xaml")) {
                                var path1 = string.Format("\\Default.xaml");
                                _frame.NavigationService.Navigate(new Uri(path1, UriKind.Relative));
                                return;

                            }
                            else if (_frame.NavigationService.Source.ToString().EndsWith("Maintain/MainTain.xaml")) {
                                // The maintenance page is left only when its ActiveCount is zero
                                // or less; the latest back entry is removed first, then the frame
                                // navigates home. Otherwise it returns without a reset, so the
                                // page is checked again every second.
                                if (((TordeNia.Touch.UI.Maintain.MainTain)_frame.NavigationService.Content).ActiveCount <= 0) {
                                    var path = string.Format("\\Default.xaml");

                                    _frame.NavigationService.RemoveBackEntry();
                                    _frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
                                }
                                return;
                            }
                            // When the frame is already home, the timeout just restarts the
                            // countdown.
                            if (_frame.NavigationService.Source.ToString().EndsWith(";component/Default.xaml")
                                || _frame.NavigationService.Source.ToString().EndsWith("Default.xaml")
                                || _frame.NavigationService.Source.ToString().EndsWith("TordeNia.Touch.UI;component/Default.xaml")) {

                                _count = _originCount;
                
                                return;
                            }
                            // Every branch in this loop ends in break, so each timeout steps back
                            // at most one page. For example, with a count of 90, a page two steps
                            // from home takes two full countdowns to unwind.
                            while (_frame.NavigationService.CanGoBack) {
                          
                                if (_frame.NavigationService.Source == null) continue;
                                if (_frame.NavigationService.Source.ToString().EndsWith(";component/Maintain/MainTain.xaml")) {
                                    _count = _originCount;
                                    break;
                                }
                                if (_frame.NavigationService.Source.ToString().EndsWith(";component/Maintain/LoginPage.xaml")) {
                                    _count = _originCount;
                                    break;
                                }
                                if (_frame.NavigationService.Source.ToString().EndsWith("Maintain/MainTain.xaml")) {
                                    // Records an event with the data service, using the station
                                    // number from the wsNo app setting.
                                    Model_Park_SelfServiceEvent model = new Model_Park_SelfServiceEvent();
                                    model.Source = "操作员";
                                    model.WorkStationNo = System.Configuration.ConfigurationManager.AppSettings["wsNo"];
                                    model.Type1 = 1;
                                    model.Type2 = 11;
                                    model.Description = "自助机退出维护";
                                    model.CDateTime = DateTime.Now;
                                    bool b = new ServiceFactory().CreateDataService().insertPark_Event(model);
                                    break;
                                }
                                if (_frame.NavigationService.Source.ToString().EndsWith(";component/Default.xaml")
                                    || _frame.NavigationService.Source.ToString().EndsWith("Default.xaml")
                                    || _frame.NavigationService.Source.ToString().EndsWith("TordeNia.Touch.UI;component/Default.xaml")
                                    ) {
                                    _count = _originCount;
                                    break;
                                }
                                if (_frame.NavigationService.Source.ToString().EndsWith(" TordeNia.Touch.UI;component/Default.xaml")) {
                                    _count = _originCount;
                                    break;
                                }
                                _frame.NavigationService.GoBack();
                                _count = _originCount;
                                break;
                            }

                            // Resets the count even when there was no back entry, so the current
                            // page stays and is checked again after another full countdown.
                            _count = _originCount;
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the callback is logged, the countdown is restarted,
                            // and the frame navigates to Default.xaml.
                            Log("二，定时返回错误" + ex.StackTrace);
                             _count = _originCount;
                            var path = string.Format("\\Default.xaml");
                            _frame.NavigationService.Navigate(new Uri(path, UriKind.Relative));
                        }
                    }));
            }
        }
    }
}
