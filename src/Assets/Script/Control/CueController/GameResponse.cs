/*
 * Gives outside code a single entry point to the billiards game. Public methods pass cue aiming,
 * force, spin, shooting, saving and undo to the scene's CueController, and delegate fields carry
 * game events back out. The controller is found lazily and cached, and most methods return a
 * default value when none exists. When the controller is a CueControlPVP, IsOwnDesk gates input so
 * that only the local desk can move or aim the cue. Touch input arrives through the OnTouch
 * methods, which drop UI hits before dispatching, and Awake wires default handlers for tips,
 * combos and game end.
 */
using System;
using System.Collections.Generic;
using Game;
using Game.UI;
using UnityEngine;

public class GameResponse : UnitySingleton<GameResponse>
{
    protected override void OnInit()
    {
    }

    #region 对外接口
    #region 游戏回调
    /// <summary>
    /// 游戏回调：游戏初始化（包括上局游戏继续等）
    /// </summary>
    public Action OnGameInit;
    /// <summary>
    /// 游戏回调：游戏结束
    /// </summary>
    public Action<LevelEndInfo> OnGameEnd;
    /// <summary>
    /// 游戏回调：进球
    /// </summary>
    public Action<BallInHoleInfo> OnBallInHole;
    /// <summary>
    /// 游戏回调：一个回合结束
    /// </summary>
    public Action<GameRoundInfo> OnGameRound;
    /// <summary>
    /// 游戏回调：一个回合开始
    /// </summary>
    public Action<GameRoundInfo> OnStartRound;
    /// <summary>
    /// 游戏回调：游戏数据保存
    /// 游戏打一杆，保存一次数据
    /// 玩家退出会自动调取保存数据
    /// 当玩家需要通过SaveProgress主动保存数据的时候，请先通过CanSaveProgress判断是否可以保存数据（防止重置初始化的时候保存数据，造成意外的结果）
    /// 说明：SaveProgress保存的数据可以通过OnGameInit接口回调带回来，然后通过ContinueProgress接口继续游戏,PVP模式在OnGameSaveProgress回调后，需要主动保存游戏数据，然后双方同步桌球各个状态
    /// </summary>
    public Action<Game.LevelInfo> OnGameSaveProgress;
    /// <summary>
    /// 游戏回调: 游戏时间倒计时20秒
    /// </summary>
    public Action<int, int> OnTimeUpdate;
    /// <summary>
    /// 游戏回调: 游戏倒计时20秒，玩家依然没动杆进行的一些操作
    /// </summary>
    public Action OnChangeQueue;
    public Action OnsetParams;

    /// <summary>
    /// 游戏回调：启动用到的事件
    /// </summary>
    public Action EnableMoveCue;
    public Action DisableMoveCue;
    public Action<string> OnGameUITip;
    public Action<Game.UI.ComboEffType, int, int> OnCueCombo;
    public Action<Game.LevelInfo> OnGameFallBack;
    public Action<IBallAimData> OnDrawLineAndSphere;
    public Action<bool> OnShowLineAndSphere;
    #endregion

    #region 游戏接口
    /// <summary>
    /// 启动桌球游戏 
    /// </summary>
    public void StartCueGame(GameMode mode = GameMode.PlayWithAI)
    {
        // Searches the loaded scene for a CueInit on every call; when none exists the request is
        // silently dropped, so calling this before the game scene is ready does nothing.
        CueInit cueInit = FindObjectOfType<CueInit>();
        if (cueInit != null)
        {
            cueInit.StartGame(mode);
        }
    }

    /// <summary>
    /// 主球自动瞄准最近的球
    /// 注意：使用autoLookAtBall的时候，cueControllData.ControllcueHorizental传进的参数无效，也就是cue的方向，主球将会自动对准最近的球进行指向
    /// 使用autoLookAtBall的时候，注意多次调用MoveCue()，MoveCue()的括号可以传递参数，用以调控主球的力度，较大的参数将会使得主球弹飞后有较大的力量，击飞小球，因此务必捕获多个MoveCue()，只保留最后一个MoveCue()即可
    /// </summary>
    /// <param name="open"></param>
    public void SetAutoLookAtBall(bool open)
    {
        if (cueController == null)
        {
            return;
        }

        // Only stores the flag on the controller's shared data; the cue is not re-aimed by this
        // call.
        cueController.cueControllerData.ContrCueLookAtMinBall = open;
    }

    /// <summary>
    /// 移动主球，并控制力度的大小
    /// 这里给与玩家一定程度上的力度控制，玩家可以控制主球力量的大小,必须要实现的功能
    /// </summary>
    /// <param name="cueForceValue"></param>
    public void MoveCue(float cueForceValue)
    {
        if (cueController == null)
        {
            return;
        }

        // Force can only be set while every ball is at rest, so input during a running shot is
        // ignored.
        if (!cueController.cueControllerData.allIsSleeping)
        {
            return;
        }

        if (!IsOwnDesk)
            return;

        // Locks touch control of the cue while the pull-back is set; ShotCue unlocks it again.
        MenuControllerGenerator.controller.canControlCue = false;
        // Displacement scales linearly with the input: with a maximum of 2 and a value of 0.5 the
        // cue pulls back 1. The value is not clamped, so inputs above 1 go past the maximum.
        cueController.cueControllerData.cueDisplacement = cueController.cueControllerData.cueMaxDisplacement * cueForceValue;
        cueController.ShowHandEff(false);
    }

    /// <summary>
    /// 击打主球，ShotCue()将会取得MoveCue()或者ControllCueLookAtPrecise()传进的力度进行发力，一般按钮Label使用
    /// </summary>
    public bool ShotCue()
    {
        if (cueController == null)
        {
            return false;
        }

        if (!IsOwnDesk)
            return false;

        // Touch control and the hand effect are restored before the shot is checked, so they come
        // back even when CheckShotCue refuses the shot and returns false.
        MenuControllerGenerator.controller.canControlCue = true;
        cueController.ShowHandEff(true);
        return cueController.CheckShotCue();
    }

    /// <summary>
    /// 垂直方向发力
    /// </summary>
    /// <param name="cueForceValue"></param>
    public void ControllcueVertical(float cueForceValue)
    {
        if (cueController == null)
        {
            return;
        }

        // Out-of-range force is clamped, so 30 becomes 25 and 5 becomes 7.5. There is no own-desk
        // check here, unlike MoveCue.
        cueController.cueControllerData.cueVerticalControll.cueForceValue = Mathf.Clamp(cueForceValue, 7.5f, 25f);
    }

    /// <summary>
    /// 控制水平方向的旋转（注意：不要控制主球的旋转）
    /// </summary>
    public void ControllBallPivot(float valueX, float valueY, bool enter = true)
    {
        if (cueController == null)
        {
            return;
        }

        if (!IsOwnDesk)
            return;

        // While enter is true the spin is being adjusted and touch control of the cue is off; a
        // call with enter false turns it back on.
        MenuControllerGenerator.controller.canControlCue = !enter;
        cueController.cueControllerData.cueBallPivotX = valueX;
        cueController.cueControllerData.cueBallPivotY = valueY;
    }

    /// <summary>
    /// 通过触摸屏左右拖放，使得杆左右旋转，以及Cue局部坐标
    /// </summary>
    public void ControllCueLookAtPrecise(Vector3 lastTouchPos, Vector3 curTouchPos, bool enter = true)
    {
        if (cueController == null)
        {
            return;
        }

        if (!IsOwnDesk)
            return;
        // Uses the same enter convention as ControllBallPivot: touch control and the hand effect
        // are off during the drag and return on the final call with enter false.
        MenuControllerGenerator.controller.canControlCue = !enter;

        // Both touch points are passed through unchanged; turning the drag into a cue rotation is
        // left to the controller.
        cueController.MyDrawLineAndSphere(lastTouchPos, curTouchPos, true);
        cueController.ShowHandEff(!enter);
    }

    /// <summary>
    /// 使能杆控制
    /// </summary>
    /// <param name="enabel"></param>
    public void SetCueEnabel(bool enabel)
    {
        // Writes the flag directly with no controller or own-desk check, so it takes effect even
        // before a CueController exists.
        MenuControllerGenerator.controller.canControlCue = enabel;
    }

    /// <summary>
    /// 设定杆朝向某个方向
    /// </summary>
    /// <param name="dir"></param>
    public void SetCueForward(Vector3 dir)
    {
        if (cueController == null)
        {
            return;
        }

        cueController.SetCueForward(dir);
    }

    /// <summary>
    /// 设置杆的朝向
    /// </summary>
    /// <param name="q"></param>
    public void SetCueRotation(Quaternion q, bool isLocal)
    {
        if (cueController == null)
        {
            return;
        }

        cueController.SetCueRotation(q, isLocal);
    }

    /// <summary>
    /// 刷新游戏（选择新的游戏模式）
    /// </summary>
    /// <param name="gpInfo"></param>
    public void ReStartGame(Game.LevelInfo gpInfo)
    {
        if (cueController == null)
        {
            return;
        }

        cueController.RestartGame(gpInfo);
    }

    /// <summary>
    /// 保存游戏进度，在OnGameRound回合结束回调中使用
    /// </summary>
    public Game.LevelInfo SaveProgress()
    {
        // Saving needs both a controller and its CanSaveProgress flag. The state is stored under
        // the current round number, and null is returned when saving is not allowed.
        if(cueController && cueController.cueControllerData.CanSaveProgress)
        {
            return cueController.SaveProgress(cueController.cueControllerData.RoundNumber);
        }

        Debug.Log("非法保存");

        return null;
    }

    /// <summary>
    /// 撤回
    /// </summary>
    public bool GoBakLastCueState()
    {
        if (cueController == null)
        {
            return false;
        }

        if(CanGoBackLastCueState)
        {
            // Undo drops the saved state of the current round and then restores the one before it:
            // with RoundNumber 5, entry 5 is removed and round 4 is loaded.
            cueController.cueControllerData.CueRoundStates.Remove(cueController.cueControllerData.RoundNumber);
            cueController.GoBackLastCueState(cueController.cueControllerData.RoundNumber - 1, false);
            return true;
        }
        else
        {
            Debug.Log("非法撤回");
        }

        return false;
    }

    /// <summary>
    /// 获取双金洞的位置
    /// </summary>
    /// <returns></returns>
    public Transform GetDoubleGoldHolle()
    {
        if (cueController == null)
        {
            return null;
        }

        return cueController.GetDoubleGoldHolle();
    }

    public Transform GetHoleById(int holeId)
    {
        if (cueController == null)
        {
            return null;
        }

        // Null is returned both when there is no controller and when no hole matches holeId, so
        // callers need only one null check.
        HolleController hc = cueController.GetHoleById(holeId);
        if(hc == null)
        {
            return null;
        }

        return hc.transform;
    }

    /// <summary>
    /// 获取球的运动方向（从球的坐标，到洞的坐标）
    /// </summary>
    /// <param name="targetID"></param>
    /// <param name="targetHoleID"></param>
    /// <returns></returns>
    public Vector3 GetTargetBallDir(int targetID, int targetHoleID)
    {
        if (cueController == null)
        {
            // A zero vector stands in for no direction when there is no controller, so callers
            // should check for it before using the result as an aim.
            return Vector3.zero;
        }
        return cueController.GetTargetBallDir(targetID, targetHoleID);
    }
    #endregion

    #region 游戏属性
    /// <summary>
    /// 是否本地桌
    /// 目前用于1V1模式下面判断是否可以发力
    /// 注意：控制发力之前，务必设定（PVPOwnDesk）
    /// </summary>
    public bool IsOwnDesk
    {
        get
        {
            // Without a controller, or with a controller that is not the PVP subclass, the local
            // player always counts as owning the desk, so single-player input is never blocked.
            return (null == CuePVPController) || CuePVPController.IsOwnDesk;
        }
    }
    /// <summary>
    /// 获取当前游戏运行时间的信息：运行中的（球的状态，球台的位置，杆的位置等）
    /// 一般用于AI算法设计获取场上运行中的详细信息来决定出手
    /// </summary>
    public GameRuntimeInfo GetGameRuntimeInfo
    {
        get
        {
            // Returns null when no controller exists, so callers must handle the game scene not
            // being ready.
            if (cueController)
                return cueController.cueControllerData.GameRuntime;
            return null;
        }
    }
    /// <summary>
    /// 是否可以撤回
    /// </summary>
    public bool CanGoBackLastCueState
    {
        get
        {
            if (cueController == null)
            {
                return false;
            }

            return cueController.cueControllerData.CanGoBackLstCueState;
        }
    }
    #endregion
    #endregion

    #region 底层对外接口实现
    #region 事件分发
    public void OnTouchMove(TouchInfo touchInfo)
    {
        // Points over UI are dropped so that dragging across a panel does not turn the cue. The
        // check uses the current point, so a drag that moves onto UI stops dispatching from then
        // on.
        if(GameUtil.IsScreenPointInUI(touchInfo.currentPoint))
        {
            return;
        }

        // Stationary touches are ignored; only real movement is dispatched, as a pair of previous
        // and current points.
        if (cueController == null || !touchInfo.isMoved)
            return;
        cueController.TouchMoveDispatcher(touchInfo.previousPoint, touchInfo.currentPoint);
    }

    public void OnTouchBegin(TouchInfo touchInfo)
    {
        if (GameUtil.IsScreenPointInUI(touchInfo.currentPoint))
        {
            return;
        }

        if (cueController == null)
            return;
        cueController.TouchBeginDispatcher(touchInfo.currentPoint);
    }

    public void OnTouchEnd(TouchInfo touchInfo)
    {
        // There is no UI check here, unlike begin and move, so a release over UI still reaches the
        // controller.
        if (cueController == null)
            return;
        cueController.TouchEndDispatcher(touchInfo.currentPoint);
    }
    #endregion
    #endregion

    #region 底层输入输出
    private CueController m_cueController;
    /// <summary>
    /// 控制器：对应的游戏模式
    /// </summary>
    public CueController cueController
    {
        // Cached lookup: FindObjectOfType runs only while the cache is empty. Unity's overloaded
        // null check also treats a destroyed controller as null, so a controller in a newly loaded
        // scene is picked up on the next access.
        get
        {
            if(m_cueController == null)
            {
                m_cueController = GameObject.FindObjectOfType<CueController>();
            }

            return m_cueController;
        }

        private set { }
    }

    /// <summary>
    /// 这是局域网对战支持
    /// </summary>
    public CueControlPVP CuePVPController
    {
        get
        {
            if (cueController == null)
                return null;

            // Null whenever the controller is not the PVP subclass.
            return cueController as CueControlPVP;
        }
    }
    #endregion

    void Awake()
    {
        // The default handlers are added with +=, so external code should also subscribe with +=;
        // assigning with = would replace these handlers.
        OnGameUITip += GameTip;
        OnCueCombo += CueCombo;
        OnGameEnd += GameEnd;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Removes the same handlers when the singleton is destroyed, so the delegates no longer
        // reference its methods.
        OnGameUITip -= GameTip;
        OnCueCombo -= CueCombo;
        OnGameEnd -= GameEnd;
    }

    void CueCombo(ComboEffType type, int combo, int score_percent)
    {
        // Fetches the number-effect window from UIManager and shows the combo type, count and
        // score percentage in it.
        Game.MonoSingleton<UIManager>.Instance.GetWindow<NumEffWindow>(true,true).ShowCombo(type, combo, score_percent, 2f);
        // Plays the combo sound for the current combo count.
        SoundHelper.Combo(combo);
    }

    void GameTip(string tip)
    {
        MessageTips.Show(tip,MessageTipStyle.Middle, 4f, 1f, 1f);
    }

    void GameEnd(LevelEndInfo levelEndInfo)
    {
        if (cueController == null)
            return;
    }
}
