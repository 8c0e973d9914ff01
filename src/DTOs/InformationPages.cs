/*
 * Carries the introduction, terms and conditions and health boards page texts as strings.
 */
namespace OptometryGuidelines.DTOs
{
    public class InformationPages
    {
        public string Introduction { get; set; }
        public string TermsAndConditions { get; set; }
        public string Healthboards{ get; set; }
    }
}
