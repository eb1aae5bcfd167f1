/*
 * Builds the buttons of an on-screen keyboard and types into a text box: subclasses supply the
 * button style, the Enter label, the target TextBox and the Enter action. CreateButton tags each
 * button with its character. Clicking a character key appends that character to Input, and
 * backspace removes the last character. The newline key runs EnterAction and types nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace TordeNia.Touch.UI.UserControls
{
    public abstract class KeyBoard : UserControl
    {
        protected abstract void Init();
        /// <summary>
        /// button样式
        /// </summary>
        public abstract Style ButtonStyle { get; }
        /// <summary>
        /// enter键显示内容
        /// </summary>
        public abstract string EnterContent { get; }
        /// <summary>
        /// 输入的按键
        /// </summary>
        public abstract TextBox Input { get; }
        /// <summary>
        /// 按键功能事件
        /// </summary>
        public abstract Action EnterAction { get; }

        /// <summary>
        /// 按键设置
        /// </summary>
        protected virtual Button CreateButton(char c)
        {
            // Tag holds the key's character, and OnClick reads it back to decide between appending
            // and deleting.
            var btn = new Button()
            {
                Tag = c
            };
            if (c == '\n')
            {
                SetEnterButton(btn);
                // Enter is not wired to OnClick, so the newline character is never appended to
                // Input. EnterAction is read on each click, not when the button is built.
                btn.Click += (sender, e) =>
                {
                    EnterAction();
                };
            }
            else if (c == '\b')
            {
                SetBackspaceButton(btn);
                btn.Click += OnClick;
            }
            else
            {
                btn.Content = c.ToString();
                btn.Click += OnClick;
            }
            // Uses the subclass-supplied ButtonStyle.
            btn.Style = ButtonStyle;
            return btn;
        }

        /// <summary>
        /// Enter按键
        /// </summary>
        protected virtual void SetEnterButton(Button btn)
        {
            btn.Content = EnterContent;
            btn.FontSize = 15;
            btn.FontWeight = FontWeights.Normal;
            btn.Width = 60;
        }
        /// <summary>
        /// 退格键
        /// </summary>
        protected virtual void SetBackspaceButton(Button btn)
        {
            btn.Content = "←";
        }
        /// <summary>
        /// 点击按键内容进行输入
        /// </summary>
        protected virtual void OnClick(object sender, RoutedEventArgs e)
        {
            var btn = (sender as Button);
            char c = (char)btn.Tag;
            // 8 is '\b', the character of the key set up by SetBackspaceButton.
            if (c == 8)
            {
                // Returning on empty text keeps Substring from being asked for a length of -1.
                if (Input.Text.Length == 0)
                    return;
                Input.Text = Input.Text.Substring(0, Input.Text.Length - 1);
            }
            else
            {
                // Appending a char extends the string, e.g. "AB" plus 'C' gives "ABC".
                Input.Text += c;
            }
        }
    }

}
