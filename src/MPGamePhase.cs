/// <summary>
/// Enum with no named values; a variable of it holds zero unless cast.
/// </summary>
public enum MPGamePhase {
}
