/*
 * Maps a file name to a full path in the platform's local storage.
 */
namespace OptometryGuidelines
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);
    }
}
