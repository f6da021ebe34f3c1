/// <summary>
/// A car's price and upgrades. Each *LevelMoney entry is the price of that level; gearbox slot 0 is
/// owned from the start.
/// </summary>
[System.Serializable]
public class CarData {
	public string carName;
	public int money;
	public bool isUnlock;
	public string gasName;
	public int nowgasLevel;
	public int[] gasLevelMoney;
	public int nowgearboxLevel;
	public int[] gearboxLevelMoney;
	public string[] gearboxLevelName;
	public bool[] gearboxLevelUnlock = new bool[] { true, false, false };
	public string gunName;
	public int nowgunLevel;
	public int[] gunLevelMoney;
	public bool gunUnlock;
	public bool gunEquip;
}
