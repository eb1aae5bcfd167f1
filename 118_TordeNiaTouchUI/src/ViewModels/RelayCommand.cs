/*
 * An ICommand that runs a stored Action, ignoring its parameter, and always reports that it can
 * execute.
 */
using System;
using System.Windows.Input;

namespace TordeNia.Touch.UI.ViewModels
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

        /// <summary>
        /// Handlers are forwarded to CommandManager.RequerySuggested, so WPF's global requery
        /// prompts re-checks.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            this.action.Invoke();
        }
    }
}
