namespace Game.UI
{
    public class UIWindowProperty
    {
        /// <summary> 界面类型 </summary>
        public UIWindowType windowType = UIWindowType.Normal;
        /// <summary> 半透明遮罩模式 </summary>
        public UIWindowBgMaskMode bgMaskMode = UIWindowBgMaskMode.None;
        /// <summary> 背景遮罩透明度 </summary>
        public float bgMaskAlpha = 0.6f;
        /// <summary> 是否不销毁 </summary>
        public bool dontDestroy = false;
    }
}
