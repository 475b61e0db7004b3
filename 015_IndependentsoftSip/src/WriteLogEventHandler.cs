/*
 * Defines the sender-plus-WriteLogEventArgs callback signature that log-writing event handlers
 * must match.
 */
namespace Independentsoft.Sip
{
    public delegate void WriteLogEventHandler(object sender, WriteLogEventArgs e);
}
