// TordeNia.ParkLotSystem.Common.RelayCommand: the window model's button commands (written for this build; runs the given action).
using System;
using System.Windows.Input;

namespace TordeNia.ParkLotSystem.Common
{
    public class RelayCommand : ICommand
    {
        readonly Action<object> execute;

        public RelayCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter) { execute(parameter); }
    }
}
