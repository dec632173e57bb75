// The ball-limited levels (0-10) are handled under the names Both and FreeFlowMode.
public enum LevelMode {
	OnlyBallsMode,
	OnlyTimeMode,
	BallsAndTimeMode,
	Both = OnlyBallsMode,
	FreeFlowMode = OnlyBallsMode
}
