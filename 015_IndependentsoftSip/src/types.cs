/*
 * Declares shared SIP types: delegates for handlers of received requests and responses, and enums
 * for dialog state, transport and request method.
 */
namespace Independentsoft.Sip
{
	public delegate void ReceiveRequestEventHandler(object sender, RequestEventArgs e);
	public delegate void ReceiveResponseEventHandler(object sender, ResponseEventArgs e);
	public enum DialogState
	{
		Early = 0,
		Confirmed = 1
	}
	public enum ProtocolType
	{
		Tcp = 0,
		Udp = 1
	}
	/// <summary>
	/// Register has value zero, so it is the default of an unassigned SipMethod.
	/// </summary>
	public enum SipMethod
	{
		Register = 0,
		Invite = 1,
		Bye = 2,
		Options = 3,
		Ack = 4,
		Info = 5,
		Notify = 6,
		Update = 7,
		Cancel = 8,
		Refer = 9,
		Message = 10,
		Subscribe = 11,
		Prack = 12,
		Publish = 13
	}
}
