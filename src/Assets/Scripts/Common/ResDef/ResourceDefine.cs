namespace Game.ResDef
{
    public class ResourceDefine
    {
        //atlas folder path
        public const string UIAtlasFolderPath = "UI/Atlas";
    }
}
