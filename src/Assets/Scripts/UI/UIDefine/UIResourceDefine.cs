using UnityEngine;
using Game.UI.Core;

namespace Game.UI
{
    /// <summary> UI路径定义 </summary>
    public class UIResourceDefine
    {
        /// <summary> UI根节点预制体路径 </summary>
        public const string uiRootPrefabPath = "UI/Prefabs/_Generic/UI Root";

        /// <summary> UI背景遮罩图集路径 </summary>
        public const string bgMaskAtlasPath = "UI/Arts/Atlas/mask";
        /// <summary> UI背景遮罩纯黑图片名称 </summary>
        public const string bgMaskSpriteName = "黑罩";

        /// <summary> 是否从自定义属性中获取资源路径 </summary>
        public static bool usePathAttribute = true;

        /// <summary> 查找UI根节点时需要排除的标签 </summary>
        public static string[] excludeTagsForUIRoot = new string[]
        {
        };
    }
}
