/*
 * Class-level attribute that stores a UI class's resource path in a settable path property,
 * exposed through UIAttributeTools.IPathAttribute. Allowed once per class and not inherited.
 */
using System;
using Game.UI.Core;

namespace Game.UI
{
    /// <summary> UI资源路径属性 </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class UIResPathAttribute : Attribute, UIAttributeTools.IPathAttribute
    {
        public UIResPathAttribute(string resourcePath)
        {
            path = resourcePath;
        }

        /// <summary> 资源路径 </summary>
        public string path { get; set; }
    }
}
