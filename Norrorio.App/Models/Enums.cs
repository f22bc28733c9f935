namespace Norrorio.App.Models
{
    /// <summary>
    /// Kind of a project; the widget orders the paying kinds CAWI, OnlineCommunity, SocialMedia
    /// in this order.
    /// </summary>
    public enum ProjectKind
    {
        Normal,
        BlackBox,
        Telephone,
        Platform,
        Router,
        ProfilingSurvey,
        QualificationSurvey,
        Swipe,
        CAWI,
        OnlineCommunity,
        SocialMedia
    }

    public enum SurveyItemType
    {
        Partner,
        SystemBlackBox,
        SystemPhone,
        VerdientMit,
        SystemRouter,
        SystemActionProfilingSurvey,
        SystemActionQualificationSurvey,
        SystemSwipe
    }

    /// <summary>
    /// LengthOfStay (registering a spot) and Dwell (a reported transition) both stand for the
    /// Android dwell transition, so they are one state.
    /// </summary>
    public enum GeoSpotState
    {
        Enter,
        Exit,
        Dwell,
        LengthOfStay = Dwell
    }

    public enum MiniSurveyQuestionTypeEnum
    {
        SingleChoice,
        MultipleChoice,
        Quiz
    }

    public enum AdTrackMultimediaType
    {
        Images,
        Image,
        Audio,
        Video
    }

    public enum OfferwallItemCategory
    {
        Survey,
        Points,
        Challenge
    }

    public enum PictureSource
    {
        Url,
        Data
    }

    public enum DeviceType
    {
        Android,
        iOS
    }

    public enum PollType
    {
        Survey,
        MiniSurvey
    }

    public enum SurveyState
    {
        Open,
        Completed
    }
}
