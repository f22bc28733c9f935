using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Norrorio.App.Models
{
    /// <summary>
    /// Bindable holder for the brands shown during a BRANDPulse, as SloganCheckViewModel holds slogans.
    /// </summary>
    public class BRANDPulseViewModel
    {
        public ObservableCollection<Brand> Brands { get; } = new ObservableCollection<Brand>();
    }

    /// <summary>
    /// The brands of a BRANDPulse and the dimensions each one is rated on.
    /// </summary>
    public class BRANDPulseList
    {
        public List<Brand> Brands { get; set; } = new List<Brand>();
        public List<Dimension> Dimensions { get; set; } = new List<Dimension>();
    }

    public class Brand
    {
        public int ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// URL of the brand's logo
        /// </summary>
        public string Image { get; set; }
    }

    /// <summary>
    /// Vote on one brand: the swipe result plus one score per dimension.
    /// </summary>
    public class BRANDPulseDimensionVote
    {
        public int BrandID { get; set; }

        public bool SwipeValue { get; set; }

        /// <summary>
        /// Key = Dimension-ID
        /// byte Value = Value
        /// </summary>
        public Dictionary<int, byte> DimensionValues { get; set; } = new Dictionary<int, byte>();
    }
}
