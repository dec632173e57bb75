/// <summary>
/// The two sides a player can take in a penalty.
/// </summary>
public enum GameRole {
	Shooter,
	Keeper
}
