/*
 * Browser names the criterion looks for in the user agent, matched by each member's name rather
 * than its number.
 */
namespace EPiServer.MobilePack.Core
{
    /// <summary>
    /// Mobile browser types
    /// </summary>
    public enum BrowserType
    {
        Android,
        Apple,
        IPhone,
        IPod,
        IPad,
        BlackBerry,
        MSIE,
        Opera,
        Firefox,
        Safari,
        Chrome,
        Webkit
    }
}
