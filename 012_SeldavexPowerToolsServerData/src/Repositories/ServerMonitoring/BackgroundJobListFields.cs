/*
 * Declares an empty public class with no fields, properties or methods.
 */
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
  public class BackgroundJobListFields
  {
  }
}
