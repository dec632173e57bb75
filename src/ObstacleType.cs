/// <summary>
/// Obstacle kinds: four shields from big to tiny, then a box and a can.
/// </summary>
public enum ObstacleType {
	BigShield,
	MediumShield,
	SmallShield,
	TinyShield,
	Box,
	Can
}
