/*
 * Opens and closes the generic loading window. Close calls its callback right after requesting the
 * hide, and calls it even when no UI manager exists.
 */
using System;
using Game.UI.Generic;

namespace Game.UI
{
    public static class LoadingPage
    {
        public static void Open()
        {
            MonoSingleton<UIManager>.Instance.ShowWindow<GenericLoadingPageWindow>();
        }

        public static void Close(Action onCloseFinish = null)
        {
            if (MonoSingleton<UIManager>.InstanceNotAutoCreate != null)
            {
                MonoSingleton<UIManager>.InstanceNotAutoCreate.HideWindow<GenericLoadingPageWindow>(true);
            }
            if (onCloseFinish != null)
            {
                onCloseFinish();
            }
        }
    }
}
