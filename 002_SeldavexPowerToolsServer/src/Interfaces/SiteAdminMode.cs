namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// The mode determines what stats tracked for the site, which affects perfomance
    /// </summary>
    public enum SiteAdminMode
    {
        /// <summary>
        /// ContentAndUsers is 0, so it is what an unset value means.
        /// </summary>
        ContentAndUsers,
        ContentOnly
    }
}
