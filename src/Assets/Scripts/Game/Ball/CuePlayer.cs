/*
 * One side of an eight-ball match, with an AI that can play its shots. Once the ball group is set,
 * the player keeps its own target list and prunes it against the table's ballControllers, which
 * are reached through the CueControlPVP owner. IsTargetBall, GetLeftTargets and the AI read that
 * state. StepAI is a coroutine: it thinks, waits for the table to settle, places the cue ball on a
 * free ball, picks direction and power in ChooseShot, aims through the owner, ramps the pull-back
 * over AIPullTime and then asks the owner to shoot. The geometry helpers work in the XZ plane
 * using data.ballRadius.
 */
using System.Collections;
using System.Collections.Generic;

using Game;

using UnityEngine;

/// <summary>
/// 对战中的玩家（本地玩家、好友或AI）
/// </summary>
public class CuePlayer
{
    /// <summary>
    /// AI 思考的时间（秒）
    /// </summary>
    private const float AIThinkTime = 1.0f;

    /// <summary>
    /// AI 瞄准后到出杆的时间（秒）
    /// </summary>
    private const float AIAimTime = 0.8f;

    /// <summary>
    /// AI 拉杆的时间（秒）
    /// </summary>
    private const float AIPullTime = 0.5f;

    /// <summary>
    /// AI 瞄准的误差（度）
    /// </summary>
    private const float AIAimError = 0.6f;

    /// <summary>
    /// AI 可以接受的最大切球角（度）
    /// </summary>
    private const float AIMaxCutAngle = 75f;

    private int id;

    private CueControlPVP owner;

    private bool isAIOpen;

    public CuePlayer(int id, CueControlPVP owner, bool isLocalPlayer, string name)
    {
        this.id = id;
        this.owner = owner;
        IsLocalPlayer = isLocalPlayer;
        Name = name;
    }

    /// <summary>
    /// 玩家名字
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// 是否本地玩家
    /// </summary>
    public bool IsLocalPlayer { get; private set; }

    /// <summary>
    /// 是否获胜
    /// </summary>
    public bool IsWin { get; set; }

    /// <summary>
    /// 自己的目标球（包括黑八），球型确定之前为空
    /// </summary>
    public List<BallController> TargetBalls { get; private set; }

    /// <summary>
    /// 是否实心球（1-7）
    /// </summary>
    public bool IsSolidBall { get; private set; }

    /// <summary>
    /// 自己的球已经清空，黑八成为目标球
    /// </summary>
    public bool BlackIsTarget { get; private set; }

    /// <summary>
    /// 黑八和自己的球同一杆进洞
    /// </summary>
    public bool BlackAndTargetBothInhole { get; private set; }

    /// <summary>
    /// 是否由AI控制
    /// </summary>
    public bool IsAIOpen
    {
        get
        {
            return isAIOpen;
        }
    }

    public void OpenAI(bool open)
    {
        isAIOpen = open;
    }

    /// <summary>
    /// 检查是否已经清空目标球
    /// </summary>
    public void CheckBlackIsTarget()
    {
        // Before the group is set, black is never the target. RemoveAll drops potted balls,
        // meaning any that are no longer in the table list, so TargetBalls shrinks over the game.
        // BlackIsTarget turns true once no non-black ball is left, which includes an empty list.
        if (TargetBalls == null)
        {
            BlackIsTarget = false;
            return;
        }
        List<BallController> onTable = owner.cueControllerData.ballControllers;
        TargetBalls.RemoveAll(x => !onTable.Contains(x));
        BlackIsTarget = !TargetBalls.Exists(x => !x.isBlack);
    }

    /// <summary>
    /// 本回合进洞的球
    /// </summary>
    /// <param name="round">回合</param>
    /// <param name="target_bcs">进洞的1-8号球</param>
    /// <param name="notarget_bcs">进洞的其它球</param>
    public void CheckBallInHole(int round, List<BallController> target_bcs, List<BallController> notarget_bcs)
    {
        // The flag is reset on every call. Both pocketed lists are merged because black may be in
        // either. Before the group is set, TargetBalls is null, so ownInHole, and with it the
        // result, stays false.
        BlackAndTargetBothInhole = false;
        bool blackInHole = false;
        bool ownInHole = false;
        List<BallController> all = new List<BallController>();
        if (target_bcs != null)
        {
            all.AddRange(target_bcs);
        }
        if (notarget_bcs != null)
        {
            all.AddRange(notarget_bcs);
        }
        foreach (var item in all)
        {
            if (item.isBlack)
            {
                blackInHole = true;
            }
            if (TargetBalls != null && TargetBalls.Contains(item) && !item.isBlack)
            {
                ownInHole = true;
            }
        }
        BlackAndTargetBothInhole = blackInHole && ownInHole;
    }

    /// <summary>
    /// 确定球型
    /// </summary>
    /// <param name="balls">自己的球（包括黑八）</param>
    /// <param name="solid">是否实心球</param>
    public void CheckBallGroup(List<BallController> balls, bool solid)
    {
        // The list is copied, so later changes to the caller's list do not reach this player.
        // Choosing a group also clears BlackIsTarget.
        TargetBalls = new List<BallController>(balls);
        IsSolidBall = solid;
        BlackIsTarget = false;
    }

    /// <summary>
    /// 是否可以打的球
    /// </summary>
    public bool IsTargetBall(int ballId)
    {
        // Ids of 0 or below are never targets. On an open table any ball but 8 is a target. Once
        // the group is set, only 8 is a target while BlackIsTarget holds, and otherwise only own
        // non-black balls are. For example, a solid player with ball 3 in its list gets true for 3
        // and false for 8.
        if (ballId <= 0)
        {
            return false;
        }
        if (TargetBalls == null)
        {
            return ballId != 8;
        }
        if (BlackIsTarget)
        {
            return ballId == 8;
        }
        return TargetBalls.Exists(x => x.id == ballId && !x.isBlack);
    }

    /// <summary>
    /// 剩下的目标球（球型确定之前为台面上所有的球）
    /// </summary>
    public List<int> GetLeftTargets()
    {
        // On an open table every entry of the table list is returned as is, with no filter. Once
        // the group is set, only own balls still on the table are returned.
        List<int> ids = new List<int>();
        List<BallController> onTable = owner.cueControllerData.ballControllers;
        if (TargetBalls == null)
        {
            foreach (var item in onTable)
            {
                ids.Add(item.id);
            }
        }
        else
        {
            foreach (var item in TargetBalls)
            {
                if (onTable.Contains(item))
                {
                    ids.Add(item.id);
                }
            }
        }
        return ids;
    }

    public CuePlayer Clone()
    {
        // MemberwiseClone copies the fields, including the owner reference. TargetBalls gets its
        // own list, so a later RemoveAll on this player does not change the snapshot; the ball
        // objects themselves are shared.
        CuePlayer player = (CuePlayer)MemberwiseClone();
        if (TargetBalls != null)
        {
            player.TargetBalls = new List<BallController>(TargetBalls);
        }
        return player;
    }

    /// <summary>
    /// AI 的一杆：选球和球洞，瞄准，拉杆，出杆
    /// </summary>
    public IEnumerator StepAI()
    {
        // After the think time, the coroutine yields one frame at a time until every ball sleeps
        // and no shot is in progress.
        CueControllerData data = owner.cueControllerData;
        yield return new WaitForSeconds(AIThinkTime);
        while (!data.allIsSleeping || data.shotingInProgress)
        {
            yield return null;
        }

        //自由球：先摆母球
        if (owner.PVPData.MoveBall)
        {
            PlaceCueBall(data);
        }

        Vector3 dir;
        float power;
        ChooseShot(data, out dir, out power);
        // A random turn of up to ±0.6° about the vertical axis is applied, and the spin pivot is
        // zeroed, so the AI always strikes the cue ball at its centre.
        dir = Quaternion.AngleAxis(Random.Range(-AIAimError, AIAimError), Vector3.up) * dir;
        data.cueBallPivotX = 0f;
        data.cueBallPivotY = 0f;
        owner.SetCueForward(dir);
        yield return new WaitForSeconds(AIAimTime);

        //拉杆
        MenuControllerGenerator.controller.canControlCue = false;
        // Cue control stays off during the pull-back. The displacement rises linearly to power ×
        // cueMaxDisplacement; for example, with power 0.8 at 0.25 s of 0.5 s it is 0.4 × the
        // maximum. After the loop it is set to exactly that final value, control is turned back on
        // and the owner's CheckShotCue is called.
        float time = 0f;
        while (time < AIPullTime)
        {
            time += Time.deltaTime;
            data.cueDisplacement = data.cueMaxDisplacement * power * Mathf.Clamp01(time / AIPullTime);
            yield return null;
        }
        data.cueDisplacement = data.cueMaxDisplacement * power;
        MenuControllerGenerator.controller.canControlCue = true;
        owner.CheckShotCue();
    }

    /// <summary>
    /// 选出最好的一杆：方向（母球到碰撞点）和力度（0-1）
    /// </summary>
    private void ChooseShot(CueControllerData data, out Vector3 dir, out float power)
    {
        // Candidates are the non-cue balls this player may hit. If there are none, every non-cue
        // ball is used instead.
        Vector3 cuePos = data.ballController.transform.position;
        float r = data.ballRadius;
        List<BallController> candidates = new List<BallController>();
        foreach (var item in data.ballControllers)
        {
            if (!item.isMain && IsTargetBall(item.id))
            {
                candidates.Add(item);
            }
        }
        if (candidates.Count == 0)
        {
            foreach (var item in data.ballControllers)
            {
                if (!item.isMain)
                {
                    candidates.Add(item);
                }
            }
        }

        //开球：全力打最近的球
        BallController nearest = null;
        // The fallback shot is at the nearest candidate, flattened to XZ, with power 0.6. On the
        // break it uses full power and returns. With no candidates at all it shoots along
        // CuePivot.forward at power 0.5.
        foreach (var item in candidates)
        {
            if (nearest == null || Vector3.Distance(item.transform.position, cuePos) < Vector3.Distance(nearest.transform.position, cuePos))
            {
                nearest = item;
            }
        }
        if (nearest == null)
        {
            dir = data.CuePivot.forward;
            power = 0.5f;
            return;
        }
        dir = VectorOperator.getProjectXZ(nearest.transform.position - cuePos, true);
        power = 0.6f;
        if (data.isFirsTime)
        {
            power = 1f;
            return;
        }

        // Every candidate is tried with every AI target. The aim comes from the owner, and the
        // ghost position is cuePos + aim. A pair is dropped if the aim is shorter than one radius,
        // the cut is over 75°, the ghost is off the table, or either path is blocked. Score = cos²
        // / (1 + 0.05 × total distance); for distances 10 and 10, a straight shot scores 0.5 and a
        // 60° cut scores 0.125. Only a score above 0 replaces the fallback.
        float bestScore = 0f;
        foreach (var ball in candidates)
        {
            Vector3 ballPos = ball.transform.position;
            foreach (var target in data.targetsAI)
            {
                Vector3 targetPos = new Vector3(target.transform.position.x, ballPos.y, target.transform.position.z);
                Vector3 toTarget = targetPos - ballPos;
                Vector3 aim = owner.GetTargetBallDir(ball.id, target.holeID);
                Vector3 ghost = cuePos + aim;
                float cutAngle = Vector3.Angle(aim, toTarget);
                if (aim.sqrMagnitude < r * r || cutAngle > AIMaxCutAngle)
                {
                    continue;
                }
                if (!IsInTable(data, ghost, r))
                {
                    continue;
                }
                if (IsPathBlocked(data, cuePos, ghost, data.ballController, ball) || IsPathBlocked(data, ballPos, targetPos, data.ballController, ball))
                {
                    continue;
                }
                float cos = Mathf.Cos(cutAngle * Mathf.Deg2Rad);
                float score = cos * cos / (1f + 0.05f * (aim.magnitude + toTarget.magnitude));
                if (score > bestScore)
                {
                    bestScore = score;
                    dir = aim;
                    power = ShotPower(data, aim.magnitude, toTarget.magnitude, cos);
                }
            }
        }
    }

    /// <summary>
    /// 自由球：把母球摆到目标球和球洞连线的后面，选最近的一个洞
    /// </summary>
    private void PlaceCueBall(CueControllerData data)
    {
        // A free ball is placed in StartCube on the break and in MoveCube otherwise. For each
        // target ball and target, the ghost is the cue-ball centre for a straight pot, and spots
        // 2, 4, 6 and 8 units behind it are tried.
        BallController cue = data.ballController;
        Transform area = data.isFirsTime ? data.StartCube : data.MoveCube;
        float r = data.ballRadius;
        Vector3 best = cue.transform.position;
        float bestScore = 0f;
        foreach (var ball in data.ballControllers)
        {
            if (ball.isMain || !IsTargetBall(ball.id))
            {
                continue;
            }
            Vector3 ballPos = ball.transform.position;
            foreach (var target in data.targetsAI)
            {
                Vector3 targetPos = new Vector3(target.transform.position.x, ballPos.y, target.transform.position.z);
                Vector3 toTarget = targetPos - ballPos;
                Vector3 direction = toTarget.normalized;
                Vector3 ghost = ballPos - direction * 2f * r;
                for (float distance = 2f; distance <= 8f; distance += 2f)
                {
                    Vector3 pos = ghost - direction * distance;
                    pos.y = r;
                    if (!IsInArea(area, pos, r) || IsOverlapping(data, pos, cue))
                    {
                        continue;
                    }
                    if (IsPathBlocked(data, pos, ghost, cue, ball) || IsPathBlocked(data, ballPos, targetPos, cue, ball))
                    {
                        continue;
                    }
                    // Short pots and close placement score higher; for example, toTarget 10 and
                    // distance 2 give 1/13. The cue ball is moved, its shadow updated and
                    // MainBallLastPos recorded only when some spot passed. The hand effect is
                    // hidden in either case.
                    float score = 1f / (1f + toTarget.magnitude + distance);
                    if (score > bestScore)
                    {
                        bestScore = score;
                        best = pos;
                    }
                }
            }
        }
        if (bestScore > 0f)
        {
            cue.transform.position = best;
            cue.UpdateShadow();
            owner.PVPData.MainBallLastPos = best;
        }
        owner.ShowHandEff(false);
    }

    /// <summary>
    /// 母球放在这里会不会压到别的球
    /// </summary>
    private bool IsOverlapping(CueControllerData data, Vector3 pos, BallController cue)
    {
        foreach (var item in data.ballControllers)
        {
            if (item == cue || !item.gameObject.activeInHierarchy)
            {
                continue;
            }
            Vector3 offset = item.transform.position - pos;
            offset.y = 0f;
            // Clearance is measured horizontally as two radii plus 0.1. The cue ball itself and
            // inactive balls are ignored.
            if (offset.magnitude < 2f * data.ballRadius + 0.1f)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 让目标球走到球洞所需的力度
    /// </summary>
    private float ShotPower(CueControllerData data, float cueDistance, float ballDistance, float cos)
    {
        BallController ball = data.ballController;
        // Deceleration is the cue ball's rollFriction, or 4 when there is no cue ball.
        float deceleration = ball != null ? ball.rollFriction : 4f;
        //球被击出后先滑动，摩擦到纯滚动时只剩 5/7 的速度
        const float rollRatio = 5f / 7f;
        // v = √(2·a·d) is the start speed that stops after d, with d padded by 4 radii, and
        // dividing by 5/7 gives the sliding speed. The cue ball then needs v²/cos² (with cos² at
        // least 0.1) plus travel over cueDistance. Example: a=4, r=0.1, both distances 1, cos=1
        // gives about 4.69 and 7.66, so with max velocity 10 the power is 0.84, clamped to 0.2–1.
        float ballSpeed = Mathf.Sqrt(2f * deceleration * (ballDistance + 4f * data.ballRadius)) / rollRatio;
        float cueSpeed = Mathf.Sqrt(ballSpeed * ballSpeed / Mathf.Max(cos * cos, 0.1f) + 2f * deceleration * cueDistance) / rollRatio;
        return Mathf.Clamp(1.1f * cueSpeed / data.ballMaxVelocity, 0.2f, 1f);
    }

    /// <summary>
    /// 位置是否在台面里面
    /// </summary>
    private bool IsInTable(CueControllerData data, Vector3 pos, float r)
    {
        // The table's bounds are taken to be the MoveCube area.
        return IsInArea(data.MoveCube, pos, r);
    }

    /// <summary>
    /// 位置是否在区域里面
    /// </summary>
    private bool IsInArea(Transform area, Vector3 pos, float r)
    {
        // A null area counts as containing every point. The area is an axis-aligned box built from
        // position and lossyScale, with rotation ignored, and the ball must sit at least r inside
        // each side. For example, a centre x of 0 and a scale x of 10 need |x| ≤ 5 − r.
        if (area == null)
        {
            return true;
        }
        Vector3 center = area.position;
        Vector3 half = 0.5f * area.lossyScale;
        return Mathf.Abs(pos.x - center.x) <= half.x - r && Mathf.Abs(pos.z - center.z) <= half.z - r;
    }

    /// <summary>
    /// 从 from 到 to 滚过去的球是否会碰到别的球
    /// </summary>
    private bool IsPathBlocked(CueControllerData data, Vector3 from, Vector3 to, BallController ignore1, BallController ignore2)
    {
        // A path of zero length is never blocked. For each other active ball, the closest point on
        // the XZ segment, clamped to its ends, is found. The path counts as blocked if that point
        // is within two radii of the ball's centre, so the rolling ball would touch it.
        Vector3 segment = to - from;
        segment.y = 0f;
        float length = segment.magnitude;
        if (length < 0.0001f)
        {
            return false;
        }
        Vector3 direction = segment / length;
        float minDistance = 2f * data.ballRadius;
        foreach (var item in data.ballControllers)
        {
            if (item == ignore1 || item == ignore2 || !item.gameObject.activeInHierarchy)
            {
                continue;
            }
            Vector3 offset = item.transform.position - from;
            offset.y = 0f;
            float along = Mathf.Clamp(Vector3.Dot(offset, direction), 0f, length);
            Vector3 closest = from + direction * along;
            // Using the ball's own height makes the distance check purely horizontal.
            closest.y = item.transform.position.y;
            if (Vector3.Distance(closest, item.transform.position) < minDistance)
            {
                return true;
            }
        }
        return false;
    }
}
