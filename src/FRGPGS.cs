/// <summary>
/// Holds two string constants, one achievement identifier and one event identifier.
/// </summary>
public static class FRGPGS {

	public const string achievement_firerange__achievement = "ACHIEVEMENT_ID_PLACEHOLDER";
	public const string event_firerangeevents = "EVENT_ID_PLACEHOLDER";
}
