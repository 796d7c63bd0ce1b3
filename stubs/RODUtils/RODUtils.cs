// Stand-in for the RODUtils namespace: src only imports it, which needs a type to exist in the compiled stubs.
namespace RODUtils
{
    internal static class Namespace
    {
    }
}
