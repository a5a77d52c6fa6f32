//商品类型
public enum GoodsType
{
    Coin,   //金币
    Energy, //体力
}
