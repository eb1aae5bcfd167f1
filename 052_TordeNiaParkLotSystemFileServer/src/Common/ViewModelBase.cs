// TordeNia.ParkLotSystem.Common.ViewModelBase / IChange: the property-change base of the file server's window models and what
// its main model accepts changes through (written for this build from their callers).
using System.ComponentModel;

namespace TordeNia.ParkLotSystem.Common
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public interface IChange
    {
        void AcceptChanges(object obj);
    }
}
