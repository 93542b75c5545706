// Stand-in for Firebase (Firebase, Firebase.Analytics), an analytics service that can't be had
// here: the dependency check completes as Available, and each event is printed as a line.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther
    }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void SetUserProperty(string name, string property)
        {
            Console.WriteLine("analytics property " + name + " = " + property);
        }

        public static void LogEvent(string name, string parameterName, long parameterValue)
        {
            Console.WriteLine("analytics event " + name + " " + parameterName + " = " + parameterValue);
        }
    }
}
