using System.Collections.Immutable;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using OperatingSystem = System.OperatingSystem;

namespace Seldavex.PowerTools.Configuration;

/// <summary>
/// Retrieves host name details.
/// </summary>
public static class HostNameHelper
{
    /// <summary>
    /// Gets a list of host names for the local machine.
    /// </summary>
    /// <returns>Sorted list of host names.</returns>
    public static IImmutableList<string> GetHostNames()
    {
        // Throws NotSupportedException on platforms other than Windows and Linux.
        return GetHostNames(GetHostNameFactory(), GetDomainNameFactory());
    }

    /// <summary>
    /// Gets the dns host name for the local machine.
    /// </summary>
    /// <returns>Host name, or the machine name if it could not be determined.</returns>
    public static string GetHostName()
    {
        return GetHostName(GetHostNameFactory(), GetDomainNameFactory());
    }

    internal static IImmutableList<string> GetHostNames(Func<string> dnsHostNameFactory, Func<string> domainNameFactory)
    {
        // Example: host "srv1" on domain "corp.local" gives "localhost", "srv1.corp.local" and
        // "srv1"; with no domain the last two collapse into one entry through Distinct.
        var hostNames =
            new List<string>
            {
                "localhost",
                GetDnsHostNameOrDefault(dnsHostNameFactory, domainNameFactory),
                GetDnsHostNameOrDefault(dnsHostNameFactory, null)
            }
            .Distinct();

        // Ordinal-by-default string ordering gives callers a stable list regardless of the order
        // names were gathered in.
        return
            hostNames
                .OrderBy(n => n)
                .ToImmutableArray();
    }

    internal static string GetHostName(Func<string> dnsHostNameFactory, Func<string> domainNameFactory)
    {
        return GetDnsHostNameOrDefault(dnsHostNameFactory, domainNameFactory);
    }

    private static string GetDnsHostNameOrDefault(Func<string> dnsHostNameFactory, Func<string> domainNameFactory)
    {
        string hostname;
        try
        {
            // Only SocketException falls back to the machine name; other exceptions from the
            // factory propagate.
            hostname = dnsHostNameFactory();
        }
        catch (System.Net.Sockets.SocketException)
        {
            // Copper is the default installation string regardless of what the machine name is on Linux.
            // And GetComputerName only works on Windows, so we need the fallback.
            hostname = System.Environment.MachineName;
        }

        // A null factory skips the domain, which is how the short host name is produced.
        var domainName = domainNameFactory?.Invoke();

        // The hostname command can print "(none)" when no domain is set, and appending it would
        // create a bogus name.
        if (!string.IsNullOrEmpty(domainName) &&
            !domainName.Equals("(none)", StringComparison.OrdinalIgnoreCase))
        {
            return $"{hostname}.{domainName}";
        }

        return hostname;
    }

    private static Func<string> GetHostNameFactory()
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            return GetWindowsHostName;
        }

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            return GetLinuxHostName;
        }

        throw new NotSupportedException("Could not get host name factory for the current operating system. (" + RuntimeInformation.OSDescription + ")");
    }

    private static Func<string> GetDomainNameFactory()
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            return GetWindowsDomainName;
        }

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            return GetLinuxDomainName;
        }

        throw new NotSupportedException("Could not get domain name factory for the current operating system. (" + RuntimeInformation.OSDescription + ")");
    }

    private static string GetWindowsDomainName()
    {
        return IPGlobalProperties.GetIPGlobalProperties().DomainName;
    }

    internal static string GetWindowsHostName()
    {
        return GetDnsHostName();
    }

    private static string GetLinuxHostName()
    {
        // Falls back to the DNS host name when the command fails, exits non-zero or prints
        // nothing.
        return ExecuteLinuxHostnameCommand("-s") ?? GetDnsHostName();
    }
        
    private static string GetLinuxDomainName()
    {
        return ExecuteLinuxHostnameCommand("-d");
    }

    private static string ExecuteLinuxHostnameCommand(string args)
    {
        var result = new System.Text.StringBuilder();
        try
        {
            // Copper gets these values from a .netcore call to `hostname -s` and `hostname -d`.
            // We recreate that behavior here.
            // Note that due to https://github.com/dotnet/corefx/issues/28583 the original copper code is not 100% accurate
            using (var process = new System.Diagnostics.Process())
            {
                process.StartInfo = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = "hostname",
                    Arguments = args,
                    RedirectStandardOutput = true,
                };

                // Empty output lines are skipped, so a blank result counts as no value.
                process.OutputDataReceived += (s, e) =>
                {
                    if (!string.IsNullOrEmpty(e.Data))
                    {
                        result.Append(e.Data);
                    }
                };
                process.Start();
                // Output is read asynchronously, so a large output cannot block the child process
                // on a full pipe.
                process.BeginOutputReadLine();

                // Give copper a timeout and don't have the possibility of the host name retrieval hanging the application on startup
                if (!process.WaitForExit(5000))
                {
                    process.Kill();
                    return null;
                }

                // Wait for async output to be flushed.
                // https://msdn.microsoft.com/en-us/library/system.diagnostics.process.waitforexit(v=vs.110).aspx
                process.WaitForExit();
                    
                // Partial output is discarded when the command fails.
                if (process.ExitCode != 0)
                {
                    return null;
                }
            }
        }
        catch
        {
            // backup position is always check by the caller
        }

        // Any exception, including a missing hostname executable, ends here and returns null or
        // whatever output was already collected.
        return result.Length > 0 ? result.ToString() : null;
    }

    private static string GetDnsHostName()
    {
        try
        {
            return System.Net.Dns.GetHostName();
        }
        catch
        {
            // Copper is the default installation string regardless of what the machine name is on Linux. So falling back here does not achieve anything.
            // And GetComputerName only works on Windows, so we need the fallback.
            return System.Environment.MachineName;
        }
    }
}
