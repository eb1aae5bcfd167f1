/*
 * Routes message display through a replaceable delegate: the default constructor shows a standard
 * WPF MessageBox, and the other lets callers supply any string handler.
 */
using System;
using System.Windows;

namespace TordeNia.Touch.UI.ViewModels
{
    public class InteractionService
    {
        private Action<string> _showMessageBox;

        public InteractionService()
        {
            _showMessageBox = (string m) => MessageBox.Show(m);
        }

        public InteractionService(Action<string> action)
        {
            _showMessageBox = action;
        }

        public void ShowMessageBox(string message)
        {
            _showMessageBox(message);
        }
    }
}
