/*
 * URL templates; string.Format puts the program name into each {0} slot.
 */
namespace renewsnake
{
    public static class Const
    {
        public const string URL_APP = "http://updates.example/app/{0}/setup.exe";
        public const string URL_VERSION = "http://updates.example/app/{0}/version.txt";
    }
}
