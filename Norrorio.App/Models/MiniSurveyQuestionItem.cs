namespace Norrorio.App.Models
{
    /// <summary>
    /// One answer of a question; QuizAnswer marks the right answer of a quiz.
    /// </summary>
    public class MiniSurveyQuestionItem
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public int Votes { get; set; }
        public bool QuizAnswer { get; set; }
    }
}
