namespace Seldavex.PowerTools
{
    public static class SeldavexSdk
    {
        /// <summary>
        /// The product name.
        /// </summary>
        public const string Product = "Workbook SDK for Seldavex";

        /// <summary>
        /// Version in assembly
        /// </summary>
        public const string BuildVersion = "2023.3.0";

        /// <summary>
        /// Full version
        /// </summary>
        public const string InfoVersion = "2023.3.0+90fd492b2";

        /// <summary>
        /// The timestamp of the build in epoch UTC.
        /// </summary>
        public const ulong BuildTime = 1689946065228;

        /// <summary>
        /// The workspace source base.
        /// </summary>
        public const ulong GitCommitTime = 1689882092000;

        /// <summary>
        /// The commit hash of the code.
        /// </summary>
        public const string GitCommitHash = "90fd492b2";
    }
}
