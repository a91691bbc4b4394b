/// <summary>
/// One entry of Resources/JSON/Levels.json: the level number and its scene name.
/// </summary>
public class Level
{
	public int number;
	public string name;
}
