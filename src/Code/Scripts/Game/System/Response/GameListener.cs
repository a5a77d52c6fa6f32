/*
 * Base component for one match that turns GameResponse events into virtual hooks for the per-mode
 * listeners. Create picks the subclass by GameMode and attaches it to a GameObject. Awake
 * subscribes every handler to GameResponse and OnDestroy unsubscribes them, so a listener receives
 * events only while its component exists. StartGame marks the state Playing and asks GameResponse
 * to start the cue game for GlobalData.playMode. Most hooks and level operations are empty or
 * return defaults here and are filled in by the subclasses. OnGameEnd is one exception: it packs
 * the result into an EGameEndMsg.
 */
using Game.MsgEvent;
using Game.UI;
using System.Collections.Generic;
using UnityEngine;


namespace Game
{

    /// <summary>
    /// 游戏过程监听器基类，只监听游戏过程，包括初始化，奖励，暂停游戏等底层逻辑
    /// 不处理业务逻辑
    /// </summary>
    public abstract class GameListener : MonoBehaviour
    {
        /// <summary>
        /// Outcome of the current match as kept in m_CurrentGameState.
        /// </summary>
        public enum GameState
        {
            Playing,
            Win,
            Lose,
            Exit,
        }

        /// <summary>
        /// Starts out as Playing, the enum's first value, even before StartGame runs; in this class
        /// only StartGame assigns it.
        /// </summary>
        protected GameState m_CurrentGameState;

        public GameState CurrentGameState { get { return m_CurrentGameState; } }

        /// <summary>
        /// Returns null when go is null or the mode has no case, so callers must check the result.
        /// The AI, local-player and network-player modes all share MultiPlayerGameListener.
        /// </summary>
        public static GameListener Create(GameObject go, GameMode playMode)
        {
            GameListener gameListener = null;

            if (go != null)
            {
                switch (playMode)
                {
                    // AddComponent runs the new component's Awake at once when the object is
                    // active, so event subscription happens inside Create.
                    case GameMode.PlayAlone: gameListener = go.AddComponent<SinglePlayerGameListener>(); break;
                    case GameMode.PlayWithAI:
                    case GameMode.PlayWithPlayer:
                    case GameMode.PlayWithNetPlayer: gameListener = go.AddComponent<MultiPlayerGameListener>(); break;
                    case GameMode.PlayForGuid:gameListener = go.AddComponent<GuideGameListener>();break;
                }
            }
            return gameListener;
        }


        #region MonoBehaviour

        /// <summary>
        /// Subscribing in Awake and unsubscribing in OnDestroy pairs each handler exactly once over
        /// the component's lifetime.
        /// </summary>
        private void Awake()
        {
            AddListener();
        }

        private void OnDestroy()
        {
            RemoveListener();
        }

        #endregion

        #region 通用功能
        /// <summary>
        /// 开始游戏
        /// </summary>
        public void StartGame()
        {
            m_CurrentGameState = GameState.Playing;
            // The state is set before the start request, so any handler fired while the game
            // starts already sees Playing.
            UnitySingleton<GameResponse>.Instance.StartCueGame(GlobalData.playMode);
        }

        /// <summary>
        /// 添加监听
        /// </summary>
        private void AddListener()
        {
            // Each event is bound to a virtual method; overrides in subclasses receive the events
            // without subscribing themselves.
            UnitySingleton<GameResponse>.Instance.OnGameInit += OnGameInit;     //游戏初始化(球台、进球球洞)
            UnitySingleton<GameResponse>.Instance.OnGameEnd += OnGameEnd;        //游戏结束
            UnitySingleton<GameResponse>.Instance.OnChangeQueue += OnChangeQueue;    // 设置轮流对方
            UnitySingleton<GameResponse>.Instance.OnsetParams += OnsetParams;    // 设置参数
            UnitySingleton<GameResponse>.Instance.EnableMoveCue += OnEnableMoveCue;  // 删除球杆移动限制              
            UnitySingleton<GameResponse>.Instance.DisableMoveCue += OnDisableMoveCue;    // 添加球杆移动限制              
            UnitySingleton<GameResponse>.Instance.OnTimeUpdate += OnTimeUpdate;     //回合时间更新
            UnitySingleton<GameResponse>.Instance.OnStartRound += OnStartRound;          // 开始回合
            UnitySingleton<GameResponse>.Instance.OnGameRound += OnGameRound;          // 游戏回合
            UnitySingleton<GameResponse>.Instance.OnBallInHole += OnBallInHole;          // 进洞
            UnitySingleton<GameResponse>.Instance.OnGameFallBack += OnGameRefreshFallBack;   //刷新获得球的界面回调
            UnitySingleton<GameResponse>.Instance.OnShowLineAndSphere += OnShowAimLine;    //显示预测线
            UnitySingleton<GameResponse>.Instance.OnDrawLineAndSphere += OnDrawAimLine;  // 绘制预测线
        }

        /// <summary>
        /// 删除监听
        /// </summary>
        private void RemoveListener()
        {
            // GameResponse may already be gone when this component is destroyed, such as during a
            // scene unload, so removal is skipped in that case.
            if (UnitySingleton<GameResponse>.Instance != null)
            {
                UnitySingleton<GameResponse>.Instance.OnGameInit -= OnGameInit;     //游戏初始化(球台、进球球洞)
                UnitySingleton<GameResponse>.Instance.OnGameEnd -= OnGameEnd;        //游戏结束
                UnitySingleton<GameResponse>.Instance.OnChangeQueue -= OnChangeQueue;    // 设置轮流对方
                UnitySingleton<GameResponse>.Instance.OnsetParams -= OnsetParams;    // 设置参数
                UnitySingleton<GameResponse>.Instance.EnableMoveCue -= OnEnableMoveCue;  // 删除球杆移动限制              
                UnitySingleton<GameResponse>.Instance.DisableMoveCue -= OnDisableMoveCue;    // 添加球杆移动限制              
                UnitySingleton<GameResponse>.Instance.OnTimeUpdate -= OnTimeUpdate;     //回合时间更新
                UnitySingleton<GameResponse>.Instance.OnStartRound -= OnStartRound;          // 开始回合
                UnitySingleton<GameResponse>.Instance.OnGameRound -= OnGameRound;          // 游戏回合
                UnitySingleton<GameResponse>.Instance.OnBallInHole -= OnBallInHole;          // 进洞
                UnitySingleton<GameResponse>.Instance.OnGameFallBack -= OnGameRefreshFallBack;   //刷新获得球的界面回调
                UnitySingleton<GameResponse>.Instance.OnShowLineAndSphere -= OnShowAimLine;    //显示预测线
                UnitySingleton<GameResponse>.Instance.OnDrawLineAndSphere -= OnDrawAimLine;  // 绘制预测线
            }
        }

        /// <summary>
        /// 游戏初始化
        /// </summary>
        protected virtual void OnGameInit()
        {

        }

        /// <summary>
        /// 游戏结束 
        /// </summary>
        /// <param name="info"></param>
        protected virtual void OnGameEnd(LevelEndInfo info)
        {
            // Collects the ids of the balls listed in the end info; if the list is null, an empty
            // array is sent.
            List<int> ids = new List<int>();
            if (info.ballControllers != null)
            {
                for (int i = 0; i < info.ballControllers.Count; i++)
                {
                    ids.Add(info.ballControllers[i].id);
                }
            }
            
            // levelId and hasRelived come from virtual methods, so the base values are -1 and
            // false unless a subclass overrides them.
            new EGameEndMsg("OnGameEnd",this)
            {
                gameMode = GlobalData.playMode,
                levelId = GetCurrentLevelId(),
                isWin = info.isWin,
                hasRelived = HasAlreadyRelived(),
                remainBallsId = ids.ToArray(),
                levelEndInfo = info
            }.Send();
        }

        /// <summary>
        /// 切换选手
        /// </summary>
        protected virtual void OnChangeQueue()
        {

        }

        /// <summary>
        /// 设置 CUE参数
        /// </summary>
        protected virtual void OnsetParams()
        {

        }
        /// <summary>
        /// 设置球杆上下左右平移
        /// </summary>
        protected virtual void OnEnableMoveCue()
        {
            // Forwards the event as a named message so other code can react without holding a
            // reference to this listener.
            MessageEvent.SendMsg("EnableMoveCue");
        }

        /// <summary>
        /// 取消球杆上下左右平移
        /// </summary>
        protected virtual void OnDisableMoveCue()
        {
            // Counterpart of OnEnableMoveCue, sent under a different message name.
            MessageEvent.SendMsg("DisableMoveCue");
        }

        /// <summary>
        /// 开始回合
        /// </summary>
        /// <param name="roundInfo">回合数据</param>
        protected virtual void OnStartRound(GameRoundInfo roundInfo)
        {

        }

        /// <summary>
        /// 时间更新
        /// </summary>
        /// <param name="remainSeconds">剩余时间</param>
        /// <param name="passSeconds">已用时间</param>
        protected virtual void OnTimeUpdate(int remainSeconds, int passSeconds) { }

        /// <summary>
        /// 游戏回合
        /// </summary>
        /// <param name="roundInfo"></param>
        protected virtual void OnGameRound(GameRoundInfo roundInfo)
        {

        }

        /// <summary>
        /// Empty hook; subclasses decide what a potted ball does to score or state.
        /// </summary>
        protected virtual void OnBallInHole(BallInHoleInfo info)
        {

        }

        /// <summary>
        /// Empty hook run when GameResponse raises OnGameFallBack with a level.
        /// </summary>
        protected virtual void OnGameRefreshFallBack(LevelInfo obj)
        { }

        /// <summary>
        /// 获得游戏运行信息
        /// </summary>
        /// <returns></returns>
        public GameRuntimeInfo GetGameRuntimeInfo()
        {
            // Null when GameResponse is not available; callers must handle a missing runtime info.
            if (UnitySingleton<GameResponse>.Instance != null)
            {
                return UnitySingleton<GameResponse>.Instance.GetGameRuntimeInfo;
            }
            return null;
        }

        /// <summary>
        /// 显示预测线
        /// </summary>
        /// <param name="isShow"></param>
        protected virtual void OnShowAimLine(bool isShow) { }

        /// <summary>
        /// 绘制预测线
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnDrawAimLine(IBallAimData data) { }

        #endregion

        #region 功能函数

        /// <summary>
        /// 是否可以回退上一回合状态
        /// </summary>
        public virtual bool CanGoBackLastCueState { get { return false; } }

        /// <summary>
        /// 回到上一回合状态
        /// </summary>
        /// <returns></returns>
        public virtual bool GoBakLastCueState()
        {
            // The base class offers no undo; it matches CanGoBackLastCueState returning false.
            return false;
        }

        /// <summary>
        /// 是否自动瞄准转换
        /// </summary>
        /// <param name="enable"></param>
        public void SetAutoLookAtBall(bool enable)
        {
            // Has no effect when GameResponse is missing, like the other wrappers below.
            if (UnitySingleton<GameResponse>.Instance != null)
            {
                UnitySingleton<GameResponse>.Instance.SetAutoLookAtBall(enable);
            }
        }

        /// <summary>
        /// 得到额外进洞奖励位置
        /// </summary>
        /// <returns></returns>
        public Transform GetCurrentAwardHole()
        {
            if (UnitySingleton<GameResponse>.Instance != null)
            {
                // Returns null when GameResponse is missing.
                return UnitySingleton<GameResponse>.Instance.GetDoubleGoldHolle();
            }
            return null;
        }

        /// <summary>
        /// 获取指定Id的球洞
        /// </summary>
        /// <param name="holdId"></param>
        /// <returns></returns>
        public Transform GetBallHole(int holdId)
        {
            if (UnitySingleton<GameResponse>.Instance != null)
            {
                // Returns null when GameResponse is missing.
                return UnitySingleton<GameResponse>.Instance.GetHoleById(holdId);
            }

            return null;
        }

        /// <summary>
        /// 重置球台，并将游戏状态设为 playing
        /// </summary>
        /// <returns></returns>
        public virtual bool Relive()
        {
            // The base class cannot revive; false tells the caller nothing changed.
            return false;
        }

        /// <summary>
        /// 手杆控制有效性
        /// </summary>
        /// <param name="enable"></param>
        public void SetCueControlEnabel(bool enable)
        {
            if (UnitySingleton<GameResponse>.Instance != null)
            {
                // Turns cue control on or off through GameResponse; has no effect when it is
                // missing.
                UnitySingleton<GameResponse>.Instance.SetCueEnabel(enable);
            }
        }

        /// <summary>
        /// 请求离开游戏
        /// </summary>
        /// <param name="animate">窗口关闭动画</param>
        /// <param name="pauseGame">游戏是否先暂停</param>
        public virtual void AskLeaveGame(bool animate = true, bool pauseGame = true)
        {

        }

        /// <summary>
        /// 请求重置游戏
        /// </summary>
        /// <param name="animate">窗口关闭动画</param>
        /// <param name="pauseGame">游戏是否先暂停</param>
        public virtual void AskResetGame(bool animate = true, bool pauseGame = true)
        {

        }

        /// <summary>
        /// GameHelper.ExitLevel and ResetCurrentLevel call these; in the base class both do
        /// nothing.
        /// </summary>
        public virtual void ExitLevel() { }

        public virtual void ResetLevel() { }

        /// <summary>
        /// 是否已经使用过手下留情
        /// </summary>
        /// <returns></returns>
        public virtual bool HasAlreadyRelived() { return false; }

        /// <summary>
        /// -1 is the base value sent as levelId in the end-of-game message when a subclass gives no
        /// level id.
        /// </summary>
        public virtual int GetCurrentLevelId() { return -1; }

        #endregion
    }
}
