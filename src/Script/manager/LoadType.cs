/// <summary>
/// 文件读取方式
/// </summary>
public enum LoadType
{
    /// <summary>
    /// 自定义数据（按消息Id处理）
    /// </summary>
    Custom,
}
