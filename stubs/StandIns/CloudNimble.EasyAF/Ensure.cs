// Stand-in for CloudNimble.EasyAF's Ensure, which no registry here serves: the one check the client
// calls.
using System;

namespace CloudNimble.EasyAF.Core
{

	/// <summary>
	/// Argument checks.
	/// </summary>
	public static class Ensure
	{

		/// <summary>
		/// Throws an <see cref="ArgumentNullException"/> naming the argument when it is null.
		/// </summary>
		public static void ArgumentNotNull(object value, string argumentName)
		{
			if (value is null)
			{
				throw new ArgumentNullException(argumentName);
			}
		}

	}
}
