using System.Collections.Generic;
using Norrorio.App.Models;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Norrorio.App.Controls
{
    /// <summary>
    /// A map whose pins carry a task; the Android renderer draws them as markers with the task in
    /// the info window.
    /// </summary>
    public class NorrorioMap : Map
    {
        public List<NorrorioPin> CustomPins { get; set; } = new List<NorrorioPin>();
    }

    public class NorrorioPin
    {
        public Pin Pin { get; set; }

        public TaskDefinition TaskDefinition { get; set; }

        /// <summary>
        /// Shows the pin's task (a tap on the info window).
        /// </summary>
        public void OpenTask()
        {
            App.CurrentNavigation.PushAsync(new ContentPage
            {
                Title = TaskDefinition.Title,
                Content = new StackLayout { Padding = 20, Children = { new Label { Text = TaskDefinition.LocationDescription }, new Label { Text = TaskDefinition.Description } } }
            });
        }
    }
}
