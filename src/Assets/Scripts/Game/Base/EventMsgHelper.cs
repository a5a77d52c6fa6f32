/*
 * Each helper builds a MessageEvent under a fixed event name, sets at most one keyed value, and
 * sends it at once, so callers raise these game events without repeating the names or keys.
 */
namespace Game
{
    using Game.MsgEvent;

    public static class EventMsgHelper
    {
        public static void SendEvent_SetEnterUIDescription(string description)
        {
            // Both EnterUIData senders use the same event name and differ only in the key, "des"
            // here and "version" below, so each message carries only one of the two values.
            MessageEvent __msg = new MessageEvent("EnterUIData");
            __msg["des"] = description;
            __msg.Send();
        }
        /// <summary>
        /// 版本描述信息
        /// </summary>
        /// <param name="version"></param>
        public static void SendEvent_SetEnterUIVersion(string version)
        {
            MessageEvent __msg = new MessageEvent("EnterUIData");
            __msg["version"] = version;
            __msg.Send();
        }
        public static void SendEvent_GameReallyLose()
        {
            // The lose, retry and quit events carry no payload, so only the event name
            // distinguishes them.
            MessageEvent __msg = new MessageEvent("OnGameReallyLose");
            __msg.Send();
        }
        public static void SendEvent_OnGameManualRetry()
        {
            MessageEvent __msg = new MessageEvent("OnGameManualRetry");
            __msg.Send();
        }
        public static void SendEvent_OnGameManualQuit()
        {
            MessageEvent __msg = new MessageEvent("OnGameManualQuit");
            __msg.Send();
        }
    }
}
