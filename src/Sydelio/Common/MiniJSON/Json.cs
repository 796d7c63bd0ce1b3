/*
 * Declares the static class Json, which holds no members.
 */
namespace Sydelio.Common.MiniJSON
{
    public static class Json
    {
    }
}
