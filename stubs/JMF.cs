// Stand-in for the match-3 board framework: JMFUtils.gm and JMFUtils.wc hold the fields that the
// game's scripts read and write, and AudioPlayer its sound switch. The board's play is the host's
// `score`, `time` and `end` commands.
using UnityEngine;

public static class JMFUtils {
	public static GameManager gm = new GameManager();
	public static WinConditions wc = new WinConditions();
}

public class GameManager {
	public int NumOfActiveType;
	public long score;

	/// <summary>
	/// Starts a new game: no score and no time played.
	/// </summary>
	public void resetForStart() {
		score = 0;
		JMFUtils.wc.timeKeeper = 0;
	}
}

public class WinConditions {
	public int TimeGiven;
	public float timeKeeper;
	public int scoreToReach;
	public int[] numToGet = new int[9];
}

public class AudioPlayer : Component {
	public bool enableSoundFX;
}
