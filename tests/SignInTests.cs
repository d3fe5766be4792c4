/*
 * Covers the sign-in gate end to end through the shared AppFixture. A signed-out visit goes to the
 * login route and returns to the page it asked for once the form is filled in. Sign-out leaves for
 * an outside address, after which a new visit is gated again. The claims page lists each claim as
 * a row, role-gated pages refuse a user without role user, and an unknown path shows the not-found
 * text.
 */
using PuppeteerSharp;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Tests
{

	/// <summary>
	/// The sign-in gate, sign-out, the claims page and the router's messages.
	/// </summary>
	[Collection(nameof(AppFixture))]
	public class SignInTests
	{

		private readonly AppFixture app;

		public SignInTests(AppFixture app)
		{
			this.app = app;
		}

		[Fact]
		public async Task SignedOutVisitSignsInAndReturnsToThePageAsked()
		{
			var errors = new List<string>();
			await using var page = await app.OpenAsync("Trade", errors);
			await page.WaitForSelectorAsync("#signin");
			Assert.StartsWith(app.BaseUrl + "authentication/login", page.Url);

			await AppFixture.FillInSignInAsync(page);
			await AppFixture.WaitForTextAsync(page, "The Lowdown");
			Assert.Equal(app.BaseUrl + "Trade", page.Url);
			Assert.DoesNotContain(errors, e => e.Contains("Unhandled"));
		}

		[Fact]
		public async Task SignOutGoesToTheReturnAddressAndForgetsTheUser()
		{
			await using var page = await app.SignInAsync("");
			await page.WaitForSelectorAsync("#kt_header a.menu-link");
			// With interception on, every request must be either answered or continued by the
			// handler below, or it stalls.
			await page.SetRequestInterceptionAsync(true);
			page.Request += async (_, e) =>
			{
				// Requests to the outside portal get a short fixed HTML reply, so sign-out
				// completes without reaching that host.
				if (e.Request.Url.StartsWith("https://portal.example"))
				{
					await e.Request.RespondAsync(new ResponseData { Status = HttpStatusCode.OK, ContentType = "text/html", Body = "portal" });
				}
				else
				{
					await e.Request.ContinueAsync();
				}
			};

			// The wait starts before the click so the portal request cannot slip past unobserved.
			var portal = page.WaitForRequestAsync(r => r.Url.StartsWith("https://portal.example"));
			await page.ClickAsync("#kt_header a.menu-link");
			await portal;

			// After sign-out, visiting Trade must show the sign-in form again, which proves the
			// user was forgotten.
			await page.GoToAsync(app.BaseUrl + "Trade");
			await page.WaitForSelectorAsync("#signin");
		}

		[Fact]
		public async Task ClaimsListsTheSignedInUsersClaims()
		{
			// Roles are given as one comma-separated string, and the rows show one role claim per
			// role, in the given order, between name and picture.
			await using var page = await app.SignInAsync("claims", "user, guest", "/images/app-logo.svg");
			await page.WaitForSelectorAsync("tbody tr");
			var rows = await page.EvaluateExpressionAsync<string[]>("[...document.querySelectorAll('tbody tr')].map(r => [...r.cells].map(c => c.innerText).join('='))");
			Assert.Equal(new[] { "name=Ada", "role=user", "role=guest", "picture=/images/app-logo.svg" }, rows);
		}

		[Fact]
		public async Task PagesForRoleUserRefuseAUserWithoutIt()
		{
			await using var page = await app.SignInAsync("HelpCenter", "guest");
			await AppFixture.WaitForTextAsync(page, "You are not authorized to access this resource.");
			// A refused page must not render the help embeds at all.
			Assert.Null(await page.QuerySelectorAsync("[data-reamaze-embed]"));

			await page.GoToAsync(app.BaseUrl + "AccountDetails");
			await AppFixture.WaitForTextAsync(page, "You are not authorized to access this resource.");
			Assert.DoesNotContain("How do you like me now?", await page.EvaluateExpressionAsync<string>("document.body.innerText"));
		}

		[Fact]
		public async Task UnknownPathSaysThereIsNothingThere()
		{
			await using var page = await app.OpenAsync("no-such-page");
			await AppFixture.WaitForTextAsync(page, "Sorry, there's nothing at this address.");
		}

	}
}
