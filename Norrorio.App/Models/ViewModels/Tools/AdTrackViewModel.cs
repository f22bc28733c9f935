using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Tools
{
    /// <summary>
    /// An ad: the intro, then its media by type (an image carousel, one image, audio or video),
    /// then the button to its survey. The survey button shows when the media has ended, at the
    /// start for one image, and once the last image of a carousel is reached.
    /// </summary>
    public class AdTrackViewModel : ViewModelBase
    {
        private AdTrack _Ad;
        private AdTrackMultimedia _MultimediaImage, _MultimediaAudioVideo;
        private int _CurrentProspectPosition;
        private bool _MultimediaIsImage, _MultimediaIsAudio, _MultimediaIsVideo, _SurveyButtonIsVisible, _ShowIntro, _ShowLoading, _ShowError;
        private double _VideoAudioProgress;
        private TimeSpan? _VideoAudioLength;
        private TimeSpan _CurrentVideoAudioPosition;

        public AdTrack Ad { get => _Ad; set => Set(ref _Ad, value); }
        public ObservableCollection<AdTrackMultimedia> MultimediaProspectImages { get; } = new ObservableCollection<AdTrackMultimedia>();
        public AdTrackMultimedia MultimediaImage { get => _MultimediaImage; set => Set(ref _MultimediaImage, value); }
        public AdTrackMultimedia MultimediaAudioVideo { get => _MultimediaAudioVideo; set => Set(ref _MultimediaAudioVideo, value); }
        public bool MultimediaIsImage { get => _MultimediaIsImage; set => Set(ref _MultimediaIsImage, value); }
        public bool MultimediaIsAudio { get => _MultimediaIsAudio; set => Set(ref _MultimediaIsAudio, value); }
        public bool MultimediaIsVideo { get => _MultimediaIsVideo; set => Set(ref _MultimediaIsVideo, value); }
        public bool SurveyButtonIsVisible { get => _SurveyButtonIsVisible; set => Set(ref _SurveyButtonIsVisible, value); }
        public bool ShowIntro { get => _ShowIntro; set => Set(ref _ShowIntro, value); }
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowError { get => _ShowError; set => Set(ref _ShowError, value); }
        public double VideoAudioProgress { get => _VideoAudioProgress; set => Set(ref _VideoAudioProgress, value); }

        public int CurrentProspectPosition
        {
            get => _CurrentProspectPosition;
            set
            {
                Set(ref _CurrentProspectPosition, value);
                if (!ShowIntro)
                    CheckImagesSeen();
            }
        }

        /// <summary>
        /// The length of the audio or video, known once the player has loaded it.
        /// </summary>
        public TimeSpan? VideoAudioLength
        {
            get => _VideoAudioLength;
            set
            {
                _VideoAudioLength = value;
                ShowLoading = !value.HasValue;
            }
        }

        /// <summary>
        /// The player's position; the progress is its share of the length.
        /// </summary>
        public TimeSpan CurrentVideoAudioPosition
        {
            get => _CurrentVideoAudioPosition;
            set
            {
                _CurrentVideoAudioPosition = value;
                VideoAudioProgress = VideoAudioLength > TimeSpan.Zero ? value.TotalMilliseconds / VideoAudioLength.Value.TotalMilliseconds : 0;
            }
        }

        public ICommand StartAdTrackCommand { get; }
        public ICommand OpenSurveyCommand { get; }

        public AdTrackViewModel()
        {
            StartAdTrackCommand = new Command(() =>
            {
                ShowIntro = false;
                CheckImagesSeen();
            });
            OpenSurveyCommand = new Command(async () => await Browser.OpenAsync(Ad.SurveyLink));
        }

        /// <summary>
        /// Shows the intro and hands the ad's media files to the view of its type; an ad without
        /// media files shows the app error.
        /// </summary>
        public void LoadAds(AdTrack Ad)
        {
            this.Ad = Ad;
            ShowIntro = true;
            var Files = (Ad.Multimedia ?? Enumerable.Empty<string>()).Select(x => new AdTrackMultimedia { Source = x }).ToList();
            if (Files.Count == 0)
            {
                ShowError = true;
                return;
            }

            MultimediaIsImage = Ad.MultimediaType == AdTrackMultimediaType.Image;
            MultimediaIsAudio = Ad.MultimediaType == AdTrackMultimediaType.Audio;
            MultimediaIsVideo = Ad.MultimediaType == AdTrackMultimediaType.Video;
            if (Ad.MultimediaType == AdTrackMultimediaType.Images)
                Files.ForEach(MultimediaProspectImages.Add);
            else if (MultimediaIsImage)
                MultimediaImage = Files[0];
            else
            {
                ShowLoading = true;
                MultimediaAudioVideo = Files[0];
            }
        }

        public void ShowSurveyButton()
        {
            SurveyButtonIsVisible = true;
        }

        private void CheckImagesSeen()
        {
            if (MultimediaIsImage || MultimediaProspectImages.Count > 0 && CurrentProspectPosition == MultimediaProspectImages.Count - 1)
                ShowSurveyButton();
        }
    }
}
