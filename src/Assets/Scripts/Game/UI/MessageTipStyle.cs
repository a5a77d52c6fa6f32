/*
 * Chooses which pos_ anchor GenericMessageTipsWindow places a tip at.
 */
namespace Game.UI
{
    public enum MessageTipStyle
    {
        BottomRight,
        Middle,
    }
}
