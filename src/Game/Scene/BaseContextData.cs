/*
 * Holds one untyped payload object for scene context data.
 */
namespace Game.Scene
{
    public class BaseContextData
    {
        public object data { get; set; }
    }
}
