/*
 * Fills the footer's weekday, date, AM/PM marker and 24-hour time from the clock, and appends the
 * running assembly's version to ShowText. The constructor sets these values once through Init and
 * UpdateUI, and any failure is written to the shared log with a millisecond timestamp.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using TordeNia.Common.Log;
using TordeNia.Touch.Models;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// Interaction logic for FooterChild.xaml
    /// </summary>
    public partial class FooterChild
    {
        #region Constant
        /// <summary>
        /// Indexed by the DayOfWeek value, where Sunday is 0 and Saturday is 6, so the seven
        /// characters cover every day.
        /// </summary>
        private const string _DAYS = "天一二三四五六";
        #endregion Constant
        #region Field
        private static ILog log=new TordeNia.Touch.Services.ServiceFactory().CreateLog();
        #endregion Field
        #region UI Event

        #region Constructor

        public FooterChild()
        {
            InitializeComponent();
            Init();
            SText();
        }

        private void SText()
        {
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
         
            // Appends rather than replaces, so the version follows whatever text the XAML gives
            // ShowText.
            ShowText.Text += version;
        }

        #endregion Constructor
       
        #endregion UI Event
        #region Method

        private void Init()
        {

            UpdateUI();
        }

        private void UpdateUI()
        {
            try
            {
                DateTime now = DateTime.Now;
                txtDay.Text = "星期" + _DAYS[(int)now.DayOfWeek];
                txtDate.Text = now.ToString("yyyy-MM-dd");
                // Strictly greater than noon: at exactly 12:00:00 the suffix is AM, and at
                // 12:00:01 it is PM.
                txtSuffix.Text = now.TimeOfDay > TimeSpan.FromHours(12) ? "PM" : "AM";
                txtTime.Text = now.ToString("HH:mm");
            }
            catch(Exception ex)
            {
                // Only the stack trace is logged after the prefix, not the exception message.
                Log("缴费定时器错误：" + ex.StackTrace);
            }
            
        }

       
        private static void Log(string arg)
        {
            // Argument order puts the timestamp ({1}) before the message ({0}) and ends the entry
            // with CRLF.
            string format = String.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));           
            log.Write(format );           
        }

        #endregion Method
    }
}
