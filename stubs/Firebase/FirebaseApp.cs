// Stand-in for Firebase.FirebaseApp: the dependency check completes at once and finds everything available.
using System.Threading.Tasks;

namespace Firebase
{
    public sealed class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
    }

    public enum DependencyStatus
    {
        Available
    }
}
