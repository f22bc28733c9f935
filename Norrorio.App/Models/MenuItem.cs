/*
 * Menu entry model that notifies bindings when its Selected or IsVisible state changes, and
 * derives its background color from Selected.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Norrorio.App.Models
{
    public class MenuItem : INotifyPropertyChanged
    {
        public string Icon { get; set; }

        public string Title { get; set; }

        public string AutomationID { get; set; }

        public int Order { get; set; }

        public object Value { get; set; }

        private bool _Selected = false;
        public bool Selected { 
            get { return _Selected; }
            set {
                // PropertyChanged is raised only when the value actually changes, so setting the
                // same value twice notifies once.
                if (_Selected != value)
                {
                    _Selected = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _IsVisible = true;
        public bool IsVisible {
            get { return _IsVisible; }
            set {
                if (_IsVisible!=value)
                {
                    _IsVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        public Type TargetType { get; set; }

        /// <summary>
        /// Computed on each read from Selected: light gray #F6F6F6 when unselected and #EEEEEE when
        /// selected. Setting Selected notifies only under the name Selected.
        /// </summary>
        public Xamarin.Forms.Color BackgroundColor
        {
            get
            {
                if (!Selected)
                {
                    return Xamarin.Forms.Color.FromHex("#F6F6F6");
                }
                else {
                    return Xamarin.Forms.Color.FromHex("#EEEEEE");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so Selected and IsVisible raise
        /// events under their own names.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
