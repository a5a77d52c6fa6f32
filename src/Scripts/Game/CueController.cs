/*
 * Runs a billiards level: it builds ball controllers from a saved level or from the scene, aims
 * the cue by dragging, predicts the first contact, animates the stroke and passes the shot to the
 * cue ball. When every ball has settled, it judges fouls, scores pocketed balls, and either moves
 * to the next round or restores the layout of the current one. All mutable state lives in the
 * shared CueControllerData, and each round's layout and counters are kept in CueRoundStates so a
 * foul can roll back to them. Other systems are told about events through optional GameResponse
 * delegates, each checked for null before it is called. Start reads cueControllerData and
 * LevelSetInfo, so both must be set before Unity runs it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game;
using Game.UI;
using UnityEngine;

public class CueController : MonoBehaviour
{
	/// <summary>
	/// Shared game state, read and written by this class and handed to balls, holes and the cue
	/// state machine. Init replaces it with the object it is given.
	/// </summary>
	public CueControllerData cueControllerData;

	private float ballYPos;

	/// <summary>
	/// Unit direction of the predicted shot velocity, recomputed by each CalculateBallVelocity
	/// call.
	/// </summary>
	private Vector3 ballVelocity_normal;

	/// <summary>
	/// Ray and hit from the last CalculateSphereCast. CalculateBallVelocity reads firstHit
	/// afterwards, so the cast must run first in the same draw.
	/// </summary>
	private Ray firstRey;

	private RaycastHit firstHit;

	/// <summary>
	/// Reset to zero by OnShotCue and accumulated each physics step while the stroke animates.
	/// </summary>
	private float shotTime;

	/// <summary>
	/// Column and row counts of the texture grid used by SetBallTexture.
	/// </summary>
	private int col = 4;

	private int row = 4;

	/// <summary>
	/// Scales the ball radius used as the sphere-cast radius in CalculateHitBall and
	/// CalculateSphereCast. At 1 the cast sphere matches a ball, so the hit point is where the cue
	/// ball would first touch.
	/// </summary>
	private float ballRadius_factor = 1f;

	/// <summary>
	/// Aim-line payload filled by DrawAmiLine and passed to OnDrawLineAndSphere. The same instance
	/// is reused, so a listener that keeps it will see it change on the next draw.
	/// </summary>
	protected IBallAimData data = new IBallAimData();

	/// <summary>
	/// Foul message shown by Punishment. CheckFoul and OnRoundMoment overwrite it, and Punishment
	/// appends the penalty text to it.
	/// </summary>
	protected string FoulContent = string.Empty;

	/// <summary>
	/// Copies the saved counters into the shared state. The same saved time goes into three fields:
	/// CuePlayTime counts down every frame, _CuePlayTime holds whole seconds, and PlayTime keeps
	/// the starting value so elapsed time can be worked out as PlayTime minus _CuePlayTime.
	/// </summary>
	private void InitGameDataFromeSaveProgress(LevelInfo gpInfo)
	{
		cueControllerData.LevelSetInfo = UnitySingleton<DataMgr>.Instance.GameLevelSetInfo.GetLevelSetInfoDetail(gpInfo.id);
		if (cueControllerData.LevelSetInfo == null)
		{
			Debug.Log("没有关卡数据表");
			return;
		}
		if (gpInfo == null)
		{
			Debug.Log("gpInfo is null!");
			return;
		}
		cueControllerData.CueNumber = gpInfo.CueNumber;
		cueControllerData.CuePlayTime = gpInfo.Cuetime;
		cueControllerData._CuePlayTime = gpInfo.Cuetime;
		cueControllerData.PlayTime = gpInfo.Cuetime;
		cueControllerData.Score = gpInfo.CueScore;
		// A stored round of 0 or less becomes 1, so a save that never recorded a round starts at
		// round 1.
		cueControllerData.RoundNumber = ((gpInfo.CueRound > 0) ? gpInfo.CueRound : 1);
	}

	/// <summary>
	/// Takes a snapshot of each ball in ballControllers as local x/z, together with score,
	/// whole-second time and cue count, and stores it under the given round. Any earlier snapshot
	/// for that round is replaced. Height is not stored; a restore puts balls back at one ball
	/// radius.
	/// </summary>
	protected virtual void SaveRound(int round)
	{
		List<BallInfo> infos = new List<BallInfo>();
		foreach (BallController item in cueControllerData.ballControllers)
		{
			infos.Add(new BallInfo
			{
				ballId = item.id,
				ballType = item.ballType,
				posX = item.transform.localPosition.x,
				posZ = item.transform.localPosition.z
			});
		}
		LevelInfo levelInfo = new LevelInfo
		{
			balls = infos.ToArray(),
			CueScore = cueControllerData.Score,
			Cuetime = cueControllerData._CuePlayTime,
			CueNumber = cueControllerData.CueNumber,
			id = (cueControllerData.LevelSetInfo == null) ? (-1) : cueControllerData.LevelSetInfo.LevelID,
			CueRound = round
		};
		if (!cueControllerData.CueRoundStates.ContainsKey(round))
		{
			cueControllerData.CueRoundStates.Add(round, levelInfo);
		}
		else
		{
			cueControllerData.CueRoundStates[round] = levelInfo;
		}
	}

	/// <summary>
	/// Returns a Clone of the stored snapshot rather than the stored object itself. Returns null if
	/// nothing was saved for the round.
	/// </summary>
	public LevelInfo SaveProgress(int round)
	{
		if (!cueControllerData.CueRoundStates.ContainsKey(round))
		{
			Debug.Log("保存进度失败!没有数据");
			return null;
		}
		return cueControllerData.CueRoundStates[round].Clone();
	}

	/// <summary>
	/// Puts balls back where the snapshot for the round placed them. Each saved id is looked up
	/// first among the balls on the table, then in this round's scoring-pocket list, then in its
	/// other-pocket list. Balls found in a pocket list are woken. With isFoul, the counters
	/// Punishment has just lowered are kept and only the layout is redrawn. Without it, score, time
	/// and cue count return to the snapshot values. The round restarts through OnStartRound either
	/// way.
	/// </summary>
	public virtual void GoBackLastCueState(int round, bool isFoul = false)
	{
		// RoundNumber is set before the lookup, so it changes even when no snapshot exists.
		cueControllerData.RoundNumber = round;
		LevelInfo goBackInfo;
		cueControllerData.CueRoundStates.TryGetValue(round, out goBackInfo);
		if (goBackInfo == null)
		{
			Debug.Log("撤回失败,没有数据");
			return;
		}
		cueControllerData.isBackRound = true;
		// Balls rest with their centre one radius above the cloth, the same height GetBall uses.
		float ballY = cueControllerData.ballRadius;
		cueControllerData.BallInHolleRecords.TryGetValue(round, out var balllistInHole);
		cueControllerData.OtherBallInHolleRecords.TryGetValue(round, out var otherlistInHole);
		foreach (BallInfo ball in goBackInfo.balls)
		{
			bool found = false;
			foreach (BallController item in cueControllerData.ballControllers)
			{
				if (ball.ballId == item.id)
				{
					item.transform.localPosition = new Vector3(ball.posX, ballY, ball.posZ);
					// Among balls still on the table only the cue ball is woken; the others are
					// only moved.
					if (item.isMain)
					{
						item.AwakeBall();
					}
					found = true;
					break;
				}
			}
			if (!found && balllistInHole != null)
			{
				foreach (BallController item in balllistInHole)
				{
					if (ball.ballId == item.id)
					{
						item.transform.localPosition = new Vector3(ball.posX, ballY, ball.posZ);
						item.AwakeBall();
						found = true;
						break;
					}
				}
			}
			if (!found && otherlistInHole != null)
			{
				foreach (BallController item in otherlistInHole)
				{
					if (ball.ballId == item.id)
					{
						item.transform.localPosition = new Vector3(ball.posX, ballY, ball.posZ);
						item.AwakeBall();
						break;
					}
				}
			}
		}
		// The round's pocket records are cleared so CheckFoul, CheckBallInHoleByRound and the
		// combo checks no longer count the restored balls.
		if (cueControllerData.BallInHolleRecords != null)
		{
			cueControllerData.BallInHolleRecords.Remove(round);
		}
		if (cueControllerData.OtherBallInHolleRecords != null)
		{
			cueControllerData.OtherBallInHolleRecords.Remove(round);
		}
		if (!isFoul)
		{
			int cuetime = goBackInfo.Cuetime;
			cueControllerData._CuePlayTime = cuetime;
			cueControllerData.CuePlayTime = cuetime;
			cueControllerData.CueNumber = goBackInfo.CueNumber;
			cueControllerData.Score = goBackInfo.CueScore;
			UpdateUI(goBackInfo);
		}
		else
		{
			// Foul path: Punishment has already changed cue count, time and score, so those
			// current values are shown with the snapshot's ball layout.
			UpdateUI(new LevelInfo
			{
				balls = goBackInfo.balls,
				CueNumber = cueControllerData.CueNumber,
				Cuetime = cueControllerData._CuePlayTime,
				CueScore = cueControllerData.Score,
				CueRound = cueControllerData.RoundNumber
			});
		}
		OnStartRound(cueControllerData.RoundNumber);
	}

	protected virtual void Awake()
	{
	}

	/// <summary>
	/// If MenuControllerGenerator.controller is missing, only the data reference is stored.
	/// Otherwise a saved level spawns balls through InitBall and turns on progress saving; with no
	/// save, the balls already placed under ballsParent are used. Layer masks, back references and
	/// the pooled effects are then set up.
	/// </summary>
	public virtual void Init(CueControllerData data)
	{
		cueControllerData = data;
		if (!MenuControllerGenerator.controller)
		{
			return;
		}
		cueControllerData.currentCamera = cueControllerData.camera2D;
		LevelInfo levelInfo = null;
		if (UnitySingleton<DataMgr>.Instance.GameLevelInfo != null)
		{
			levelInfo = UnitySingleton<DataMgr>.Instance.GameLevelInfo;
			cueControllerData.CanSaveProgress = true;
		}
		if (levelInfo == null)
		{
			InitOrigiBall();
		}
		else
		{
			InitBall(levelInfo);
			InitGameDataFromeSaveProgress(levelInfo);
			UpdateUI(levelInfo);
		}
		cueControllerData.GpInfo = levelInfo;
		cueControllerData.ballsIsCreated = true;
		AttachController();
		// Shifting 1 by a layer index gives the single-bit mask that the Physics casts in this
		// class combine and test against.
		cueControllerData.mainBallMask = 1 << LayerMask.NameToLayer("MainBall");
		cueControllerData.ballMask = 1 << LayerMask.NameToLayer("Ball");
		cueControllerData.canvasMask = 1 << LayerMask.NameToLayer("Canvas");
		cueControllerData.clothMask = 1 << LayerMask.NameToLayer("Graund");
		cueControllerData.wallMask = 1 << LayerMask.NameToLayer("Wall");
		cueControllerData.wallAndBallMask = cueControllerData.wallMask | cueControllerData.ballMask;
		cueControllerData.canvasAndBallMask = cueControllerData.canvasMask | cueControllerData.ballMask;
		// Assigning through sharedMaterial changes the texture for every renderer that shares that
		// material.
		cueControllerData.collisionSphere.GetComponent<Renderer>().sharedMaterial.mainTexture = cueControllerData.collisionBall;
		PreLoadEff();
		// Two radii is the distance between the centres of two touching balls.
		cueControllerData.HitDistance = 2f * cueControllerData.ballRadius;
	}

	/// <summary>
	/// Gives each ball, each hole and the cue state machine a reference back to this controller, so
	/// their callbacks such as BallInHoleCallBack reach it.
	/// </summary>
	private void AttachController()
	{
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			ballController.cueController = this;
		}
		foreach (HolleController holleController in cueControllerData.HolleControllers)
		{
			holleController.cueController = this;
		}
		cueControllerData.cueFSMController.cueController = this;
	}

	/// <summary>
	/// Raises OnGameInit every time the component is enabled, not only the first time.
	/// </summary>
	private void OnEnable()
	{
		if (UnitySingleton<GameResponse>.Instance.OnGameInit != null)
		{
			UnitySingleton<GameResponse>.Instance.OnGameInit();
		}
	}

	/// <summary>
	/// Waits one frame and then turns on every ball's SphereCollider that has one.
	/// </summary>
	private IEnumerator AwakeSphereCollider()
	{
		yield return null;
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			SphereCollider sphereCollider = ballController.GetComponent<SphereCollider>();
			if (sphereCollider)
			{
				sphereCollider.enabled = true;
			}
		}
	}

	/// <summary>
	/// Unity runs this coroutine once. It promotes the black ball if no coloured balls remain,
	/// saves the opening layout under the current round so a foul on the first shot has something
	/// to roll back to, and starts that round. After two physics steps it deactivates every ball's
	/// body.
	/// </summary>
	private IEnumerator Start()
	{
		if (!cueControllerData.BlackIsTarget && IsAllPureBallInHole())
		{
			cueControllerData.BlackIsTarget = true;
		}
		SaveRound(cueControllerData.RoundNumber);
		OnStartRound(cueControllerData.RoundNumber);
		StartCoroutine(AwakeSphereCollider());
		if (!MenuControllerGenerator.controller)
		{
			yield break;
		}
		FirstStart();
		cueControllerData.cueFSMController.setInMove();
		MenuControllerGenerator.controller.canRotateCue = true;
		yield return new WaitForFixedUpdate();
		yield return new WaitForFixedUpdate();
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			ballController.bodyInitializer.DeActivate();
		}
	}

	/// <summary>
	/// Reopens an ended level with one cue and 30 seconds, keeping the current score. OnNextRound
	/// then saves a fresh snapshot under the next round number and advances. Undo is disabled until
	/// the next round change. LevelSetInfo must not be null here.
	/// </summary>
	public void RestartGame(LevelInfo gpInfo)
	{
		cueControllerData.IsEnd = false;
		cueControllerData.IsWin = false;
		cueControllerData.CanSaveProgress = true;
		cueControllerData.cueFSMController.enabled = true;
		if (cueControllerData.LevelSetInfo.LevelType == 1)
		{
			cueControllerData.CountcuePlayTime = true;
		}
		cueControllerData.CueRoundStates.TryGetValue(cueControllerData.RoundNumber, out var roundInfo);
		LevelInfo info = new LevelInfo();
		info.CueNumber = 1;
		cueControllerData.CueNumber = info.CueNumber;
		info.Cuetime = 30;
		cueControllerData.CuePlayTime = (cueControllerData._CuePlayTime = info.Cuetime);
		info.CueScore = cueControllerData.Score;
		// With no snapshot for the current round, the UI gets an empty ball array.
		info.balls = ((roundInfo != null) ? roundInfo.balls : new List<BallInfo>().ToArray());
		UpdateUI(info);
		OnNextRound();
		cueControllerData.CanGoBackLstCueState = false;
	}

	/// <summary>
	/// Applies the foul penalty for the level type. Type 0 loses one cue; type 1 loses 10 seconds
	/// from both clocks. The penalty text is added to FoulContent and shown. Score is then reset to
	/// the current round's snapshot, which drops the points the shot earned. For example, a
	/// snapshot score of 300 plus 100 earned on the shot goes back to 300.
	/// </summary>
	protected virtual void Punishment()
	{
		if (cueControllerData.LevelSetInfo == null)
		{
			return;
		}
		if (cueControllerData.LevelSetInfo.LevelType == 0)
		{
			cueControllerData.CueNumber--;
			FoulContent = FoulContent + " " + string.Format(UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(18), 1);
		}
		else if (cueControllerData.LevelSetInfo.LevelType == 1)
		{
			cueControllerData.CuePlayTime -= 10f;
			cueControllerData._CuePlayTime -= 10;
			FoulContent = FoulContent + " " + string.Format(UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(17), 10);
			UnitySingleton<GameResponse>.Instance.OnTimeUpdate(cueControllerData._CuePlayTime, cueControllerData.PlayTime - cueControllerData._CuePlayTime);
		}
		if (UnitySingleton<GameResponse>.Instance.OnGameUITip != null)
		{
			UnitySingleton<GameResponse>.Instance.OnGameUITip(FoulContent);
		}
		if (cueControllerData.CueRoundStates == null)
		{
			return;
		}
		cueControllerData.CueRoundStates.TryGetValue(cueControllerData.RoundNumber, out var roundInfo);
		if (roundInfo != null)
		{
			cueControllerData.Score = roundInfo.CueScore;
		}
	}

	public void StopCountcuePlayTime()
	{
		cueControllerData.CountcuePlayTime = false;
	}

	/// <summary>
	/// For timed levels, the countdown and the end checks run every frame through CheckGameEnd.
	/// </summary>
	protected virtual void Update()
	{
		if (cueControllerData.CountcuePlayTime)
		{
			CheckGameEnd();
		}
	}

	/// <summary>
	/// The stroke animation moves in physics steps until UpdateShotCue sees the cue reach its rest
	/// point.
	/// </summary>
	private void FixedUpdate()
	{
		if (cueControllerData.shotingInProgress)
		{
			UpdateShotCue();
		}
	}

	/// <summary>
	/// Stores the cue's resting local position. The stroke animation in UpdateShotCue returns the
	/// cue to this base.
	/// </summary>
	private void FirstStart()
	{
		cueControllerData.cueRotationStrLocalPosition = cueControllerData.cueRotation.localPosition;
		OnShowLineAndSphereFirstTime();
	}

	public bool isCanDrawLineAndSphere()
	{
		return cueControllerData.IsCueComponentShow && MenuControllerGenerator.controller.canControlCue;
	}

	/// <summary>
	/// Acts only when allIsSleeping has changed since the previous call. When the balls come to
	/// rest, any pending WaitAndShowLineAndSphere is stopped by name and started again, so only one
	/// waits at a time. When they start moving, the aim display is hidden. Either way each ball's
	/// inMove flag is updated.
	/// </summary>
	public void InMove()
	{
		CheckAllIsSleeping();
		if (cueControllerData.oldAllIsSleeping == cueControllerData.allIsSleeping)
		{
			return;
		}
		SetOnChengSleeping();
		if (cueControllerData.allIsSleeping)
		{
			StopCoroutine("WaitAndShowLineAndSphere");
			StartCoroutine("WaitAndShowLineAndSphere", false);
		}
		else
		{
			HideLineAndSphere();
		}
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			ballController.inMove = !cueControllerData.allIsSleeping;
		}
	}

	public virtual void TouchMoveDispatcher(Vector3 lastTouch, Vector3 curTouch)
	{
		cueControllerData.TouchIsMoving = true;
		if (isCanDrawLineAndSphere())
		{
			MyDrawLineAndSphere(lastTouch, curTouch);
		}
	}

	/// <summary>
	/// Casts a sphere of one ball radius up to 1000 units from the touch point against both ball
	/// layers. It remembers the ball hit so a tap can later aim the cue at it in LookAtTargetBall.
	/// </summary>
	public virtual BallController TouchBeginDispatcher(Vector3 curTouch)
	{
		cueControllerData.TouchIsMoving = false;
		Ray ray = cueControllerData.currentCamera.ScreenPointToRay(curTouch);
		BallController ret = null;
		if (Physics.SphereCast(ray, 1f * cueControllerData.ballRadius, out var hitInfo, 1000f, cueControllerData.ballMask | cueControllerData.mainBallMask))
		{
			ret = (cueControllerData.currentTouchBall = hitInfo.collider.GetComponent<BallController>());
		}
		return ret;
	}

	public virtual void TouchEndDispatcher(Vector3 curTouch)
	{
		LookAtTargetBall();
	}

	protected virtual void OnMoveMainBall(Vector3 lastTouch, Vector3 curTouch)
	{
	}

	/// <summary>
	/// Does nothing while the stroke animates, so the sleep flags stay as OnShotCue left them. The
	/// cue ball counts as settled when it is asleep or out of play; every other ball must be
	/// asleep.
	/// </summary>
	private void CheckAllIsSleeping()
	{
		if (!cueControllerData.shotingInProgress)
		{
			cueControllerData.othersSleeping = true;
			foreach (BallController ballController in cueControllerData.ballControllers)
			{
				if (ballController != cueControllerData.ballController)
				{
					cueControllerData.othersSleeping = cueControllerData.othersSleeping && ballController.IsSleeping();
				}
			}
			cueControllerData.allIsSleeping = cueControllerData.othersSleeping && (cueControllerData.ballController.IsSleeping() || cueControllerData.ballController.ballIsOut);
		}
	}

	/// <summary>
	/// Spawns one ball per saved entry. GetBall lifts each ball to one radius above the cloth, so
	/// the saved height does not matter. A cue ball is added afterwards if the save has none.
	/// </summary>
	private void InitBall(LevelInfo levelInfo)
	{
		if (levelInfo == null)
		{
			Debug.LogError("levelInfo is null!");
			return;
		}
		cueControllerData.ballsCount = levelInfo.balls.Length;
		cueControllerData.startBallControllers = new List<BallController>(cueControllerData.ballsCount);
		for (int i = 0; i < cueControllerData.ballsCount; i++)
		{
			BallInfo ballInfo = levelInfo.balls[i];
			BallController item = GetBall(ballInfo.ballId, new Vector3(ballInfo.posX, 0f, ballInfo.posZ), ballInfo.ballType);
			cueControllerData.ballControllers.Add(item);
			cueControllerData.startBallControllers.Add(item);
		}
		CheckWhiteBall();
	}

	/// <summary>
	/// If no ball has type 0, a cue ball with id 0 is created at mainBallPoint and put first in
	/// both lists. ballsCount is increased by one to match.
	/// </summary>
	private void CheckWhiteBall()
	{
		bool hasMainBall = false;
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			if (ballController.ballType == 0)
			{
				hasMainBall = true;
			}
		}
		if (!hasMainBall)
		{
			cueControllerData.ballsCount++;
			BallController item = GetBall(0, cueControllerData.mainBallPoint.position, 0);
			cueControllerData.ballControllers.Insert(0, item);
			cueControllerData.startBallControllers.Insert(0, item);
		}
	}

	/// <summary>
	/// Instantiates the ball prefab under ballsParent, scaled to one diameter and resting one
	/// radius up. Type 0 becomes the cue ball, goes on the MainBall layer and becomes the shared
	/// ballController. Type 2 is marked black. The texture is taken from ballTextures by id, so the
	/// array needs an entry for every id that is used.
	/// </summary>
	public BallController GetBall(int Id, Vector3 Pos, int BallType)
	{
		BallController ballController = UnityEngine.Object.Instantiate(cueControllerData.ballControllerPrefab);
		ballController.transform.parent = cueControllerData.ballsParent;
		ballController.transform.localPosition = new Vector3(Pos.x, cueControllerData.ballRadius, Pos.z);
		ballController.transform.localScale = new Vector3(2f * cueControllerData.ballRadius, 2f * cueControllerData.ballRadius, 2f * cueControllerData.ballRadius);
		ballController.ballType = BallType;
		ballController.id = Id;
		ballController.name = "Ball_" + Id;
		if (ballController.ballType == 0)
		{
			ballController.isMain = true;
			ballController.gameObject.layer = LayerMask.NameToLayer("MainBall");
			cueControllerData.ballController = ballController;
		}
		else
		{
			ballController.gameObject.layer = LayerMask.NameToLayer("Ball");
			if (ballController.ballType == 2)
			{
				ballController.isBlack = true;
			}
		}
		BodyInitializer bodyInitializer = ballController.gameObject.AddComponent<BodyInitializer>();
		bodyInitializer.InitializeBodies();
		ballController.cueController = this;
		// Reading .material gives this renderer its own material instance, so the texture change
		// affects only this ball.
		ballController.GetComponent<Renderer>().material.mainTexture = cueControllerData.ballTextures[Id];
		if (ballController.ballShadow)
		{
			ballController.ballShadow.parent = cueControllerData.ballsShadowParent;
			ballController.ballShadow.transform.localRotation = Quaternion.identity;
			ballController.ballShadow.transform.eulerAngles = new Vector3(90f, 0f, 0f);
			float shadowScale = 2.4f;
			ballController.ballShadow.transform.localScale = new Vector3(shadowScale, shadowScale, shadowScale);
		}
		return ballController;
	}

	/// <summary>
	/// Selects one cell of a col-by-row texture atlas by id, with rows counted from the top. For
	/// example, id 5 on the 4x4 grid gives column 1 and row 4 - 1 - 1 = 2, so the offset is (0.25,
	/// 0.5) and the scale is (0.25, 0.25).
	/// </summary>
	private void SetBallTexture(Material m, int id)
	{
		int columnIndex = id % col;
		int rowIndex = row - id / row - 1;
		Vector2 offset = new Vector2(columnIndex * 1f / col, rowIndex * 1f / row);
		Vector2 scale = new Vector2(1f / col, 1f / row);
		if (m)
		{
			m.SetTextureScale("_MainTex", scale);
			m.SetTextureOffset("_MainTex", offset);
		}
	}

	/// <summary>
	/// Collects BallController children of ballsParent, including inactive ones, and activates
	/// them. The order GetComponentsInChildren returns is the order SortBalls uses to assign ids.
	/// </summary>
	private void InitOrigiBall()
	{
		if (cueControllerData.ballsParent == null)
		{
			Debug.LogError("BallsParent is null");
		}
		BallController[] balls = cueControllerData.ballsParent.GetComponentsInChildren<BallController>(includeInactive: true);
		cueControllerData.startBallControllers = new List<BallController>(cueControllerData.ballsCount);
		foreach (BallController ballController in balls)
		{
			ballController.gameObject.SetActive(value: true);
			cueControllerData.ballControllers.Add(ballController);
			cueControllerData.startBallControllers.Add(ballController);
		}
		SortBalls();
	}

	/// <summary>
	/// Assigns identity by list index for the first ballsCount balls. Index 0 is the cue ball (type
	/// 0), 1 to 7 are type 1, 8 is the black ball (type 2), and anything later is type -1.
	/// </summary>
	private void SortBalls()
	{
		for (int i = 0; i < cueControllerData.ballsCount; i++)
		{
			BallController ballController = cueControllerData.startBallControllers[i];
			ballController.name = "Ball_" + i;
			ballController.isMain = i == 0;
			if (i == 0)
			{
				ballController.ballType = 0;
				cueControllerData.ballController = ballController;
				cueControllerData.ballController.gameObject.layer = LayerMask.NameToLayer("MainBall");
			}
			else
			{
				ballController.gameObject.layer = LayerMask.NameToLayer("Ball");
				if (i == 8)
				{
					ballController.isBlack = true;
					ballController.ballType = 2;
				}
				else if (1 <= i && i <= 7)
				{
					ballController.ballType = 1;
				}
				else
				{
					ballController.ballType = -1;
				}
			}
			ballController.id = i;
			ballController.cueController = this;
			ballController.GetComponent<Renderer>().material.mainTexture = cueControllerData.ballTextures[i];
			if (ballController.ballShadow)
			{
				ballController.ballShadow.parent = cueControllerData.ballsShadowParent;
				ballController.ballShadow.transform.localRotation = Quaternion.identity;
				ballController.ballShadow.transform.eulerAngles = new Vector3(90f, 0f, 0f);
				float shadowScale = 2.4f;
				ballController.ballShadow.transform.localScale = new Vector3(shadowScale, shadowScale, shadowScale);
			}
		}
	}

	/// <summary>
	/// Waits for the end of the frame, then for as long as the cue ball is out of play. It shows
	/// the aim display only if the balls are still all asleep at that point.
	/// </summary>
	private IEnumerator WaitAndShowLineAndSphere(bool isFirst)
	{
		yield return new WaitForEndOfFrame();
		while (cueControllerData.ballIsOut)
		{
			yield return null;
		}
		if (cueControllerData.allIsSleeping)
		{
			ShowLineAndSphere(isFirst);
		}
	}

	/// <summary>
	/// Keeps the shared flag and the cue ball's own flag equal, since WaitWhenAllIsSleeping and
	/// CheckAllIsSleeping test both.
	/// </summary>
	public void OnBallIsOut(bool isOut)
	{
		cueControllerData.ballIsOut = isOut;
		cueControllerData.ballController.ballIsOut = cueControllerData.ballIsOut;
	}

	private void SetOnChengSleeping()
	{
		cueControllerData.oldAllIsSleeping = cueControllerData.allIsSleeping;
	}

	/// <summary>
	/// After 0.3 seconds, clears the slider-touch flag unless the force control is active again by
	/// then.
	/// </summary>
	private IEnumerator WaitAndUncheckForceSlider()
	{
		yield return new WaitForSeconds(0.3f);
		if (!cueControllerData.cueForceisActive)
		{
			cueControllerData.inTouchForceSlider = false;
		}
	}

	/// <summary>
	/// Aims the pivot at a point lifted by one radius, which is ball-centre height, so the cue
	/// turns only horizontally when the hit point lies on the cloth.
	/// </summary>
	private IEnumerator WaitAndRotateCue(Vector3 hitPoint)
	{
		yield return new WaitForSeconds(0.1f);
		if (MenuControllerGenerator.controller.canRotateCue)
		{
			cueControllerData.CuePivot.LookAt(hitPoint + cueControllerData.ballRadius * Vector3.up);
		}
	}

	/// <summary>
	/// Returns the sign of the y part of the cross product of the two directions from this object.
	/// Positive means clockwise seen from above. For example, (1,0,0) to (0,0,-1) gives a cross
	/// product of (0,1,0), so the result is 1. Identical or opposite directions give 0.
	/// </summary>
	private int GetFingerClockWise(Vector3 lastPos, Vector3 curPos)
	{
		Vector3 curDir = curPos - base.transform.position;
		Vector3 lastDir = lastPos - base.transform.position;
		Vector3 cross = Vector3.Cross(lastDir, curDir);
		if (cross.y > 0f)
		{
			return 1;
		}
		if (cross.y == 0f)
		{
			return 0;
		}
		return -1;
	}

	/// <summary>
	/// Rotates the cue pivot around the vertical axis by the angle the drag sweeps around a
	/// screen-space centre. Vector3.Angle is unsigned, so the sign comes from GetFingerClockWise.
	/// It then casts to find what the cue is aiming at, updates the target highlight and sight
	/// length, and in normal mode scales the angle by distance. A drag with no sideways component
	/// does not turn the cue.
	/// </summary>
	public void CalculateCuePivotLookAt(Vector3 lastTouchPos, Vector3 curTouchPos, bool isPrecise = false)
	{
		bool isClockWise = false;
		bool noTurn = false;
		Vector3 lastWorldPos = cueControllerData.currentCamera.ScreenToWorldPoint(lastTouchPos);
		Vector3 curWorldPos = cueControllerData.currentCamera.ScreenToWorldPoint(curTouchPos);
		int fingerClockWise = GetFingerClockWise(lastWorldPos, curWorldPos);
		if (fingerClockWise == 1)
		{
			isClockWise = true;
		}
		else if (fingerClockWise == -1)
		{
			isClockWise = false;
		}
		else
		{
			noTurn = true;
		}
		float angle;
		if (!isPrecise)
		{
			Vector3 centerScreenPos = cueControllerData.currentCamera.WorldToScreenPoint(base.transform.position);
			Vector3 from = lastTouchPos - centerScreenPos;
			Vector3 to = curTouchPos - centerScreenPos;
			// When both touch points lie within 手指触摸离主球的最小距离 of the ball, the centre moves that
			// distance along -x. This keeps small drags next to the ball from sweeping large
			// angles.
			if (Vector3.Distance(new Vector3(lastWorldPos.x, cueControllerData.ballRadius, lastWorldPos.z), base.transform.position) <= cueControllerData.手指触摸离主球的最小距离 && Vector3.Distance(new Vector3(curWorldPos.x, cueControllerData.ballRadius, curWorldPos.z), base.transform.position) <= cueControllerData.手指触摸离主球的最小距离)
			{
				Vector3 position = new Vector3(lastWorldPos.x - cueControllerData.手指触摸离主球的最小距离, cueControllerData.ballRadius, lastWorldPos.z);
				centerScreenPos = cueControllerData.currentCamera.WorldToScreenPoint(position);
				from = lastTouchPos - centerScreenPos;
				to = curTouchPos - centerScreenPos;
			}
			angle = Vector3.Angle(from, to);
		}
		else
		{
			// Precise mode uses a centre at the fixed offset 瞄准线微调固定离白球的距离 and scales the angle by
			// 瞄准线微调衰减系数.
			Vector3 position = new Vector3(lastWorldPos.x - cueControllerData.瞄准线微调固定离白球的距离, lastWorldPos.y, lastWorldPos.z);
			Vector3 centerScreenPos = cueControllerData.currentCamera.WorldToScreenPoint(position);
			Vector3 from = lastTouchPos - centerScreenPos;
			Vector3 to = curTouchPos - centerScreenPos;
			angle = Vector3.Angle(from, to) * cueControllerData.瞄准线微调衰减系数;
		}
		angle = ((!isClockWise) ? (0f - angle) : angle);
		CalculateHitBall(out var hitbc, out var collisionPos);
		showTargetBallEff(hitbc);
		cueControllerData.LineOfSightLength = (collisionPos - cueControllerData.cuePivot.transform.position).magnitude;
		if (!isPrecise)
		{
			// The distance and target scaling applies only in normal mode. A wall hit passes id 0,
			// which is never a target.
			angle = CalculateCueMoveAngle(angle, IsTargetBall((hitbc != null) ? hitbc.id : 0));
		}
		if (!noTurn)
		{
			cueControllerData.CuePivot.Rotate(0f, angle, 0f);
		}
	}

	/// <summary>
	/// Target balls are ids up to 7 other than 0, plus id 8 once BlackIsTarget is set.
	/// </summary>
	protected virtual bool IsTargetBall(int ballid)
	{
		return (ballid != 0 && ballid <= 7) || (ballid == 8 && cueControllerData.BlackIsTarget);
	}

	/// <summary>
	/// When ContrCueLookAtMinBall is enabled, points the cue from the cue ball at the lowest-id
	/// ball with id 8 or less that is not the cue ball. 10000 is a starting value above any id in
	/// that range. Nothing changes if no such ball is on the table.
	/// </summary>
	public virtual void ControleCueLookAtMinBall()
	{
		if (!cueControllerData.ContrCueLookAtMinBall)
		{
			return;
		}
		int minId = 10000;
		BallController minBall = null;
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			if (!ballController.isMain && ballController.id <= 8 && ballController.id < minId)
			{
				minBall = ballController;
				minId = ballController.id;
			}
		}
		if (minBall != null)
		{
			cueControllerData.CuePivot.rotation = Quaternion.LookRotation(minBall.transform.position - cueControllerData.ballController.transform.position);
		}
	}

	/// <summary>
	/// Aims the cue straight at the ball's centre and redraws. Zero touch points give no turn, so
	/// the redraw keeps this aim.
	/// </summary>
	public void ControleCueLookAtTargetBall(BallController target)
	{
		if (target != null && !target.isMain)
		{
			cueControllerData.CuePivot.rotation = Quaternion.LookRotation(target.transform.position - cueControllerData.ballController.transform.position);
			MyDrawLineAndSphere(Vector3.zero, Vector3.zero);
		}
	}

	/// <summary>
	/// A touch that moved is treated as a drag and drops the touched ball. A plain tap on a target
	/// ball aims the cue at it. The touched ball is cleared in both cases.
	/// </summary>
	public void LookAtTargetBall()
	{
		if (cueControllerData.TouchIsMoving)
		{
			cueControllerData.currentTouchBall = null;
		}
		if (!cueControllerData.TouchIsMoving && cueControllerData.currentTouchBall != null)
		{
			BallController currentTouchBall = cueControllerData.currentTouchBall;
			if (IsTargetBall(currentTouchBall.id))
			{
				ControleCueLookAtTargetBall(currentTouchBall);
			}
			cueControllerData.currentTouchBall = null;
		}
	}

	/// <summary>
	/// Force is the cue pull-back divided by the maximum, clamped to 0.01..1. Since 0.01 is the
	/// floor, the 0.011 threshold needs a pull of just over 1.1%. For example, 0.5 of a maximum 2
	/// gives 0.25 and shoots. Too small a pull returns the cue to rest, sets force back to 1,
	/// resets any touch-screen force control and returns false.
	/// </summary>
	public bool CheckShotCue()
	{
		cueControllerData.cueForceValue = Mathf.Clamp(cueControllerData.cueDisplacement / cueControllerData.cueMaxDisplacement, 0.01f, 1f);
		if (cueControllerData.cueForceValue > 0.011f)
		{
			ShotCue();
			CalculateBallVelocity();
			return true;
		}
		cueControllerData.cueForceValue = 1f;
		cueControllerData.cueRotation.localPosition = cueControllerData.cueRotationStrLocalPosition;
		if (MenuControllerGenerator.controller.isTouchScreen && UnityEngine.Object.FindObjectOfType(typeof(CueForce)) is CueForce cueForce)
		{
			cueForce.Resset();
		}
		return false;
	}

	/// <summary>
	/// Same contact search as CalculateHitBall, with a slightly smaller 0.99-radius sphere. When
	/// the balls are at rest it also moves this object onto the cue ball first.
	/// </summary>
	private BallController CalculateSightLength()
	{
		if (cueControllerData.allIsSleeping)
		{
			base.transform.position = cueControllerData.ballController.transform.position;
		}
		Vector3 direction = VectorOperator.getProjectXZ(cueControllerData.CuePivot.forward, true);
		Ray ray = new Ray(cueControllerData.CuePivot.position, direction);
		if (Physics.SphereCast(ray, 0.99f * cueControllerData.ballRadius, out var hitInfo, 1000f, cueControllerData.wallAndBallMask))
		{
			cueControllerData.collisionSphere.position = hitInfo.point + cueControllerData.ballRadius * hitInfo.normal;
			cueControllerData.LineOfSightLength = (cueControllerData.collisionSphere.position - cueControllerData.ballController.transform.position).magnitude;
			return hitInfo.collider.GetComponent<BallController>();
		}
		return null;
	}

	/// <summary>
	/// Casts along the cue's flattened forward against walls and balls. collisionPos is the hit
	/// point pushed out one radius along the hit normal, which is where the cue ball's centre sits
	/// at contact. hitbc is null for a wall, and both outputs stay empty when nothing is hit.
	/// </summary>
	public void CalculateHitBall(out BallController hitbc, out Vector3 collisionPos)
	{
		Vector3 direction = VectorOperator.getProjectXZ(cueControllerData.CuePivot.forward, true);
		Ray ray = new Ray(cueControllerData.CuePivot.position, direction);
		hitbc = null;
		collisionPos = Vector3.zero;
		if (Physics.SphereCast(ray, ballRadius_factor * cueControllerData.ballRadius, out RaycastHit hitInfo, 1000f, cueControllerData.wallAndBallMask))
		{
			collisionPos = hitInfo.point + cueControllerData.ballRadius * hitInfo.normal;
			hitbc = hitInfo.collider.GetComponent<BallController>();
		}
	}

	/// <summary>
	/// Scales aim speed by sight length. Below 4 the angle doubles; from 4 to 24 it is unchanged;
	/// from 24 to 36 it is multiplied by 24/L, which falls from 1 to 2/3; at 36 and beyond it is
	/// 2/3. For example, L = 30 gives 0.8. While aiming at a target, a positive 瞄准线瞄准球转速衰减系数 scales
	/// it further.
	/// </summary>
	private float CalculateCueMoveAngle(float angle, bool IsHitBall = false)
	{
		if (cueControllerData.LineOfSightLength < 4f)
		{
			angle *= 2f;
		}
		else if (cueControllerData.LineOfSightLength >= 24f && cueControllerData.LineOfSightLength < 36f)
		{
			angle *= 72f / (3f * cueControllerData.LineOfSightLength);
		}
		else if (cueControllerData.LineOfSightLength >= 36f)
		{
			angle *= 2f / 3f;
		}
		if (IsHitBall)
		{
			angle *= ((cueControllerData.瞄准线瞄准球转速衰减系数 > 0f) ? cueControllerData.瞄准线瞄准球转速衰减系数 : 1f);
		}
		return angle;
	}

	/// <summary>
	/// Builds the shot from force and spin. Off-centre contact reduces speed: forceFactor is one
	/// minus the spin offset length, clamped to 0.75..1. For example, an offset of (0.3, 0.4) gives
	/// 1 - 0.5 = 0.5, which is raised to 0.75. It returns false when the cast along the shot
	/// direction hits nothing.
	/// </summary>
	public bool CalculateBallShot()
	{
		cueControllerData.ballVelocityOrient = VectorOperator.getProjectXZ(cueControllerData.CuePivot.forward, true).normalized;
		float forceFactor = 1f - Mathf.Sqrt(Mathf.Pow(cueControllerData.rotationDisplacement.y, 2f) + Mathf.Pow(cueControllerData.rotationDisplacement.x, 2f));
		forceFactor = Mathf.Clamp(forceFactor, 0.75f, 1f);
		cueControllerData.ballShotVelocity = cueControllerData.ballMaxVelocity * cueControllerData.cueForceValue * forceFactor * cueControllerData.ballVelocityOrient;
		// Only the larger spin axis is kept. On a tie x is zeroed, because the test is strictly
		// greater.
		if (Mathf.Abs(cueControllerData.rotationDisplacement.x) > Mathf.Abs(cueControllerData.rotationDisplacement.y))
		{
			cueControllerData.rotationDisplacement.y = 0f;
		}
		else
		{
			cueControllerData.rotationDisplacement.x = 0f;
		}
		// Spin grows with the curve value times force squared times 350. Vertical offset (clamped
		// to ±1) spins around the pivot's right axis, and horizontal offset spins around its up
		// axis.
		cueControllerData.ballShotAngularVelocity = cueControllerData.ballAngularVelocityCurve.Evaluate(cueControllerData.cueForceValue) * Mathf.Pow(cueControllerData.cueForceValue, 2f) * 350f * (Mathf.Clamp(cueControllerData.rotationDisplacement.y, -1f, 1f) * cueControllerData.CuePivot.right - cueControllerData.rotationDisplacement.x * cueControllerData.CuePivot.up);
		Ray ray = new Ray(cueControllerData.CuePivot.position, cueControllerData.ballVelocityOrient);
		if (Physics.SphereCast(ray, cueControllerData.ballRadius, out var hitInfo, 1000f, cueControllerData.wallAndBallMask))
		{
			cueControllerData.collisionSphere.position = hitInfo.point + cueControllerData.ballRadius * hitInfo.normal;
			Vector3 projectXZ = VectorOperator.getProjectXZ(cueControllerData.ballShotVelocity, true);
			cueControllerData.secondVelocity = VectorOperator.getBallVelocity(cueControllerData.ballRadius, projectXZ, cueControllerData.collisionSphere.position, cueControllerData.wallAndBallMask, 20f * cueControllerData.ballRadius, ref cueControllerData.hitBallVelocity, ref cueControllerData.hitCollider, cueControllerData.rotationDisplacement.x);
			cueControllerData.currentHitBallController = cueControllerData.hitCollider.GetComponent<BallController>();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Records the first contact in firstHit and places the collision sphere there.
	/// currentHitBallController is the ball hit, or null when a wall is hit.
	/// </summary>
	private void CalculateSphereCast()
	{
		cueControllerData.ballVelocityOrient = VectorOperator.getProjectXZ(cueControllerData.CuePivot.forward, true).normalized;
		firstRey = new Ray(cueControllerData.CuePivot.position, cueControllerData.ballVelocityOrient);
		if (Physics.SphereCast(firstRey, ballRadius_factor * cueControllerData.ballRadius, out firstHit, 1000f, cueControllerData.wallAndBallMask))
		{
			cueControllerData.collisionSphere.position = firstHit.point + cueControllerData.ballRadius * firstHit.normal;
			cueControllerData.currentHitBallController = firstHit.collider.GetComponent<BallController>();
		}
		else
		{
			Debug.Log("没有碰到任何东西");
		}
	}

	/// <summary>
	/// Predicts the cue ball's path after first contact and, for a ball hit, the object ball's
	/// velocity. The object ball moves along minus the contact normal, which is the line of centres
	/// pointing into it. Its speed is the length of the part of the shot removed to get the cue
	/// ball's new velocity. It must run after CalculateSphereCast, because firstHit comes from that
	/// call.
	/// </summary>
	private void CalculateBallVelocity()
	{
		cueControllerData.ballVelocityOrient = VectorOperator.getProjectXZ(cueControllerData.CuePivot.forward, true).normalized;
		cueControllerData.ballShotVelocity = cueControllerData.ballMaxVelocity * cueControllerData.cueForceValue * cueControllerData.ballVelocityOrient;
		ballVelocity_normal = cueControllerData.ballShotVelocity.normalized;
		Vector3 projectXZ = VectorOperator.getProjectXZ(cueControllerData.ballShotVelocity, true);
		if (Mathf.Abs(cueControllerData.rotationDisplacement.x) > Mathf.Abs(cueControllerData.rotationDisplacement.y))
		{
			cueControllerData.rotationDisplacement.y = 0f;
		}
		else
		{
			cueControllerData.rotationDisplacement.x = 0f;
		}
		float curveValue = cueControllerData.ballAngularVelocityCurve.Evaluate(cueControllerData.cueForceValue);
		cueControllerData.ballShotAngularVelocity = curveValue * Mathf.Pow(cueControllerData.cueForceValue, 2f) * 350f * (Mathf.Clamp(cueControllerData.rotationDisplacement.y, -1f, 1f) * cueControllerData.CuePivot.right - cueControllerData.rotationDisplacement.x * cueControllerData.CuePivot.up);
		Vector3 secondVelocity = Vector3.zero;
		if (cueControllerData.currentHitBallController)
		{
			Vector3 perpendicularToVector = VectorOperator.getPerpendicularToVector(firstHit.normal, projectXZ);
			perpendicularToVector = VectorOperator.ApproxiateZero(perpendicularToVector);
			// When the perpendicular comes out as approximately zero, the cue ball's new velocity
			// becomes a unit vector along the shot.
			if (perpendicularToVector == Vector3.zero)
			{
				perpendicularToVector = projectXZ.normalized;
				secondVelocity = Vector3.Project(projectXZ, perpendicularToVector).normalized;
			}
			else
			{
				secondVelocity = Vector3.Project(projectXZ, perpendicularToVector);
			}
			cueControllerData.hitBallVelocity = (0f - (secondVelocity - projectXZ).magnitude) * firstHit.normal;
			cueControllerData.hitBallVelocity = VectorOperator.getProjectXZ(cueControllerData.hitBallVelocity, true);
		}
		else
		{
			// For a wall, the velocity is mirrored across the wall. Projecting onto -n is the same
			// as projecting onto n, so for example (3,0,-4) with normal (0,0,1) becomes (3,0,4).
			secondVelocity = projectXZ - 2f * Vector3.Project(projectXZ, -firstHit.normal);
			cueControllerData.hitBallVelocity = Vector3.zero;
		}
		// A hit with no collider is handled like a wall, and the result is flattened onto the
		// table.
		string layerName = (firstHit.collider ? LayerMask.LayerToName(firstHit.collider.gameObject.layer) : "Wall");
		if (layerName == "Wall")
		{
			secondVelocity = VectorOperator.getProjectXZ(secondVelocity, true);
		}
		cueControllerData.secondVelocity = secondVelocity;
	}

	/// <summary>
	/// Fills the aim payload. The first line runs from the cue ball's surface to the contact
	/// centre, with a circle drawn there. Lines after contact have length speedRatio times
	/// ballLineLength plus just under a radius. Hitting a non-target ball while the balls are at
	/// rest gives the warning style with no lines after contact.
	/// </summary>
	protected virtual void DrawAmiLine()
	{
		data.CircleRadius = cueControllerData.ballRadius;
		data.HasLine_SrcArm = true;
		data.LineStart_SrcArm = cueControllerData.ballController.transform.position + (cueControllerData.collisionSphere.position - cueControllerData.ballController.transform.position).normalized * cueControllerData.ballRadius;
		data.LineEnd_SrcArm = cueControllerData.collisionSphere.position;
		data.HasCircle = true;
		data.CirclePos = cueControllerData.collisionSphere.position;
		// Object-ball lines are drawn only when a ball is hit and everything is at rest.
		data.HasLine_CollideBall = cueControllerData.currentHitBallController && cueControllerData.allIsSleeping;
		if (!data.HasLine_CollideBall)
		{
			data.style = BallAimStyle.Normal;
			data.HasLine_SrcBall = true;
			float speedRatio = cueControllerData.secondVelocity.magnitude / cueControllerData.ballMaxVelocity;
			data.LineStart_SrcBall = cueControllerData.collisionSphere.position;
			data.LineEnd_SrcBall = data.LineStart_SrcBall + (speedRatio * cueControllerData.ballLineLength + 0.99f * cueControllerData.ballRadius) * cueControllerData.secondVelocity.normalized;
		}
		else if (IsTargetBall(cueControllerData.currentHitBallController.id))
		{
			data.HasLine_SrcBall = true;
			float speedRatio = cueControllerData.secondVelocity.magnitude / cueControllerData.ballMaxVelocity;
			data.LineStart_SrcBall = cueControllerData.collisionSphere.position;
			data.LineEnd_SrcBall = data.LineStart_SrcBall + (speedRatio * cueControllerData.ballLineLength + 0.99f * cueControllerData.ballRadius) * cueControllerData.secondVelocity.normalized;
			Vector3 hitDir = (cueControllerData.currentHitBallController.transform.position - cueControllerData.collisionSphere.position).normalized;
			data.LineStart_CollideBall = cueControllerData.currentHitBallController.transform.position + hitDir * cueControllerData.ballRadius;
			// The object-ball line scales with how straight the hit is: a head-on hit gives a dot
			// product of 1 and the full length, and a 60-degree cut gives 0.5.
			float hitRatio = Mathf.Abs(Vector3.Dot(hitDir, cueControllerData.CuePivot.forward));
			data.LineEnd_CollideBall = data.LineStart_CollideBall + (hitRatio * cueControllerData.ballLineLength + 0.99f * cueControllerData.ballRadius) * hitDir;
			data.style = BallAimStyle.Normal;
		}
		else
		{
			data.HasLine_SrcBall = false;
			data.HasLine_CollideBall = false;
			data.style = BallAimStyle.Warning;
		}
		if (UnitySingleton<GameResponse>.Instance.OnDrawLineAndSphere != null)
		{
			UnitySingleton<GameResponse>.Instance.OnDrawLineAndSphere(data);
		}
	}

	/// <summary>
	/// Redraws the aim in a fixed order: rotate, clear the previous hit, cast, predict velocities,
	/// draw. Callers pass two zero touch points to redraw without turning, because identical points
	/// make the turn sign 0.
	/// </summary>
	public void MyDrawLineAndSphere(Vector3 LastTouchPos, Vector3 curTouchPos, bool isPrecise = false)
	{
		if (!base.transform)
		{
			return;
		}
		CalculateCuePivotLookAt(LastTouchPos, curTouchPos, isPrecise);
		cueControllerData.currentHitBallController = null;
		CalculateSphereCast();
		CalculateBallVelocity();
		DrawAmiLine();
	}

	public void OnDrawLinesAndSphere()
	{
	}

	/// <summary>
	/// True when no ball other than the cue ball with an id below 8 is left in ballControllers,
	/// which includes an empty list.
	/// </summary>
	public bool IsAllPureBallInHole()
	{
		bool result = false;
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			if (ballController.id < 8 && !ballController.isMain)
			{
				result = true;
				break;
			}
		}
		return !result;
	}

	private void HideLineAndSphere()
	{
		OnHideLineAndSphere();
	}

	public void OnHideLineAndSphere()
	{
	}

	private void ShowLineAndSphere(bool isFirst)
	{
		OnShowLineAndSphere();
	}

	public void OnShowLineAndSphereFirstTime()
	{
	}

	/// <summary>
	/// Hands control back to the player for the next shot, sets force back to 1 and deactivates
	/// every ball's body.
	/// </summary>
	public void OnShowLineAndSphere()
	{
		MenuControllerGenerator.controller.canControlCue = true;
		cueControllerData.cueForceValue = 1f;
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			ballController.bodyInitializer.DeActivate();
		}
	}

	/// <summary>
	/// After half a second, puts the ball's rigidbody to sleep if the balls are still all at rest.
	/// </summary>
	private IEnumerator WaitWhenResse(BallController item)
	{
		yield return new WaitForSeconds(0.5f);
		if (cueControllerData.allIsSleeping)
		{
			item.GetComponent<Rigidbody>().Sleep();
		}
	}

	/// <summary>
	/// Converts the spin pad position into rotationDisplacement in radius units. Offsets under 0.15
	/// world units count as zero, so for example a radius of 0.5 with a pivot x of 0.2 gives 0.1
	/// and is ignored, while 0.6 gives 0.3 and a displacement of 0.6. The cue tip base is fixed at
	/// one radius behind the centre, and it keeps its value during a stroke. The cue is drawn back
	/// from it by the current displacement.
	/// </summary>
	public void OnControlCue()
	{
		if (!cueControllerData.cueBallPivot)
		{
			return;
		}
		cueControllerData.verticalControl.localRotation = Quaternion.Euler(cueControllerData.cueVerticalControll.cueForceValue, 0f, 0f);
		float offsetX = cueControllerData.ballRadius * cueControllerData.cueBallPivotX;
		float offsetY = cueControllerData.ballRadius * cueControllerData.cueBallPivotY;
		if (Mathf.Abs(offsetX) < 0.15f)
		{
			offsetX = 0f;
		}
		if (Mathf.Abs(offsetY) < 0.15f)
		{
			offsetY = 0f;
		}
		cueControllerData.rotationDisplacement = 1f / cueControllerData.ballRadius * new Vector2(offsetX, offsetY);
		offsetX = 0f;
		offsetY = 0f;
		float offsetZ = 0f - Mathf.Sqrt(Mathf.Clamp(Mathf.Pow(cueControllerData.ballRadius, 2f) - (Mathf.Pow(offsetX, 2f) + Mathf.Pow(offsetY, 2f)), 0f, Mathf.Pow(cueControllerData.ballRadius, 2f)));
		if (!cueControllerData.shotingInProgress)
		{
			cueControllerData.checkCuePosition = new Vector3(offsetX, offsetY, offsetZ);
		}
		cueControllerData.cueRotation.localPosition = cueControllerData.checkCuePosition - cueControllerData.cueDisplacement * Vector3.forward;
	}

	private void ShotCue()
	{
		if (cueControllerData.allIsSleeping)
		{
			OnShotCue();
		}
	}

	/// <summary>
	/// Starts a shot only from rest. It sets the moving and stroke flags, starts the single
	/// WaitWhenAllIsSleeping watcher, pauses the timer, disables undo, and hides the cue and ball
	/// effects.
	/// </summary>
	public virtual void OnShotCue()
	{
		if (!cueControllerData.allIsSleeping)
		{
			return;
		}
		cueControllerData.timeAfterShot = 0f;
		shotTime = 0f;
		HideLineAndSphere();
		cueControllerData.allIsSleeping = false;
		cueControllerData.othersSleeping = false;
		cueControllerData.inMove = true;
		cueControllerData.shotingInProgress = true;
		cueControllerData.thenInshoting = false;
		OnBallIsOut(isOut: false);
		StopCoroutine("WaitWhenAllIsSleeping");
		StartCoroutine("WaitWhenAllIsSleeping");
		cueControllerData.CountcuePlayTime = false;
		cueControllerData.CanGoBackLstCueState = false;
		ShowCue(show: false);
		ClearBallEff();
	}

	/// <summary>
	/// Waits until the cue ball is not selected or out and every ball is at rest. It then puts the
	/// spin and elevation controls back to their minimum and judges the round. FirstHitBall is
	/// cleared only after OnRoundMoment, because CheckFoul reads it.
	/// </summary>
	private IEnumerator WaitWhenAllIsSleeping()
	{
		while (cueControllerData.ballController.ballIsSelected || !cueControllerData.allIsSleeping || cueControllerData.ballIsOut || cueControllerData.ballController.ballIsOut)
		{
			yield return null;
		}
		cueControllerData.cueBallPivot.Reset();
		cueControllerData.cueVerticalControll.Resset();
		cueControllerData.cueVerticalControll.slider.Value = cueControllerData.cueVerticalControll.slider.minValue;
		cueControllerData.cueVerticalControll.cueForceValue = cueControllerData.cueVerticalControll.slider.minValue;
		cueControllerData.verticalControl.localRotation = Quaternion.Euler(cueControllerData.cueVerticalControll.slider.minValue, 0f, 0f);
		OnRoundMoment();
		cueControllerData.FirstHitBall = null;
	}

	public void OnPlayBallSound(float volume)
	{
		cueControllerData.ballController.GetComponent<AudioSource>().volume = volume;
		cueControllerData.ballController.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Maps volume to one of six clips. For example, 0.5 gives level 3 and plays adClips[2]; values
	/// at or below 1/6 use the first clip, and 1 or more use the last.
	/// </summary>
	public void OnPlayCueSound(float volume)
	{
		int level = (int)(volume * 6f);
		if (level < 1)
		{
			level = 1;
		}
		if (level > 6)
		{
			level = 6;
		}
		string ac = cueControllerData.adClips[level - 1];
		PlaySound(ac, 1f);
	}

	/// <summary>
	/// Moves the cue toward its rest point with Lerp at rate 100 times (0.9 times force plus 0.1)
	/// times the frame time. Lerp clamps that rate to 1, so a full-force stroke at a 0.02 s step
	/// arrives at once. Within a tenth of a radius the cue snaps into place, the stroke ends, and
	/// the cue ball receives the shot.
	/// </summary>
	private void UpdateShotCue()
	{
		shotTime += Time.deltaTime;
		if (cueControllerData.shotingInProgress && Vector3.Distance(cueControllerData.cueRotation.localPosition, cueControllerData.checkCuePosition + cueControllerData.cueRotationStrLocalPosition) < 0.1f * cueControllerData.ballRadius)
		{
			cueControllerData.cueRotation.localPosition = cueControllerData.checkCuePosition + cueControllerData.cueRotationStrLocalPosition;
			cueControllerData.shotingInProgress = false;
			cueControllerData.cueDisplacement = 0f;
			foreach (BallController ballController in cueControllerData.ballControllers)
			{
				ballController.inMove = !cueControllerData.allIsSleeping;
			}
			cueControllerData.ballController.ShotBall();
		}
		else
		{
			cueControllerData.cueRotation.localPosition = Vector3.Lerp(cueControllerData.cueRotation.localPosition, cueControllerData.checkCuePosition + cueControllerData.cueRotationStrLocalPosition, 100f * (0.9f * cueControllerData.cueForceValue + 0.1f) * Time.deltaTime);
		}
	}

	/// <summary>
	/// Builds one string of "id(x,y,z)" for every ball in world coordinates, with no separator
	/// between entries.
	/// </summary>
	public string GetAllBallsPositions()
	{
		string text = string.Empty;
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			text = string.Concat(text, ballController.id, "(", ballController.transform.position.x, ",", ballController.transform.position.y, ",", ballController.transform.position.z, ")");
		}
		return text;
	}

	/// <summary>
	/// Sets thenInshoting three seconds after it starts.
	/// </summary>
	private IEnumerator WaitAndSetThenInshoting()
	{
		yield return new WaitForSeconds(3f);
		cueControllerData.thenInshoting = true;
	}

	public void ActiveMainBall_AndTargetBall()
	{
		// Activates the cue ball's body at this object's position, which ShowCue and
		// CalculateSightLength move onto the cue ball while everything is at rest.
		cueControllerData.ballController.bodyInitializer.Activate(base.transform.position);
	}

	/// <summary>
	/// Activates the body of each ball whose id is not in IDs and whose body is still null.
	/// </summary>
	public void ActiveOther(List<int> IDs)
	{
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			bool found = false;
			foreach (int item in IDs)
			{
				if (ballController.id == item)
				{
					found = true;
					break;
				}
			}
			if (!found && ballController.body == null)
			{
				ballController.bodyInitializer.Activate(ballController.transform.position);
			}
		}
	}

	public void ActiveAll()
	{
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			ballController.bodyInitializer.Activate(ballController.transform.position);
		}
	}

	/// <summary>
	/// Prepares a round: resets per-round flags, reports it, promotes the black ball when no
	/// coloured balls remain, restarts the timer for timed levels, and shows the cue. Combo and
	/// double-hole highlights are skipped after a foul. The cue is aimed before the redraw so the
	/// line matches the new aim, and the target highlight runs last. LevelSetInfo must not be null.
	/// </summary>
	protected virtual void OnStartRound(int round)
	{
		cueControllerData.InRoundFirstTouch = false;
		cueControllerData.IsMainInHole = false;
		if (UnitySingleton<GameResponse>.Instance.OnStartRound != null)
		{
			GameRoundInfo roundInfo = new GameRoundInfo
			{
				CueNumber = cueControllerData.CueNumber,
				Round = cueControllerData.RoundNumber
			};
			UnitySingleton<GameResponse>.Instance.OnStartRound(roundInfo);
		}
		if (!cueControllerData.BlackIsTarget && IsAllPureBallInHole())
		{
			cueControllerData.BlackIsTarget = true;
		}
		if (cueControllerData.LevelSetInfo.LevelType == 1)
		{
			cueControllerData.CountcuePlayTime = true;
		}
		ShowCue(show: true);
		ClearBallEff();
		ClearDoublHoleEff();
		if (!cueControllerData.isFoulRound)
		{
			CheckDoubleHoleAndBallInRound();
		}
		ControleCueLookAtMinBall();
		MyDrawLineAndSphere(Vector3.zero, Vector3.zero);
		ShowTargetBallEff();
	}

	/// <summary>
	/// Judges a finished shot. On a foul, the black flags are cleared, the penalty applies and the
	/// layout goes back to the current round's snapshot without advancing; the report uses
	/// RoundNumber - 1. Otherwise, a shot that pockets no scoring ball is still penalised, and the
	/// game moves to the next round unless it has ended.
	/// </summary>
	protected virtual void OnRoundMoment()
	{
		if (CheckFoul(cueControllerData.RoundNumber))
		{
			cueControllerData.isFoulRound = true;
			PlaySound(cueControllerData.foulClip, 1f);
			cueControllerData.IsBlackInHole = false;
			cueControllerData.BlackIsTarget = false;
			Punishment();
			GoBackLastCueState(cueControllerData.RoundNumber, isFoul: true);
			if (!CheckGameEnd() && UnitySingleton<GameResponse>.Instance.OnGameRound != null)
			{
				GameRoundInfo roundInfo = new GameRoundInfo
				{
					CueNumber = cueControllerData.CueNumber,
					Round = cueControllerData.RoundNumber - 1
				};
				UnitySingleton<GameResponse>.Instance.OnGameRound(roundInfo);
			}
			return;
		}
		if (!CheckBallInHoleByRound(cueControllerData.RoundNumber))
		{
			FoulContent = UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(44);
			Punishment();
		}
		if (!CheckGameEnd())
		{
			OnNextRound();
		}
	}

	/// <summary>
	/// Saves the post-shot layout under the next round number before increasing RoundNumber, so
	/// that snapshot becomes the next round's restore point. A negative cue count is reported as 0.
	/// </summary>
	protected virtual void OnNextRound()
	{
		SaveRound(cueControllerData.RoundNumber + 1);
		if (UnitySingleton<GameResponse>.Instance.OnGameRound != null)
		{
			GameRoundInfo roundInfo = new GameRoundInfo
			{
				CueNumber = ((cueControllerData.CueNumber >= 0) ? cueControllerData.CueNumber : 0),
				Round = cueControllerData.RoundNumber
			};
			UnitySingleton<GameResponse>.Instance.OnGameRound(roundInfo);
		}
		cueControllerData.RoundNumber++;
		cueControllerData.CanGoBackLstCueState = true;
		cueControllerData.isBackRound = false;
		cueControllerData.isFoulRound = false;
		OnStartRound(cueControllerData.RoundNumber);
	}

	/// <summary>
	/// Checks the end conditions in order: black pocketed while it is the target is a win; a type 0
	/// level with no cues left is a loss; a type 1 level counts down and loses at zero. On an end
	/// it shows the final counters, adds the end bonus, works out stars, reports, and stops the
	/// cue, state machine and timer.
	/// </summary>
	protected virtual bool CheckGameEnd()
	{
		if (cueControllerData.IsBlackInHole && cueControllerData.BlackIsTarget)
		{
			Debug.Log("Game is Win!");
			cueControllerData.IsEnd = true;
			cueControllerData.IsWin = true;
		}
		else if (cueControllerData.LevelSetInfo != null && cueControllerData.LevelSetInfo.LevelType == 0 && cueControllerData.CueNumber <= 0)
		{
			cueControllerData.IsEnd = true;
			cueControllerData.IsWin = false;
			Debug.Log("Game is Fail(没有杆数)!");
		}
		else if (cueControllerData.LevelSetInfo != null && cueControllerData.LevelSetInfo.LevelType == 1)
		{
			bool isTimeUp = false;
			// Tests the value after this frame's deduction, so the clock stops at 0 and never goes
			// negative.
			if (cueControllerData.CuePlayTime - Time.deltaTime < 0f)
			{
				cueControllerData.IsEnd = true;
				isTimeUp = true;
				cueControllerData.CuePlayTime = 0f;
				cueControllerData._CuePlayTime = 0;
				cueControllerData.CountcuePlayTime = false;
				Debug.Log("Game is Fail(时间到了)!");
				cueControllerData.IsWin = false;
			}
			else
			{
				cueControllerData.CuePlayTime -= Time.deltaTime;
			}
			if (UnitySingleton<GameResponse>.Instance.OnTimeUpdate != null && !isTimeUp)
			{
				cueControllerData.TimeSecond += Time.deltaTime;
				// Whole seconds come from an accumulator. For example, 0.98 + 0.03 = 1.01 passes
				// the check, 1 is subtracted leaving 0.01 for the next second, and _CuePlayTime
				// drops by one.
				if (cueControllerData.TimeSecond > 1f)
				{
					cueControllerData.TimeSecond -= 1f;
					cueControllerData._CuePlayTime--;
					if (cueControllerData._CuePlayTime <= 0)
					{
						cueControllerData._CuePlayTime = 0;
					}
					UnitySingleton<GameResponse>.Instance.OnTimeUpdate(cueControllerData._CuePlayTime, cueControllerData.PlayTime - cueControllerData._CuePlayTime);
				}
			}
		}
		if (cueControllerData.IsEnd)
		{
			if (!cueControllerData.IsWin)
			{
				cueControllerData.CueRoundStates.TryGetValue(cueControllerData.RoundNumber, out var roundInfo);
				UpdateUI(new LevelInfo
				{
					balls = ((roundInfo != null) ? roundInfo.balls : new List<BallInfo>().ToArray()),
					CueNumber = 0,
					Cuetime = 0,
					CueScore = cueControllerData.Score,
					CueRound = cueControllerData.RoundNumber
				});
			}
			LevelEndInfo levelEndInfo = new LevelEndInfo
			{
				isWin = cueControllerData.IsWin,
				Cur_Score = CalculateEndScore()
			};
			// The end bonus is added before stars are worked out, so leftover cues or time can
			// raise the star count.
			cueControllerData.Score += levelEndInfo.Cur_Score;
			levelEndInfo.Score = cueControllerData.Score;
			levelEndInfo.Start = CalculateStart();
			levelEndInfo.LevelId = cueControllerData.LevelSetInfo.LevelID;
			levelEndInfo.levelSetInfoDetail = cueControllerData.LevelSetInfo;
			levelEndInfo.Left_Cue = cueControllerData.CueNumber;
			levelEndInfo.Left_Time = cueControllerData._CuePlayTime;
			levelEndInfo.ballControllers = cueControllerData.ballControllers;
			if (UnitySingleton<GameResponse>.Instance.OnGameEnd != null)
			{
				UnitySingleton<GameResponse>.Instance.OnGameEnd(levelEndInfo);
			}
			ShowCue(show: false);
			cueControllerData.CanSaveProgress = false;
			cueControllerData.cueFSMController.enabled = false;
			cueControllerData.CountcuePlayTime = false;
		}
		return cueControllerData.IsEnd;
	}

	/// <summary>
	/// Only scoring balls, meaning id 8 or below and not the cue ball, go into BallInHolleRecords,
	/// so only those count here.
	/// </summary>
	public bool CheckBallInHoleByRound(int round)
	{
		return cueControllerData.BallInHolleRecords.ContainsKey(round) && cueControllerData.BallInHolleRecords[round].Count > 0;
	}

	public bool CheckComboCue(int round)
	{
		return CheckBallInHoleByRound(round);
	}

	/// <summary>
	/// A ball earns the combo bonus when its id is one more than a ball pocketed in the previous
	/// round. For example, ball 4 in round 5 and then ball 5 in round 6. The black ball and foul
	/// rounds never qualify.
	/// </summary>
	public bool CheckComboBall(BallController bc)
	{
		if (bc.isBlack || cueControllerData.isFoulRound)
		{
			return false;
		}
		if (cueControllerData.BallInHolleRecords.ContainsKey(cueControllerData.RoundNumber - 1))
		{
			foreach (BallController item in cueControllerData.BallInHolleRecords[cueControllerData.RoundNumber - 1])
			{
				if (bc.id == item.id + 1)
				{
					return true;
				}
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// mLevelAddHole lists one hole per round, starting at round 1. Rounds past the end of the list
	/// have no bonus hole. For example, [2, -1, 5] makes hole 5 the double hole in round 3 and
	/// gives none in round 2.
	/// </summary>
	public bool CheckDoubleGoldHole(int holeId)
	{
		ArrayList mLevelAddHole = cueControllerData.LevelSetInfo.mLevelAddHole;
		ArrayList mLevelDeathHole = cueControllerData.LevelSetInfo.mLevelDeathHole;
		ArrayList mLevelFrozenHole = cueControllerData.LevelSetInfo.mLevelFrozenHole;
		int addHoleId = -1;
		if (mLevelAddHole != null && mLevelAddHole.Count > 0 && cueControllerData.RoundNumber <= mLevelAddHole.Count)
		{
			addHoleId = int.Parse(mLevelAddHole[cueControllerData.RoundNumber - 1].ToString());
		}
		return addHoleId != -1 && addHoleId == holeId;
	}

	/// <summary>
	/// Checks the rules in order and keeps the message of the first one broken: cue ball pocketed
	/// (41); black pocketed together with another ball, or before it is the target (43); anything
	/// pocketed when the first ball struck has an id above 8 (42).
	/// </summary>
	protected virtual bool CheckFoul(int round)
	{
		cueControllerData.BallInHolleRecords.TryGetValue(round, out var ballsInHole);
		cueControllerData.OtherBallInHolleRecords.TryGetValue(round, out var otherBallsInHole);
		bool isFoul = false;
		if (otherBallsInHole != null)
		{
			foreach (BallController item in otherBallsInHole)
			{
				if (item.isMain)
				{
					isFoul = true;
					FoulContent = UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(41);
					break;
				}
			}
		}
		if (!isFoul && ballsInHole != null)
		{
			foreach (BallController item in ballsInHole)
			{
				if (item.isBlack && ballsInHole != null && ballsInHole.Count > 1)
				{
					FoulContent = UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(43);
					isFoul = true;
					break;
				}
				if (item.isBlack && !cueControllerData.BlackIsTarget)
				{
					FoulContent = UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(43);
					isFoul = true;
					break;
				}
			}
		}
		if (!isFoul && ((ballsInHole != null && ballsInHole.Count > 0) || (otherBallsInHole != null && otherBallsInHole.Count > 0)) && cueControllerData.FirstHitBall != null && cueControllerData.FirstHitBall.id > 8)
		{
			FoulContent = UnitySingleton<DataMgr>.Instance.GameWordInfo.GetWordMsgByID(42);
			isFoul = true;
		}
		return isFoul;
	}

	/// <summary>
	/// Handles a pocketed ball. Scoring balls are recorded for the round and can promote the black.
	/// They score 100, doubled once for each bonus: a combo across rounds, a ball in id order, and
	/// the double hole. With all three the score is 800. The black ball before it is the target
	/// scores 0 and resets the combo. Other balls only go into the other-pocket list. The hole id
	/// must match a hole, because the report reads its position.
	/// </summary>
	public virtual void BallInHoleCallBack(BallController ballController, int holeid)
	{
		int score = 0;
		if (!ballController.isMain && ballController.id <= 8)
		{
			if (!cueControllerData.BallInHolleRecords.ContainsKey(cueControllerData.RoundNumber))
			{
				cueControllerData.BallInHolleRecords.Add(cueControllerData.RoundNumber, new List<BallController>());
			}
			cueControllerData.BallInHolleRecords[cueControllerData.RoundNumber].Add(ballController);
			if (!cueControllerData.BlackIsTarget && IsAllPureBallInHole())
			{
				cueControllerData.BlackIsTarget = true;
			}
			bool canScore = true;
			if (ballController.isBlack && !cueControllerData.BlackIsTarget)
			{
				canScore = false;
			}
			bool isComboCue = false;
			bool isComboBall = false;
			if (canScore)
			{
				score = 100;
				if (!cueControllerData.isFoulRound && CheckComboCue(cueControllerData.RoundNumber - 1))
				{
					cueControllerData.CueCombo++;
					score *= 2;
					isComboCue = true;
				}
				else
				{
					cueControllerData.CueCombo = 0;
				}
				if (!cueControllerData.isFoulRound && CheckComboBall(ballController))
				{
					score *= 2;
					// The sequence event needs both the round combo and the id-order combo. An
					// id-order combo on its own only doubles the score.
					if (isComboCue)
					{
						isComboBall = true;
					}
				}
				if (!cueControllerData.isFoulRound && CheckDoubleGoldHole(holeid))
				{
					score *= 2;
				}
				if (isComboCue && isComboBall)
				{
					if (UnitySingleton<GameResponse>.Instance.OnCueCombo != null)
					{
						UnitySingleton<GameResponse>.Instance.OnCueCombo(ComboEffType.SequenceCombo, cueControllerData.CueCombo, 400);
					}
				}
				else if (isComboCue && UnitySingleton<GameResponse>.Instance.OnCueCombo != null)
				{
					UnitySingleton<GameResponse>.Instance.OnCueCombo(ComboEffType.Combo, cueControllerData.CueCombo, 200);
				}
			}
			else
			{
				cueControllerData.CueCombo = 0;
			}
		}
		else
		{
			if (!cueControllerData.OtherBallInHolleRecords.ContainsKey(cueControllerData.RoundNumber))
			{
				cueControllerData.OtherBallInHolleRecords.Add(cueControllerData.RoundNumber, new List<BallController>());
			}
			cueControllerData.OtherBallInHolleRecords[cueControllerData.RoundNumber].Add(ballController);
		}
		cueControllerData.Score += score;
		CalculateStart();
		BallInHoleInfo info = new BallInHoleInfo
		{
			ballControllers = cueControllerData.ballControllers,
			BallId = ballController.id,
			HoleId = holeid,
			Round = cueControllerData.RoundNumber,
			levelSetInfoDetail = cueControllerData.LevelSetInfo,
			Score = cueControllerData.Score,
			Cur_Score = score,
			Start = cueControllerData.CueStart,
			holleWorldPos = GetHoleById(holeid).transform.position
		};
		if (UnitySingleton<GameResponse>.Instance.OnBallInHole != null)
		{
			UnitySingleton<GameResponse>.Instance.OnBallInHole(info);
		}
	}

	public virtual void OnBallHitEnter(BallController ball, string layerName)
	{
	}

	public void PreLoadEff()
	{
		// Puts six pooled instances of each double-bonus effect in the pool at the start, so they
		// can be played later without loading.
		PoolHelper.PreLoad(Resources.Load(cueControllerData.dbHoleEff) as GameObject, 6);
		PoolHelper.PreLoad(Resources.Load(cueControllerData.dbBallEff) as GameObject, 6);
	}

	public void ShowTargetBallEff()
	{
		CalculateHitBall(out var hitbc, out var _);
		showTargetBallEff(hitbc);
	}

	/// <summary>
	/// When the cue is aimed at a legal target, effects on balls with id 8 or below are cleared.
	/// Otherwise every legal target is highlighted, and balls that would earn the id-order combo
	/// get the double-ball effect in place of the normal target effect.
	/// </summary>
	public virtual void showTargetBallEff(BallController hitBall)
	{
		if (hitBall)
		{
			if (!hitBall.isMain && hitBall.id <= 7 || (hitBall.id == 8 && cueControllerData.BlackIsTarget))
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
		if (!cueControllerData.curIsAimTargetBall)
		{
			foreach (BallController ballController in cueControllerData.ballControllers)
			{
				if ((!ballController.isMain && ballController.id <= 7) || (ballController.isBlack && cueControllerData.BlackIsTarget))
				{
					if (CheckComboBall(ballController))
					{
						ballController.ClearTargetEff();
						ballController.PlayEff(cueControllerData.dbBallEff, ballController.transform.position);
					}
					else
					{
						ballController.PlayTargetEff(cueControllerData.targetBallEff, ballController.transform.position);
					}
				}
			}
			return;
		}
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			if (!ballController.isMain && ballController.id <= 8)
			{
				ballController.ClearTargetEff();
				ballController.ClearEff();
			}
		}
	}

	/// <summary>
	/// Highlights each ball, other than the cue ball and with id up to 7, whose id follows a ball
	/// pocketed last round. It also plays the hole effect on this round's double hole, if
	/// mLevelAddHole names one.
	/// </summary>
	public void CheckDoubleHoleAndBallInRound()
	{
		if (cueControllerData.BallInHolleRecords.ContainsKey(cueControllerData.RoundNumber - 1))
		{
			foreach (BallController item in cueControllerData.BallInHolleRecords[cueControllerData.RoundNumber - 1])
			{
				foreach (BallController ballController in cueControllerData.ballControllers)
				{
					if (!ballController.isMain && ballController.id <= 7 && ballController.id == item.id + 1)
					{
							ballController.PlayEff(cueControllerData.dbBallEff, ballController.transform.position);
					}
				}
			}
		}
		ArrayList mLevelAddHole = cueControllerData.LevelSetInfo.mLevelAddHole;
		if (mLevelAddHole == null || mLevelAddHole.Count <= 0)
		{
			return;
		}
		int addHoleId = -1;
		if (cueControllerData.RoundNumber <= mLevelAddHole.Count)
		{
			addHoleId = int.Parse(mLevelAddHole[cueControllerData.RoundNumber - 1].ToString());
		}
		if (addHoleId == -1)
		{
			return;
		}
		foreach (HolleController holleController in cueControllerData.HolleControllers)
		{
			if (addHoleId == holleController.id)
			{
				holleController.PlayEff(cueControllerData.dbHoleEff, holleController.transform.position);
			}
		}
	}

	/// <summary>
	/// Uses the same per-round mLevelAddHole lookup as CheckDoubleGoldHole and returns that hole's
	/// transform. Returns null when there is no bonus hole this round or the id matches no hole.
	/// </summary>
	public Transform GetDoubleGoldHolle()
	{
		ArrayList mLevelAddHole = cueControllerData.LevelSetInfo.mLevelAddHole;
		if (mLevelAddHole == null || mLevelAddHole.Count <= 0)
		{
			return null;
		}
		int addHoleId = -1;
		if (cueControllerData.RoundNumber <= mLevelAddHole.Count)
		{
			addHoleId = int.Parse(mLevelAddHole[cueControllerData.RoundNumber - 1].ToString());
		}
		if (addHoleId == -1)
		{
			return null;
		}
		foreach (HolleController holleController in cueControllerData.HolleControllers)
		{
			if (addHoleId == holleController.id)
			{
				return holleController.transform;
			}
		}
		return null;
	}

	public void ClearBallEff()
	{
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			ballController.ClearEff();
			ballController.ClearTargetEff();
		}
	}

	public void ClearDoublHoleEff()
	{
		foreach (HolleController holleControllers in cueControllerData.HolleControllers)
		{
			holleControllers.ClearEff();
		}
	}

	/// <summary>
	/// End bonus is 1000 per remaining cue on type 0 levels and 50 per remaining whole second on
	/// type 1 levels. For example, 25 seconds left gives 1250.
	/// </summary>
	public int CalculateEndScore()
	{
		int score = 0;
		if (cueControllerData.LevelSetInfo == null)
		{
			return 0;
		}
		if (cueControllerData.LevelSetInfo.LevelType == 0)
		{
			score += 1000 * cueControllerData.CueNumber;
		}
		else if (cueControllerData.LevelSetInfo.LevelType == 1)
		{
			score += 50 * cueControllerData._CuePlayTime;
		}
		return score;
	}

	/// <summary>
	/// Checks the thresholds from highest to lowest, stores the star count in CueStart and returns
	/// it.
	/// </summary>
	public int CalculateStart()
	{
		if (cueControllerData.LevelSetInfo == null)
		{
			return 0;
		}
		if (cueControllerData.Score >= cueControllerData.LevelSetInfo.LevelStar3Point)
		{
			cueControllerData.CueStart = 3;
		}
		else if (cueControllerData.Score >= cueControllerData.LevelSetInfo.LevelStar2Point)
		{
			cueControllerData.CueStart = 2;
		}
		else if (cueControllerData.Score >= cueControllerData.LevelSetInfo.LevelStar1Point)
		{
			cueControllerData.CueStart = 1;
		}
		else
		{
			cueControllerData.CueStart = 0;
		}
		return cueControllerData.CueStart;
	}

	public virtual void ShowHandEff(bool isShow)
	{
	}

	/// <summary>
	/// Sends the counters and layout to the OnGameFallBack listener.
	/// </summary>
	private void UpdateUI(LevelInfo gpInfo)
	{
		if (UnitySingleton<GameResponse>.Instance.OnGameFallBack != null)
		{
			UnitySingleton<GameResponse>.Instance.OnGameFallBack(gpInfo);
		}
	}

	/// <summary>
	/// IsCueComponentShow is what isCanDrawLineAndSphere tests, so hiding the cue also stops drag
	/// aiming. When everything is at rest, this object moves onto the cue ball so later casts start
	/// from it.
	/// </summary>
	protected void ShowCue(bool show)
	{
		cueControllerData.IsCueComponentShow = show;
		if (cueControllerData.CueUI != null)
		{
			cueControllerData.CueUI.SetActive(show);
		}
		if (show)
		{
			if (UnitySingleton<GameResponse>.Instance.EnableMoveCue != null)
			{
				UnitySingleton<GameResponse>.Instance.EnableMoveCue();
			}
		}
		else if (UnitySingleton<GameResponse>.Instance.DisableMoveCue != null)
		{
			UnitySingleton<GameResponse>.Instance.DisableMoveCue();
		}
		if (UnitySingleton<GameResponse>.Instance.OnShowLineAndSphere != null)
		{
			UnitySingleton<GameResponse>.Instance.OnShowLineAndSphere(show);
		}
		if (cueControllerData.allIsSleeping)
		{
			base.transform.position = cueControllerData.ballController.transform.position;
		}
	}

	public HolleController GetHoleById(int holeId)
	{
		foreach (HolleController holleControllers in cueControllerData.HolleControllers)
		{
			if (holleControllers.id == holeId)
			{
				return holleControllers;
			}
		}
		return null;
	}

	/// <summary>
	/// Matches on the Target's holeID field.
	/// </summary>
	public Target GetTargetById(int holeId)
	{
		foreach (Target item in cueControllerData.targetsAI)
		{
			if (item.holeID == holeId)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Turns cuePivot to face dir and redraws; zero touch points add no rotation.
	/// </summary>
	public void SetCueForward(Vector3 dir)
	{
		cueControllerData.cuePivot.transform.forward = dir;
		MyDrawLineAndSphere(Vector3.zero, Vector3.zero);
	}

	public void SetCueRotation(Quaternion q, bool isLocal)
	{
		if (!isLocal)
		{
			cueControllerData.CuePivot.transform.rotation = q;
		}
		else
		{
			cueControllerData.CuePivot.transform.localRotation = q;
		}
		MyDrawLineAndSphere(Vector3.zero, Vector3.zero);
	}

	public void PlaySound(string ac, float volume)
	{
		Game.UnitySingleton<SoundManager>.Instance.PlaySound2D(ac, volume);
	}

	/// <summary>
	/// Finds the spot where the cue ball's centre must be to send the ball with targetID toward
	/// that Target. This spot is 1.99 radii behind the ball along the line from the Target to the
	/// ball, just short of touching. It returns the vector from the cue ball to that spot. For
	/// example, with a radius of 0.5 the spot is 0.995 behind the ball. Returns zero when there are
	/// no holes or no matching Target.
	/// </summary>
	public Vector3 GetTargetBallDir(int targetID, int targetHoleID)
	{
		Vector3 result = Vector3.zero;
		if (cueControllerData.HolleControllers == null)
		{
			return result;
		}
		Target targetById = GetTargetById(targetHoleID);
		if (targetById == null)
		{
			return result;
		}
		Vector3 targetPos = new Vector3(targetById.transform.position.x, cueControllerData.ballRadius, targetById.transform.position.z);
		foreach (BallController ballController in cueControllerData.ballControllers)
		{
			if (targetID == ballController.id)
			{
				Vector3 dir = (targetPos - ballController.transform.position).normalized;
				result = ballController.transform.position - 1.99f * cueControllerData.ballRadius * dir;
				break;
			}
		}
		return result - cueControllerData.ballController.transform.position;
	}
}
