using System;
using Norrorio.App.Controls;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using System.Linq;

namespace Norrorio.App.Models
{
    /// <summary>
    /// One card in the offerwall list. When PageType is set, it and PagePayload choose the details
    /// page shown on tap.
    /// </summary>
    public class OfferwallItem
    {
        public OfferwallItem()
        {
        }

        /// <summary>
        /// A tile for one of the user's current interviews.
        /// </summary>
        public OfferwallItem(Project Project)
        {
            Category = OfferwallItemCategory.Survey;
            Title = Project.Topic;
            ProjectID = Project.Identifier;
            EndDate = Project.End;
            Points = Project.BonusPointsComplete;
            Duration = ConvertDuration(Project.Duration);
            Link = Project.Link;
            Description = Project.IntroText;
        }

        /// <summary>
        /// A tile for a partner survey.
        /// </summary>
        public OfferwallItem(CarouselProject Project)
        {
            Category = OfferwallItemCategory.Survey;
            Title = ResourcesApp.AppEntries.LABEL_Survey;
            Points = Project.BonusPoints;
            Duration = ConvertDuration(Project.Duration);
            Link = Project.Link;
            PartnerPriority = Project.PartnerPriority;
            ProjectPriority = Project.SurveyPriority;
            BackgroundColor = Color.FromHex("#525E6A");
        }

        public Color BackgroundColor { get; set; } = Color.FromHex("#EDEEF0");

        public Color IconColor { get; set; } = Color.FromHex("#575E73");

        public Color PointsColor { get; set; } = Color.FromHex("#B0E566");

        public Color RibbonColor { get; set; } = Color.FromHex("#F0AD4E");

        public Color RibbonTextColor { get; set; } = Color.White;


        /// <summary>
        /// Survey / Points / Challenge
        /// </summary>
        public OfferwallItemCategory Category { get; set; }

        /// <summary>
        /// Survey Topic
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Project-ID to show in the Details
        /// </summary>
        public string ProjectID { get; set; }

        /// <summary>
        /// Date for expiring
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Subtitle built from ProjectID and EndDate, either of which may be missing. Example:
        /// "P123" with an end date gives "P123 / " plus the short date in the current culture. If
        /// neither is set, the result is an empty string.
        /// </summary>
        public string Details
        {
            get
            {
                if (!String.IsNullOrEmpty(ProjectID) && EndDate.HasValue)
                {
                    return ProjectID + " / " + EndDate.Value.ToShortDateString();
                }
                else if (!String.IsNullOrEmpty(ProjectID))
                {
                    return ProjectID;
                }
                else if (EndDate.HasValue)
                {
                    return EndDate.Value.ToShortDateString();
                }
                // Empty rather than null, so a bound label simply shows nothing.
                return "";
            }
        }

        /// <summary>
        /// Bonuspoints
        /// </summary>
        public int Points { get; set; }

        /// <summary>
        /// Image filename
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// Image when the image-source is not given
        /// </summary>
        public byte[] ImageData { get; set; }

        /// <summary>
        /// Duration
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Ribbon on the top
        /// </summary>
        public string RibbonText { get; set; }

        /// <summary>
        /// Link to survey
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// Products we need to test
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Here you can put a Xamaring Page
        /// The content of this page will be the details when you click on this component
        /// </summary>
        public Type PageType { get; set; }

        /// <summary>
        /// Object for payload to push to details page
        /// </summary>
        public Object PagePayload { get; set; }

        /// <summary>
        /// 0 = ganz normales Listing  (default)
        /// 1 = Top li
        /// 2 = Mittelfeld
        /// 3 = Unten ans Ende der Liste (Zeige nur gleiche und höhere Werte als 3)
        /// im Splitview von Carousel und Offerwall werden alle verarbeiteten gefiltert
        /// </summary>
        public int PartnerPriority { get; set; }

        /// <summary>
        /// Your Projectpriority
        /// (For ranking your display priority)
        /// </summary>
        public int ProjectPriority { get; set; }

        private int ConvertDuration(string duration)
        {
            if (String.IsNullOrEmpty(duration)) return 0;
            if (duration.Contains("-")) {
                duration = duration.Split('-').First();
            }
            int d = 0;
            if (Int32.TryParse(duration, out d)) {
                return d;
            }
            return 0;
        }
    }
}
