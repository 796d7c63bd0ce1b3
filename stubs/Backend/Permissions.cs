// Stand-in for the Sydelio backend's access rights on a saved object (the misspelt WritePermession is the callers' name).
namespace Sydelio
{
    public enum ReadPermission
    {
        PublicRead
    }

    public enum WritePermession
    {
        OwnerWrite
    }
}
