// Stand-in for Sirenix.OdinInspector: src only imports the namespace, which needs a type to exist in the compiled stubs.
namespace Sirenix.OdinInspector
{
    internal static class Namespace
    {
    }
}
