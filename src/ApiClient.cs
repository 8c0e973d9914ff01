/*
 * Fetches guideline data from a remote API and posts feedback email, turning failures into null or
 * false instead of throwing. GetAPIData calls GetData on a fixed endpoint and deserializes the
 * body into RootObject. SendEmail serializes the form fields and hands them to SendData. Both
 * helpers build the URI from baseAddress plus the endpoint and block on each task's Result.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using OptometryGuidelines.DTOs;

namespace OptometryGuidelines
{
    public class ApiClient
    {
        //Base address of the api, unless OPTOMETRY_API_URL names another
        private string baseAddress = Environment.GetEnvironmentVariable("OPTOMETRY_API_URL") ?? "https://guidelines-api.example/Umbraco/Api/";

		public ApiClient(){}

		public RootObject GetAPIData()
        {
			try
			{
				string result;

				// GetData returns null when the request fails; reading Content from null then
				// throws, and the catch below turns that into a null result.
				using (HttpResponseMessage response = GetData("OptometryGuideline/GetOptometryGuidelines"))
				{
					result = response.Content.ReadAsStringAsync().Result;
				}

				// Malformed JSON also throws here and yields null, so callers must check for null.
				return JsonConvert.DeserializeObject<RootObject>(result);
			}
			catch (Exception)
			{
				return null;
			}
        }

        public bool SendEmail(string firstName, string lastName, string email, string message)
        {
            try
            {
                var emailMessage = JsonConvert.SerializeObject(new
                {
                    FirstName = firstName,
                    LastName = lastName,
                    Email = email,
                    Message = message,
                    Secret = "YOUR_API_SECRET"
                });

                return SendData("optometrymail/post", emailMessage);
            }
            catch (Exception)
            {
                return false;
            }
        }

        //Makes a get request given an endpoint
        private HttpResponseMessage GetData(string endpoint)
        {
			// string.Format replaces any {0} in the combined path with empty text; a path without
			// placeholders passes through unchanged.
			var uri = new Uri(string.Format(baseAddress + endpoint, string.Empty));

			// GetAsync buffers the response content by default, so the returned message can still
			// be read after this client is disposed.
			using (var httpClient = new HttpClient())
			{
				try 
                {
					httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

					var userAgent = "d-fens HttpClient";
					httpClient.DefaultRequestHeaders.Add("User-Agent", userAgent);

					return httpClient.GetAsync(uri).Result;
				}
				catch (Exception) 
                {
					return null;
				}
			}
        }

        //Makes a post request given an endpoint
        public bool SendData(string endpoint, string json)
        {
            var uri = new Uri(string.Format(baseAddress + endpoint, string.Empty));

            using (var httpClient = new HttpClient())
            {
                try
                {
					// A non-success status and any exception both end as false, so callers cannot
					// tell them apart.
					if (httpClient.PostAsync(uri, new StringContent(json, Encoding.UTF8, "application/json")).Result.IsSuccessStatusCode)
                        return true;
                    else
                        return false;
                }
                catch (Exception)
                {
                    return false;
				}
            }
        }
    }
}
