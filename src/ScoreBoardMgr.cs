/*
 * On the first Render, picks a scoreboard prefab by game mode and adds it as a child. Every
 * Render, including the first, passes the stored data to that board and calls render.
 */
using UnityEngine;

public class ScoreBoardMgr : MonoBehaviour {

	private object mData;
	/// <summary>
	/// Write-only; it must be set before Render does anything.
	/// </summary>
	public object data {
		set {
			mData = value;
		}
	}
	public GameObject standard;
	public GameObject capture;
	public GameObject personal;
	public GameObject biochem;
	public GameObject terminator;
	
	private AbstractScoreBoard scoreBoard;

	public void Render() {
		if (mData == null) {
			return;
		}

		// The board is created once, so a later game-mode change does not swap it.
		if (scoreBoard == null) {
			GameObject prefab;
			// Modes 4, 6, 8 and 10 have their own prefabs; all others use standard.
			switch (client.DataPool.GameMode) {
				case 4: prefab = personal; break;
				case 6: prefab = capture; break;
				case 8: prefab = biochem; break;
                case 10: prefab = terminator; break;
				default: prefab = standard; break;
			}
			GameObject board = NGUITools.AddChild(this.gameObject, prefab);
			NGUITools.SetActive(board, true);
			scoreBoard = board.GetComponent<AbstractScoreBoard>();
		}

		scoreBoard.data = mData;
		scoreBoard.render();
	}

}
