/*
 * On-screen key pad control that sends each pressed button's text to the callback given to the
 * constructor. Init wires the click handler to every button that is a direct child of a StackPanel
 * directly under root. DefaultPrefix is a string dependency property that bindings can set;
 * nothing in this class reads it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using TordeNia.Touch.UI.ViewModels;

using System.Net.Sockets;
using System.Linq;

namespace TordeNia.Touch.UI.UserControls
{
    public partial class PlateInput : UserControl
    {
        public static readonly DependencyProperty DefaultPrefixProperty = DependencyProperty.Register("DefaultPrefix", typeof(string), typeof(PlateInput));

        public PlateInput(Action<string> action)
        {
            _action = action;
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// This must run after InitializeComponent so that root and its buttons exist.
        /// </summary>
        private void Init()
        {
            var stacks = root.Children.OfType<StackPanel>();
            foreach (var stack in stacks)
            {
                var buttons = stack.Children.OfType<Button>();
                foreach (var button in buttons)
                {
                    button.Click += OnClick;
                }
            }
        }

        private Action<string> _action;

        public string DefaultPrefix
        {
            get
            {
                return (string)GetValue(DefaultPrefixProperty);
            }
            set
            {
                SetValue(DefaultPrefixProperty, value);
            }
        }

        protected virtual void OnClick(object sender, RoutedEventArgs e)
        {
            if (_action != null)
            {
                var button = sender as Button;
                var text = button.Content as string;
                // The back-arrow key is sent as the backspace character. Any other key sends its
                // content string unchanged, or null when the content is not a string.
                if (text == "←")
                    text = '\x8'.ToString();
                _action(text);
            }
        }
    }
}
