/*
 * Base class for view models. Subclasses call OnPropertyChanged with a property name to notify
 * bound views, and the call does nothing when no handler is subscribed.
 */
using System.ComponentModel;

namespace TordeNia.Touch.UI.ViewModels
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
    }
}
