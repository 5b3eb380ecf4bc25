// Stand-in for the Unity engine's UI namespace, which Controller imports and does not use: it holds no type the scripts call.
namespace UnityEngine.UI
{
	static class Namespace { }
}
