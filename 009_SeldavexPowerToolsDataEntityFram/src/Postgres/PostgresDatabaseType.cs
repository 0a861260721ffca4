namespace Seldavex.PowerTools.Data.EntityFramework.Postgres
{
    /// <summary>
    /// The PostgreSQL database type.
    /// </summary>
    public sealed class PostgresDatabaseType : IDatabaseType
    {
        public static PostgresDatabaseType Instance { get; } = new PostgresDatabaseType();

        private PostgresDatabaseType()
        {
        }

        public string Key => "Postgres";

        public override string ToString() => Key;
    }
}
