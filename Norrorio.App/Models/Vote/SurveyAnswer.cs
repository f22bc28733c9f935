/*
 * Declares an answer type that has no members, so its instances carry no data.
 */
namespace Norrorio.App.Models.Vote
{
    public class SurveyAnswer
    {
    }
}
