/// <summary>
/// Shot outcomes; InProgress is zero, the value of a fresh default.
/// </summary>
public enum ShotResult {
	InProgress,
	Goal,
	Save,
	Miss,
	Gate,
	TimedOut,
	TryAgain,
	TieBreaker
}
