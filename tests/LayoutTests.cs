/*
 * Drives the running app in a browser page through the shared AppFixture and checks the common
 * layout. It covers the menu's links and active item, the header title, the signed-out state, the
 * avatar source, the wallet drawer's picker and tabs, and the footer and scroll-top on each routed
 * page. Each test gets its own page from the fixture, signed in or not, and reads the DOM through
 * JavaScript expressions. The page is disposed when the test ends. The Collection attribute puts
 * these tests in the AppFixture collection, so they share one fixture and do not run in parallel
 * with the other classes in it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Tests
{

	/// <summary>
	/// The nav menu, the header, the wallet drawer, the footer and scroll-top.
	/// </summary>
	[Collection(nameof(AppFixture))]
	public class LayoutTests
	{

		private readonly AppFixture app;

		public LayoutTests(AppFixture app)
		{
			this.app = app;
		}

		/// <summary>
		/// Spreads the aside menu's anchors into an array so map, find and length can be chained
		/// onto it.
		/// </summary>
		private const string MenuLinks = "[...document.querySelectorAll('#kt_aside_primary_navs a')]";

		[Fact]
		public async Task NavMenuLinksThePagesAndTheHeaderNamesTheCurrentOne()
		{
			await using var page = await app.SignInAsync("");
			await page.WaitForSelectorAsync("#kt_aside_primary_navs a");
			// Each entry is text=href, where href is the resolved absolute URL; this is why the
			// expected values carry the BaseUrl prefix.
			var links = await page.EvaluateExpressionAsync<string[]>(MenuLinks + ".map(a => a.innerText + '=' + a.href)");
			Assert.Equal(new[] { "Dashboard=" + app.BaseUrl, "Onramp=" + app.BaseUrl + "Onramp", "Analyze=" + app.BaseUrl + "Analyze", "Trade=" + app.BaseUrl + "Trade" }, links);
			Assert.Equal("Dashboard", await page.EvaluateExpressionAsync<string>(MenuLinks + ".find(a => a.classList.contains('active')).innerText"));
			Assert.Equal("Dashboard", await page.EvaluateExpressionAsync<string>("document.querySelector('#kt_header h1').innerText"));

			// Clicks by the relative href attribute, then waits for the header title to change
			// before checking the active link, since the click returns before the re-render.
			await page.ClickAsync("#kt_aside_primary_navs a[href='Trade']");
			await page.WaitForFunctionAsync("() => document.querySelector('#kt_header h1').innerText == 'Trade Crypto'");
			// Waiting for the Trade page's own text makes sure its content has rendered before the
			// active link is read.
			await AppFixture.WaitForTextAsync(page, "ZALRILOR Token Disclaimer");
			Assert.Equal("Trade", await page.EvaluateExpressionAsync<string>(MenuLinks + ".find(a => a.classList.contains('active')).innerText"));
		}

		[Fact]
		public async Task SignedOutTheMenuAndWalletDrawerAreEmpty()
		{
			await using var page = await app.OpenAsync("");
			await page.WaitForSelectorAsync("#signin");
			// Zero anchors and no secondary aside at all: the drawer is absent, not just empty.
			Assert.Equal(0, await page.EvaluateExpressionAsync<int>(MenuLinks + ".length"));
			Assert.Null(await page.QuerySelectorAsync("#kt_aside_secondary"));
		}

		[Fact]
		public async Task AvatarIsThePictureClaimElseTheBlankAstronaut()
		{
			// The first page passes a picture claim and the second passes none, so both the claim
			// and the fallback image are checked.
			await using (var page = await app.SignInAsync("", picture: "/assets/media/coins/ethereum.svg"))
			{
				await page.WaitForSelectorAsync("img[alt=avatar][src='/assets/media/coins/ethereum.svg']");
			}
			await using (var page = await app.SignInAsync(""))
			{
				await page.WaitForSelectorAsync("#kt_aside_primary_navs a");
				Assert.Equal("/images/Lunar.ProfileIcon.BlankAstronaut.svg", await page.EvaluateExpressionAsync<string>("document.querySelector('img[alt=avatar]').getAttribute('src')"));
			}
		}

		[Fact]
		public async Task WalletDrawerShowsTheWalletPickerAndTabs()
		{
			await using var page = await app.SignInAsync("");
			await page.WaitForSelectorAsync("#kt_aside_secondary select");
			await AppFixture.WaitForTextAsync(page, "Lunar OmniWallet");
			// Options with an empty value are filtered out, so only options that carry a value are
			// compared.
			var wallets = await page.EvaluateExpressionAsync<string[]>("[...document.querySelectorAll('#kt_aside_secondary option')].filter(o => o.value).map(o => o.text)");
			Assert.Equal(new[] { "All Wallets", "Lunar Native Wallet", "Imported from TrustWallet", "Imported from Coinbase Wallet", "Retirement" }, wallets);
			Assert.Equal("All Wallets", await page.EvaluateExpressionAsync<string>("document.querySelector('#kt_aside_secondary select').selectedOptions[0].text"));
			// Tab texts are trimmed and empty ones are dropped, which leaves only tabs with
			// visible text.
			var tabs = await page.EvaluateExpressionAsync<string[]>("[...document.querySelectorAll('#kt_aside_secondary_tabs a')].map(a => a.innerText.trim()).filter(t => t)");
			Assert.Equal(new[] { "Tokens", "Collectibles" }, tabs);
		}

		[Fact]
		public async Task FooterAndScrollTopAreOnEveryPageAndTheThemeScriptsRun()
		{
			// Handed to the fixture and checked at the end for any message containing Unhandled.
			var errors = new List<string>();
			await using var page = await app.SignInAsync("", errors: errors);
			foreach (var path in new[] { "", "Onramp", "Analyze", "Trade", "HelpCenter", "AccountDetails", "claims" })
			{
				// Routes inside the running app, then waits for the pathname to match so the
				// footer and scroll-top are found on the new page, not the old one.
				await page.EvaluateFunctionAsync("p => Blazor.navigateTo(p)", path);
				await page.WaitForFunctionAsync("p => location.pathname == '/' + p", path);
				await page.WaitForSelectorAsync("#kt_footer");
				await page.WaitForSelectorAsync("#kt_scrolltop");
			}
			// Subset needs each listed init name to appear at least once in window.standInCalls,
			// in any order, with extra calls allowed.
			var calls = await page.EvaluateExpressionAsync<string[]>("window.standInCalls");
			Assert.Subset(new HashSet<string>(calls), new HashSet<string> { "KTDrawer.init", "KTScroll.init", "KTToggle.init", "KTMenu.init", "KTLayoutAside.init", "KTApp.initSelect2" });
			Assert.DoesNotContain(errors, e => e.Contains("Unhandled"));
		}

	}
}
