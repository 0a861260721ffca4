namespace Seldavex.PowerTools.Server.Data.Models
{
    public interface ITableauContainerContent
    {
        long? ContainerId { get; set; }
        ITableauContainer Container { get; }

        /// <summary>
        /// Returns the backing container, if it exists, or null if it doesn't and cannot be determined
        /// </summary>
        public ITableauContainer GetContainerOrNull()
        {
            try
            {
                return Container;
            }
            catch (UninitializedPropertyException)
            {
                return null;
            }
        }
    }
}
