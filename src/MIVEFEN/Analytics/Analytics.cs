// AppRaterController opens this namespace with a using and takes no member from it: analytics
// reach the rater as a plain Action<string, string> (StandardRaterBase.SetAnalyticsAction).
namespace MIVEFEN.Analytics
{
}
