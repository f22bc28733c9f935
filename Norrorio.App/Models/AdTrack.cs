using System.Collections.Generic;
using Xamarin.Forms;

namespace Norrorio.App.Models
{
    /// <summary>
    /// An ad to watch or listen to, followed by a survey. Multimedia holds the addresses of its
    /// media files: several images, one image, or one audio or video file.
    /// </summary>
    public class AdTrack
    {
        public int ID { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// Font Awesome glyph shown on the intro
        /// </summary>
        public string IconCode { get; set; }

        public string IntroText { get; set; }

        public AdTrackMultimediaType MultimediaType { get; set; }

        public List<string> Multimedia { get; set; } = new List<string>();

        public string SurveyLink { get; set; }
    }

    /// <summary>
    /// One media file of an ad, as an image or as the source of a media player.
    /// </summary>
    public class AdTrackMultimedia
    {
        public string Source { get; set; }

        public ImageSource ImageSource => Source;
    }
}
