/*
 * Builds a two-row numeric touch keypad in code. Each character of the two row strings becomes a
 * button whose Tag holds that character, and a click hands that character to the current callback.
 * The callback comes from a constructor or is replaced later through SetAction; while none is set,
 * clicks do nothing. The carriage-return character becomes the confirm key, exposed as OkButton,
 * and backspace is shown as an arrow. InitializeComponent must run before Init, because Init fills
 * the line1 and line2 panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TordeNia.Touch.UI.UserControls
{
    /// <summary>
    /// NumKeyBoard.xaml 的交互逻辑
    /// </summary>
    public partial class NumKeyBoard
    {
        /// <summary>
        /// The trailing '\b' in this row produces the delete key.
        /// </summary>
        private const string LINE1 = "12345\b";
        /// <summary>
        /// '\r' marks the confirm key, which is the last key of the second row.
        /// </summary>
        private const string LINE2 = "67890\r";
        private Action<char> _action;
        private string _okContent;


        /// <summary>
        /// 确定按钮.
        /// </summary>
        public Button OkButton { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NumKeyBoard()
            : this(null, null)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NumKeyBoard(string okContent)
            : this(null, okContent)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NumKeyBoard(Action<char> action)
            : this(action, null)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NumKeyBoard(Action<char> action, string okContent)
        {
            this._action = action;
            // A null label falls back to the default text, and it must be set before Init runs,
            // since CreateButton reads it for the confirm key.
            _okContent = okContent ?? "确定";
            this.InitializeComponent();
            this.Init();
        }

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
            if (c == '\r')
            {
                ret.Content = _okContent;
                ret.FontSize = 15;
                ret.FontWeight = FontWeights.Normal;
                ret.Width = 60;
                ret.Style = (Style)FindResource("Num_Button1");
                // Only the '\r' key is stored here, so OkButton refers to the single confirm key
                // built by Init.
                OkButton = ret;
            }
            else
            {
                ret.Content = c == '\b' ? "←" : c.ToString();                
                ret.Style = (Style) FindResource("Num_Button");
            }
            ret.Click += OnClick;
            return ret;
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
        private void Init()
        {
            Array.ForEach(LINE1.ToArray(), c => this.line1.Children.Add(CreateButton(c)));
            Array.ForEach(LINE2.ToArray(), c => this.line2.Children.Add(CreateButton(c)));
        }

        /// <summary>
        /// 按钮点击方法
        /// </summary>
        protected virtual void OnClick(object sender, RoutedEventArgs e)
        {
            if (_action == null) return;
            var ctrl = sender as Button;
            // CreateButton put the key's character in Tag, so this cast gets it back, for example
            // '\b' for the arrow key.
            var c = (char)ctrl.Tag;
            _action(c);
        }
    }
}
