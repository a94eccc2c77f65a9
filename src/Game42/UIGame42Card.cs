using UnityEngine;
using UnityEngine.UI;

namespace Game42
{
	/// <summary>
	/// One domino: its face, the shine overlay of the round-end sweep and the playable mark.
	/// </summary>
	internal class UIGame42Card : MonoBehaviour
	{
		[SerializeField]
		private Image m_FaceImg;

		[SerializeField]
		private Image m_ShineImg;

		[SerializeField]
		private GameObject m_PlayableRoot;

		internal void SetValue(int value)
		{
			if (this.m_FaceImg != null)
			{
				this.m_FaceImg.sprite = Resources.Load<Sprite>("Game42/Card/domino_" + value);
			}
		}

		internal void SetShine(Sprite frame)
		{
			if (this.m_ShineImg != null)
			{
				this.m_ShineImg.gameObject.SetActive(frame != null);
				this.m_ShineImg.sprite = frame;
			}
		}

		internal void SetPlayable(bool playable)
		{
			if (this.m_PlayableRoot != null)
			{
				this.m_PlayableRoot.SetActive(playable);
			}
		}
	}
}
