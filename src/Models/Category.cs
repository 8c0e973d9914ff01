/*
 * SQLite table row for a guideline category, keyed by an auto-incremented integer Id.
 */
using OptometryGuidelines.DTOs;
using SQLite;

namespace OptometryGuidelines.Models
{
    [Preserve(AllMembers = true)]
    public class Category
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
