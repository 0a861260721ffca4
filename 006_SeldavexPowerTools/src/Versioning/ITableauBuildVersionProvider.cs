namespace Seldavex.PowerTools.Versioning
{
    /// <summary>
    /// Something that knows the build number of the product that wrote it.
    /// </summary>
    public interface ITableauBuildVersionProvider
    {
        string TableauBuildVersionString();
    }
}
