using MonitoredServer;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;

namespace Seldavex.PowerTools.Server.Tests;

/// <summary>
/// One stand-in server on a free loopback port for the whole test collection.
/// </summary>
public sealed class ServerFixture : IDisposable
{
    public MonitoredServerHost Host { get; } = MonitoredServerHost.Start(0);

    public string Url => Host.BaseUrl;

    public async Task<ISeldavexServerConnection> ConnectAsync()
    {
        var result = await SeldavexServerClient.Default.ConnectAsync(Url, CancellationToken.None);
        return result.AssertConnection();
    }

    public async Task<IRestApiSiteConnection> SignInAsync()
    {
        var connection = await ConnectAsync();
        var signIn = await connection.RestApi.SignInAsync("", ServerData.AdminName, ServerData.AdminPassword, CancellationToken.None);
        return signIn.AssertSiteConnection();
    }

    public void Dispose() => Host.Dispose();
}

[CollectionDefinition("server")]
public sealed class ServerCollection : ICollectionFixture<ServerFixture>
{
}
