/*
 * Handles game events for the PlayForGuid mode. A round start plays a guide step, and aim-line
 * events are passed to the existing multiplayer play window. Ending or leaving the game goes back
 * to the lobby, and resetting starts a new PlayForGuid game. Both a finished game and the cancel
 * button of the leave dialog end in ExitLevel, which marks the state Exit and loads the lobby with
 * the GameMatch show type.
 */
namespace Game
{
public class GuideGameListener : GameListener
{
    protected override void OnGameEnd(LevelEndInfo info)
    {
        base.OnGameEnd(info);
        // The Win or Lose state lasts only until the delayed ExitLevel runs and overwrites it with
        // Exit.
        m_CurrentGameState = info.isWin ? GameState.Win : GameState.Lose;

        UnitySingleton<CoroutineController>.Instance.DelayDoAction(1, delegate
        {
            ExitLevel();
        });
    }

    protected override void OnStartRound(GameRoundInfo roundInfo)
    {
        // Round 1 plays one guide step, and every later round plays the other.
        if (roundInfo.Round == 1)
        {
            GuideHelper.PlayGuide(20026);
        }
        else
        {
            GuideHelper.PlayGuide(20028);
        }
    }

    protected override void OnGameRound(GameRoundInfo roundInfo)
    {
        // A new round resets the ball hit point through the message event system and plays the
        // turn-end sound.
        Game.MsgEvent.MessageEvent.SendMsg("ResetBallHitPoint");
        UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.TurnEnd);
    }

    protected override void OnShowAimLine(bool isShow)
    {
        // The window is fetched without being created or shown, so the aim line only updates on a
        // play window that is already open.
        Game.UI.GamePlayMultiWindow gamePlayWindow = Game.UI.UIManager.Instance.GetWindow<Game.UI.GamePlayMultiWindow>(autoCreateIfNotExist: false, autoShowIfNotShown: false);

        gamePlayWindow.SetBallAimLineActive(isShow);
    }

    protected override void OnDrawAimLine(Game.UI.IBallAimData data)
    {
        Game.UI.GamePlayMultiWindow gamePlayWindow = Game.UI.UIManager.Instance.GetWindow<Game.UI.GamePlayMultiWindow>(autoCreateIfNotExist: false, autoShowIfNotShown: false);

        gamePlayWindow.SetBallAimLineData(data);
    }

    public override void AskLeaveGame(bool animate, bool pauseGame)
    {
        // Pausing is optional. Both dialog buttons resume under the same flag, so every pause is
        // matched by a resume.
        if (pauseGame)
        {
            UnitySingleton<GameSystem>.Instance.PauseGame();
        }

        Game.UI.MessageBox.Show(
            new Game.UI.MessageBoxContent()
            {
                content = LocalizationManager.GetWordMsgByID(78),
                okText = LocalizationManager.GetWordMsgByID(58),
                cancelText = LocalizationManager.GetWordMsgByID(57),
                onOkClick_later = delegate
                {
                    if (pauseGame)
                    {
                        UnitySingleton<GameSystem>.Instance.ResumeGame();
                    }
                },
                onCancelClick_later = delegate
                {
                    // Only the cancel button leaves the level. The game is resumed first so that
                    // the exit does not start from a paused state.
                    if (pauseGame)
                    {
                        UnitySingleton<GameSystem>.Instance.ResumeGame();
                    }
                    ExitLevel();
                }
            });
    }

    public override void ExitLevel()
    {
        m_CurrentGameState = GameState.Exit;

        Game.Scene.LobbyScene.ShowType showType = Game.Scene.LobbyScene.ShowType.GameMatch;

        SceneLoader.LoadSceneWithData(
            SceneType.Lobby, 
            new Game.Scene.SceneContextData() { data = showType },
            false);
    }

    public override void ResetLevel()
    {
        // Resetting starts a fresh PlayForGuid game instead of going back to the lobby.
        GameHelper.StartGameWithGameMode(GameMode.PlayForGuid);
    }
}
}
