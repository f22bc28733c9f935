/*
 * View model for one survey entry, built from either a Project or a CarouselProject, that exposes
 * display text, points and priorities and keeps the source object in Payload. The two constructors
 * fill different subsets of the properties, so any property a constructor does not set keeps its
 * default.
 */
using Norrorio.App.Models;
using ResourcesApp;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Norrorio.App.Controls.Custom
{

    public class SurveyItem
    {
        /// <summary>
        /// Maps project kinds to item types; a kind missing here leaves Type at its enum default.
        /// </summary>
        readonly Dictionary<ProjectKind, SurveyItemType> TypeMapping = new Dictionary<ProjectKind, SurveyItemType>() {
            {  ProjectKind.Normal, SurveyItemType.Partner},
            {  ProjectKind.BlackBox, SurveyItemType.SystemBlackBox},
            {  ProjectKind.Telephone, SurveyItemType.SystemPhone},
            {  ProjectKind.Platform, SurveyItemType.VerdientMit },
            {  ProjectKind.Router, SurveyItemType.SystemRouter },
            {  ProjectKind.ProfilingSurvey, SurveyItemType.SystemActionProfilingSurvey },
            {  ProjectKind.QualificationSurvey, SurveyItemType.SystemActionQualificationSurvey},
            {  ProjectKind.Swipe, SurveyItemType.SystemSwipe },
        };
        public SurveyItem()
        {
        }

        public SurveyItem(Project Project)
        {
            // Only mapped kinds set Type, so an unmapped Project.Kind raises no error.
            if (TypeMapping.ContainsKey(Project.Kind))
                Type = TypeMapping[Project.Kind];
            Title = Project.Topic;
            Duration = Project.Duration;
            EndDate = Project.End;
            Points = Project.BonusPointsComplete;
            // Project points are marked fixed; the carousel constructor leaves PointsFix false.
            PointsFix = true;
            Payload = Project;
        }

        public SurveyItem(CarouselProject Project)
        {
            // Carousel entries are always shown as partner surveys, titled with the generic survey
            // label.
            Type = SurveyItemType.Partner;
            Title = AppEntries.LABEL_Survey;
            Duration = Project.Duration;
            Points = Project.BonusPoints;
            PartnerPriority = Project.PartnerPriority;
            SurveyPriority = Project.SurveyPriority;
            Payload = Project;
        }

        public SurveyItemType Type { get; set; }
        public string Icon { get; set; }
        public Color IconColor { get; set; } = Color.FromHex("#B0E566");
        public string Title { get; set; }
        public string Duration { get; set; }
        public string DurationText
        {
            // Null or empty Duration gives empty text; otherwise a Duration of "15" gives the
            // duration label followed by ": 15".
            get { return !String.IsNullOrEmpty(Duration) ? String.Format("{0}: {1}", AppEntries.LABEL_DurationMinutes, Duration) : String.Empty; }
        }
        public DateTime? EndDate { get; set; }
        public string EndDateText
        {
            // Formats the date with the current culture's short date pattern; a null EndDate, as
            // on carousel items, gives empty text.
            get { return EndDate != null ? String.Format("{0} {1}", AppEntries.LABEL_To, EndDate.Value.ToShortDateString()) : String.Empty; }
        }
        public int? Points { get; set; }
        public bool PointsFix { get; set; }
        public int PartnerPriority { get; set; }
        public int SurveyPriority { get; set; }
        /// <summary>
        /// Holds whichever Project or CarouselProject was passed to the constructor, typed as
        /// object.
        /// </summary>
        public object Payload { get; set; }
    }
}
