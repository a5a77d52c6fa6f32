/*
 * Declares a scene-level context data type that adds nothing to BaseContextData.
 */
namespace Game.Scene
{
	public class SceneContextData : BaseContextData
	{
	}
}
