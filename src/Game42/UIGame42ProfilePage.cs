/*
 * Fills the player profile popup with a seated player's head sprite, nickname and chip counts, and
 * does nothing if no popup object comes back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game42
{
	/// <summary>
	/// The popup with a seated player's head, nickname, table chips and all chips.
	/// </summary>
	internal class UIGame42ProfilePage : MonoBehaviour
	{
		[SerializeField]
		private Image m_HeadImg;

		[SerializeField]
		private Text m_NicknameTxt;

		[SerializeField]
		private Text m_ChipsTxt;

		[SerializeField]
		private Text m_AllChipsTxt;

		/// <summary>
		/// isMySeat is not read, and both chip counts get thousands separators at font size 22.
		/// </summary>
		internal static void gxf(int headIcon, string nickname, long totalJetton, long allPacketJetton, bool isMySeat)
		{
			GameObject go = mt.bau(mt.wo, "UIGame42ProfilePage");
			// A null object leaves nothing to fill, so the call returns without effect.
			if (go != null)
			{
				UIGame42ProfilePage page = go.GetComponent<UIGame42ProfilePage>();
				page.m_HeadImg.sprite = mt.bax(headIcon);
				UIUtils.SetText(page.m_NicknameTxt, nickname, 24);
				UIUtils.SetNumber(page.m_ChipsTxt, totalJetton, true, 22);
				UIUtils.SetNumber(page.m_AllChipsTxt, allPacketJetton, true, 22);
			}
		}
	}
}
