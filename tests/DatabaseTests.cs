using System.IO;
using System.Linq;
using OptometryGuidelines.Models;
using Xunit;

namespace OptometryGuidelines.Tests
{
	public class DatabaseTests
	{
		readonly OptometryDatabase database = new OptometryDatabase (Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ()));
		readonly Category eyelids;
		readonly Category cornea;

		public DatabaseTests ()
		{
			eyelids = new Category { Name = "Eyelids" };
			cornea = new Category { Name = "Cornea" };
			database.SaveItemAsync (eyelids);
			database.SaveItemAsync (cornea);
			database.SaveConditionAsync (new Condition { Name = "Stye", Content = "<p>warm compress</p>", CategoryId = eyelids.Id }).Wait ();
			database.SaveConditionAsync (new Condition { Name = "Blepharitis", Content = "<p>lid hygiene</p>", CategoryId = eyelids.Id }).Wait ();
			database.SaveConditionAsync (new Condition { Name = "Keratitis", Content = "<p>refer the same day</p>", CategoryId = cornea.Id }).Wait ();
		}

		[Fact]
		public void SearchFindsTheKeywordInNameOrContentOnly ()
		{
			Assert.Equal (new[] { "Keratitis" }, database.SearchConditionsAsync ("kerat").Result.Select (c => c.Name));
			Assert.Equal (new[] { "Blepharitis" }, database.SearchConditionsAsync ("hygiene").Result.Select (c => c.Name));
			Assert.Empty (database.SearchConditionsAsync ("glaucoma").Result);
		}

		[Fact]
		public void ConditionsOfOneCategoryAreListedByName ()
		{
			Assert.Equal (new[] { "Blepharitis", "Stye" }, database.GetConditionsAsync (eyelids).Result.Select (c => c.Name));
		}
	}
}
