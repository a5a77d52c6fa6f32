/*
 * Shows a combo count with its bonus percent, keeps it fully opaque for a given time, then fades
 * it out and deactivates it. One fade tween is kept in m_Tween. A new ShowCombo kills it while it
 * is playing and restarts the display at full opacity, and OnDestroy kills it too so it stops
 * touching the destroyed widget.
 */
using UnityEngine;
using DG.Tweening;

namespace Game.UI
{
    public class ComboEffItem : MonoBehaviour
    {
        public UIWidget rootWidget;
        public UILabel comboLabel;
        public UILabel percentLabel;
        public ParticleSystem particleEff;
        public UISprite sp_Combo, sp_SequenceCombo;

        private Tween m_Tween;

        private void Awake()
        {

        }

        private void OnDestroy()
        {
            if (m_Tween != null && m_Tween.IsPlaying())
            {
                m_Tween.Kill();
                m_Tween = null;
            }
        }

        public void ShowCombo(ComboEffType type, int comboCount, int multiplyPercent, float duration)
        {
            if (m_Tween != null && m_Tween.IsPlaying())
            {
                m_Tween.Kill();
                m_Tween = null;
            }

            gameObject.SetActive(true);
            rootWidget.alpha = 1;
            comboLabel.text = comboCount.ToString();
            // A percent of 150 is shown as "x150%".
            percentLabel.text = string.Format("x{0}%", multiplyPercent);
            // Any other type leaves both sprites as they were.
            switch (type)
            {
                case ComboEffType.Combo:
                    sp_Combo.gameObject.SetActive(true);
                    sp_SequenceCombo.gameObject.SetActive(false);
                    break;
                case ComboEffType.SequenceCombo:
                    sp_Combo.gameObject.SetActive(false);
                    sp_SequenceCombo.gameObject.SetActive(true);
                    break;
            }

            // Fades alpha from 1 to 0 over 0.25 seconds after waiting duration seconds. With a
            // duration of 1.5, the item is hidden 1.75 seconds after the call.
            m_Tween = DOTween.To(() => 1f, (x) =>
            {
                rootWidget.alpha = x;
            }, 0, 0.25f).SetDelay(duration).OnComplete(() =>
            {
                gameObject.SetActive(false);
                m_Tween = null;
            });
        }
    }
}
