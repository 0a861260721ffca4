/*
 * Signature for handlers that receive validation events from a sender.
 */
#region Using Directives


#endregion

namespace Seldavex.PowerTools.SimpleSchemaV2
{
    public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
