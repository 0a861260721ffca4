namespace Seldavex.PowerTools.Server.Configuration
{
    public partial struct RmtBatchOptions
    {
        public bool Equals(RmtBatchOptions o) => MessageLimit == o.MessageLimit && TimeLimit.Equals(o.TimeLimit) && Concurrency == o.Concurrency;

        public static bool operator !=(RmtBatchOptions? left, RmtBatchOptions? right) => !(left == right);
    }
}
