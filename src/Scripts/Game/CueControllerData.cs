/*
 * A shared store for one pool table: scene references, tuning values, and the mutable state that
 * controllers read and write during shots and rounds. BallController reads ballRadius,
 * ballMaxVelocity, the shot velocities and cueForceValue, and writes FirstHitBall and
 * ballControllers. CueBallPivot clears the hit-point fields. Per-round records are kept in
 * dictionaries keyed by an int.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

/// <summary>
/// 球桌的数据：场景里的引用、调节参数和运行时的状态
/// </summary>
public class CueControllerData : MonoBehaviour
{
	#region 场景引用
	/// <summary>
	/// 俯视球桌的正交相机
	/// </summary>
	public Camera camera2D;

	public Camera currentCamera;

	/// <summary>
	/// 球杆的旋转中心（在母球中心，forward 为出杆方向）
	/// </summary>
	public Transform cuePivot;

	/// <summary>
	/// A read-only alias of cuePivot, also returned through GameRuntime.
	/// </summary>
	public Transform CuePivot
	{
		get
		{
			return cuePivot;
		}
	}

	/// <summary>
	/// 球杆的仰角
	/// </summary>
	public Transform verticalControl;

	/// <summary>
	/// 球杆（沿局部z轴前后移动）
	/// </summary>
	public Transform cueRotation;

	/// <summary>
	/// 球杆的显示
	/// </summary>
	public GameObject CueUI;

	/// <summary>
	/// 瞄准的碰撞球（幽灵球）
	/// </summary>
	public Transform collisionSphere;

	public Texture collisionBall;

	public Transform ballsParent;

	public Transform ballsShadowParent;

	/// <summary>
	/// 母球的开球点
	/// </summary>
	public Transform mainBallPoint;

	public BallController ballControllerPrefab;

	/// <summary>
	/// Sixteen slots by default, the same as the default ballsCount.
	/// </summary>
	public Texture[] ballTextures = new Texture[16];

	public List<HolleController> HolleControllers = new List<HolleController>();

	/// <summary>
	/// 每个球洞的瞄准点（AI用）
	/// </summary>
	public List<Target> targetsAI = new List<Target>();

	public CueFSMController cueFSMController;

	/// <summary>
	/// 击球点（加塞）
	/// </summary>
	public CueBallPivot cueBallPivot;

	/// <summary>
	/// 球杆仰角的控制
	/// </summary>
	public CueForce cueVerticalControll;

	/// <summary>
	/// 开球时可以摆放母球的区域
	/// </summary>
	public Transform StartCube;

	/// <summary>
	/// 自由球时可以摆放母球的区域（整个台面）
	/// </summary>
	public Transform MoveCube;

	public GameObject StartCube_UI;

	public GameObject MoveCube_UI;

	public GameObject Hand_UI;

	/// <summary>
	/// 球桌中心
	/// </summary>
	public Transform centerPoint;

	/// <summary>
	/// Keys fall from 0.35 at 0 to 0.25 at 0.5 and 0.2 at 1.
	/// </summary>
	public AnimationCurve ballAngularVelocityCurve = new AnimationCurve(new Keyframe(0f, 0.35f), new Keyframe(0.5f, 0.25f), new Keyframe(1f, 0.2f));
	#endregion

	#region 调节参数
	/// <summary>
	/// BallController uses this as the radius in its slip and rolling maths whenever this data is
	/// linked, instead of the ball's own scale.
	/// </summary>
	public float ballRadius = 0.5f;

	/// <summary>
	/// Divisor for collision sound volume: a relative speed of 20 gives 0.5, and anything at or
	/// above 40 gives 1.
	/// </summary>
	public float ballMaxVelocity = 40f;

	public float ballLineLength = 8f;

	public float cueMaxDisplacement = 3f;

	public int ballsCount = 16;

	public float 手指触摸离主球的最小距离 = 2f;

	public float 瞄准线微调固定离白球的距离 = 10f;

	public float 瞄准线微调衰减系数 = 0.1f;

	public float 瞄准线瞄准球转速衰减系数 = 0.5f;

	/// <summary>
	/// 回合开始时球杆自动瞄准最小的球
	/// </summary>
	public bool ContrCueLookAtMinBall = true;

	/// <summary>
	/// 双倍金洞特效
	/// </summary>
	public string dbHoleEff;

	/// <summary>
	/// 连号球特效
	/// </summary>
	public string dbBallEff;

	/// <summary>
	/// 目标球特效
	/// </summary>
	public string targetBallEff;

	/// <summary>
	/// 击球的声音（按力度从小到大）
	/// </summary>
	public string[] adClips = new string[] { "CueHit #1", "CueHit #2", "CueHit #3", "CueHit #4", "CueHit #5", "CueHit #6" };

	public string foulClip = "Foul #1";

	/// <summary>
	/// 轮到自己的声音
	/// </summary>
	public string OnTurn = "Turn #1";
	#endregion

	#region 运行时状态
	/// <summary>
	/// 台面上的球
	/// </summary>
	public List<BallController> ballControllers = new List<BallController>();

	public List<BallController> startBallControllers = new List<BallController>();

	/// <summary>
	/// 母球
	/// </summary>
	public BallController ballController;

	public BallController currentTouchBall;

	public BallController currentHitBallController;

	/// <summary>
	/// 本杆母球第一个碰到的球
	/// </summary>
	public BallController FirstHitBall;

	public Collider hitCollider;

	public Vector3 hitBallVelocity;

	public Vector3 secondVelocity;

	public Vector3 ballVelocityOrient;

	/// <summary>
	/// ShotBall copies this into the cue ball's body velocity.
	/// </summary>
	public Vector3 ballShotVelocity;

	/// <summary>
	/// ShotBall seeds both the ball's tracked spin and its body angularVelocity with this.
	/// </summary>
	public Vector3 ballShotAngularVelocity;

	public Vector3 checkCuePosition;

	public Vector3 cueRotationStrLocalPosition;

	public Vector3 ballCurrentPosition;

	public Vector2 rotationDisplacement;

	/// <summary>
	/// Passed to OnPlayCueSound at the moment of the shot.
	/// </summary>
	public float cueForceValue = 1f;

	public float cueDisplacement;

	/// <summary>
	/// CueBallPivot.Reset sets this, cueBallPivotY and rotationDisplacement back to zero.
	/// </summary>
	public float cueBallPivotX;

	public float cueBallPivotY;

	public float LineOfSightLength;

	public float HitDistance;

	public float timeAfterShot;

	public float TimeSecond;

	public float CuePlayTime;

	public int mainBallMask;

	public int ballMask;

	public int canvasMask;

	public int clothMask;

	public int wallMask;

	public int wallAndBallMask;

	public int canvasAndBallMask;

	public bool allIsSleeping = true;

	public bool oldAllIsSleeping;

	public bool othersSleeping = true;

	public bool shotingInProgress;

	public bool inMove;

	public bool thenInshoting;

	public bool ballIsOut;

	public bool TouchIsMoving;

	public bool IsCueComponentShow;

	public bool cueForceisActive;

	public bool inTouchForceSlider;

	public bool curIsAimTargetBall;

	public bool ballsIsCreated;

	public bool isBackRound;

	public LevelSetInfoDetail LevelSetInfo;

	public LevelInfo GpInfo;

	public int CueNumber;

	public int _CuePlayTime;

	public int PlayTime;

	public int Score;

	public int CueStart;

	public int CueCombo;

	/// <summary>
	/// Starts at 1.
	/// </summary>
	public int RoundNumber = 1;

	/// <summary>
	/// 每回合开始时的快照
	/// </summary>
	public Dictionary<int, LevelInfo> CueRoundStates = new Dictionary<int, LevelInfo>();

	/// <summary>
	/// 每回合进洞的球（1-8号）
	/// </summary>
	public Dictionary<int, List<BallController>> BallInHolleRecords = new Dictionary<int, List<BallController>>();

	/// <summary>
	/// 每回合进洞的其它球（母球和8号以上的球）
	/// </summary>
	public Dictionary<int, List<BallController>> OtherBallInHolleRecords = new Dictionary<int, List<BallController>>();

	public bool BlackIsTarget;

	public bool IsBlackInHole;

	public bool IsMainInHole;

	public bool InRoundFirstTouch;

	public bool isFoulRound;

	/// <summary>
	/// 是否开球
	/// </summary>
	public bool isFirsTime = true;

	public bool IsEnd;

	public bool IsWin;

	public bool CanSaveProgress;

	public bool CanGoBackLstCueState;

	public bool CountcuePlayTime;

	/// <summary>
	/// 运行中的信息（球的列表是一份拷贝）
	/// </summary>
	public GameRuntimeInfo GameRuntime
	{
		get
		{
			// Each read builds a new object.
			GameRuntimeInfo info = new GameRuntimeInfo();
			// Copying the list means later additions to or removals from ballControllers do not
			// change the snapshot. The BallController objects themselves are shared, not copied.
			info.bc = new List<BallController>(ballControllers);
			info.CueTransform = CuePivot;
			return info;
		}
	}
	#endregion

	private void Awake()
	{
		// Replacing the collections here discards anything set in the Inspector or added before
		// Awake, so each table starts with empty lists and records.
		ballControllers = new List<BallController>();
		startBallControllers = new List<BallController>();
		CueRoundStates = new Dictionary<int, LevelInfo>();
		BallInHolleRecords = new Dictionary<int, List<BallController>>();
		OtherBallInHolleRecords = new Dictionary<int, List<BallController>>();
	}
}
