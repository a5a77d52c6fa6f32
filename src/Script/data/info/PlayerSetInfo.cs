using UnityEngine;
using Game;

/// <summary>
///  玩家初始数值和价格配置（Resources/Data/player.json）
/// </summary>
public class PlayerSetInfo
{
    public int PlayerHealth;            //初始金币
    public int PlayerEnergy;            //初始体力
    public int PlayerEnergyMax;         //体力上限
    public int PlayerEnergyRecoverTime; //恢复1点体力的秒数
    public int GameLanguage;            //默认语言
    public int PlayerAdGold;            //看视频得金币
    public int PlayerJbgmtl;            //金币购买体力: 得到体力
    public int PlayerPlayerGrl;         //金币购买体力: 花费金币
    public int PlayerIaptl;             //内购体力: 得到体力
    public float PlayerAdTl;            //内购体力: 价格($)
    public float[][] PlayerIapjb;       //金币包1..6: 基础金币, 赠送比例, 得到金币, 价格($)
    public int PlayerRelive;            //复活花费金币
    public int PlayerRnum;              //复活增加杆数
    public int PlayerRtime;             //复活增加时间(秒)
    public int PlayerGfu;               //撤回一杆花费金币

    public static PlayerSetInfo Load(string path)
    {
        TextAsset text = Resources.Load<TextAsset>(path);
        if (text == null)
        {
            Debug.LogError("PlayerSetInfo: missing table " + path);
            return new PlayerSetInfo();
        }
        return JsonUtil.JsonHelper.ToObject<PlayerSetInfo>(text.text);
    }
}
