using PuppeteerSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Tests
{

	/// <summary>
	/// Starts the app the way users run it (<c>dotnet run --project src</c>) on a free loopback port,
	/// and Debian's Chromium headless, once for all the browser tests.
	/// </summary>
	public class AppFixture : IAsyncLifetime
	{

		#region Properties

		public string BaseUrl { get; private set; }

		public IBrowser Browser { get; private set; }

		private Process app;

		#endregion

		#region IAsyncLifetime

		public async Task InitializeAsync()
		{
			BaseUrl = $"http://127.0.0.1:{FreePort()}/";
			app = await StartAsync("src", BaseUrl);
			Browser = await Puppeteer.LaunchAsync(new LaunchOptions
			{
				Headless = true,
				ExecutablePath = "/usr/bin/chromium",
				Args = new[] { "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--no-first-run" }
			});
		}

		public async Task DisposeAsync()
		{
			await Browser.CloseAsync();
			app.Kill(entireProcessTree: true);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Opens the path in a new tab, which has a sessionStorage of its own and so starts signed out.
		/// Errors the page throws or logs go into <paramref name="errors"/>.
		/// </summary>
		public async Task<IPage> OpenAsync(string path, List<string> errors = null)
		{
			var page = await Browser.NewPageAsync();
			page.PageError += (_, e) => errors?.Add(e.Message);
			page.Console += (_, e) => { if (e.Message.Type == ConsoleType.Error) { errors?.Add(e.Message.Text); } };
			await page.GoToAsync(BaseUrl + path);
			return page;
		}

		/// <summary>
		/// Opens the path signed out, signs in on the stand-in sign-in page, and waits for the app to
		/// load again at the path.
		/// </summary>
		public async Task<IPage> SignInAsync(string path, string roles = "user", string picture = "", List<string> errors = null)
		{
			var page = await OpenAsync(path, errors);
			await page.WaitForSelectorAsync("#signin");
			await FillInSignInAsync(page, roles, picture);
			return page;
		}

		/// <summary>
		/// Fills in the stand-in sign-in form shown on the page, signs in, and waits for the app to load
		/// again at the return address.
		/// </summary>
		public static async Task FillInSignInAsync(IPage page, string roles = "user", string picture = "")
		{
			await page.TypeAsync("#name", "Ada");
			await page.TypeAsync("#roles", roles);
			await page.TypeAsync("#picture", picture);
			await Task.WhenAll(page.WaitForNavigationAsync(), page.ClickAsync("#signin"));
		}

		public static Task WaitForTextAsync(IPage page, string text)
		{
			return page.WaitForFunctionAsync("t => document.body.innerText.includes(t)", text);
		}

		/// <summary>
		/// Runs <c>dotnet run --project</c> on the built project, listening at the url, and waits until
		/// it answers.
		/// </summary>
		public static async Task<Process> StartAsync(string project, string url)
		{
			var root = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "stubs"))) { root = Path.GetDirectoryName(root); }
			var process = Process.Start(new ProcessStartInfo("dotnet", $"run --project {project} --no-build --urls {url}")
			{
				WorkingDirectory = root,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			});
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();

			using var http = new HttpClient();
			for (var tries = 0; ; tries++)
			{
				try
				{
					await http.GetAsync(url);
					return process;
				}
				catch (HttpRequestException) when (tries < 240 && !process.HasExited)
				{
					await Task.Delay(500);
				}
			}
		}

		public static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		#endregion

	}

	[CollectionDefinition(nameof(AppFixture))]
	public class AppCollection : ICollectionFixture<AppFixture>
	{
	}
}
