/*
 * Analytics enumerations for error severity, gender, progression status and resource flow
 * direction. Each one starts with Undefined, which has value zero.
 */
namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity
    {
        Undefined,
        Debug,
        Info,
        Warning,
        Error,
        Critical,
    }
    public enum GAGender
    {
        Undefined,
        male,
        female,
    }
    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail,
    }
    public enum GAResourceFlowType
    {
        Undefined,
        Source,
        Sink,
    }
}
