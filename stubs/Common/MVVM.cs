// Stand-in for the application's MVVM base (Common.MVVM): property change notification.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Common.MVVM
{
    public abstract class ObservableItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
