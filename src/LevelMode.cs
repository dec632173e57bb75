public enum LevelMode {
	OnlyBallsMode,
	OnlyTimeMode,
	BallsAndTimeMode,
	Both,
	FreeFlowMode
}
