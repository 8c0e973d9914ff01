/*
 * Replaces the local database with fresh API data. Only when the fetch succeeds does it drop and
 * recreate every table. It then saves each category, followed by that category's conditions linked
 * by the category's new Id, and finally the information pages. An exception while saving one
 * category group is swallowed, and the loop moves on to the next category.
 */
using System;
using OptometryGuidelines.Models;

namespace OptometryGuidelines
{
	public static class SyncDatabase
    {
		public static void UpdateDatabase()
        {
			 ApiClient apiClient = new ApiClient();
			var apiData = apiClient.GetAPIData ();

			if(apiData != null)
			{
				App.Database.DropAndRecreateTables();

				foreach (var guideline in apiData.guidelineDTOs)
				{
					try {
						Category category = new Category 
						{ Name = guideline.CategoryName };

						int latestId = App.Database.SaveItemAsync(category);

						foreach (var condition in guideline.Guidelines)
						{
                            Condition c = new Condition()
                            {
                                Name = condition.GuidelineName,
                                Content = condition.GuidelineHTML,
                                UpdateDate = condition.UpdateDate,
                                CategoryId = latestId
                            };

                            // The returned task is not awaited, but SaveConditionAsync has already
                            // waited for the insert inside its lock.
                            App.Database.SaveConditionAsync(c);
						}
					}
					catch (Exception) {
					}
				}

				var informationPage = new InformationPages(){ 
                    Introduction = apiData.informationPages.Introduction, 
                    TermsAndCondtions = apiData.informationPages.TermsAndConditions, 
					Healthboards = apiData.informationPages.Healthboards
				};
	
				App.Database.SaveInformationPagesAsync (informationPage);
			}
        }
    }
}
