/// <summary>
/// Three achievement categories; Penalty is zero, the default value.
/// </summary>
public enum TypeOfAchievement {
	Penalty,
	Challenge,
	Other
}
