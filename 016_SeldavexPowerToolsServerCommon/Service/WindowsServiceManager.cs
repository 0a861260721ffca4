using System;
using System.Diagnostics;
using System.IO.Abstractions;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Threading;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Installs and controls a Windows service through <c>sc.exe</c> and the local security policy.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class WindowsServiceManager : IServiceController
    {
        private const int ERROR_SERVICE_ALREADY_RUNNING = 1056;
        private const int ERROR_SERVICE_DOES_NOT_EXIST = 1060;
        private const int ERROR_SERVICE_NOT_ACTIVE = 1062;
        private static readonly TimeSpan StateChangeTimeout = TimeSpan.FromMinutes(1);

        protected readonly IFileSystem FileSystem;
        protected readonly IWindowsServiceUserManager UserManager;
        protected readonly IWindowsServiceControlCommandRunner ServiceControlCommandRunner;
        protected readonly IWindowsDirectoryPermissioner DirectoryPermissioner;
        protected readonly ILogger Logger;

        public WindowsServiceManager(IFileSystem fileSystem,
            IWindowsServiceUserManager userManager,
            IWindowsServiceControlCommandRunner serviceControlCommandRunner,
            IWindowsDirectoryPermissioner directoryPermissioner,
            ILogger logger)
        {
            FileSystem = fileSystem;
            UserManager = userManager;
            ServiceControlCommandRunner = serviceControlCommandRunner;
            DirectoryPermissioner = directoryPermissioner;
            Logger = logger;
        }

        /// <summary>
        /// The directory of the running executable.
        /// </summary>
        protected string ExecutableStartPath => AppContext.BaseDirectory;

        /// <summary>
        /// Configures the installed service to run as <paramref name="user"/>.
        /// </summary>
        public virtual bool Install(IWindowsServiceDescription service, WindowsServiceUser user, bool quiet, CancellationToken cancel, ICommandOutputWriter output = null)
        {
            return SetLogOnAsServicePrivilege(user) && ServiceControlCommandRunner.RunSetUserCommand(service, user, cancel);
        }

        /// <summary>
        /// Stops and deletes the service; a missing service counts as uninstalled.
        /// </summary>
        public virtual bool Uninstall(IWindowsServiceDescription service, CancellationToken cancel, ICommandOutputWriter output = null)
        {
            if (!Test(service.Name, cancel).Exists)
            {
                return true;
            }
            return Stop(service.Name, cancel, output) && RunServiceControl(output, "delete", service.Name).ExitCode == 0;
        }

        public ServiceTestResult Test(string serviceName, CancellationToken cancel)
        {
            var (exitCode, text) = RunServiceControl(null, "query", serviceName);
            return new ServiceTestResult(exitCode != ERROR_SERVICE_DOES_NOT_EXIST, exitCode == 0 && text.Contains("RUNNING"));
        }

        public bool Start(string serviceName, CancellationToken cancel, ICommandOutputWriter output = null)
        {
            var exitCode = RunServiceControl(output, "start", serviceName).ExitCode;
            return (exitCode == 0 || exitCode == ERROR_SERVICE_ALREADY_RUNNING) && WaitForState(serviceName, true, cancel);
        }

        public bool Stop(string serviceName, CancellationToken cancel, ICommandOutputWriter output = null)
        {
            var exitCode = RunServiceControl(output, "stop", serviceName).ExitCode;
            return (exitCode == 0 || exitCode == ERROR_SERVICE_NOT_ACTIVE) && WaitForState(serviceName, false, cancel);
        }

        private bool WaitForState(string serviceName, bool running, CancellationToken cancel)
        {
            var sw = Stopwatch.StartNew();
            while (Test(serviceName, cancel).IsRunning != running)
            {
                if (sw.Elapsed > StateChangeTimeout)
                {
                    return false;
                }
                cancel.WaitHandle.WaitOne(TimeSpan.FromSeconds(1));
                cancel.ThrowIfCancellationRequested();
            }
            return true;
        }

        private (int ExitCode, string Output) RunServiceControl(ICommandOutputWriter output, string verb, string serviceName)
        {
            var startInfo = new ProcessStartInfo("sc.exe") { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
            startInfo.ArgumentList.Add(verb);
            startInfo.ArgumentList.Add(serviceName);
            using var process = Process.Start(startInfo);
            var text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Logger.LogDebug("sc.exe {verb} {serviceName} exited with code {exitCode}: {output}", verb, serviceName, process.ExitCode, text);
            if (process.ExitCode != 0 && verb != "query")
            {
                output?.WriteErrorLine($"sc.exe {verb} {serviceName} failed with exit code {process.ExitCode}.");
            }
            return (process.ExitCode, text);
        }

        /// <summary>
        /// Grants the account the "log on as a service" right (SeServiceLogonRight).
        /// </summary>
        public bool SetLogOnAsServicePrivilege(WindowsServiceUser user)
        {
            try
            {
                var sid = (SecurityIdentifier)new NTAccount(user.FileSystemUsername).Translate(typeof(SecurityIdentifier));
                var sidBytes = new byte[sid.BinaryLength];
                sid.GetBinaryForm(sidBytes, 0);

                var attributes = new LSA_OBJECT_ATTRIBUTES { Length = Marshal.SizeOf<LSA_OBJECT_ATTRIBUTES>() };
                var status = LsaOpenPolicy(IntPtr.Zero, ref attributes, POLICY_CREATE_ACCOUNT | POLICY_LOOKUP_NAMES, out var policy);
                if (status != 0)
                {
                    Logger.LogError("LsaOpenPolicy failed with status {status}.", status);
                    return false;
                }
                var sidHandle = GCHandle.Alloc(sidBytes, GCHandleType.Pinned);
                try
                {
                    var right = new LSA_UNICODE_STRING("SeServiceLogonRight");
                    status = LsaAddAccountRights(policy, sidHandle.AddrOfPinnedObject(), new[] { right }, 1);
                    right.Free();
                    if (status != 0)
                    {
                        Logger.LogError("LsaAddAccountRights failed for {user} with status {status}.", user.FileSystemUsername, status);
                        return false;
                    }
                    return true;
                }
                finally
                {
                    sidHandle.Free();
                    LsaClose(policy);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Failed to grant the log on as a service right to {user}.", user.FileSystemUsername);
                return false;
            }
        }

        private const int POLICY_CREATE_ACCOUNT = 0x10;
        private const int POLICY_LOOKUP_NAMES = 0x800;

        [StructLayout(LayoutKind.Sequential)]
        private struct LSA_OBJECT_ATTRIBUTES
        {
            public int Length;
            public IntPtr RootDirectory;
            public IntPtr ObjectName;
            public int Attributes;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct LSA_UNICODE_STRING
        {
            public ushort Length;
            public ushort MaximumLength;
            public IntPtr Buffer;

            public LSA_UNICODE_STRING(string value)
            {
                Buffer = Marshal.StringToHGlobalUni(value);
                Length = (ushort)(value.Length * sizeof(char));
                MaximumLength = (ushort)(Length + sizeof(char));
            }

            public void Free() => Marshal.FreeHGlobal(Buffer);
        }

        [DllImport("advapi32.dll")]
        private static extern uint LsaOpenPolicy(IntPtr systemName, ref LSA_OBJECT_ATTRIBUTES objectAttributes, int desiredAccess, out IntPtr policyHandle);

        [DllImport("advapi32.dll")]
        private static extern uint LsaAddAccountRights(IntPtr policyHandle, IntPtr accountSid, LSA_UNICODE_STRING[] userRights, int countOfRights);

        [DllImport("advapi32.dll")]
        private static extern uint LsaClose(IntPtr policyHandle);
    }
}
