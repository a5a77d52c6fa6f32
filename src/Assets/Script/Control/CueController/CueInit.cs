/*
 * Sets up the table when a game starts. StartGame gathers the holes and AI targets found under
 * this object into CueControllerData, then adds either a CueController or a CueControlPVP to the
 * cue object. For PVP it chooses the AI, network or local opponent set-up by mode. After the cue
 * is moved onto the cue ball, the current scene's touch begin, stay and end callbacks are
 * forwarded to the GameResponse singleton until this object is destroyed.
 */
using System.Collections.Generic;
using Game;
using Game.Scene;
using UnityEngine;

/// <summary>
/// 球桌的初始化：按游戏模式挂上控制器（单人 CueController，对战 CueControlPVP），
/// 并把场景的触摸交给 GameResponse
/// </summary>
public class CueInit : MonoBehaviour
{
    /// <summary>
    /// 球桌的数据
    /// </summary>
    public CueControllerData cueControllerData;

    /// <summary>
    /// 挂控制器的物体（球杆的根，跟随母球）
    /// </summary>
    public GameObject cue;

    private BaseScene m_Scene;

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGame(GameMode mode)
    {
        // Passing true includes inactive children, so holes and targets that are switched off at
        // start are still collected.
        cueControllerData.HolleControllers = new List<HolleController>(GetComponentsInChildren<HolleController>(true));
        cueControllerData.targetsAI = new List<Target>(GetComponentsInChildren<Target>(true));

        if (mode == GameMode.PlayAlone)
        {
            CueController controller = cue.AddComponent<CueController>();
            controller.Init(cueControllerData);
        }
        else
        {
            //新手引导对局的球不是开球的摆法，没有开球
            cueControllerData.isFirsTime = mode != GameMode.PlayForGuid;
            CueControlPVP controller = cue.AddComponent<CueControlPVP>();
            controller.Init(cueControllerData);
            switch (mode)
            {
                case GameMode.PlayWithAI:
                    controller.InitWithAIPlayer();
                    break;
                case GameMode.PlayWithNetPlayer:
                    controller.InitWithNetPlayer();
                    break;
                default:
                    controller.InitWithPlayer();
                    break;
            }
        }

        //球杆放到母球上
        if (cueControllerData.ballController != null)
        {
            // Without a cue ball the cue object keeps its current position.
            cue.transform.position = cueControllerData.ballController.transform.position;
        }

        BindTouch();
    }

    /// <summary>
    /// 场景的触摸 -> GameResponse
    /// </summary>
    private void BindTouch()
    {
        // Unbinding first keeps a second StartGame call from subscribing the handlers twice.
        // m_Scene remembers which scene holds the subscriptions, so they are removed from that
        // scene even if currentScene has changed since. With no current scene, nothing is bound
        // and m_Scene stays null.
        UnbindTouch();
        m_Scene = Singleton<SceneMgr>.Instance.currentScene;
        if (m_Scene == null)
        {
            return;
        }
        m_Scene.onTouchBeginCallback += OnTouchBegin;
        m_Scene.onTouchStayCallback += OnTouchStay;
        m_Scene.onTouchEndCallback += OnTouchEnd;
    }

    private void UnbindTouch()
    {
        if (m_Scene != null)
        {
            m_Scene.onTouchBeginCallback -= OnTouchBegin;
            m_Scene.onTouchStayCallback -= OnTouchStay;
            m_Scene.onTouchEndCallback -= OnTouchEnd;
        }
        m_Scene = null;
    }

    private void OnDestroy()
    {
        UnbindTouch();
    }

    private void OnTouchBegin(TouchInfo touchInfo)
    {
        UnitySingleton<GameResponse>.Instance.OnTouchBegin(touchInfo);
    }

    private void OnTouchStay(TouchInfo touchInfo)
    {
        UnitySingleton<GameResponse>.Instance.OnTouchMove(touchInfo);
    }

    private void OnTouchEnd(TouchInfo touchInfo)
    {
        UnitySingleton<GameResponse>.Instance.OnTouchEnd(touchInfo);
    }
}
