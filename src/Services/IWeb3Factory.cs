using Nethereum.Web3;
using System;

namespace GarroLio.Lunar.Blazor.Portfolio.Client.Services
{

	/// <summary>
	/// A Factory API for creating <see cref="IWeb3"/> instances.
	/// </summary>
	public class IWeb3Factory
	{

		#region Private Fields

		private Func<string, IWeb3> _creator;

		#endregion

		#region Constructors

		public IWeb3Factory(Func<string, IWeb3> creator)
		{
			_creator = creator;
		}

		#endregion

		#region Public Methods

		public IWeb3 Create(string url)
		{
			// This returns whatever the injected delegate builds for the given RPC url.
			return _creator(url);
		}

		#endregion


	}
}
