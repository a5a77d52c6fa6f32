/// <summary>
///  全局配置表Id
/// </summary>
public enum GlobalInfoType
{
    CueControlRightBoundary = 3,    //球杆控制右边界(角度)
}
