using Firebase.Analytics;

namespace Sydelio.Common
{
    /// <summary>
    /// Analytics properties of the current user.
    /// </summary>
    public static class Users
    {
        public static void SetUserProperty(string name, string property)
        {
            FirebaseAnalytics.SetUserProperty(name, property);
        }
    }
}
