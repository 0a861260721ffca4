/*
 * Holds the server's HTTPS settings, either as plain values when built with the parameterless
 * constructor or mirrored into a parent setting container. The two-argument constructor loads each
 * value from the container using the keys in SettingsContainer. The copy constructor instead
 * routes the source's values through the property setters, so they are also written into the
 * container. Each setter updates its field and, only when both a container and Settings exist,
 * stores the value in the container as well. Encrypt later replaces a not-yet-encrypted local
 * password in the container with its encrypted form.
 */
using Seldavex.PowerTools.Security.Cryptography;

namespace Seldavex.PowerTools.Configuration;

/// <summary>
/// Strongly-typed configuration settings for HTTPS connections for the server.
/// </summary>
public class HttpsConfiguration : IHttpsConfiguration, ICertificateConfiguration
{
    private readonly ISettingValueContainer _parentContainer;
    private bool? _enforce;
    private CertificateMode _certificateMode;
    private string _localCertificateName;
    private ISecureString _localPassword;
    private string _storeCertificateThumbprint;
    /// <summary>
    /// Settings stays null after the parameterless constructor, which is why every setter and
    /// Encrypt check it along with the container.
    /// </summary>
    public SettingsContainer Settings { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpsConfiguration"/> class.
    /// </summary>
    public HttpsConfiguration()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpsConfiguration"/> class that hooks its
    /// property values to a given setting value container.
    /// </summary>
    /// <param name="parentContainer">The parent setting value container.</param>
    /// <param name="dataProtection">The data protector to use for passwords</param>
    public HttpsConfiguration(ISettingValueContainer parentContainer, IDataProtection dataProtection)
    {
        _parentContainer = Guard.AgainstNull(parentContainer, nameof(parentContainer));
        Guard.AgainstNull(dataProtection, nameof(dataProtection));

        Settings = new SettingsContainer(dataProtection);

        // Fields are assigned directly instead of through the setters, so loading does not write
        // the same values back into the container.
        _enforce = _parentContainer.GetValue(Settings.Enforce);
        _certificateMode = _parentContainer.GetValue(Settings.CertificateMode);
        // The mode read from the container goes through the same Validate call the CertificateMode
        // setter applies.
        _certificateMode.Validate();

        _localCertificateName = _parentContainer.GetValue(Settings.LocalCertificateName);
        _localPassword = _parentContainer.GetValue(Settings.LocalCertificatePassword);
        _storeCertificateThumbprint = _parentContainer.GetValue(Settings.StoreCertificateThumbprint);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpsConfiguration" /> class.
    /// </summary>
    /// <param name="parentContainer">The parent container.</param>
    /// <param name="dataProtection">The data protector to use for passwords</param>
    /// <param name="copy">The source to duplicate.</param>
    public HttpsConfiguration(ISettingValueContainer parentContainer, IDataProtection dataProtection, IHttpsConfiguration copy)
    {
        _parentContainer = Guard.AgainstNull(parentContainer, nameof(parentContainer));
        Guard.AgainstNull(dataProtection, nameof(dataProtection));

        // Settings must exist before the property assignments below; without it the setters' null
        // check would skip writing the copied values to the container.
        Settings = new SettingsContainer(dataProtection);

        // copy is not checked for null, so a null source fails on this first member access.
        Enforce = copy.Enforce;
        CertificateMode = copy.CertificateMode;
        LocalCertificateName = copy.LocalCertificateName;
        LocalCertificatePassword = copy.LocalCertificatePassword;
        StoreCertificateThumbprint = copy.StoreCertificateThumbprint;
    }

    /// <inheritdoc/>
    public bool? Enforce
    {
        get => _enforce;
        set
        {
            _enforce = value;
            if (_parentContainer != null && Settings != null)
            {
                _parentContainer.SetValue(Settings.Enforce, value);
            }
        }
    }

    /// <inheritdoc />
    public CertificateMode CertificateMode
    {
        get => _certificateMode;
        set
        {
            // Validation runs before the field or the container is touched.
            value.Validate();
                
            _certificateMode = value;
            if (_parentContainer != null && Settings != null)
            {
                _parentContainer.SetValue(Settings.CertificateMode, value);
            }
        }
    }
        
    /// <inheritdoc />
    public string LocalCertificateName
    {
        get => _localCertificateName;
        set
        {
            _localCertificateName = value;
            if (_parentContainer != null && Settings != null)
            {
                _parentContainer.SetValue(Settings.LocalCertificateName, value);
            }
        }
    }
        
    /// <inheritdoc />
    public ISecureString LocalCertificatePassword
    {
        get => _localPassword;
        set
        {
            _localPassword = value;
            if (_parentContainer != null && Settings != null)
            {
                _parentContainer.SetValue(Settings.LocalCertificatePassword, value);
            }
        }
    }

    /// <inheritdoc />
    public string StoreCertificateThumbprint
    {
        get => _storeCertificateThumbprint;
        set
        {
            _storeCertificateThumbprint = value;
            if (_parentContainer != null && Settings != null)
            {
                _parentContainer.SetValue(Settings.StoreCertificateThumbprint, value);
            }
        }
    }

    /// <inheritdoc />
    public bool Encrypt()
    {
        var hasChanged = false;
            
        // Writes the password's Encrypted form only when a password is set, its original value was
        // not already encrypted, and a container is attached; the field keeps the same
        // ISecureString. For example, a plain-text password loaded from configuration makes this
        // return true, while the same call without a container returns false.
        if (LocalCertificatePassword != null && !LocalCertificatePassword.IsOriginalValueEncrypted && _parentContainer != null && Settings != null)
        {
            _parentContainer.SetValue(Settings.LocalCertificatePassword, LocalCertificatePassword.Encrypted);
            hasChanged = true;
        }

        return hasChanged;
    }

    public class SettingsContainer : CertificateSettingsContainer
    {
        /// <summary>
        /// The other settings used above (certificate mode, local name, password, thumbprint) come
        /// from the base class, built with this key and the data protector; Enforce uses the nested
        /// key server:https:enforce.
        /// </summary>
        private const string KEY = "server:https";
            
        public readonly NullableBooleanSetting Enforce;

        public SettingsContainer(IDataProtection dataProtection)
            : base(KEY, dataProtection)
        {
            Enforce = new NullableBooleanSetting("server:https:enforce");
        }
    }
}
