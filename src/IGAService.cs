/*
 * Per-platform hook that records a view of the named app page.
 */
namespace OptometryGuidelines
{
    public interface IGAService
    {
        void Track_App_Page(string PageNameToTrack);
    }
}
