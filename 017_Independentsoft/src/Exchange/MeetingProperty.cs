// Missing in every copy: written from OnlineMeetingSettings, which writes and reads its member names
// as element names (Enum.GetName).
namespace Independentsoft.Exchange
{
	public enum MeetingProperty
	{
		OnlineMeetingSettings,
		AccessLevel,
		LobbyBypass,
		Presenters
	}
}
