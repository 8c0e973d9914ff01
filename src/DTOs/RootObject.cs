/*
 * Top-level container pairing the list of category groups with the information page texts.
 */
using System.Collections.Generic;

namespace OptometryGuidelines.DTOs
{
    public class RootObject
    {
        public List<GuidelineDTO> guidelineDTOs { get; set; }
        public InformationPages informationPages { get; set; }
    }
}
