/*
 * Gives view models change notification: IsBusy, Title and any derived property set through
 * SetProperty store the value and raise PropertyChanged with the property's name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace galtatix.Shared.Views
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for every changed value, so the XAML
    /// bindings see it.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        private string _title = string.Empty;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// The caller's name fills propertyName, so setting IsBusy raises "IsBusy". An equal value
        /// returns false and raises nothing. The field is written before the event, so handlers
        /// read the new value.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
            {
                return false;
            }

            backingStore = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
