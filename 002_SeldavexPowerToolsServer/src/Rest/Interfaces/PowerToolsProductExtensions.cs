/*
 * Gives a product's name by returning its DisplayName extension's value unchanged.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public static class PowerToolsProductExtensions
    {
        public static string GetProductName(this PowerToolsProduct product)
            => product.DisplayName();
    }
}
