/*
 * SQLite table row holding the introduction, terms and conditions and health boards texts.
 */
using SQLite;

namespace OptometryGuidelines.Models
{
    [Preserve(AllMembers = true)]
    public class InformationPages
    {
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        public string Introduction { get; set; }
        /// <summary>
        /// LegalPage reads the terms text through this property name.
        /// </summary>
        public string TermsAndCondtions { get; set; }
        public string Healthboards { get; set; }
    }
}
