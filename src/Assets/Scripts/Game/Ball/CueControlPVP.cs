/*
 * Runs a two-player eight-ball match on top of the CueController base. Players are kept in a
 * CuePVPData, and shot events (cushion contacts, the first ball struck, pocketed balls per round)
 * are recorded as they happen. At the end of each shot, OnRoundMoment decides fouls, ball-group
 * assignment, the change of turn and the end of the game. Along the way it appends messages to
 * PVPData.Tip and flushes them through OnGameTip, then either raises OnGameEnd or calls
 * OnNextRound, which snapshots the table with SaveRound and starts the next round with
 * OnStartRound. Update drives a per-turn countdown that forces OnRoundMoment on timeout. Init must
 * run before any InitWith* method, because those fill in the pvpData that Init creates.
 */
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

using Game;

using UnityEngine;

/// <summary>
/// 对战模式中所有蓝色桌球都是玩家一的
/// 所有红色桌球都是玩家二的
/// </summary>
public class CueControlPVP:CueController
{
    /// <summary>
    /// Shared match state read and written by almost every method here: the players, the current
    /// ID, timer counters, per-shot flags and the pending Tip text. It stays null until Init runs.
    /// </summary>
    private CuePVPData pvpData;

    public CuePVPData PVPData
    {
        get
        {
            return pvpData;
        }
    }

    /// <summary>
    /// Set by ChangeOwner and cleared at the end of OnStartRound, so the turn sound plays only on a
    /// round where the turn actually passed.
    /// </summary>
    private bool isChangeOwner = false;
    /// <summary>
    /// Both looping tweens are kept in fields so that each can be killed before a replacement
    /// starts; otherwise several infinite tweens would drive the same material.
    /// </summary>
    private Tween moveBallEffTween;
    private Tween handEffTween;

    /// <summary>
    /// Player 1 gets name word 75, the AI gets word 77, and player 1 always shoots first.
    /// </summary>
    public void InitWithAIPlayer()
    {
        //设置玩家
        PVPData.Mode = GameMode.PlayWithAI;

        CuePlayer player1 = new CuePlayer(1,this,true,UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(75));
        //设置AI玩家
        CuePlayer AIplayer = new CuePlayer(2,this,false,UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(77));
        // Only this player has AI switched on; OnStartRound checks IsAIOpen to decide whether to
        // start StepAI.
        AIplayer.OpenAI(true);
        //设置玩家集
        pvpData.CuePlayers = new CuePlayerDict( new Dictionary<int, CuePlayer> { { 1, player1 }, { 2, AIplayer } });
        pvpData.CurrentID = 1;

        // CurrentPlayer is a cached lookup and must be reassigned every time CurrentID changes, as
        // ChangeOwner does.
        pvpData.CurrentPlayer = pvpData.CuePlayers[pvpData.CurrentID];
    }

    /// <summary>
    /// Both players share one device here, which is why IsOwnDesk returns true in this mode whoever
    /// is shooting.
    /// </summary>
    public void InitWithPlayer()
    {
        //设置玩家
        PVPData.Mode = GameMode.PlayWithPlayer;
        //玩家
        CuePlayer player1 = new CuePlayer(1,this,true,UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(75));
        CuePlayer player2 = new CuePlayer(2,this,false, UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(76));
        //设置玩家集
        pvpData.CuePlayers = new CuePlayerDict( new Dictionary<int, CuePlayer> { { 1, player1 }, { 2, player2 } });
        pvpData.CurrentID = 1;
        pvpData.CurrentPlayer = pvpData.CuePlayers[pvpData.CurrentID];
    }

    /// <summary>
    /// Names are left empty in this mode, so ChangeOwner's turn message formats an empty name.
    /// </summary>
    public void InitWithNetPlayer()
    {

        //设置玩家
        PVPData.Mode = GameMode.PlayWithNetPlayer;
        //玩家
        CuePlayer player1 = new CuePlayer(1,this,true,string.Empty);
        CuePlayer player2 = new CuePlayer(2,this,false, string.Empty);
        //设置玩家集
        pvpData.CuePlayers = new CuePlayerDict( new Dictionary<int, CuePlayer> { { 1, player1 }, { 2, player2 } });
        pvpData.CurrentID = 1;
        pvpData.CurrentPlayer = pvpData.CuePlayers[pvpData.CurrentID];
    }

    /// <summary>
    /// base.Init has to run first because everything below reads or writes cueControllerData.
    /// </summary>
    public override void Init(CueControllerData data)
    {
        base.Init(data);
        //游戏时间读取
        pvpData = new CuePVPData(System.Convert.ToInt32(UnitySingleton<DataMgr>.Instance.GameGlobalInfo.GetGlobalMsgByID(2)));
        // Needs cueControllerData.ballControllers from base.Init. It adds one zero entry per ball
        // id, so two balls with the same id would make Add throw.
        InitBallHitWallDict();
        cueControllerData.CountcuePlayTime = true;
    }

    /// <summary>
    /// 设置本回合碰撞墙壁 情况
    /// </summary>
    private void InitBallHitWallDict()
    {
        pvpData.BallHitWall = new IntIntDict(new Dictionary<int,int>());
        foreach (var item in cueControllerData.ballControllers)
        {
            // Zero means this ball has not touched a cushion yet this round; OnBallHitEnter flips
            // it to 1 on the first wall contact.
            pvpData.BallHitWall.Target.Add(item.id,0);
        }
        pvpData.BallHitWallCount = 0;
    }

    /// <summary>
    /// 重置每回合球碰撞墙壁字典
    /// </summary>
    private void ResetBallHitWallDict()
    {
        // Reuses the dictionary built in Init and only zeroes each entry. The count below is
        // zeroed with it so that the count keeps matching the number of entries set to 1.
        foreach (var item in cueControllerData.ballControllers)
        {
            pvpData.BallHitWall[item.id] = 0;
        }
        pvpData.BallHitWallCount = 0;
    }

    /// <summary>
    /// 转换玩家
    /// </summary>
    private void ChangeOwner()
    {
        //非开球时黑八球掉洞 不切换所有者
        if (!cueControllerData.isFirsTime && cueControllerData.IsBlackInHole)
        {
            // When the black has gone down outside the break, the turn stays with the shooter so
            // that CheckGameEnd judges the player who actually pocketed it.
            return;
        }
        isChangeOwner = true;
        // Toggles between the two dictionary keys: 1 becomes 2 and 2 becomes 1.
        pvpData.CurrentID = pvpData.CurrentID == 1 ? 2 : 1;
        pvpData.CurrentPlayer = pvpData.CuePlayers[pvpData.CurrentID];
        var msg = UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(89);
        // Word 89 is used as a format string with the new player's name. If it is missing, only
        // the name is appended, on its own new line after any earlier tip text.
        PVPData.Tip += "\n" + string.Format(string.IsNullOrEmpty(msg) ? "{0}": msg, pvpData.CurrentPlayer.Name);
    }

    /// <summary>
    /// Stores every ball's local x and z together with score, time and cue count under the given
    /// round key, replacing any earlier snapshot for that round. The height is not saved;
    /// GoBackLastCueState puts balls back at ballRadius.
    /// </summary>
    protected override void SaveRound(int round)
    {
        List<Game.BallInfo> infos = new List<Game.BallInfo>();
        foreach (var item in cueControllerData.ballControllers)
        {
            Game.BallInfo info = new Game.BallInfo();
            info.ballId = item.id;
            info.ballType = item.ballType;
            info.posX = item.transform.localPosition.x;
            info.posZ = item.transform.localPosition.z;
            infos.Add(info);
        }

        Game.LevelInfo levelinfo = new Game.LevelInfo();

        levelinfo.balls = infos.ToArray();
        levelinfo.CueScore = cueControllerData.Score;
        levelinfo.Cuetime = cueControllerData._CuePlayTime;
        levelinfo.CueNumber = cueControllerData.CueNumber;
        // -1 is stored as the level id when no level settings are attached.
        levelinfo.id = cueControllerData.LevelSetInfo == null ? -1 : cueControllerData.LevelSetInfo.LevelID;

        levelinfo.CueRound = round;

        if (!cueControllerData.CueRoundStates.ContainsKey(round))
        {
            cueControllerData.CueRoundStates.Add(round, levelinfo);
        }
        else
        {
            cueControllerData.CueRoundStates[round] = levelinfo;
        }
    }

    /// <summary>
    /// 塞子自动看向最小球
    /// </summary>
    public override void ControleCueLookAtMinBall()
    {
        // Aims at the lowest-id ball still on the table from the current player's TargetBalls, or
        // from every ball when that list is null. The black is skipped until it becomes the
        // player's target. Example: targets 3, 5 and 8 with 3 pocketed and the black not yet a
        // target gives ball 5.
        if (!cueControllerData.ContrCueLookAtMinBall)
            return;
        // Starts above any ball id so that the first eligible ball always replaces it.
        int minId = 10000;
        BallController ball = null;
        var ballcs = pvpData.CurrentPlayer.TargetBalls != null ? pvpData.CurrentPlayer.TargetBalls : cueControllerData.ballControllers;
        foreach (var item in ballcs)
        {
            if (!item.ballIsOut && !item.isMain)
            {
                if (item.isBlack && !pvpData.CurrentPlayer.BlackIsTarget)
                {
                    continue;
                }
                if (item.id < minId)
                {
                    ball = item;
                    minId = item.id;
                }
            }
        }
        if (ball != null)
        {
            // The pivot turns only when some ball qualified; with none left, the previous aim is
            // kept.
            cueControllerData.CuePivot.rotation = Quaternion.LookRotation(ball.transform.position - cueControllerData.ballController.transform.position);
        }
    }

    /// <summary>
    /// 新回合生成
    /// </summary>
    protected override void OnStartRound(int round)
    {
        // The turn sound is for humans only, and only when ChangeOwner ran during the shot that
        // just ended.
        if (!pvpData.CurrentPlayer.IsAIOpen)
        {
            if (isChangeOwner)
            {
                PlaySound(cueControllerData.OnTurn, 1);
            }
        }

        ///打开倒计时
        if (UnitySingleton<GameResponse>.Instance.OnTimeUpdate != null)
        {
            // Reports the full time limit as remaining and zero as elapsed, the same (left,
            // elapsed) order that Update uses.
            UnitySingleton<GameResponse>.Instance.OnTimeUpdate(pvpData.TimeOwner, 0);
        }


        // 玩家开始时检查 是否已经清空目标球
        pvpData.CurrentPlayer.CheckBlackIsTarget();

        //如果上回合母球进洞 需要修改球位置
        if (cueControllerData.IsMainInHole)
        {
            // Puts the cue ball back where it was at the start of the previous round, or where it
            // was last placed by hand, since MainBallLastPos holds whichever was recorded later.
            ResetMainBall();
        }
        // Recorded after any reset, so a cue ball pocketed in this round returns to this spot.
        pvpData.MainBallLastPos = cueControllerData.ballController.transform.position;

        //进入玩家可以摆放母球 显示小手位置
        if (PVPData.MoveBall)
        {
            // Ball-in-hand after a foul shows the hand marker above the cue ball until the player
            // touches the screen.
            ShowHandEff(true);
        }

        //开启计时
        pvpData.IsTimeOut = false;
        // Per-shot flags are cleared here so that the next OnRoundMoment judges only the coming
        // shot.
        cueControllerData.InRoundFirstTouch = false;
        cueControllerData.IsMainInHole = false;
        cueControllerData.CountcuePlayTime = true;
        ShowCue(true);
        //球杆指向目标球
        if (!cueControllerData.isFirsTime)
        {
            // On the break the aim from base setup is left alone; afterwards the cue is turned
            // toward the lowest-numbered legal ball.
            ControleCueLookAtMinBall();
        }
        MyDrawLineAndSphere(Vector3.zero, Vector3.zero, false);

        //重置本回合碰撞墙壁情况
        ResetBallHitWallDict();

        // Set again by OnBallHitEnter on the first ball-to-ball contact; CheckFoul calls the shot
        // a foul if it is still false.
        pvpData.IsballHitBall = false;

        cueControllerData.IsMainInHole = false;

        if (UnitySingleton<GameResponse>.Instance.OnStartRound != null)
        {
            // Listeners receive copies of both players through SetPVPBase, not the live CuePlayer
            // objects.
            GameRoundInfo info = new GameRoundInfo();
            info.CueNumber = cueControllerData.CueNumber;
            info.Round = cueControllerData.RoundNumber;
            SetPVPBase(info);
            UnitySingleton<GameResponse>.Instance.OnStartRound(info);

        }
        if (pvpData.CurrentPlayer.IsAIOpen)
        {
            // The AI starts only after every per-round reset above, so it sees a clean state.
            StepAI();
        }
        isChangeOwner = false;
    }

    /// <summary>
    /// 玩家犯规
    /// </summary>
    /// <returns></returns>
    protected bool CheckFoul(List<BallController> target_bcs, List<BallController> notarget_bcs)
    {
        //上把超时算犯规
        if (pvpData.IsTimeOut)
        {
            // Timeout is tested first. Its tip was already appended by Update, so no tip is added
            // here.
            return true;
        }

        //母球进洞算犯规
        if (cueControllerData.IsMainInHole)
        {
            // The checks run in a fixed order and return at the first match, so only one foul
            // reason is appended per shot.
            PVPData.Tip += UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(41);
            return true;
        }

        //本次未碰到任何球犯规
        if (!pvpData.IsballHitBall)
        {
            PVPData.Tip += UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(94);
            return true;
        }

        //玩家碰到对方球
        if (!pvpData.CurrentPlayer.IsTargetBall(cueControllerData.FirstHitBall != null ? cueControllerData.FirstHitBall.id : 0))
        {
            // Id 0 is passed when no first-struck ball was recorded. Striking a ball the current
            // player may not aim at first is a foul.
            PVPData.Tip += UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(42);
            return true;
        }
        //玩家打白没有球进洞也没有碰墙算犯规
        if (CheckNoTargetInHoleAndNoTouchWall(target_bcs, notarget_bcs))
        {
            // This check only fires once groups are assigned; see
            // CheckNoTargetInHoleAndNoTouchWall.
            PVPData.Tip += UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(95);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 开始时玩家犯规
    /// </summary>
    /// <param name="target_bcs"></param>
    /// <param name="notarget_bcs"></param>
    /// <returns></returns>
    protected bool CheckOpenFoul(List<BallController> target_bcs, List<BallController> notarget_bcs)
    {
        //上把超时算犯规
        if (pvpData.IsTimeOut)
        {
            // On the break a timeout is a foul even if the black went down.
            return true;
        }

        //黑八掉洞 开球不算犯规
        if (cueControllerData.IsBlackInHole)
        {
            // A black pocketed on the break is never a foul here; OnRoundMoment handles it by
            // rolling the table back.
            return false;
        }

        // Unlike CheckFoul, this method can append more than one tip, since both checks below run.
        bool fouled = false;
        //母球进洞算犯规
        if (notarget_bcs != null)
        {
            // BallInHoleCallBack files the cue ball in the other-ball list, so the cue ball is
            // looked for there.
            foreach (var item in notarget_bcs)
            {
                if (item.isMain)
                {
                    fouled = true;
                    PVPData.Tip += UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(41);
                    break;
                }
            }
        }

        // BallHitWallCount counts distinct balls that reached a cushion, so a legal break needs at
        // least four different balls to touch a rail. Example: three balls reach a cushion and the
        // shot is a foul with tip 92.
        if (pvpData.BallHitWallCount < 4)
        {
            PVPData.Tip += UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(92);

            fouled = true;
        }

        return fouled;
    }

    /// <summary>
    /// 是否击打到自己的球
    /// </summary>
    /// <param name="target_bcs"></param>
    /// <param name="notarget_bcs"></param>
    /// <returns></returns>
    protected bool CheckHitOwner(List<BallController> target_bcs, List<BallController> notarget_bcs)
    {
        // Returns true when the turn should pass, that is, when the shooter pocketed nothing that
        // lets them continue; OnRoundMoment calls ChangeOwner on true.
        bool hitOwner = true;
        //球型已经确定
        if (pvpData.EnsureBallGroup)
        {
            //玩家是实心但是击打到了空心的
            if (pvpData.CurrentPlayer.IsSolidBall && target_bcs != null && target_bcs.Count > 0)
            {
                hitOwner = false;
            }
            //玩家是空心但是击打到了实心
            else if (!pvpData.CurrentPlayer.IsSolidBall && notarget_bcs != null && notarget_bcs.Count > 0)
            {
                hitOwner = false;
            }
        }
        else
        {
            // Before groups are fixed, any pocketed object ball keeps the turn. The group is then
            // assigned from what went down.
            if ((target_bcs != null && target_bcs.Count > 0)|| (notarget_bcs != null && notarget_bcs.Count > 0))
            {
                hitOwner = false;
            }
            CheckBallGroup(target_bcs, notarget_bcs);
        }
        return hitOwner;
    }


    /// <summary>
    /// 开球是否击打到自己的球
    /// </summary>
    /// <param name="target_bcs"></param>
    /// <param name="notarget_bcs"></param>
    /// <returns></returns>
    protected bool CheckOpenHitOwner(List<BallController> target_bcs, List<BallController> notarget_bcs)
    {
        // True, meaning the turn passes, when the break pocketed nothing, or when the black went
        // down on the break.
        return ((target_bcs == null || target_bcs.Count <= 0) && (notarget_bcs == null || notarget_bcs.Count <= 0)) || cueControllerData.IsBlackInHole;
    }

    /// <summary>
    /// 检查球队
    /// </summary>
    /// <param name="target_bcs"></param>
    /// <param name="notarget_bcs"></param>
    protected bool CheckBallGroup(List<BallController> target_bcs, List<BallController> notarget_bcs)
    {
        // The black going down blocks group assignment; CheckGameEnd or the break rollback handles
        // that shot instead.
        if (cueControllerData.IsBlackInHole)
        {
            return false;
        }

        bool solid = false;
        bool empty = false;

        // A group is assigned only when balls from one list alone went down. A shot that pockets
        // from both lists leaves groups open and returns false.
        if (target_bcs != null && target_bcs.Count > 0 &&( notarget_bcs == null || notarget_bcs.Count <= 0))
        {
            solid = true;
        }
        else if (notarget_bcs != null && notarget_bcs.Count > 0 && (target_bcs == null || target_bcs.Count <= 0))
        {
            empty = true;
        }
        if (solid || empty)
        {
            // The id of the other player, found by the same 1/2 toggle ChangeOwner uses.
            int another = pvpData.CurrentID == 1 ? 2 : 1;
            List<BallController> bc1 = new List<BallController>();
            List<BallController> bc2 = new List<BallController>();
            foreach (var item in cueControllerData.ballControllers)
            {
                if (!item.isMain)
                {
                    // The black belongs to both players' lists; BlackIsTarget decides when it
                    // actually counts.
                    if (item.id == 8)
                    {
                        bc1.Add(item);
                        bc2.Add(item);
                    }
                    else
                    {
                        // The shooter gets ids up to 7 when solid, otherwise ids above 8. Example:
                        // shooter pots only ball 3, so the shooter gets 1 to 7 plus 8 and the
                        // opponent gets the balls above 8 plus 8.
                        if (solid)
                        {
                            if (item.id <= 7)
                            {
                                bc1.Add(item);
                            }
                            else
                            {
                                bc2.Add(item);
                            }
                        }
                        else
                        {
                            if (item.id <= 7)
                            {
                                bc2.Add(item);
                            }
                            else
                            {
                                bc1.Add(item);
                            }
                        }
                    }
                }
            }
            // The opponent receives the opposite flag, so exactly one player is solid.
            pvpData.CuePlayers[pvpData.CurrentID].CheckBallGroup(bc1, solid);
            pvpData.CuePlayers[another].CheckBallGroup(bc2, !solid);

            // Once set, CheckHitOwner and CheckNoTargetInHoleAndNoTouchWall switch to their
            // group-based rules.
            pvpData.EnsureBallGroup = true;
            // Word 90 follows the name of a player who is not solid and word 91 the name of a
            // solid player; the opponent's line comes after a newline.
            PVPData.Tip += pvpData.CurrentPlayer.IsSolidBall == false ? pvpData.CurrentPlayer.Name + UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(90) : pvpData.CurrentPlayer.Name + UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(91);
            PVPData.Tip += "\n" + (pvpData.CuePlayers[another].IsSolidBall == false ? pvpData.CuePlayers[another].Name + UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(90) : pvpData.CuePlayers[another].Name + UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(91));
            return true;
        }
        return false;
    }

    /// <summary>
    /// 玩家打白没有球进洞也没有碰墙算犯规
    /// </summary>
    /// <param name="target_bcs"></param>
    /// <param name="notarget_bcs"></param>
    /// <returns></returns>
    protected bool CheckNoTargetInHoleAndNoTouchWall(List<BallController> target_bcs, List<BallController> notarget_bcs)
    {
        // A foul only after groups are fixed: the shooter pocketed none of their own group, and no
        // ball at all reached a cushion this round.
        if (pvpData.CurrentPlayer.IsSolidBall)
        {
            if (target_bcs == null || target_bcs.Count <= 0)
            {
                if (pvpData.BallHitWallCount == 0 && PVPData.EnsureBallGroup)
                {
                    return true;
                }
            }
        }
        else
        {
            // For a player who is not solid the black arrives in target_bcs, so a pocketed black
            // is excluded separately to keep it from being judged here.
            if ((notarget_bcs == null || notarget_bcs.Count <= 0) && !cueControllerData.IsBlackInHole)
            {
                if (pvpData.BallHitWallCount == 0 && PVPData.EnsureBallGroup)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 犯规惩罚
    /// </summary>
    protected override void Punishment()
    {
        // Adds nothing to the base penalty.
        base.Punishment();
    }

    protected override bool CheckGameEnd()
    {
        //黑八掉洞
        if (cueControllerData.IsBlackInHole)
        {
            // ChangeOwner skips the turn change when the black drops outside the break, so
            // CurrentPlayer here is still the shooter.
            int another = pvpData.CurrentID == 1 ? 2 : 1;
            //黑八掉洞或者犯规
            if (pvpData.IsFoul || !pvpData.CurrentPlayer.BlackIsTarget || pvpData.CurrentPlayer.BlackAndTargetBothInhole)
            {
                pvpData.CurrentPlayer.IsWin = false;
                pvpData.CuePlayers[another].IsWin = true;
            }
            else
            {
                pvpData.CurrentPlayer.IsWin = true;
                pvpData.CuePlayers[another].IsWin = false;
            }
            return true;
        }
        return false;
    }

    protected override void OnNextRound()
    {
        if (UnitySingleton<GameResponse>.Instance.OnGameRound != null)
        {
            GameRoundInfo info = new GameRoundInfo();
            // A negative cue count is reported as 0.
            info.CueNumber = cueControllerData.CueNumber >= 0 ? cueControllerData.CueNumber : 0;
            info.Round = cueControllerData.RoundNumber;
            SetPVPBase(info);
            UnitySingleton<GameResponse>.Instance.OnGameRound(info);
        }

        // The snapshot is stored under the round about to start, so GoBackLastCueState with that
        // round number restores the table as it stood before that round's shot.
        SaveRound(cueControllerData.RoundNumber + 1);
        cueControllerData.RoundNumber++;

        OnStartRound(cueControllerData.RoundNumber);
    }

    public override void OnShotCue()
    {
        // Once the cue is struck, ball-in-hand ends and both placement effects are removed.
        base.OnShotCue();
        pvpData.MoveBall = false;
        HideMoveBallEff();
        ShowHandEff(false);
    }

    public IEnumerator StartAI()
    {
        // Runs the current player's AI routine as a coroutine.
        return PVPData.CurrentPlayer.StepAI();
    }

    public void StepAI()
    {
        // Started by string name so that StopAI can stop it by the same name; Unity's
        // StopCoroutine(string) only stops coroutines started that way.
        StartCoroutine("StartAI");
    }

    public void StopAI()
    {
        StopCoroutine("StartAI");
    }

    protected override void OnRoundMoment()
    {
        // The countdown and any running AI are stopped before judging the shot, so neither acts
        // while the outcome is being decided.
        ResetTime();
        StopAI();

        // Cleared every shot and set only by a normal foul below; CheckGameEnd reads it.
        pvpData.IsFoul = false;

        List<BallController> targetbcs;
        // TryGetValue leaves the list null when nothing was pocketed this round; every check below
        // treats null as empty.
        cueControllerData.BallInHolleRecords.TryGetValue(cueControllerData.RoundNumber, out targetbcs);
        List<BallController> otherbcs;
        cueControllerData.OtherBallInHolleRecords.TryGetValue(cueControllerData.RoundNumber, out otherbcs);

        pvpData.CurrentPlayer.CheckBallInHole(cueControllerData.RoundNumber, targetbcs, otherbcs);

        //检查犯规
        if (cueControllerData.isFirsTime)
        {
            // The break flag is cleared before judging, and set back at the rollback below when
            // the black drops on the break.
            cueControllerData.isFirsTime = false;
            if (CheckOpenFoul(targetbcs, otherbcs))
            {
                ChangeOwner();
                // A foul on the break hands the opponent ball-in-hand.
                pvpData.MoveBall = true;
            }
            else
            {
                if (CheckOpenHitOwner(targetbcs, otherbcs))
                {
                    //黑八掉洞 开球不算犯规
                    if (cueControllerData.IsBlackInHole)
                    {
                        //重新回到最后一轮
                        GoBackLastCueState(cueControllerData.RoundNumber, true);
                        cueControllerData.isFirsTime = true;

                        PVPData.Tip += UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(93);

                        // Cleared before ChangeOwner and CheckGameEnd, so a black on the break
                        // neither blocks the turn change nor ends the game.
                        cueControllerData.IsBlackInHole = false;
                    }

                    ChangeOwner();
                }
                else
                {
                    // A clean break that pocketed balls keeps the turn and may fix the groups at
                    // once.
                    if (!pvpData.EnsureBallGroup)
                    {
                        CheckBallGroup(targetbcs, otherbcs);
                    }
                }
            }
        }
        else
        {
            // The foul check comes first, and a foul skips CheckHitOwner, so a foul shot never
            // assigns groups.
            if (CheckFoul(targetbcs, otherbcs))
            {
                pvpData.MoveBall = true;
                ChangeOwner();
                pvpData.IsFoul = true;
            }
            else
            {
                if (CheckHitOwner(targetbcs, otherbcs))
                {
                    ChangeOwner();
                }
            }
        }
        // Sends all tips gathered during this shot, then clears them.
        OnGameTip();

        //检查玩家是否赢
        if (!CheckGameEnd())
        {
            OnNextRound();
        }
        else
        {
            LevelEndInfo info = new LevelEndInfo();
            // 90001 is reported as the level id when no level settings exist.
            info.LevelId = cueControllerData.LevelSetInfo == null ? 90001 : cueControllerData.LevelSetInfo.LevelID;
            info.levelSetInfoDetail = cueControllerData.LevelSetInfo;
            SetPVPBase(info);
            if (UnitySingleton<GameResponse>.Instance.OnGameEnd != null)
            {
                UnitySingleton<GameResponse>.Instance.OnGameEnd(info);
            }
        }
    }

    public override void GoBackLastCueState(int round,bool isFoul = false)
    {
        // RoundNumber is set even when no snapshot exists and the method returns early.
        cueControllerData.RoundNumber = round;
        Game.LevelInfo levelinfo;
        cueControllerData.CueRoundStates.TryGetValue(round, out levelinfo);
        if (levelinfo == null)
        {
            Debug.Log("撤回失败,没有数据");
            return;
        }
        cueControllerData.isBackRound = true;
        // Every restored ball is placed at ballRadius above the table origin, since snapshots keep
        // only x and z.
        float ballY = cueControllerData.ballRadius;
        List<BallController> records;
        cueControllerData.BallInHolleRecords.TryGetValue(round, out records);
        List<BallController> otherRecords;
        cueControllerData.OtherBallInHolleRecords.TryGetValue(round, out otherRecords);
        // Each saved ball is looked up first among ballControllers, then in this round's target
        // pocket records, then in the other pocket records, and the first match is moved back.
        foreach (var item in levelinfo.balls)
        {
            bool found = false;
            foreach (var go in cueControllerData.ballControllers)
            {
                if (item.ballId == go.id)
                {
                    go.transform.localPosition = new Vector3(item.posX, ballY, item.posZ);

                    if (go.isMain)
                    {
                        // Only the cue ball is woken when found among ballControllers; balls found
                        // in the pocket records are always woken.
                        go.AwakeBall();

                    }
                    found = true;
                    break;
                }
            }
            if (found)
            {
                continue;
            }
            if (records != null)
            {
                foreach (var record in records)
                {
                    if (item.ballId == record.id)
                    {
                        record.transform.localPosition = new Vector3(item.posX, ballY, item.posZ);
                        record.AwakeBall();
                        found = true;
                        break;
                    }
                }
            }
            if (found)
            {
                continue;
            }
            if (otherRecords != null)
            {
                foreach (var record in otherRecords)
                {
                    if (item.ballId == record.id)
                    {
                        record.transform.localPosition = new Vector3(item.posX, ballY, item.posZ);
                        record.AwakeBall();
                        break;
                    }
                }
            }
        }
        // This round's pocket records are dropped so that the replayed shot starts with empty
        // lists.
        if (cueControllerData.BallInHolleRecords != null)
        {
            cueControllerData.BallInHolleRecords.Remove(round);
        }
        if (cueControllerData.OtherBallInHolleRecords != null)
        {
            cueControllerData.OtherBallInHolleRecords.Remove(round);
        }
    }

    protected void ResetMainBall()
    {
        // Keeps the saved x and z but forces the height to ballRadius.
        cueControllerData.ballController.transform.localPosition = new Vector3(pvpData.MainBallLastPos.x, cueControllerData.ballRadius, pvpData.MainBallLastPos.z);
        cueControllerData.ballController.AwakeBall();
    }

    /// <summary>
    /// 球碰撞
    /// </summary>
    /// <param name="ball"></param>
    /// <param name="layerName"></param>
    public override void OnBallHitEnter(BallController ball, string layerName)
    {
        // Fires on every collision. A cushion counts once per ball per round, and only the first
        // ball-to-ball contact is kept as FirstHitBall.
        if (layerName == "Wall" || layerName == "Ball")
        {
            if (layerName == "Wall")
            {
                int isHit;
                // TryGetValue returns 0 for an id with no entry, so such a ball is treated as not
                // yet counted. Example: ball 5 touching two cushions and ball 9 touching one gives
                // a count of 2.
                pvpData.BallHitWall.Target.TryGetValue(ball.id, out isHit);
                if (isHit == 0)
                {
                    pvpData.BallHitWall[ball.id] = 1;
                    pvpData.BallHitWallCount++;
                }
            }
            if (layerName == "Ball")
            {
                pvpData.IsballHitBall = true;

                // Later contacts in the same round do not replace the first struck ball.
                if (cueControllerData.FirstHitBall == null)
                {
                    cueControllerData.FirstHitBall = ball;
                }
            }
        }
    }

    /// <summary>
    /// 球进洞时回调
    /// </summary>
    /// <param name="ballController"></param>
    public override void BallInHoleCallBack(BallController ballController, int holeid)
    {

        // Non-cue ids up to 8 go to BallInHolleRecords and the cue ball and ids above 8 go to
        // OtherBallInHolleRecords; this split is what the solid and stripe rules read.
        if (!ballController.isMain && ballController.id <= 8)
        {
            if (!cueControllerData.BallInHolleRecords.ContainsKey(cueControllerData.RoundNumber))
            {
                cueControllerData.BallInHolleRecords.Add(cueControllerData.RoundNumber, new List<BallController>());
            }
            cueControllerData.BallInHolleRecords[cueControllerData.RoundNumber].Add(ballController);
        }
        else
        {
            if (!cueControllerData.OtherBallInHolleRecords.ContainsKey(cueControllerData.RoundNumber))
            {
                cueControllerData.OtherBallInHolleRecords.Add(cueControllerData.RoundNumber, new List<BallController>());
            }
            cueControllerData.OtherBallInHolleRecords[cueControllerData.RoundNumber].Add(ballController);
        }


        BallInHoleInfo info = new BallInHoleInfo();
        info.ballControllers = cueControllerData.ballControllers;
        info.BallId = ballController.id;
        info.HoleId = holeid;
        info.Round = cueControllerData.RoundNumber;
        info.levelSetInfoDetail = cueControllerData.LevelSetInfo;
        // The reported world position comes from this controller's own transform.
        info.holleWorldPos = this.transform.position;
        SetPVPBase(info);
        if (UnitySingleton<GameResponse>.Instance.OnBallInHole != null)
        {
            UnitySingleton<GameResponse>.Instance.OnBallInHole(info);
        }
    }

    /// <summary>
    /// Listeners get a fresh dictionary filled with Clone results, keyed like CuePlayers, together
    /// with the current ID.
    /// </summary>
    public void SetPVPBase(PVPBase pvpbase)
    {
        Dictionary<int, CuePlayer> data = new Dictionary<int, CuePlayer>();

        foreach (var item in PVPData.CuePlayers.Target)
        {
            data.Add(item.Key, item.Value.Clone());
        }
        pvpbase.SetPVPBase(data, PVPData.CurrentID);
    }

    /// <summary>
    /// 移动母球
    /// </summary>
    /// <param name="lastTouch"></param>
    /// <param name="curTouch"></param>
    protected override void OnMoveMainBall(Vector3 lastTouch, Vector3 curTouch)
    {
        // On the break the cue ball is kept in StartCube; after a foul, in MoveCube.
        Transform center = cueControllerData.isFirsTime ? cueControllerData.StartCube : cueControllerData.MoveCube;

        // Converts the screen touch to world space, then pins the height to ballRadius.
        Vector3 curPos = cueControllerData.currentCamera.ScreenToWorldPoint(curTouch);

        curPos = new Vector3(curPos.x, cueControllerData.ballRadius, curPos.z);

        // MoveBallInQuad writes its result into ballCurrentPosition by ref, and the ball is moved
        // to that stored value.
        VectorOperator.MoveBallInQuad(center, cueControllerData.ballRadius, curPos, ref cueControllerData.ballCurrentPosition);
        cueControllerData.ballController.transform.position = new Vector3(cueControllerData.ballCurrentPosition.x, cueControllerData.ballRadius, cueControllerData.ballCurrentPosition.z);
        cueControllerData.ballController.UpdateShadow();
    }

    public bool IsOwnDesk
    {
        get
        {
            // True on the local player's turn, and always true in same-device play.
            return PVPData.CurrentPlayer.IsLocalPlayer || PVPData.Mode == GameMode.PlayWithPlayer;
        }
    }

    public override void TouchMoveDispatcher(Vector3 lastTouch, Vector3 curTouch)
    {

        // TouchIsMoving is set before the turn check, so it is recorded even when input is
        // otherwise ignored.
        cueControllerData.TouchIsMoving = true;
        if (!IsOwnDesk)
            return;
        // Dragging moves the cue ball only if the drag began on the cue ball during ball-in-hand;
        // otherwise it aims.
        if (pvpData.TouchMainBall && pvpData.MoveBall)
        {
            OnMoveMainBall(lastTouch, curTouch);
        }
        else if (isCanDrawLineAndSphere())
        {
            MyDrawLineAndSphere(lastTouch, curTouch, false);
        }
    }

    /// <summary>
    /// 开始触摸
    /// </summary>
    /// <param name="curTouch"></param>
    /// <returns></returns>
    public override BallController TouchBeginDispatcher(Vector3 curTouch)
    {

        // The base method works out which ball was touched; this override adds ball-in-hand
        // handling.
        BallController ball = base.TouchBeginDispatcher(curTouch);

        if (!IsOwnDesk)
            return ball;
        if (pvpData.MoveBall && ball != null && ball.isMain)
        {
            pvpData.TouchMainBall = true;
            // Cue control is switched off while the cue ball is dragged and switched back on in
            // TouchEndDispatcher.
            MenuControllerGenerator.controller.canControlCue = false;
            cueControllerData.ballCurrentPosition = cueControllerData.ballController.transform.position;
            ShowCue(false);
            //show UI effect
            if (PVPData.MoveBall)
            {
                ShowMoveBallEff();
            }
        }

        //关闭手的特效
        ShowHandEff(false);

        return ball;
    }

    /// <summary>
    /// 结束触摸
    /// </summary>
    /// <param name="curTouch"></param>
    public override void TouchEndDispatcher(Vector3 curTouch)
    {

        if (!IsOwnDesk)
            return;

        // Runs on every own-turn release, not only after placing the cue ball.
        LookAtTargetBall();

        BallController ballHited = null;
        if (pvpData.MoveBall && pvpData.TouchMainBall)
        {
            HideMoveBallEff();
            //防止触摸还未结束，母球位置设置在球上
            bool circleOver = false;
            int circleTimes = 0;
            while (!circleOver)
            {
                circleTimes++;
                if (circleTimes >= 20)
                {
                    break;
                }
                Vector3 mainBallPos = cueControllerData.ballController.transform.position;
                //母球最或处可以接触到的距离
                float valueFixed = 2 * cueControllerData.ballRadius + 0.1f;
                //是否已经设置
                bool setted = false;
                //目标球最小距离
                float minDistance = 99999;
                foreach (var item in cueControllerData.ballControllers)
                {
                    if (!item.ballIsOut && !item.isMain)
                    {
                        float currDis = Vector3.Distance(item.transform.position, mainBallPos);
                        if (currDis < minDistance)
                        {
                            minDistance = currDis;
                            ballHited = item;
                        }
                    }
                }
                if (Vector3.Distance(ballHited.transform.position, mainBallPos) <= valueFixed)
                {
                    setted = true;
                }
                if (setted)
                {
                    Vector3 targetBallPos = ballHited == null ? cueControllerData.ballController.transform.position : ballHited.transform.position;

                    // The push direction runs from the nearby ball toward centerPoint.
                    Vector3 direction = (cueControllerData.centerPoint.position - targetBallPos).normalized;
                    //矫正母球位置
                    Vector3 desPos = targetBallPos + direction.normalized * valueFixed;

                    cueControllerData.ballController.transform.position = new Vector3(desPos.x, cueControllerData.ballRadius, desPos.z);
                    cueControllerData.ballController.UpdateShadow();
                }
                else
                {
                    circleOver = true;
                }
            }

            pvpData.TouchMainBall = false;
            MenuControllerGenerator.controller.canControlCue = true;


            ShowCue(true);
            //球杆指向目标球
            ControleCueLookAtMinBall();

            MyDrawLineAndSphere(Vector3.zero, Vector3.zero, false);

            // The corrected spot becomes the position ResetMainBall restores if the cue ball is
            // later pocketed.
            pvpData.MainBallLastPos = cueControllerData.ballController.transform.position;
        }
        //打开手的特效
        ShowHandEff(true);
    }

    public override void showTargetBallEff(BallController hitBall)
    {
        // curIsAimTargetBall is true only when the aimed ball is a legal target for the current
        // player.
        if (hitBall)
        {
            if (PVPData.CurrentPlayer.IsTargetBall(hitBall.id))
            {
                cueControllerData.curIsAimTargetBall = true;
            }
            else
            {
                cueControllerData.curIsAimTargetBall = false;
            }
        }
        else
        {
            cueControllerData.curIsAimTargetBall = false;
        }

        // All of the current player's target balls show the marker while the aim is not on one of
        // them, and the markers are cleared once it is.
        foreach (var item in cueControllerData.ballControllers)
        {
            //当前玩家目标球特效
            if (PVPData.CurrentPlayer.IsTargetBall(item.id))
            {
                GameObject target = item.gameObject;
                if (!cueControllerData.curIsAimTargetBall)
                    item.PlayTargetEff(cueControllerData.targetBallEff, target.transform.position);
                else
                    item.ClearTargetEff();
            }
        }
    }

    /// <summary>
    /// 检测球是不是目标球
    /// </summary>
    /// <param name="ballid"></param>
    /// <returns></returns>
    protected override bool IsTargetBall(int ballid)
    {
        return PVPData.CurrentPlayer.IsTargetBall(ballid);
    }

    protected void ResetTime()
    {
        // Zeroes both the fractional-second counter and the whole-second counter that Update uses.
        pvpData.CountTimeOwner = 0;
        pvpData.CountTimeSecond = 0;
    }

    /// <summary>
    /// 显示可以摆放白球UI效果
    /// </summary>
    protected void ShowMoveBallEff()
    {
        GameObject obj;
        // The break highlights the start area, later rounds the placement area, matching the area
        // OnMoveMainBall uses.
        if (cueControllerData.isFirsTime)
        {
            cueControllerData.StartCube_UI.SetActive(true);
            cueControllerData.MoveCube_UI.SetActive(false);
            obj = cueControllerData.StartCube_UI;
        }
        else
        {
            cueControllerData.StartCube_UI.SetActive(false);
            cueControllerData.MoveCube_UI.SetActive(true);
            obj = cueControllerData.MoveCube_UI;
        }

        // Renderer.material gives this renderer its own material instance, so the alpha change
        // affects only this object.
        var material = obj.GetComponent<MeshRenderer>().material;

        if (moveBallEffTween != null) moveBallEffTween.Kill();
        // Fades _Alpha from 0 to 1 over one second and back, forever, after any earlier tween has
        // been killed.
        moveBallEffTween = DOTween.To(() => 0f, t =>
        {
            material.SetFloat("_Alpha", Mathf.Lerp(0, 1, t));
        }, 1f, 1f).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// 显示小手UI效果
    /// </summary>
    /// <param name="isShow"></param>
    public override void ShowHandEff(bool isShow)
    {
        if (!isShow)
        {
            cueControllerData.Hand_UI.SetActive(false);
            if (handEffTween != null) handEffTween.Kill();
        }
        else
        {
            // The hand is shown only during ball-in-hand; otherwise showing is a no-op.
            if (pvpData.MoveBall)
            {
                if (!cueControllerData.Hand_UI.activeInHierarchy)
                {
                    cueControllerData.Hand_UI.SetActive(true);
                }
                // Placed above the cue ball's centre by one radius plus 0.1.
                cueControllerData.Hand_UI.transform.position = cueControllerData.ballController.transform.position + Vector3.up * cueControllerData.ballRadius + Vector3.up * 0.1f;
                var material = cueControllerData.Hand_UI.GetComponent<MeshRenderer>().material;

                if (handEffTween != null) handEffTween.Kill();
                handEffTween = DOTween.To(() => 0f, t =>
                {
                    material.SetFloat("_Alpha", Mathf.Lerp(0, 1, t));
                }, 1f, 1f).SetLoops(-1, LoopType.Yoyo);
            }

        }
    }

    /// <summary>
    /// 隐藏显示可以摆放白球UI效果
    /// </summary>
    protected void HideMoveBallEff()
    {
        cueControllerData.StartCube_UI.SetActive(false);
        cueControllerData.MoveCube_UI.SetActive(false);
        if (moveBallEffTween != null) moveBallEffTween.Kill();
    }

    protected override void Update()
    {
        // CountTimeOwner collects frame time, and each time it passes 1 one whole second moves
        // into CountTimeSecond and listeners get (left, elapsed). Example: a 30-second limit with
        // 12 seconds counted reports 18 left and 12 elapsed.
        if (cueControllerData.CountcuePlayTime)
        {
            pvpData.CountTimeOwner += Time.deltaTime;
            //超过限定时间
            if (pvpData.CountTimeSecond > pvpData.TimeOwner)
            {
                pvpData.IsTimeOut = true;

                // Counting stops so the timeout fires once; OnStartRound turns it back on for the
                // next turn.
                cueControllerData.CountcuePlayTime = false;

                pvpData.CountTimeOwner = 0;

                pvpData.CountTimeSecond = 0;

                if (UnitySingleton<GameResponse>.Instance.OnTimeUpdate != null)
                {
                    UnitySingleton<GameResponse>.Instance.OnTimeUpdate(0, pvpData.TimeOwner);
                }
                PVPData.Tip += UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(96);


                // Ends the turn at once. CheckFoul then treats IsTimeOut as a foul, and
                // OnStartRound clears it.
                OnRoundMoment();

            }
            else if (pvpData.CountTimeOwner > 1)
            {
                pvpData.CountTimeOwner = pvpData.CountTimeOwner - 1;
                pvpData.CountTimeSecond = pvpData.CountTimeSecond + 1;

                int leftTime = pvpData.TimeOwner - pvpData.CountTimeSecond;

                if (UnitySingleton<GameResponse>.Instance.OnTimeUpdate != null)
                {
                    UnitySingleton<GameResponse>.Instance.OnTimeUpdate(leftTime, pvpData.TimeOwner - leftTime);
                }
            }
        }
    }

    protected void OnGameTip()
    {
        // Listeners are called only for non-empty text, but Tip is cleared every time, so tips
        // never carry over to the next shot.
        if (!string.IsNullOrEmpty(PVPData.Tip))
        {
            if (UnitySingleton<GameResponse>.Instance.OnGameUITip != null)
            {
                UnitySingleton<GameResponse>.Instance.OnGameUITip(PVPData.Tip);
            }
        }
        PVPData.Tip = string.Empty;
    }
}
