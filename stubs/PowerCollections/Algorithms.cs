// Stand-in for the Wintellect PowerCollections library, which can't be had here: called members only.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
	public static class Algorithms
	{
		/// <summary>
		/// Whether the two collections hold the same items, in any order.
		/// </summary>
		public static bool EqualSets<T>(IEnumerable<T> collection1, IEnumerable<T> collection2)
		{
			return new HashSet<T>(collection1).SetEquals(collection2);
		}
	}
}
