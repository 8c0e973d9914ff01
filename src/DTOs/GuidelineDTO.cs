/*
 * Groups a category name with the list of guidelines filed under it.
 */
using System.Collections.Generic;

namespace OptometryGuidelines.DTOs
{
    public class GuidelineDTO
    {
        public string CategoryName { get; set; }
        public List<Guideline> Guidelines { get; set; }
    }
}
