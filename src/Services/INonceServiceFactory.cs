using Nethereum.JsonRpc.Client;
using Nethereum.RPC.NonceServices;
using System;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Services
{

	/// <summary>
	/// A Factory API for creating <see cref="INonceService"/> implementations.
	/// </summary>
	public class INonceServiceFactory
	{

		#region Private Fields

		/// <summary>
		/// The delegate is provided by the container setup. Create calls it on every request, with
		/// no caching.
		/// </summary>
		private Func<string, IClient, INonceService> _creator;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="INonceServiceFactory"/> instance.
		/// </summary>
		public INonceServiceFactory(Func<string, IClient, INonceService> creator)
		{
			_creator = creator;
		}

		#endregion

		#region Public Methods

		public INonceService Create(string account, IClient client)
		{
			// A fresh nonce service comes back each time, so nonce tracking is not shared between
			// calls.
			return _creator(account, client);
		}

		#endregion


	}
}
