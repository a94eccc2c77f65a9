/*
 * Hands a seat's chat line or emoji name straight to the inherited talk bubble.
 */
using UnityEngine;

namespace Game42
{
	internal class UIGame42PlayerTalk : PointGame.UIPointTalk
	{
		internal void gvz(bool manual, string content, Sprite[] emoji)
		{
			this.ShowTalk(manual, content, emoji);
		}
	}
}
