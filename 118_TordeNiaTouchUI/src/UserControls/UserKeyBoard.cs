/*
 * Builds a four-row on-screen keyboard of digits and capital letters in code. Every button carries
 * its character in Tag, and a click passes that character to the callback given to a constructor
 * or set later with SetAction. The fourth row depends on the confirm label passed to the
 * constructor: with a non-empty label it ends in a confirm key ('\r', exposed as OkButton);
 * otherwise it ends in a clear key ('\a'). SetLine2DisableButton greys out second-row keys by
 * their label after first re-enabling them all. Init runs after InitializeComponent because it
 * fills the line1 to line4 panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// UserKeyBoard.xaml 的交互逻辑
    /// </summary>
    public partial class UserKeyBoard
    {
        private const string LINE1 = "1234567890";
        private const string LINE2 = "QWERTYUIOP";
        private const string LINE3 = "ASDFGHJKL\b";//回删
        /// <summary>
        /// LINE4 and LINE5 have the same letters and differ only in their last key, and Init places
        /// one of them as the fourth row.
        /// </summary>
        private const string LINE4 = "ZXCVBNM\r";//回车
        private const string LINE5 = "ZXCVBNM\a";//响铃

        private Action<char> _action;
        /// <summary>
        /// Read by CreateButton as the confirm key's text; it stays null when no label is given,
        /// and in that case no confirm key is built.
        /// </summary>
        public string _okContent;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserKeyBoard() : this(null, null)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserKeyBoard(string okContent)
            : this(null, okContent)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserKeyBoard(Action<char> action)
            : this(action, null)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserKeyBoard(Action<char> action, string okContent)
        {
            this._action = action;
            this.InitializeComponent();
            // A null or empty label builds the clear-key row, so new UserKeyBoard() gets LINE5 and
            // OkButton stays null.
            if (string.IsNullOrEmpty(okContent))
            {
                this.Init(0);
            }
            else
            {
                _okContent = okContent ?? "确定";
                this.Init(1);
            }
        }

        /// <summary>
        /// 确定按钮.
        /// </summary>
        public Button OkButton { get; private set; }

        /// <summary>
        /// 设置响应方法
        /// </summary>
        /// <param name="action"></param>
        public void SetAction(Action<char> action)
        {
            this._action = action;
        }

        /// <summary>
        /// 创建按钮
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private Button CreateButton(char c)
        {
            Button ret = new Button
                {
                    Tag = c
                };
            // The special keys get wider buttons, 120 for confirm and 150 for clear, while every
            // other key is 75 wide, and all of them are 60 high.
            if (c == '\r')
            {
                ret.Content = _okContent;
                ret.HorizontalAlignment = HorizontalAlignment.Right;
                ret.FontWeight = FontWeights.Normal;
                ret.Width = 120;
                ret.Style = (Style)FindResource("Keyboard_Button1");
                OkButton = ret;
                ret.Height = 60;
            }
            else if (c == '\a')
            {
                // The clear key's Tag is '\a', so the callback receives that character when it is
                // clicked.
                ret.Content = "清     除";
                ret.HorizontalAlignment = HorizontalAlignment.Right;
                ret.Width = 150;
                ret.Style = (Style)FindResource("Main_Button");
                ret.Height = 60;
            }
            else
            {
                if (c == '\b')
                {
                    // Backspace shares the clear key's style rather than the letter-key style.
                    ret.Style = (Style)FindResource("Main_Button");
                }
                else
                {
                    ret.Style = (Style)FindResource("Keyboard_Button");
                }
                ret.Content = c == '\b' ? "退格" : c.ToString();
                ret.Width = 75;
                ret.Height = 60;


            }
            ret.Click += OnClick;
            return ret;
        }

        /// <summary>
        /// Matching compares each button's displayed text exactly and with case, so "Q" disables
        /// the Q key and "q" matches nothing. A null or empty list just leaves every second-row key
        /// enabled.
        /// </summary>
        public void SetLine2DisableButton(List<string> listChar)
        {
            // This first pass undoes any earlier disabling and restores black text, so each call
            // replaces the previously disabled set.
            foreach (var l2 in line2.Children)
            {
                var ctrl = l2 as Button;
                if (!ctrl.IsEnabled)
                {
                    ctrl.IsEnabled = true;
                    ctrl.Foreground = new SolidColorBrush(Colors.Black);
                }
            }

            if (listChar == null || listChar.Count == 0) return;
            foreach (var l2 in line2.Children)
            {
                var ctrl = l2 as Button;
                if (listChar.Exists(p => string.Equals(ctrl.Content.ToString(), p)))
                {
                    ctrl.IsEnabled = false;
                    ctrl.Foreground = new SolidColorBrush(Colors.DarkGray);
                }
            }
        }

        /// <summary>
        /// 创建一行按钮
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private IEnumerable<Button> CreateButtons(string s)
        {
            var ret = new List<Button>();
            Array.ForEach(s.ToArray(), c => ret.Add(CreateButton(c)));
            return ret;
        }

        /// <summary>
        /// 为一行按钮添加按钮
        /// </summary>
        private void Init(int LinFour)
        {
            Array.ForEach(LINE1.ToArray(), c => this.line1.Children.Add(CreateButton(c)));
            Array.ForEach(LINE2.ToArray(), c => this.line2.Children.Add(CreateButton(c)));
            Array.ForEach(LINE3.ToArray(), c => this.line3.Children.Add(CreateButton(c)));
            // A value of 1 builds LINE4 with the confirm key, and any other value builds LINE5
            // with the clear key.
            if (LinFour == 1)
            {
                Array.ForEach(LINE4.ToArray(), c => this.line4.Children.Add(CreateButton(c)));
            }
            else
            {
                Array.ForEach(LINE5.ToArray(), c => this.line4.Children.Add(CreateButton(c)));
            }
        }

        /// <summary>
        /// 按钮点击方法
        /// </summary>
        protected virtual void OnClick(object sender, RoutedEventArgs e)
        {
            if (_action == null) return;
            var ctrl = sender as Button;
            // Tag holds the character set in CreateButton, for example '\r' for the confirm key.
            var c = (char) ctrl.Tag;
            _action(c);
        }
    }
}
