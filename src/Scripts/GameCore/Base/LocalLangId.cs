namespace Game
{
    /// <summary>
    /// 代码里用到的文字Id（文字表 Resources/Data/word.txt）
    /// </summary>
    public enum LocalLangId
    {
        GetCoin = 47,           //获得金币
        RechargeCheckIn = 48,   //充值到账
    }
}
