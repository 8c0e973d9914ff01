/*
 * Supplies a per-platform base URL that HTML web views use to resolve relative files.
 */
namespace OptometryGuidelines
{
    public interface IBaseUrl
    {
        string Get();
    }
}
