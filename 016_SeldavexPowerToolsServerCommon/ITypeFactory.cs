namespace Seldavex.PowerTools.Server.Common
{
    /// <summary>
    /// Creates objects whose constructor arguments come from the services.
    /// </summary>
    public interface ITypeFactory
    {
        T Create<T>() where T : class;
    }
}
