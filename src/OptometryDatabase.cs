/*
 * Wraps a SQLite connection with three tables (categories, conditions and information pages). It
 * provides the queries the pages read and the inserts used during sync. The constructor waits for
 * the tables to be created, so queries can run as soon as it returns. Inserts lock the connection.
 * Category and condition inserts also block until they finish, so a category's generated Id is
 * ready before its conditions are saved against it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLite;
using OptometryGuidelines.Models;

namespace OptometryGuidelines
{
    public class OptometryDatabase
    {
        readonly SQLiteAsyncConnection database;

        public OptometryDatabase(string dbPath)
        {
            database = new SQLiteAsyncConnection(dbPath);
            database.CreateTableAsync<Category>().Wait();
            database.CreateTableAsync<Condition>().Wait();
			database.CreateTableAsync<InformationPages>().Wait();
        }

        public Task<List<Category>> GetItemsAsync()
        {
            return database.Table<Category>().OrderBy(i => i.Id).ToListAsync();
        }

        public Task<List<Condition>> SearchConditionsAsync(string keyword)
        {   
            // Example: keyword "eye" gives "%eye%", which matches Name or Content containing it
            // anywhere. A null keyword gives "%%", which matches every row whose Name or Content
            // is non-null. The value is passed as a parameter, but % or _ typed by the user still
            // act as wildcards.
            var pattern = "%" + keyword + "%";
            return database.QueryAsync<Condition>("select * from Condition where Name LIKE ? OR Content LIKE ? ORDER BY Name", pattern, pattern);
        }

		public Task<List<Condition>> GetConditionsAsync(Category category)
        {
            // Conditions link to their category only through CategoryId, and results are sorted by
            // Name.
            return database.Table<Condition>().Where(i => i.CategoryId == category.Id).OrderBy(i => i.Name).ToListAsync();
        }

		public Task<Condition> GetLatestUpdateDate()
		{
			// Returns the condition with the newest UpdateDate, or null when the table is empty.
			return database.Table<Condition>().OrderByDescending(i => i.UpdateDate).FirstOrDefaultAsync();
		}

		public Task<Category> GetItemAsync(int id)
        {
            return database.Table<Category>().Where(i => i.Id == id).FirstOrDefaultAsync();
        }

		public Task<InformationPages> GetInformationPagesAsync()
		{
			return database.Table<InformationPages>().FirstOrDefaultAsync();
		}

		public int SaveItemAsync(Category item)
        {
			lock (database)
			{
				// InsertAsync fills item.Id with the new row's key, which the caller stores as
				// each condition's CategoryId.
				database.InsertAsync(item).Wait();
				return item.Id;
			}
        }

		public Task<int> SaveConditionAsync(Condition item)
        {
			lock (database)
			{
				// Finished inside the lock, so a category insert never reads this row's Id as its own.
				var insert = database.InsertAsync(item);
				insert.Wait();
				return insert;
			}
        }

		public Task<int> SaveInformationPagesAsync(InformationPages item)
		{
			lock (database)
			{
				return database.InsertAsync(item);
			}
		}

        /// <summary>
        /// Removes all cached rows by dropping every table; SyncDatabase calls this before
        /// reloading from the API.
        /// </summary>
        public void DropAndRecreateTables()
        {
            database.DropTableAsync<Category>().Wait();
            database.DropTableAsync<Condition>().Wait();
			database.DropTableAsync<InformationPages>().Wait();
            database.CreateTableAsync<Category>().Wait();
            database.CreateTableAsync<Condition>().Wait();
			database.CreateTableAsync<InformationPages>().Wait();
        }

    }
}
