/*
 * Frame that acts as a button, holding a bindable command, its parameter, a selection state and
 * selected colours for its renderer to read. SendClickedCommand passes a click on to the bound
 * command.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Norrorio.App.Controls
{
    /// <summary>
    /// Frame used as a button; its Android renderer toggles Selected and calls SendClickedCommand
    /// on release. Color.Default for the selected colours means they do not change.
    /// </summary>
    public class ButtonFrame : Frame
    {
        /// <summary>
        /// Both command properties default to null, so a frame with nothing bound does nothing on
        /// click.
        /// </summary>
        public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(ButtonFrame), null);
        public static readonly BindableProperty ClickedCommandParameterProperty = BindableProperty.Create(nameof(ClickedCommandParameter), typeof(object), typeof(ButtonFrame), null);
        /// <summary>
        /// Selected carries no logic in this class, and reacting to it and to the colours below is
        /// left to the renderer.
        /// </summary>
        public static readonly BindableProperty SelectedProperty = BindableProperty.Create(nameof(Selected), typeof(bool), typeof(ButtonFrame), false);
        public static readonly BindableProperty SelectedBackgroundColorProperty = BindableProperty.Create(nameof(SelectedBackgroundColor), typeof(Color), typeof(ButtonFrame), Color.Default);
        public static readonly BindableProperty SelectedBorderColorProperty = BindableProperty.Create(nameof(SelectedBorderColor), typeof(Color), typeof(ButtonFrame), Color.Default);

        public ICommand ClickedCommand
        {
            get { return (ICommand)GetValue(ClickedCommandProperty); }
            set { SetValue(ClickedCommandProperty, value); }
        }

        public object ClickedCommandParameter
        {
            get { return GetValue(ClickedCommandParameterProperty); }
            set { SetValue(ClickedCommandParameterProperty, value); }
        }

        public bool Selected
        {
            get { return (bool)GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        public Color SelectedBackgroundColor
        {
            get { return (Color)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }
        }

        public Color SelectedBorderColor
        {
            get { return (Color)GetValue(SelectedBorderColorProperty); }
            set { SetValue(SelectedBorderColorProperty, value); }
        }

        public void SendClickedCommand()
        {
            // Execute runs only when a command is bound and CanExecute accepts the same parameter
            // that Execute then receives. A disabled command drops the click without any notice.
            if (ClickedCommand != null && ClickedCommand.CanExecute(ClickedCommandParameter))
                ClickedCommand.Execute(ClickedCommandParameter);
        }
    }
}
