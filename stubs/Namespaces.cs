// Stand-ins for namespaces that src/ imports but calls nothing from: Unity's
// UnityEngine.SceneManagement and UnityEngine.Rendering, and DOTween's DG.Tweening. Each holds one
// empty type so that the import resolves.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}

namespace UnityEngine.Rendering
{
	public static class GraphicsSettings
	{
	}
}

namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
