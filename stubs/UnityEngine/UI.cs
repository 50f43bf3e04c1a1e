// Stand-in for the Unity engine's UI pieces the scripts use (UnityEngine.UI Button/Image). Nothing is drawn.
namespace UnityEngine.UI
{
	public class Button : MonoBehaviour { }

	public class Image : MonoBehaviour { }
}
