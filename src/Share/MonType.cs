// What kind of model ZooUtil.MakePreviewCharacter builds.
namespace Share
{
    public static class MonType
    {
        public const int BODY = 0;
        public const int TRIGGER = 1;
        public const int GATHER = 2;
        public const int PET = 3;
    }
}
