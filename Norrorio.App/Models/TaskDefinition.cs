using System;

namespace Norrorio.App.Models
{
    /// <summary>
    /// Aufgabe ohne einzelne Werte gleichzusetzen
    /// zB. für eine Liste von Tasks
    /// </summary>
    public class TaskDefinition
    {
        public int ID { get; set; }

        /// <summary>
        /// * 1 = Smart Photo Task
        /// * 2 = Survey Question Task
        /// </summary>
        public int TaskKind { get; set; }

        /// <summary>
        /// Null when the task is not tied to a poll date.
        /// </summary>
        public int? PollDateID { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string LocationDescription { get; set; }

        public int PictureAmount { get; set; }

        public int BonusPoints { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Latitude, Longitude and MaxDistance are nullable, so a task may carry no location at
        /// all.
        /// </summary>
        public decimal? Latitude { get; set; }

        public decimal? Longitude { get; set; }

        public decimal? MaxDistance { get; set; }
    }
}
