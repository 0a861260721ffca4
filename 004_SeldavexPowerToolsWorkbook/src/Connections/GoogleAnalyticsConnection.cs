namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Represents a connection to Google Analytics.
/// </summary>
[SeldavexConnectionType("google-analytics")]
public sealed class GoogleAnalyticsConnection : Connection,
                                                 ISecureConnection,
                                                 IUserConnection,
                                                 IPasswordProtectedConnection
{
    /// <summary>
    /// Named connections are rejected at construction, so the raw single-connection accessors below
    /// always apply.
    /// </summary>
    internal GoogleAnalyticsConnection(Physical.IRawDataSourceConnection xml)
        : base(xml)
    {
        // This throws if the underlying XML uses named connections.
        AssertNotANamedConnection();
    }

    /// <summary>
    /// Gets or sets the Google Analytics Account ID. The ID is typically an
    /// integer, such as 20104421, and must match the <see cref="AccountName" />.
    /// May be <c>null</c>.
    /// </summary>
    public int? AccountId
    {
        // A missing attribute reads back as null rather than zero.
        get { return this.GetRawValue(c => c.AccountId, null); }
        set { this.SetRawValue(c => c.AccountId, value); }
    }

    /// <summary>
    /// Gets or sets the Google Analytics Account name. The name must be the name of the account
    /// that can be found on the <a href="http://www.google.com/analytics/#account/home">Home</a>
    /// page, and is not necessarly the username. The name must match the <see cref="AccountId" />,
    /// but Google Analytics does not appear to connect unless the name used is valid.
    /// May be <c>null</c>.
    /// </summary>
    public string AccountName
    {
        get { return GetRawString(c => c.AccountName); }
        set { SetRawString(c => c.AccountName, value); }
    }

    /// <summary>
    /// Gets or sets the Google Analytics Property ID, such as UA-12345678-2. The property ID is indented to
    /// specifically describe the website which the data being retrieved originates from. Note the property ID
    /// must match the <see cref="PropertyName" />. May be <c>null</c>.
    /// </summary>
    public string PropertyId
    {
        get { return GetRawString(c => c.PropertyId); }
        set { SetRawString(c => c.PropertyId, value); }
    }

    /// <summary>
    /// Gets or sets the Google Analytics Property Name. If this property does not appear to follow the Google
    /// form of "x.x.x", Google may not connect. If the property name is setup incorrectly, sometimes Google
    /// will throw up an exception that is not helpful at all, such as "A non-recoverable error has occurred
    /// during report processing."
    /// May be <c>null</c>.
    /// </summary>
    public string PropertyName
    {
        get { return GetRawString(c => c.PropertyName); }
        set { SetRawString(c => c.PropertyName, value); }
    }

    /// <summary>
    /// Gets or sets the Profile ID, such as 55919618. When there is more than one view on a website,
    /// multiple profiles are available for the same <see ref="PropertyId" />.
    /// May be <c>null</c>.
    /// </summary>
    public int? ProfileId
    {
        // As with AccountId, a missing attribute reads back as null.
        get { return this.GetRawValue(c => c.ProfileId, null); }
        set { this.SetRawValue(c => c.ProfileId, value); }
    }

    /// <summary>
    /// Gets the Profile Name, such as "All Web Site Data". This name is not validating when PowerTools saves
    /// the connection, however when opening the connection within Tableau Desktop, Google Analytics will report
    /// an error that the value is missing. This value is not exposed by the UI, but is exposed in the .tds and .twb
    /// file so is available here.
    /// </summary>
    public string ProfileName
    {
        get { return GetRawString(c => c.ProfileName); }
        set { SetRawString(c => c.ProfileName, value); }
    }

    /// <summary>
    /// Gets the username. May be <c>null</c> for either no username or if there is no server.
    /// </summary>
    public string Username
    {
        get { return RawUsername; }
        set { RawUsername = value; }
    }

    /// <summary>
    /// Gets the password. A <see cref="Username" /> may be set without a password.
    /// May be <c>null</c> when there is no server, or when the password is not saved in the .twb file.
    /// </summary>
    public string Password
    {
        get { return RawPassword; }
        set { RawPassword = value; }
    }
}
