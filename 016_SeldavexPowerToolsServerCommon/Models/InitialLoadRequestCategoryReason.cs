namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Why an initial load request got a category other than green; stored as its text.
    /// </summary>
    public class InitialLoadRequestCategoryReason
    {
        public InitialLoadRequestCategoryReason(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; }

        public override string ToString() => Reason;
    }
}
