using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Seldavex.PowerTools;

/// <summary>
/// Creating and copying directories.
/// </summary>
public static class DirectoryHelper
{
    /// <summary>
    /// Creates the directory (and its parents) so that every user has full control of it: on Windows
    /// through an inherited access rule for Everyone, elsewhere with the mode rwxrwxrwx. Returns false
    /// when the directory could not be created.
    /// </summary>
    public static bool CreateDirectoryWithFullControlAccess(string path)
    {
        Guard.AgainstNullEmptyOrWhiteSpace(path, nameof(path));

        try
        {
            if (OperatingSystem.IsWindows())
            {
                var security = new DirectorySecurity();
                security.AddAccessRule(new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow));
                new DirectoryInfo(path).Create(security);
            }
            else
            {
                Directory.CreateDirectory(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute
                    | UnixFileMode.GroupRead | UnixFileMode.GroupWrite | UnixFileMode.GroupExecute
                    | UnixFileMode.OtherRead | UnixFileMode.OtherWrite | UnixFileMode.OtherExecute);
            }

            return Directory.Exists(path);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            return false;
        }
    }

    /// <summary>
    /// Copies the files of <paramref name="sourceDirectory"/> into <paramref name="destinationDirectory"/>,
    /// creating it when needed; with <paramref name="recursive"/> the subdirectories are copied too.
    /// </summary>
    public static void CopyDirectoryWithFiles(string sourceDirectory, string destinationDirectory, bool overwrite, bool recursive)
    {
        Guard.AgainstNullEmptyOrWhiteSpace(sourceDirectory, nameof(sourceDirectory));
        Guard.AgainstNullEmptyOrWhiteSpace(destinationDirectory, nameof(destinationDirectory));

        var source = new DirectoryInfo(sourceDirectory);
        if (!source.Exists)
        {
            throw new DirectoryNotFoundException($"Directory \"{sourceDirectory}\" does not exist.");
        }

        Directory.CreateDirectory(destinationDirectory);

        foreach (var file in source.GetFiles())
        {
            file.CopyTo(Path.Combine(destinationDirectory, file.Name), overwrite);
        }

        if (recursive)
        {
            foreach (var subDirectory in source.GetDirectories())
            {
                CopyDirectoryWithFiles(subDirectory.FullName, Path.Combine(destinationDirectory, subDirectory.Name), overwrite, true);
            }
        }
    }
}
