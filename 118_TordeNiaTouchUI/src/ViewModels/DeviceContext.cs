/*
 * Holds device-wide settings in one shared instance that Init builds. Init reads DeviceID from the
 * app config, reads the other settings through a data service, and then looks up the Terminal by
 * that ID. Current stays null until Init succeeds. IsEnableCardReader and IsEnableFinder are
 * derived from WorkMode and Terminal, and the public setters hold state that changes while the app
 * runs.
 */
using TordeNia.Touch.Models;
using TordeNia.Touch.Services;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace TordeNia.Touch.UI.ViewModels
{
    public class DeviceContext
    {
        public string DeviceID { get; private set; }
        public WorkMode WorkMode { get; private set; }

        public Terminal Terminal { get; private set; }
        public int AnimationInterval { get; private set; }
        public bool EnableAnimation { get; private set; }
        public int AutoNavigate { get; private set; }
        public bool IsDebug { get; private set; }

        public bool IsDefaultView { get; set; }
        private int _searchSource = 0;

        /// <summary>
        /// The setter writes under _lock, while the getter reads without it.
        /// </summary>
        public int SearchSource
        {
            get { return _searchSource; }
            set
            {
                lock (_lock)
                {
                    _searchSource = value;
                }
            }
        }

        public int Angle { get; set; } = 0;
        public string ScanMapId { get; set; } = null;
        public string ShowSuId { get; set; }
        public IEnumerable<ParkLot> pkLo { get; set; }
        public string FindPlate { get; set; }

        public bool IsEnableCardReader
        {
            get
            {
                // The card reader is on only in Localizer mode with a terminal found that has its
                // reader enabled.
                return (WorkMode == UI.ViewModels.WorkMode.Localizer) && (Terminal != null) && Terminal.IsEnableCardReader;
            }
        }

        public bool IsEnableFinder
        {
            get
            {
                // The finder is on in every mode except Localizer, provided the terminal lookup
                // returned something.
                return WorkMode != UI.ViewModels.WorkMode.Localizer && Terminal != null;
            }
        }

        public static DeviceContext Current
        {
            get { return _current; }
        }

        public static void Init()
        {
            var DataService = new ServiceFactory().CreateDataService();
            string id = ConfigurationManager.AppSettings["DeviceID"];
            string mode = DataService.GetTouchAppSetting("Mode");
            int interval = 0;
            // TryParse leaves 0 when the text is missing or invalid, and the next line raises
            // anything below 6 to 6. For example, "3" gives 6 and "10" stays 10.
            int.TryParse(DataService.GetTouchAppSetting("AnimationInterval"), out interval);
            interval = interval < 6 ? 6 : interval;
            string enableAnimationFlag = DataService.GetTouchAppSetting("EnableAnimation");
            // Only the exact string "1" turns animation on.
            bool enableAnimation = enableAnimationFlag != null && enableAnimationFlag == "1";
            int autoNavigate = 0;
            int.TryParse(DataService.GetTouchAppSetting("AutoNavigate"), out autoNavigate);
            autoNavigate = autoNavigate < 6 ? 6 : autoNavigate;
            int angle = 0;
            // Angle has no floor, and unparsable text leaves it at 0.
            int.TryParse(DataService.GetTouchAppSetting("Angle"), out angle);
            // Unlike the other settings, int.Parse throws if IsDebug is missing or not numeric, so
            // Init fails.
            int debug = int.Parse(DataService.GetTouchAppSetting("IsDebug"));
            // If the lookup yields null, both IsEnableCardReader and IsEnableFinder report false.
            var terminal = new ServiceFactory().CreateDataService().FindTerminalByID(id);
            // Enum.Parse throws if Mode names no WorkMode member, and then _current keeps its
            // previous value.
            _current = new DeviceContext()
            {
                DeviceID = id,
                WorkMode = (WorkMode)Enum.Parse(typeof(WorkMode), mode),
                Terminal = terminal,
                AnimationInterval = interval,
                AutoNavigate = autoNavigate,
                EnableAnimation = enableAnimation,
                IsDebug = debug == 1,
                Angle = angle
            };
        }
        private static DeviceContext _current;
        /// <summary>
        /// This per-instance lock is used only by the SearchSource setter.
        /// </summary>
        private readonly object _lock = new object();
    }
}
