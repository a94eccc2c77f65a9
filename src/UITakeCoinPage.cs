/*
 * Fills the take-coin page's three number labels, each written with thousands separators at font
 * size 24.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITakeCoinPage : MonoBehaviour
{
	[SerializeField]
	private Text mCoinText;

	[SerializeField]
	private Text mMinText;

	[SerializeField]
	private Text mMaxText;

	// Shows the player's coin and the room's buy-in range.
	public void SetCoinInfo(long coin, long minGold, long maxGold, int gameId, string roomId, int a, int chairId, bool b, int c)
	{
		// Only the three amounts are displayed, and the game, room, chair and remaining arguments
		// are not read here.
		UIUtils.SetNumber(mCoinText, coin, true, 24);
		UIUtils.SetNumber(mMinText, minGold, true, 24);
		UIUtils.SetNumber(mMaxText, maxGold, true, 24);
	}
}
