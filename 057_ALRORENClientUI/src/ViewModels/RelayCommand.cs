/*
 * Wraps a parameterless action as a WPF command that can always execute and ignores its parameter.
 */
using System;
using System.Windows.Input;

namespace ALROREN.Client.UI.ViewModels
{
    public class RelayCommand : ICommand
    {
        private readonly Action action;

        public RelayCommand(Action action)
        {
            this.action = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            // Subscribers are forwarded to CommandManager.RequerySuggested, so WPF decides when to
            // re-query CanExecute.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            action();
        }
    }
}
