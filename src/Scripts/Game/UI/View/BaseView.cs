/*
 * Gives views an init entry point: internal Init runs the overridable OnInit.
 */
using Game.UI.Core;
using UnityEngine;

namespace Game.UI
{
    public abstract class BaseView : BaseMono
    {
        internal void Init()
        {
            OnInit();
        }

        protected virtual void OnInit() { }
    }
}
