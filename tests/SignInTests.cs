using System.Collections.Generic;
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

			await page.TypeAsync("#name", "Ada");
			await page.TypeAsync("#roles", "user");
			await Task.WhenAll(page.WaitForNavigationAsync(), page.ClickAsync("#signin"));
			await AppFixture.WaitForTextAsync(page, "The Lowdown");
			Assert.Equal(app.BaseUrl + "Trade", page.Url);
			Assert.DoesNotContain(errors, e => e.Contains("Unhandled"));
		}

	}
}
