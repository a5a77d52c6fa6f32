/*
 * Shows a frames-per-second readout in the top-right corner of the screen. It averages frame
 * counts over windows of at least timeInterval seconds, measured in real time.
 */
using UnityEngine;

namespace Game
{
    public class FPS : MonoBehaviour
    {
        private float m_FpsTimer;
        private int m_FramesCount;
        private float m_Fps; 

        private float m_RealDeltaTime;
        private float m_LastRealTimeSinceStartup;

        public float timeInterval = 0.5f;

        private GUIStyle m_GuiStyle = new GUIStyle();

        void Start()
        {
            m_LastRealTimeSinceStartup = Time.realtimeSinceStartup;
        }

        void Update()
        {
            // Real time is used so the reading ignores Time.timeScale and keeps updating even when
            // the time scale is zero.
            m_RealDeltaTime = Time.realtimeSinceStartup - m_LastRealTimeSinceStartup;
            m_LastRealTimeSinceStartup = Time.realtimeSinceStartup;

            UpdateFPS(m_RealDeltaTime);
        }
        private void UpdateFPS(float deltaTime)
        {
            // FPS
            m_FramesCount++;
            m_FpsTimer += deltaTime;
            if (m_FpsTimer >= timeInterval)
            {
                // Example: 31 frames over 0.52 seconds gives about 59.6. The 0.001 floor prevents
                // division by zero if timeInterval is zero or less.
                m_Fps = m_FramesCount / Mathf.Max(0.001f, m_FpsTimer);
                m_FpsTimer = 0f;
                m_FramesCount = 0;
            }
        }
        
        void OnGUI()
        {
            m_GuiStyle.normal.background = null;
            m_GuiStyle.normal.textColor = Color.white;
            m_GuiStyle.fontSize = 20;
            GUI.Label(new Rect(Screen.width - 100, 0, 100, 50), "FPS: " + m_Fps.ToString("f1"), m_GuiStyle);
        }
    }
}
