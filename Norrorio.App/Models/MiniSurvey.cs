using System;
using System.Collections.Generic;

namespace Norrorio.App.Models
{
    public enum MiniSurveyStateEnum
    {
        Verification,
        Active,
        Finished,
        Denied
    }

    /// <summary>
    /// A member's mini survey: its questions, its state and what the other members made of it.
    /// Liked and Disliked are the current user's vote, null when the user did not vote.
    /// </summary>
    public class MiniSurvey
    {
        public int ID { get; set; }
        public Guid GUID { get; set; }
        public string Name { get; set; }
        public MiniSurveyStateEnum State { get; set; }
        public DateTime CreationDate { get; set; }
        public MiniSurveyCreator Creator { get; set; }
        public bool? Liked { get; set; }
        public bool? Disliked { get; set; }
        public int Likes { get; set; }
        public int Dislikes { get; set; }
        public int Participations { get; set; }
        public List<MiniSurveyQuestion> Questions { get; set; }
    }
}
