// Stand-in for the guidelines API (a CMS's API that can't be had here), for loopback only: it
// serves the feed that the app syncs at start from content.json, and takes the feedback mail into
// its outbox file (the setting "outbox", outbox.txt by default) and its console.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.CreateBuilder (args).Build ();
var outbox = app.Configuration ["outbox"] ?? "outbox.txt";

app.MapGet ("/Umbraco/Api/OptometryGuideline/GetOptometryGuidelines", () =>
{
	var content = JsonSerializer.Deserialize<Content> (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "content.json")), JsonSerializerOptions.Web);
	var feed = new
	{
		guidelineDTOs = content.Guidelines.GroupBy (guideline => guideline.Category).Select (category => new
		{
			CategoryName = category.Key,
			Guidelines = category.Select (guideline => new
			{
				CategoryName = guideline.Category,
				GuidelineHTML = guideline.Html,
				GuidelineName = guideline.Name,
				guideline.UpdateDate
			})
		}),
		informationPages = content.InformationPages
	};
	return Results.Json (feed, JsonSerializerOptions.Default);
});

app.MapPost ("/Umbraco/Api/optometrymail/post", (Mail mail) =>
{
	if (new[] { mail.FirstName, mail.LastName, mail.Email, mail.Message }.Any (string.IsNullOrWhiteSpace))
	{
		return Results.BadRequest ();
	}

	var text = $"From: {mail.FirstName} {mail.LastName} <{mail.Email}>\n{mail.Message}\n\n";
	File.AppendAllText (outbox, text);
	Console.Write (text);
	return Results.Ok ();
});

app.Run ();

record Guideline (string Category, string Name, string Html, string UpdateDate);

record InformationPages (string Introduction, string TermsAndConditions, string Healthboards);

record Content (Guideline[] Guidelines, InformationPages InformationPages);

record Mail (string FirstName, string LastName, string Email, string Message);
