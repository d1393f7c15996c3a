/// <summary>
/// The PlayerPrefs key names that the scripts share.
/// </summary>
public static class GameEnums {

	public const string TotalSCore = "TotalSCore";
	public const string SelctedC_VehName = "SelctedC_VehName";
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string Bike2UnLocked = "Bike2UnLocked";
	public const string Bike3UnLocked = "Bike3UnLocked";
	public const string Bike4UnLocked = "Bike4UnLocked";
	public const string Bike5UnLocked = "Bike5UnLocked";
}
