/*
 * Checks that IncludeRequestCredentialsMessageHandler marks outgoing requests so browser fetch
 * sends credentials. The handler is chained in front of a recording inner handler, and a GET is
 * sent through an HttpMessageInvoker. The request the inner handler received is then searched for
 * a WebAssemblyFetchOptions entry whose credentials value is include.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Tests
{

	public class IncludeRequestCredentialsMessageHandlerTests
	{

		/// <summary>
		/// Keeps the request it was given and answers with an empty response, so no network call is
		/// made.
		/// </summary>
		private class RecordingHandler : HttpMessageHandler
		{
			public HttpRequestMessage Request { get; private set; }

			protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
			{
				Request = request;
				return Task.FromResult(new HttpResponseMessage());
			}
		}

		[Fact]
		public async Task RequestsAskTheBrowserToIncludeCredentials()
		{
			var inner = new RecordingHandler();
			using var invoker = new HttpMessageInvoker(new IncludeRequestCredentialsMessageHandler { InnerHandler = inner });
			await invoker.SendAsync(new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/"), CancellationToken.None);

			// TryGetValue matches the key by name and also requires the stored value to be an
			// IDictionary<string, object>; a value of any other type makes it return false.
			Assert.True(inner.Request.Options.TryGetValue(new HttpRequestOptionsKey<IDictionary<string, object>>("WebAssemblyFetchOptions"), out var fetchOptions));
			Assert.Equal("include", fetchOptions["credentials"]);
		}

	}
}
