/*
 * Opens each page of the app, signed in through the shared AppFixture, and checks what it renders.
 * This covers external links, iframe embed addresses, help embed markers, and the script calls a
 * page makes after rendering. HrefsAsync reads href or, failing that, src, so anchors and iframes
 * share one helper. Embed addresses are checked by prefix and by fragments rather than in full, so
 * only the parameters named in the asserts are pinned.
 */
using System.Threading.Tasks;
using Xunit;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Tests
{

	/// <summary>
	/// Each page, opened by a signed-in user with role <c>user</c>.
	/// </summary>
	[Collection(nameof(AppFixture))]
	public class PageTests
	{

		private readonly AppFixture app;

		public PageTests(AppFixture app)
		{
			this.app = app;
		}

		private static Task<string[]> HrefsAsync(PuppeteerSharp.IPage page, string selector)
		{
			// getAttribute returns the raw attribute text, unlike the href property, so relative
			// values stay relative; an element with neither attribute yields null.
			return page.EvaluateFunctionAsync<string[]>("s => [...document.querySelectorAll(s)].map(e => e.getAttribute('href') || e.getAttribute('src'))", selector);
		}

		[Fact]
		public async Task DashboardShowsItsLinksTweetsAndTickerAndLoadsTheTweets()
		{
			// Starting on Trade rather than the dashboard keeps the sign-in tweet load apart from
			// the one the dashboard makes.
			await using var page = await app.SignInAsync("Trade");
			// Signing in makes the app state load the tweets once; the dashboard loads them again
			// after it renders.
			await page.WaitForFunctionAsync("() => window.standInCalls.includes('twttr.widgets.load')");
			// Emptying the recorded calls before navigating means the later twttr.widgets.load
			// check can only pass if the dashboard made the call.
			await page.EvaluateExpressionAsync("window.standInCalls.length = 0; Blazor.navigateTo('')");
			await AppFixture.WaitForTextAsync(page, "Lunar Communities");

			// Reads the primary-colored links and the heading links in the content area as
			// text=href, in document order.
			var links = await page.EvaluateExpressionAsync<string[]>("[...document.querySelectorAll('#kt_content a.text-primary, #kt_content h6 a')].map(a => a.innerText.trim() + '=' + a.href)");
			Assert.Equal(new[]
			{
				"Terms of Use=https://governance.dao.example/c/start-here/terms-of-use",
				"Code of Conduct=https://governance.dao.example/c/start-here/code-of-conduct",
				"Governance=https://governance.dao.example/",
				"LIP Voting=https://vote.dao.example/",
				"Github=https://github.com/garrolio",
				"Discord=https://discord.gg/zalrilor",
				"Telegram (English)=https://t.me/LNRDAO",
				"YouTube=https://www.youtube.com/@examplecommunity"
			}, links);
			Assert.Equal(new[]
			{
				"https://twitter.com/LNRDAO?ref_src=twsrc%5Etfw",
				"https://twitter.com/ZALRILOR?ref_src=twsrc%5Etfw",
				"https://twitter.com/ZALRILORCrystalNFTs?ref_src=twsrc%5Etfw"
			}, await HrefsAsync(page, "a.twitter-timeline"));
			// Assert.Single fails unless exactly one iframe is present, and returns its address
			// for the prefix check.
			Assert.StartsWith("https://coinbrain.com/coins/bnb-0xc1a59a17f87ba6651eb8e8f707db7672647c45bd/ticker", Assert.Single(await HrefsAsync(page, "iframe")));
			await page.WaitForFunctionAsync("() => window.standInCalls.includes('twttr.widgets.load')");
		}

		[Fact]
		public async Task OnrampShowsItsCardAndTheBuyingEmbed()
		{
			await using var page = await app.SignInAsync("Onramp");
			await AppFixture.WaitForTextAsync(page, "Purchase verified chain-native and stablecoins via Moonpay or Transak.");
			var embed = Assert.Single(await HrefsAsync(page, "iframe"));
			// Onramp and Trade use the same embed address with swapDisabled and onRampDisabled
			// flipped, so both fragments are checked to tell the two pages apart.
			Assert.StartsWith("https://flooz.trade/embed/trade?swapDisabled=true&", embed);
			Assert.Contains("&onRampDisabled=false&", embed);
		}

		[Fact]
		public async Task AnalyzeShowsItsCardAndTheChartEmbed()
		{
			await using var page = await app.SignInAsync("Analyze");
			await AppFixture.WaitForTextAsync(page, "Get transaction details for ZALRILOR.");
			Assert.StartsWith("https://coinbrain.com/embed/bnb-0xc1a59a17f87ba6651eb8e8f707db7672647c45bd?", Assert.Single(await HrefsAsync(page, "iframe")));
		}

		[Fact]
		public async Task TradeShowsTheDisclaimerAndTheSwapEmbed()
		{
			await using var page = await app.SignInAsync("Trade");
			await AppFixture.WaitForTextAsync(page, "ZALRILOR Token Disclaimer");
			Assert.Equal(new[] { "https://governance.dao.example/c/start-here/zalrilor-token-disclaimer" }, await HrefsAsync(page, "#kt_content h6 a"));
			var embed = Assert.Single(await HrefsAsync(page, "iframe"));
			Assert.StartsWith("https://flooz.trade/embed/trade?swapDisabled=false&", embed);
			Assert.Contains("&onRampDisabled=true&", embed);
		}

		[Fact]
		public async Task HelpCenterShowsTheReamazeEmbedsAndReloadsThem()
		{
			await using var page = await app.SignInAsync("HelpCenter");
			await AppFixture.WaitForTextAsync(page, "Contact Us");
			// Reads each embed marker's data attribute through dataset, in document order.
			Assert.Equal(new[] { "kb", "conversations" }, await page.EvaluateExpressionAsync<string[]>("[...document.querySelectorAll('[data-reamaze-embed]')].map(e => e.dataset.reamazeEmbed)"));
			// The reload happens after rendering, so it is waited for rather than asserted at
			// once.
			await page.WaitForFunctionAsync("() => window.standInCalls.includes('Reamaze.reload')");
		}

		[Fact]
		public async Task AccountDetailsFillsThePageContainer()
		{
			await using var page = await app.SignInAsync("AccountDetails");
			await page.WaitForSelectorAsync("#kt_content h1");
			// Both the heading and the left and right texts must sit inside the content container.
			Assert.Equal("How do you like me now?", await page.EvaluateExpressionAsync<string>("document.querySelector('#kt_content h1').innerText"));
			var text = await page.EvaluateExpressionAsync<string>("document.querySelector('#kt_content').innerText");
			Assert.Contains("Hi from the left!", text);
			Assert.Contains("Hi from the right!", text);
		}

	}
}
