// Stand-in for Unity's UI module (UnityEngine.UI), not Unity's code: LevelSelection names the
// namespace and uses nothing in it.
namespace UnityEngine.UI
{
}
