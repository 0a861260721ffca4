/*
 * Authentication modes with stored strings; Default is zero, and Invalid, the last member at value
 * 6, has no attribute to write.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum WorkbookAuthMode
    {
        [SeldavexValue("")]
        Default,
        [SeldavexValue("as-is")]
        AsIs,
        [SeldavexValue("prompt")]
        Prompt,
        [SeldavexValue("db-impersonate")]
        DbImpersonate,
        [SeldavexValue("kerberos-impersonate")]
        KerberosImpersonate,
        [SeldavexValue("saml-impersonate-client")]
        SamlImpersonateClient,
        // no mode set, or one that does not parse
        Invalid
    }
}
