/*
 * Holds one guideline's category, HTML body, name and update date, all as strings.
 */
namespace OptometryGuidelines.DTOs
{
    public class Guideline
    {
        public string CategoryName { get; set; }
        public string GuidelineHTML { get; set; }
        public string GuidelineName { get; set; }
        public string UpdateDate { get; set; }
    }
}
