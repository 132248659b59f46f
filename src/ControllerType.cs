/// <summary>
/// Lists two control modes, numbered 0 and 1.
/// </summary>
public enum ControllerType
{
	DungeonCrawlerToggle = 0,
	RealTimeStratToggle = 1,
}
