// Stand-in for the PCLStorage package (not served here): the option and result enums.
namespace PCLStorage
{
    public enum FileAccess
    {
        Read,
        ReadAndWrite
    }

    public enum CreationCollisionOption
    {
        ReplaceExisting,
        FailIfExists,
        OpenIfExists
    }

    public enum NameCollisionOption
    {
        ReplaceExisting,
        FailIfExists
    }

    public enum ExistenceCheckResult
    {
        NotFound,
        FileExists,
        FolderExists
    }
}
