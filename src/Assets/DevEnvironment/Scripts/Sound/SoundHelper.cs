/*
 * Wrappers that play fixed UI sounds as 2D effects at full volume through the SoundManager
 * singleton. Because SoundManager drops a request whose clip was already requested in the same
 * frame, two of these calls with the same clip in one frame play once. This also holds for
 * OkButton and NormalButton, which share a clip.
 */
namespace Game
{
    public static class SoundHelper
    {
        public static void NormalButton()
        {
            UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.NormalButton, 1);
        }

        public static void OkButton()
        {
            UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.OkButton, 1);
        }

        public static void CancelButton()
        {
            UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.CancelButton, 1);
        }

        public static void OpenWindow()
        {
            UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.OpenWindow, 1);
        }

        public static void CloseWindow()
        {
            UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.CloseWindow, 1);
        }

        public static void SwitchPage()
        {
            UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.SwitchPage, 1);
        }

        /// <summary>
        /// combo 2 plays Clap, 3 plays Clap_1, and 4 or more plays Clap_2. For example, combo 7
        /// plays Clap_2. Values of 1 or less play nothing.
        /// </summary>
        public static void Combo(int combo)
        {
            if (combo == 2)
            {
                UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.Clap, 1f);
            }
            else if (combo == 3)
            {
                UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.Clap_1, 1f);
            }
            else if (combo >= 4)
            {
                UnitySingleton<SoundManager>.Instance.PlaySound2D(SoundDefine.Clap_2, 1f);
            }
        }
    }
}
