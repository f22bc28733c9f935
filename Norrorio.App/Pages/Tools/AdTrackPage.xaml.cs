/*
 * Plays one ad's audio or video and keeps its buttons in step with playback and device volume. On
 * first appearance the view model loads the ad, and for audio or video ads a 200 ms poll pauses
 * playback and swaps the play buttons for a volume prompt while the volume is zero. The shared
 * MediaEnded flag stops that poll when media ends or the page disappears, and a later appearance
 * restarts it. Play taps start a 100 ms timer that copies the player position to the view model.
 */
using Norrorio.App.Code.Services;
using Norrorio.App.Models;
using Norrorio.App.Models.ViewModels.Tools;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Tools
{
	public partial class AdTrackPage : ContentPage
	{
		private bool IsInitialized = false;
		private AdTrack CurrentAd;
		private bool MediaEnded = false;
		/// <summary>
		/// Holds the volume poll so a later appearance can restart the same one; it stays null for
		/// ads that are neither audio nor video.
		/// </summary>
		private Func<bool> VolumePoll;

		public AdTrackPage(AdTrack AT)
		{
			CurrentAd = AT;
			// On iOS the main flyout page's swipe gesture is switched off when this page is built.
			if (NorrorioService.GetRunningOS().Equals("iOS"))
			{
				(Xamarin.Forms.Application.Current.MainPage as FlyoutPage).IsGestureEnabled = false;
			}
			InitializeComponent();
		}

		private void ContentPage_Appearing(object sender, EventArgs e)
		{
			// Appearing can fire more than once, so loading and the poll start only on the first
			// appearance; a poll stopped by the page disappearing starts again on each return.
			if (IsInitialized == false)
			{
				(BindingContext as AdTrackViewModel).LoadAds(CurrentAd);

				if (CurrentAd.MultimediaType == AdTrackMultimediaType.Audio ||
					CurrentAd.MultimediaType == AdTrackMultimediaType.Video)
				{
					// The assignment inside the argument both starts the poll and keeps it in
					// VolumePoll.
					Device.StartTimer(TimeSpan.FromMilliseconds(200), VolumePoll = () =>
					{
						if (NorrorioService.GetAudioVolume() == 0)
						{
							btnAudioPlay.IsVisible = false;
							btnAudioPause.IsVisible = false;
							btnVideoPlay.IsVisible = false;
							btnVideoPause.IsVisible = false;

							gvAudioVolumeEnable.IsVisible = true;
							gvVideoVolumeEnable.IsVisible = true;

							if (AudioControl.CurrentState == Xamarin.CommunityToolkit.UI.Views.MediaElementState.Playing)
							{
								AudioControl.Pause();
							}
							if (VideoControl.CurrentState == Xamarin.CommunityToolkit.UI.Views.MediaElementState.Playing)
							{
								VideoControl.Pause();
							}
						}
						else
						{
							// Play buttons come back only for players not already playing; pause
							// buttons keep whatever the tap handlers last set.
							if (AudioControl.CurrentState != Xamarin.CommunityToolkit.UI.Views.MediaElementState.Playing)
							{
								btnAudioPlay.IsVisible = true;
							}
							if (VideoControl.CurrentState != Xamarin.CommunityToolkit.UI.Views.MediaElementState.Playing)
							{
								btnVideoPlay.IsVisible = true;
							}

							gvAudioVolumeEnable.IsVisible = false;
							gvVideoVolumeEnable.IsVisible = false;
						}

						// Returning false ends the timer, so setting MediaEnded stops the poll by
						// its next tick.
						return !MediaEnded;
					});
				}

				IsInitialized = true;
			}
			else if (VolumePoll != null && MediaEnded)
			{
				// The flag must be cleared first, or the restarted poll would return false on its
				// first tick and stop at once.
				MediaEnded = false;
				Device.StartTimer(TimeSpan.FromMilliseconds(200), VolumePoll);
			}
		}

		private void ContentPage_Disappearing(object sender, EventArgs e)
		{
			MediaEnded = true;
		}

		private void MediaElement_MediaEnded(object sender, EventArgs e)
		{
			MediaEnded = true;
			(BindingContext as AdTrackViewModel).ShowSurveyButton();

			// Whichever player ended, the video controls are hidden and the audio buttons reset to
			// Play.
			VideoControls.IsVisible = false;
			btnAudioPause.IsVisible = false;
			btnAudioPlay.IsVisible = true;
		}

		private void MediaElement_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("Duration"))
			{
				(BindingContext as AdTrackViewModel).VideoAudioLength = (sender as Xamarin.CommunityToolkit.UI.Views.MediaElement).Duration;
			}
		}

		private void VideoPlay_Tapped(object sender, EventArgs e)
		{
			VideoControl.Play();

			btnVideoPlay.IsVisible = false;
			btnVideoPause.IsVisible = true;

			// Each Play tap starts a new timer, which stops on the first tick where the player is
			// no longer Playing.
			Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
			{
				(BindingContext as AdTrackViewModel).CurrentVideoAudioPosition = VideoControl.Position;

				return VideoControl.CurrentState == Xamarin.CommunityToolkit.UI.Views.MediaElementState.Playing;
			});
		}

		private void VideoPause_Tapped(object sender, EventArgs e)
		{
			VideoControl.Pause();

			btnVideoPlay.IsVisible = true;
			btnVideoPause.IsVisible = false;
		}

		private void AudioPlay_Tapped(object sender, EventArgs e)
		{
			// A finished track rests at its full duration, so Play rewinds it first: at 0:30 of
			// 0:30 it restarts from 0:00.
			if (AudioControl.Position == AudioControl.Duration)
			{
				AudioControl.Position = TimeSpan.Zero;
			}

			AudioControl.Play();

			btnAudioPlay.IsVisible = false;
			btnAudioPause.IsVisible = true;

			Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
			{
				(BindingContext as AdTrackViewModel).CurrentVideoAudioPosition = AudioControl.Position;

				return AudioControl.CurrentState == Xamarin.CommunityToolkit.UI.Views.MediaElementState.Playing;
			});
		}

		private void AudioPause_Tapped(object sender, EventArgs e)
		{
			AudioControl.Pause();

			btnAudioPlay.IsVisible = true;
			btnAudioPause.IsVisible = false;
		}
	}
}
