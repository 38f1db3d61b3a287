/*
 * Declares FavoriteDrop, an empty static class with no members.
 */
using Zaltenor.Toys;

namespace Zaltenor.MV.Controls
{
	internal static class FavoriteDrop
	{
	}
}
