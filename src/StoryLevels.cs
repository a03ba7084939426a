/// <summary>
/// Holds the story-mode level table as a static array of 63 comma-separated strings.
/// </summary>
public class StoryLevels
{
	/// <summary>
	/// Each entry starts with "score", "collect" or "clear", followed by a number (60 or 90; every
	/// entry from the 23rd on uses 90), a resource path and more numbers. In "collect" entries, the
	/// fifth field always equals the count of values after it, from one to six. Several freemode
	/// paths appear twice.
	/// </summary>
	public static string[] levels = {
		"score,60,levels/story/1,4,1000", "collect,60,levels/story/10,5,3,10,10,10", "clear,60,levels/freemode/level1,4,60",
		"collect,60,levels/story/9,5,3,12,12,12", "clear,60,levels/freemode/level2,4,60", "score,60,levels/story/2,4,2000",
		"collect,60,levels/story/8,5,5,8,8,8,8,8", "clear,60,levels/freemode/level3,4,60", "score,60,levels/story/3,4,2500",
		"collect,60,levels/story/7,5,4,10,10,10,10", "clear,60,levels/freemode/level4,4,60", "score,60,levels/story/4,4,3500",
		"collect,60,levels/story/6,4,4,12,12,12,12", "clear,60,levels/freemode/level5,4,60", "score,60,levels/story/5,4,4000",
		"collect,60,levels/story/5,4,4,20,15,10,10", "clear,60,levels/freemode/level6,4,60", "score,60,levels/story/6,4,4500",
		"collect,60,levels/story/4,4,4,15,15,15,15", "clear,60,levels/freemode/level7,4,60", "score,60,levels/story/7,4,5000",
		"collect,60,levels/story/3,4,4,15,15,15,15", "clear,90,levels/freemode/level8,4,60", "score,90,levels/story/8,4,5000",
		"collect,90,levels/story/2,4,4,20,15,10,5", "clear,90,levels/freemode/level9,4,60", "score,90,levels/story/9,4,5500",
		"collect,90,levels/story/1,4,4,20,10,10,15", "clear,90,levels/freemode/level10,4,60", "score,90,levels/story/10,5,6000",
		"collect,90,levels/story/20,7,5,20,10,10,10,10", "clear,90,levels/freemode/level11,4,60", "score,90,levels/story/11,5,6500",
		"collect,90,levels/story/19,6,5,20,15,10,10,10", "clear,90,levels/freemode/level12,4,60", "score,90,levels/story/12,5,5000",
		"collect,90,levels/story/18,6,6,10,10,10,10,10,10", "clear,90,levels/freemode/level13,4,60", "score,90,levels/story/13,5,6000",
		"collect,90,levels/story/17,6,6,15,10,10,10,10,15", "clear,90,levels/freemode/level10,4,60", "score,90,levels/story/14,6,4500",
		"collect,90,levels/story/16,6,3,25,25,25", "clear,90,levels/freemode/level6,4,60", "score,90,levels/story/15,6,5500",
		"collect,90,levels/story/15,6,6,10,10,10,5,5,5", "clear,90,levels/freemode/level16,4,60", "score,90,levels/story/16,6,6000",
		"collect,90,levels/story/14,5,5,25,20,10,10,10", "clear,90,levels/freemode/level8,4,60", "score,90,levels/story/17,6,4000", 
		"collect,90,levels/story/13,5,1,50", "clear,90,levels/freemode/level13,4,60", "score,90,levels/story/18,7,3000",
		"collect,90,levels/story/12,5,5,10,10,30,10,10", "clear,90,levels/freemode/level15,4,60", "score,90,levels/story/19,6,5000",
		"collect,90,levels/story/11,4,2,30,30", "clear,90,levels/freemode/level11,4,60", "score,90,levels/story/20,6,6000",
	};
}
