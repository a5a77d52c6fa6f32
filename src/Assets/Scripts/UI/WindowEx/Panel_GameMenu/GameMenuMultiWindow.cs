/*
 * Multiplayer menu variant: in PlayWithAI, PlayWithPlayer and PlayForGuid it runs the full base
 * show, and in every other mode it only calls RefreshSetting.
 */
using UnityEngine;

namespace Game.UI
{
    [UIResPath("UI/Prefabs/Panel_GameMenuMulti")]
    //多人菜单
    public class GameMenuMultiWindow : GameMenuWindow
    {
        protected override void OnBeforeShow(UIWindowContextData showData)
        {
            switch (GlobalData.playMode)
            {
                case GameMode.PlayWithAI:
                case GameMode.PlayWithPlayer:
                case GameMode.PlayForGuid:
                    base.OnBeforeShow(showData);
                    break;
                default:
                    RefreshSetting();
                    break;
            }
        }
    }
}
