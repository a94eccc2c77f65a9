using UnityEngine;

public class UIGame14ChatPage : MonoBehaviour
{
	// Sends the tapped emoji as this player's chat, then closes the page.
	public void OnEmotionItemClick(GameObject item, string emoji)
	{
		GameServer.Send("ChatEmoji", emoji);
		gameObject.SetActive(false);
	}
}
