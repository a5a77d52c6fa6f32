/*
 * Reads the path string carried by a path attribute on a class, and returns null when the type is
 * null or has no such attribute; BaseUIManager uses it to find window prefab paths.
 */
using System;

namespace Game.UI.Core
{
    public static class UIAttributeTools
    {
        /// <summary>
        /// Path特性类型接口
        /// </summary>
        public interface IPathAttribute
        {
            string path { get; }
        }


        /// <summary>
        /// 获取指定类型的类中指定Path特性的路径
        /// </summary>
        public static string GetResourcePathFromAttribute<TAtt>(Type objType) where TAtt : Attribute, IPathAttribute
        {
            if (objType != null)
            {
                // This single-attribute lookup also searches base classes, and it throws if more
                // than one match is found.
                var att = Attribute.GetCustomAttribute(objType, typeof(TAtt)) as TAtt;
                if (att != null)
                {
                    return att.path;
                }
            }

            return null;
        }
    }
}
