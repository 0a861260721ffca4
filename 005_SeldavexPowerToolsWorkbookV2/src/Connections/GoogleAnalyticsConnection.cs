/*
 * Presents a "google-analytics" raw record as account, property and profile settings plus
 * credentials. Each property reads and writes one field through the base class helpers. The
 * constructor calls AssertNotANamedConnection as part of building the object.
 */
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2.Connections
{
    [SeldavexConnectionType("google-analytics")]
    public sealed class GoogleAnalyticsConnection : DataSourceConnection, ISecureConnection, IUserConnection, IPasswordProtectedConnection
    {
        internal GoogleAnalyticsConnection(IDataSourceConnectionContext context) : base(context)
        {
            AssertNotANamedConnection();
        }

        /// <summary>
        /// AccountId and ProfileId use the generic value helpers with int? instead of the string
        /// helpers, so they are held as nullable integers. The matching names and PropertyId stay
        /// strings.
        /// </summary>
        public int? AccountId
        {
            get => GetRawValue<int?>(c => c.AccountId);
            set => SetRawValue<int?>(c => c.AccountId, value);
        }

        public string AccountName
        {
            get => GetRawString(c => c.AccountName);
            set => SetRawString(c => c.AccountName, value);
        }

        public string PropertyId
        {
            get => GetRawString(c => c.PropertyId);
            set => SetRawString(c => c.PropertyId, value);
        }

        public string PropertyName
        {
            get => GetRawString(c => c.PropertyName);
            set => SetRawString(c => c.PropertyName, value);
        }

        public int? ProfileId
        {
            get => GetRawValue<int?>(c => c.ProfileId);
            set => SetRawValue<int?>(c => c.ProfileId, value);
        }

        public string ProfileName
        {
            get => GetRawString(c => c.ProfileName);
            set => SetRawString(c => c.ProfileName, value);
        }

        public string Username
        {
            get => GetRawString(c => c.Username);
            set => SetRawString(c => c.Username, value);
        }

        public string Password
        {
            get => GetRawString(c => c.Password);
            set => SetRawString(c => c.Password, value);
        }
    }
}
