/*
 * Enumerates the scene kinds: a loading scene, Enter, Lobby and Game.
 */
namespace Game
{
    /// <summary>
    /// 场景类型
    /// </summary>
    public enum SceneType
    {
        _Loading,
        Enter,
        Lobby,
        Game,
    }
}
