/*
 * Message event types for the MessageEvent system: one carries a guide notification kind with two
 * untyped parameters, the other a finished game's results. Their public fields are filled in after
 * construction, which only forwards the type and an optional sender.
 */
namespace Game.MsgEvent
{

    public class EGuideMsg : MessageEvent
    {
        public GuideNotifyType notifyType;
        public object notifyParam1;
        public object notifyParam2;
        public EGuideMsg(string messageType)
            : base(messageType)
        {

        }
    }

    public class EGameEndMsg : MessageEvent
    {
        public GameMode gameMode;
        public int levelId;
        public bool isWin;
        public bool hasRelived;
        public int[] remainBallsId;
        public LevelEndInfo levelEndInfo;

        public EGameEndMsg(string messageType) : base(messageType)
        {
        }

        public EGameEndMsg(string messageType, object sender) : base(messageType, sender)
        {
        }
    }
}
