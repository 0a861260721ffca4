/*
 * Names the three product kinds that installs are classified into.
 */
namespace Seldavex.PowerTools
{
    public enum SeldavexProduct
    {
        Desktop,
        Reader,
        Public
    }
}
