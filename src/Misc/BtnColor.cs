/*
 * Tints a sprite with the down colour while pressed and the up colour otherwise, using this
 * object's own UISprite when none is assigned.
 */
using UnityEngine;

namespace Game.UI.Misc {
    public class BtnColor : MonoBehaviour {

        public UISprite target;
        public Color down;
        public Color up;

        void Awake () {
            if (target == null) {
                target = GetComponent<UISprite>();
            }
        }

        void Start () {
            // Raises the up alpha to at least 1/255, so the up colour is never fully transparent.
            up.a = Mathf.Max(up.a, 1.0f / 255.0f);
            if (target != null) {
                target.color = up;
            }
        }

        void OnPress (bool isPressed) {
            if (target != null) {
                target.color = isPressed ? down : up;
            }
        }
    }
}
