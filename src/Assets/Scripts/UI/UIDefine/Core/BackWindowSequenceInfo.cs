/*
 * Declares an empty class in the core UI namespace, with no members.
 */
namespace Game.UI.Core
{
    public class BackWindowSequenceInfo
    {
    }
}
