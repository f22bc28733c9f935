using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Norrorio.App.Models.ViewModels
{
    /// <summary>
    /// The change notification the app's view models share.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sets the field and announces the property.
        /// </summary>
        protected void Set<T>(ref T Field, T Value, [CallerMemberName] string Name = null)
        {
            Field = Value;
            OnPropertyChanged(Name);
        }

        protected void OnPropertyChanged([CallerMemberName] string Name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(Name));
        }
    }
}
