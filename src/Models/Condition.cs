using SQLite;

namespace OptometryGuidelines.Models
{
    /// <summary>
    /// Stored guideline of one category; Content is its HTML and UpdateDate the feed's text.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Condition
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Name { get; set; }
        public string Content { get; set; }
        public string UpdateDate { get; set; }
        public int CategoryId { get; set; }
    }
}
