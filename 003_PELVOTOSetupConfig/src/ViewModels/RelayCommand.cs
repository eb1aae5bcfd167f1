/*
 * Adapts a parameterless Action to WPF's ICommand so that a view can bind a button to view-model
 * logic.
 */
using System;
using System.Windows.Input;

namespace PELVOTO.Setup.Config.ViewModels
{
    public class RelayCommand : ICommand
    {
        private readonly System.Action action;
        public RelayCommand(System.Action action)
        {
            this.action = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Forwarding to RequerySuggested lets WPF re-query CanExecute when input changes. The
        /// answer is fixed at true.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        public void Execute(object parameter)
        {
            action();
        }
    }
}
