// Stand-in for the UnityEngine.Networking namespace. A script names it in a using directive but
// uses nothing from it; a namespace exists only when it holds a type, so it holds this one.
namespace UnityEngine.Networking
{
    // Placeholder only, so that the namespace exists; it has no members and nothing uses it.
    public static class NamespacePlaceholder { }
}
