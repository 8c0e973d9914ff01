/*
 * Tests OptometryDatabase's keyword search and per-category listing. xUnit builds a new class
 * instance for each test, so each test gets a fresh database file under a random temp name. The
 * constructor stores two categories and three conditions.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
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
		public async Task SearchFindsTheKeywordInNameOrContentOnly ()
		{
			// Lower-case "kerat" is expected to match "Keratitis" by its name, while "hygiene"
			// appears only in Blepharitis's content.
			Assert.Equal (new[] { "Keratitis" }, (await database.SearchConditionsAsync ("kerat")).Select (c => c.Name));
			Assert.Equal (new[] { "Blepharitis" }, (await database.SearchConditionsAsync ("hygiene")).Select (c => c.Name));
			Assert.Empty (await database.SearchConditionsAsync ("glaucoma"));
		}

		[Fact]
		public async Task ConditionsOfOneCategoryAreListedByName ()
		{
			// Stye was saved first, yet it comes second, so the order follows the names, not
			// insertion.
			Assert.Equal (new[] { "Blepharitis", "Stye" }, (await database.GetConditionsAsync (eyelids)).Select (c => c.Name));
		}
	}
}
