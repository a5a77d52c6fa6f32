// Stand-in for the platform SDK bridge's ad position enum (SDKTargetLayout): where a banner ad is placed.
public enum SDKTargetLayout
{
    ADPOS_BOTTOM,
}
