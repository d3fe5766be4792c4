/*
 * Renders the authorized home page as fixed HTML: a terms-of-use notice, a price ticker iframe,
 * two cards of outbound ecosystem and community links, and a column of social timeline
 * placeholders. LinkRow and TweetLink build the repeated link and timeline snippets that
 * BuildRenderTree splices into its markup. After each render, a delayed JavaScript call asks the
 * timeline widget script to turn those placeholders into embedded timelines.
 */
using CloudNimble.BlazorEssentials.Navigation;
using GarroLio.Lunar.Blazor.Portfolio.Client.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Pages
{

	/// <summary>
	/// Blazor Page for our Index.
	/// </summary>
	[Authorize]
	[Route("/")]
	public class Index : ComponentBase
	{

		#region Private Fields

		/// <summary>
		/// Font icon markup that LinkRow places inside every icon button.
		/// </summary>
		private const string LinkIcon = "<span class=\"svg-icon svg-icon-2\"><i class=\"fa-duotone fa-arrow-up-right-from-square\"></i></span>";

		#endregion

		#region Properties

		[Parameter]
		public List<ActionButton> AuthenticatedActions { get; set; } = new List<ActionButton>();

		[Parameter]
		public List<ActionButton> UnauthenticatedActions { get; set; } = new List<ActionButton>();

		[Inject] private HubConnection hubConnection { get; set; }

		[Inject] private IndexViewModel viewModel { get; set; }

		[Inject] private LunarAppState appState { get; set; }

		[Inject] private NavigationManager Navigation { get; set; }

		[Inject] private IJSRuntime JS { get; set; }

		#endregion

		#region Public Methods

		/// <inheritdoc />
		protected override async Task OnInitializedAsync()
		{
			viewModel.StateHasChanged.Action = StateHasChanged;
			await Task.CompletedTask;
		}

		/// <summary>
		/// firstRender is not checked, so every render schedules a timeline load, not only the
		/// first. Because the Task.Run is awaited, this lifecycle call finishes only after the 1.5
		/// second delay and the script call.
		/// </summary>
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await Task.Run(async () =>
			{
				await Task.Delay(1500);
				// twttr.widgets.load scans the page for the twitter-timeline anchors written by
				// TweetLink and replaces them with embedded timelines.
				await JS.InvokeVoidAsync("twttr.widgets.load");
			});
		}

		/// <inheritdoc />
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(0,
				"<div class=\"card card-flush my-6 mt-md-0\"><div class=\"card-body text-muted\"><h4 class=\"card-title fw-bold\">TERMS & CONDITIONS</h4>\r\n        " +
				"<h6 class=\"card-subtitle text-gray-800 fw-normal\">\r\n            " +
				"By using this application, you agree to abide by Lunar's <a href=\"https://governance.dao.example/c/start-here/terms-of-use\" target=\"_blank\">Terms of Use</a>\r\n            " +
				"& <a href=\"https://governance.dao.example/c/start-here/code-of-conduct\" target=\"_blank\">Code of Conduct</a>.\r\n        " +
				"</h6></div></div>\r\n\r\n");

			// Sequence 1 holds the rest of the page. The left column has the ticker and the two
			// link cards, and the right column has three timeline placeholders. The helpers run on
			// every render, but their arguments are constants, so the markup comes out the same
			// each time.
			builder.AddMarkupContent(1,
				"<div class=\"row g-5 g-xl-10 mb-5 mb-xl-10\"><div class=\"col-md-6 mb-md-5 mb-xl-10\"><div class=\"col-md-12 mb-5 mb-xl-10\"><div class=\"card card-flush\"><div class=\"card-body\">" +
				"<iframe width=\"100%\" frameBorder=\"0\" scrolling=\"no\" src=\"https://coinbrain.com/coins/bnb-0xc1a59a17f87ba6651eb8e8f707db7672647c45bd/ticker?theme=custom&background=0c0d0f&padding=0&type=medium&currency=USD&blocks=price%2CmarketCap%2Cvolume24h\"></iframe>" +
				"</div></div></div>\r\n\r\n        " +
				"<div class=\"row\"><div class=\"col mb-md-5 mb-xl-10\"><div class=\"card card-flush h-100\"><div class=\"card-header pt-5\"><h3 class=\"card-title fw-bold\">Lunar Ecosystem</h3></div>\r\n                    \r\n                    " +
				"<div class=\"card-body pt-5\">" +
				LinkRow("https://governance.dao.example", "Governance") +
				"\r\n\r\n                        <div class=\"separator separator-dashed my-3\"></div>\r\n\r\n                        " +
				LinkRow("https://vote.dao.example", "LIP Voting") +
				"\r\n\r\n                        <div class=\"separator separator-dashed my-3\"></div>\r\n\r\n                        " +
				LinkRow("https://github.com/garrolio", "Github") +
				"</div></div></div>\r\n\r\n            " +
				"<div class=\"col mb-md-5 mb-xl-10\"><div class=\"card card-flush h-100\"><div class=\"card-header pt-5\"><h3 class=\"card-title fw-bold\">Lunar Communities</h3></div>\r\n                    " +
				"<div class=\"card-body pt-5\">" +
				LinkRow("https://discord.gg/zalrilor", "Discord") +
				"\r\n\r\n                        <div class=\"separator separator-dashed my-3\"></div>\r\n\r\n                        " +
				LinkRow("https://t.me/LNRDAO", "Telegram (English)") +
				"\r\n\r\n                        <div class=\"separator separator-dashed my-3\"></div>\r\n\r\n                        " +
				LinkRow("https://www.youtube.com/@examplecommunity", "YouTube") +
				"</div></div></div></div></div>\r\n\r\n    " +
				"<div class=\"col-md-6 mb-md-5 mb-xl-10\"><div class=\"card card-flush\"><div class=\"card-header pt-5\"><h3 class=\"card-title fw-bold\">Lunar Tweets</h3></div>\r\n            \r\n            " +
				"<div class=\"card-body pt-5\">" +
				TweetLink("LNRDAO") +
				"\r\n                <div class=\"separator separator-dashed my-3\"></div>\r\n                " +
				TweetLink("ZALRILOR") +
				"\r\n                <div class=\"separator separator-dashed my-3\"></div>\r\n                " +
				TweetLink("ZALRILORCrystalNFTs") +
				"</div></div></div></div>");
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Builds one row of a link card: the title as a text link, plus an icon button, both
		/// pointing at url and opening in a new tab. url and title go into the markup unencoded, so
		/// they must already be valid HTML. For example, the title "Github" becomes the first
		/// anchor's text, and url fills both href attributes.
		/// </summary>
		private static string LinkRow(string url, string title)
		{
			return "<div class=\"d-flex flex-stack\"><a href=\"" + url + "\" target=\"_blank\" class=\"text-primary fw-semibold fs-6 me-2\">" + title + "</a>\r\n                            " +
				"<a href=\"" + url + "\" target=\"_blank\" class=\"btn btn-icon btn-sm h-auto btn-color-gray-400 btn-active-color-primary justify-content-end\">" + LinkIcon + "</a></div>";
		}

		/// <summary>
		/// Builds one placeholder anchor for the timeline widget, limited to one tweet with a dark,
		/// borderless look. The handle is used twice: once appended to the account URL and once in
		/// the fallback text. So TweetLink("LNRDAO") reads "Latest Tweet by LNRDAO" until the
		/// widget script replaces it.
		/// </summary>
		private static string TweetLink(string handle)
		{
			return "<a class=\"twitter-timeline\" data-tweet-limit=\"1\" data-chrome=\"noheader nofooter noborders transparent\" data-theme=\"dark\" href=\"https://twitter.com/" + handle + "?ref_src=twsrc%5Etfw\">Latest Tweet by " + handle + "</a>";
		}

		#endregion


	}
}
