namespace Seldavex.PowerTools.Server.WgServer.Serialization.Authentication
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// The login reply. Its root is <c>successful_login</c> (the user, and an error listing the
    /// sites when the session landed on another site than asked) or <c>error</c> (the sites the
    /// credentials are valid for); one class reads both, and the view that fits the reply is set.
    /// </summary>
    public class SuccessfulOrFailedLogin
    {
        [XmlElement("user")]
        public LoginUser User { get; set; }

        [XmlElement("error")]
        public SitesError Error { get; set; }

        [XmlArray("sites")]
        [XmlArrayItem("site")]
        public LoginSite[] Sites { get; set; }

        [XmlIgnore]
        public SuccessfulLogin SuccessfulLogin => User != null ? new SuccessfulLogin(User, Error) : null;

        [XmlIgnore]
        public FailedLogin FailedLogin => User == null ? new FailedLogin(Sites) : null;

        public class SitesError
        {
            [XmlArray("sites")]
            [XmlArrayItem("site")]
            public LoginSite[] Sites { get; set; }
        }
    }

    /// <summary>
    /// A login that opened a session.
    /// </summary>
    public class SuccessfulLogin
    {
        public SuccessfulLogin(LoginUser user, SuccessfulOrFailedLogin.SitesError error)
        {
            User = user;
            Error = error;
        }

        public LoginUser User { get; }

        public SuccessfulOrFailedLogin.SitesError Error { get; }
    }

    /// <summary>
    /// A login that did not open a session.
    /// </summary>
    public class FailedLogin
    {
        public FailedLogin(LoginSite[] sites)
        {
            Sites = sites;
        }

        public LoginSite[] Sites { get; }
    }
}
