// Stand-in for Unity's UGUI namespace (UnityEngine.UI): the game only imports the namespace; minimal holders.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
    }
}
