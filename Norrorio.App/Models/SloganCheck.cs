/*
 * Holds slogan check data: a bindable view model wrapping an observable list of SloganCheck
 * entries, the entry type itself, and a vote carrying a swipe value and byte values per dimension.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Norrorio.App.Models
{
    
    public class SloganCheckViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName]string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Starts as an empty collection, so Slogans is not null unless a caller assigns null.
        /// </summary>
        ObservableCollection<SloganCheck> items = new ObservableCollection<SloganCheck>();
        public ObservableCollection<SloganCheck> Slogans
        {
            get
            {
                return items;
            }
            set
            {
                // Compares references only, so assigning the same collection does nothing; changes
                // to items inside it are reported by ObservableCollection itself, not by this
                // event.
                if (items != value)
                {
                    items = value;
                    RaisePropertyChanged();
                }
            }
        }
    }


    public class SloganCheck {

        public int ID { get; set; }

        public string Name { get; set; }

        public string Slogan { get; set; }

        /// <summary>
        /// Get/Set Property for a test slogan 
        /// </summary>
        public bool IsTest { get; set; }

        public int Position { get; set; }

        public int MaxPosition { get; set; }

    }

    public class SloganCheckDimensionVote
    {
        public SloganCheckDimensionVote()
        {
            // Created empty so callers can add dimension values at once; each dimension ID can
            // appear only once as a key.
            DimensionValues = new Dictionary<int, byte>();
        }

        public int SloganCheckID { get; set; }

        public bool SwipeValue { get; set; }

        public bool IsTest { get; set; }

        /// <summary>
        /// Key = Dimension-ID
        /// byte Value = Value
        /// </summary>
        public Dictionary<int, byte> DimensionValues { get; set; }

    }
}
