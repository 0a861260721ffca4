namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
    internal partial class Extract
    {
    }
}
