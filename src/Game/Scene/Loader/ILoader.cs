/*
 * Asynchronous loader contract: load with a parameter, then invoke onComplete.
 */
namespace Game.Scene.Loader
{
    public interface ILoader
    {
        void LoadAsync(object param, System.Action onComplete);
    }
}
