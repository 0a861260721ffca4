namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Default writes an empty string; the other tokens are hyphenated lowercase.
    /// </summary>
    public enum WorkbookAuthMode
    {
        [TableauValue("")]
        Default,
        [TableauValue("as-is")]
        AsIs,
        [TableauValue("prompt")]
        Prompt,
        [TableauValue("db-impersonate")]
        DbImpersonate,
        [TableauValue("kerberos-impersonate")]
        KerberosImpersonate,
        [TableauValue("saml-impersonate-client")]
        SamlImpersonateClient
    }
}
