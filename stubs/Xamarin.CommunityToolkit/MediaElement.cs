// Stands in for Xamarin.CommunityToolkit.UI.Views.MediaElement: a player without sound or
// picture. Setting a Source loads it with a stand-in length (Duration); Play, Pause and
// Position drive the state, and while playing a Device timer moves Position on in real time
// until the end, where MediaEnded is raised (or it starts over when IsLooping).
using System;
using System.Diagnostics;
using Xamarin.CommunityToolkit.Core;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// There are no Opening or Buffering states, unlike the toolkit's enum, so a load goes straight
    /// from Closed to Stopped, or on to Playing when AutoPlay is set.
    /// </summary>
    public enum MediaElementState
    {
        Closed,
        Playing,
        Paused,
        Stopped
    }

    /// <summary>
    /// There is no Stop method or Volume property, unlike the toolkit's MediaElement.
    /// </summary>
    public class MediaElement : View
    {
        /// <summary>The length every loaded source gets; no media is decoded here.</summary>
        public static TimeSpan StandInDuration { get; set; } = TimeSpan.FromSeconds(10);

        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(MediaSource), typeof(MediaElement), null,
            propertyChanged: (bindable, oldValue, newValue) => ((MediaElement)bindable).Load());

        public static readonly BindableProperty AutoPlayProperty = BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(MediaElement), true);

        public static readonly BindableProperty IsLoopingProperty = BindableProperty.Create(nameof(IsLooping), typeof(bool), typeof(MediaElement), false);

        /// <summary>
        /// KeepScreenOn and ShowsPlaybackControls are only stored here and nothing reads them,
        /// whereas the toolkit applies them to the platform player.
        /// </summary>
        public static readonly BindableProperty KeepScreenOnProperty = BindableProperty.Create(nameof(KeepScreenOn), typeof(bool), typeof(MediaElement), false);

        public static readonly BindableProperty ShowsPlaybackControlsProperty = BindableProperty.Create(nameof(ShowsPlaybackControls), typeof(bool), typeof(MediaElement), false);

        static readonly BindablePropertyKey CurrentStatePropertyKey = BindableProperty.CreateReadOnly(nameof(CurrentState), typeof(MediaElementState), typeof(MediaElement), MediaElementState.Closed);

        public static readonly BindableProperty CurrentStateProperty = CurrentStatePropertyKey.BindableProperty;

        static readonly BindablePropertyKey DurationPropertyKey = BindableProperty.CreateReadOnly(nameof(Duration), typeof(TimeSpan?), typeof(MediaElement), null);

        public static readonly BindableProperty DurationProperty = DurationPropertyKey.BindableProperty;

        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(TimeSpan), typeof(MediaElement), TimeSpan.Zero,
            coerceValue: (bindable, value) => ((MediaElement)bindable).Clamp((TimeSpan)value));

        public event EventHandler MediaEnded;

        private readonly Stopwatch PlayClock = new Stopwatch();
        private bool TimerRunning;

        public MediaSource Source
        {
            get => (MediaSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public bool AutoPlay
        {
            get => (bool)GetValue(AutoPlayProperty);
            set => SetValue(AutoPlayProperty, value);
        }

        public bool IsLooping
        {
            get => (bool)GetValue(IsLoopingProperty);
            set => SetValue(IsLoopingProperty, value);
        }

        public bool KeepScreenOn
        {
            get => (bool)GetValue(KeepScreenOnProperty);
            set => SetValue(KeepScreenOnProperty, value);
        }

        public bool ShowsPlaybackControls
        {
            get => (bool)GetValue(ShowsPlaybackControlsProperty);
            set => SetValue(ShowsPlaybackControlsProperty, value);
        }

        public MediaElementState CurrentState
        {
            get => (MediaElementState)GetValue(CurrentStateProperty);
            private set => SetValue(CurrentStatePropertyKey, value);
        }

        public TimeSpan? Duration
        {
            get => (TimeSpan?)GetValue(DurationProperty);
            private set => SetValue(DurationPropertyKey, value);
        }

        /// <summary>Setting it seeks (kept within 0 and Duration).</summary>
        public TimeSpan Position
        {
            get => (TimeSpan)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public void Play()
        {
            if (Duration == null || CurrentState == MediaElementState.Playing)
                return;
            if (Position >= Duration.Value)
                Position = TimeSpan.Zero;
            CurrentState = MediaElementState.Playing;
            PlayClock.Restart();
            if (!TimerRunning)
            {
                TimerRunning = true;
                Device.StartTimer(TimeSpan.FromMilliseconds(50), Tick);
            }
        }

        public void Pause()
        {
            if (CurrentState != MediaElementState.Playing)
                return;
            Advance();
            CurrentState = MediaElementState.Paused;
        }

        private void Load()
        {
            CurrentState = MediaElementState.Closed;
            Position = TimeSpan.Zero;
            Duration = Source == null ? (TimeSpan?)null : StandInDuration;
            if (Source == null)
                return;
            CurrentState = MediaElementState.Stopped;
            if (AutoPlay)
                Play();
        }

        private bool Tick()
        {
            if (CurrentState != MediaElementState.Playing)
                return TimerRunning = false;
            Advance();
            if (Position < Duration.Value)
                return true;
            if (IsLooping)
            {
                Position = TimeSpan.Zero;
                return true;
            }
            CurrentState = MediaElementState.Stopped;
            MediaEnded?.Invoke(this, EventArgs.Empty);
            return TimerRunning = false;
        }

        private void Advance()
        {
            Position += PlayClock.Elapsed;
            PlayClock.Restart();
        }

        private TimeSpan Clamp(TimeSpan value)
        {
            var end = Duration ?? TimeSpan.Zero;
            return value < TimeSpan.Zero ? TimeSpan.Zero : value > end ? end : value;
        }
    }
}
