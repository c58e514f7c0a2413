// Stand-in for the GameSparks SDK: only its GameSparks.Api namespace, which src `using`s.

namespace GameSparks.Api
{
	// Placeholder: a namespace exists only through a type in it.
	internal static class GameSparksApiNamespace
	{
	}
}
