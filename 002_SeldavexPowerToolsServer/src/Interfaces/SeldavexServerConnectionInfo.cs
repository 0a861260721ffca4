using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Seldavex.PowerTools.ComponentModel;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public class SeldavexServerConnectionInfo
        : NotifyPropertyChanged
        , ISeldavexServerConnectionInfo
        , ISeldavexSiteConnectionInfo
        , IValidatableObject
        , IEquatable<SeldavexServerConnectionInfo>
    {
        /// <summary>
        /// Member name attached to URL validation errors. It matches the Url property's name, so
        /// the error is reported against that property.
        /// </summary>
        private const string URL_PROPERTY_NAME = "Url";

        #region Fields

        private string _url;
        private string _username;
        private string _siteName;
        private string _siteUrlNamespace;
        private string _password;
        private string _connectionName;
        private bool _storePassword;
        private bool _useWebBrowserSignIn;

        private string _authToken;

        private string _personalAccessTokenName;

        private string _personalAccessTokenSecret;
        private bool _usePersonalAccessToken;

        #endregion

        #region Properties

        public virtual string Url
        {
            get { return _url; }
            set
            {
                // Assigning the same value returns early, so no change notification is raised.
                // Every setter below follows this pattern.
                if (_url == value)
                {
                    return;
                }

                _url = value;
                OnPropertyChanged(() => Url);
                // FullUrl has no backing field and is computed from Url, so listeners need this
                // second notification to see its new value.
                OnPropertyChanged(() => FullUrl);
            }
        }

        public string FullUrl => SeldavexServerUrlHelper.PrependHttpScheme(Url);

        public virtual string Username
        {
            get { return _username; }
            set
            {
                if (_username == value)
                {
                    return;
                }

                _username = value;
                OnPropertyChanged(() => Username);
            }
        }

        public virtual string SiteName
        {
            get { return _siteName; }
            set
            {
                if (_siteName == value)
                {
                    return;
                }

                _siteName = value;
                OnPropertyChanged(() => SiteName);
            }
        }

        public virtual string SiteUrlNamespace
        {
            get { return _siteUrlNamespace; }
            set
            {
                if (_siteUrlNamespace == value)
                {
                    return;
                }

                _siteUrlNamespace = value;
                OnPropertyChanged(() => SiteUrlNamespace);
            }
        }

        public virtual string Password
        {
            get { return _password; }
            set
            {
                if (_password == value)
                {
                    return;
                }

                _password = value;
                OnPropertyChanged(() => Password);
            }
        }

        public virtual string ConnectionName
        {
            get { return _connectionName; }
            set
            {
                if (_connectionName == value)
                {
                    return;
                }

                _connectionName = value;
                OnPropertyChanged(() => ConnectionName);
            }
        }

        public virtual bool StorePassword
        {
            get { return _storePassword; }
            set
            {
                if (_storePassword == value)
                {
                    return;
                }

                _storePassword = value;
                OnPropertyChanged(() => StorePassword);
            }
        }

        public virtual bool UseWebBrowserSignin
        {
            get { return _useWebBrowserSignIn; }
            set
            {
                if (_useWebBrowserSignIn == value)
                {
                    return;
                }

                _useWebBrowserSignIn = value;
                OnPropertyChanged(() => UseWebBrowserSignin);

                // Turning browser sign-in on switches personal access token sign-in off; turning
                // it off changes nothing else. The recursion stops because each of the two setters
                // cascades only when its own value becomes true.
                if (_useWebBrowserSignIn)
                {
                    UsePersonalAccessToken = false;
                }
            }
        }

        /// <summary>
        /// Can be either the X-Seldavex-Auth token, or the PersonalAccessTokenSecret
        /// </summary>
        public virtual string AuthToken
        {
            get { return _authToken; }
            set
            {
                if (_authToken == value)
                {
                    return;
                }

                _authToken = value;
                OnPropertyChanged(() => AuthToken);
            }
        }

        public virtual string PersonalAccessTokenName
        {
            get { return _personalAccessTokenName; }
            set
            {
                if (_personalAccessTokenName == value)
                {
                    return;
                }

                _personalAccessTokenName = value;
                OnPropertyChanged(() => PersonalAccessTokenName);
            }
        }

        /// <summary>
        /// Note: This value might be the same as AuthToken, it depends on whether we're using Username/Password, vs PAT Auth
        /// </summary>
        public virtual string PersonalAccessTokenSecret
        {
            get { return _personalAccessTokenSecret; }
            set
            {
                if (_personalAccessTokenSecret == value)
                {
                    return;
                }

                _personalAccessTokenSecret = value;
                OnPropertyChanged(() => PersonalAccessTokenSecret);
            }
        }

        public virtual bool UsePersonalAccessToken
        {
            get { return _usePersonalAccessToken; }
            set
            {
                if (_usePersonalAccessToken == value)
                {
                    return;
                }

                _usePersonalAccessToken = value;
                OnPropertyChanged(() => UsePersonalAccessToken);

                // Example: with browser sign-in on, setting this to true stores true and notifies,
                // then sets UseWebBrowserSignin to false. That setter notifies once and returns
                // without touching this property again.
                if (_usePersonalAccessToken)
                {
                    UseWebBrowserSignin = false;
                }
            }
        }

        #endregion

        #region IEquatable

        public override bool Equals(object obj)
        {
            // Any object that is not this type, including null, is unequal. Otherwise the typed
            // overload decides.
            if (obj == null || !(obj is SeldavexServerConnectionInfo))
            {
                return false;
            }

            return Equals((SeldavexServerConnectionInfo)obj);
        }

        public bool Equals(SeldavexServerConnectionInfo b)
        {
            if (b == null)
            {
                return false;
            }

            // String properties are compared with ordinal, case-sensitive equality, so "Server"
            // and "server" differ. Two null values count as equal.
            if (ConnectionName != b.ConnectionName)
            {
                return false;
            }
            if (Url != b.Url)
            {
                return false;
            }
            if (Username != b.Username)
            {
                return false;
            }
            if (Password != b.Password)
            {
                return false;
            }
            if (SiteName != b.SiteName)
            {
                return false;
            }
            if (SiteUrlNamespace != b.SiteUrlNamespace)
            {
                return false;
            }
            if (StorePassword != b.StorePassword)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same fields as Equals, with ordinal string hashes to match its ordinal
        /// comparison, so equal instances always hash alike. A null string contributes 0, and the
        /// parts are combined with XOR.
        /// </summary>
        public override int GetHashCode()
        {
            int connectionNameHashCode = ConnectionName == null ? 0 : ConnectionName.GetHashCode(StringComparison.Ordinal);
            int urlHashCode = Url == null ? 0 : Url.GetHashCode(StringComparison.Ordinal);
            int usernameHashCode = Username == null ? 0 : Username.GetHashCode(StringComparison.Ordinal);
            int passwordHashCode = Password == null ? 0 : Password.GetHashCode(StringComparison.Ordinal);
            int siteNameHashCode = SiteName == null ? 0 : SiteName.GetHashCode(StringComparison.Ordinal);
            int siteUrlFragmentHashCode = SiteUrlNamespace == null ? 0 : SiteUrlNamespace.GetHashCode(StringComparison.Ordinal);
            return connectionNameHashCode
                ^ urlHashCode
                ^ usernameHashCode
                ^ passwordHashCode
                ^ siteNameHashCode
                ^ siteUrlFragmentHashCode
                ^ StorePassword.GetHashCode();
        }

        /// <summary>
        /// The static object.Equals handles nulls first: two nulls are equal and one null is
        /// unequal. Otherwise it calls the overridden Equals.
        /// </summary>
        public static bool operator ==(SeldavexServerConnectionInfo a, SeldavexServerConnectionInfo b) => Equals(a, b);

        public static bool operator !=(SeldavexServerConnectionInfo a, SeldavexServerConnectionInfo b) => !(a == b);

        #endregion

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Note: FullUrl is more important than Url (has some default semantics applied, e.g., scheme)
            if (!Uri.TryCreate(FullUrl, UriKind.Absolute, out var url))
            {
                yield return new ValidationResult("URL is invalid.", new[] { URL_PROPERTY_NAME });
            }
            else if (url.Scheme != "http" && url.Scheme != "https")
            {
                yield return new ValidationResult("URL must be HTTP and HTTPS.", new[] { URL_PROPERTY_NAME });
            }
        }

        /// <summary>
        /// Returns just the Seldavex Server or Online URL, including the last part
        /// of the site URL the user would type into the browser
        /// </summary>
        public virtual string GetDisplayUrl() => SeldavexServerUrlHelper.BuildSiteUrl(FullUrl, SiteUrlNamespace, Username);

        /// <summary>
        /// The URL that can be used to navigate from Seldavex Server / Online to
        /// Seldavex Desktop or Edge
        /// You SHOULD NOT use the result of this as the Display URL as it is not as
        /// friendly for the user to work with
        /// </summary>
        public virtual string GetNavigationUrl() => SeldavexServerUrlHelper.BuildSiteUrl(FullUrl, SiteUrlNamespace);
    }
}
