/*
 * Enums the rater shares: comparison operators, outcomes of a prompt, and the reasons a show
 * request is granted or refused.
 */
namespace MIVEFEN.Rater.Controller
{
    public enum ConditionOperator
    {
        Equal,
        NotEqual,
        LessThan,
        LEqualThan,
        GreaterThan,
        GEqualThan
    }

    public enum RaterResult
    {
        NotShown,
        Later,
        Low,
        High,
        CameBackAfterHigh
    }

    public enum RaterShowResult
    {
        Yes,
        ConfigBeingDownloaded,
        AlreadyShown,
        IsNotEnabled,
        InactiveTrigger,
        AlreadyRated,
        SkippedTooMuchTimes,
        WindowNotReady,
        NotSatisfied,
        /// <summary>
        /// Ok shares Yes's value, 0, so comparing with either name gives the same answer.
        /// </summary>
        Ok = Yes
    }
}
