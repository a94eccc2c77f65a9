using UnityEngine;

namespace Game42
{
	/// <summary>
	/// The table's shared sprites; the scene holds one, registered when it wakes.
	/// </summary>
	internal class UIGame42ResHelper : MonoBehaviour
	{
		private static UIGame42ResHelper _instance;

		[SerializeField]
		private Sprite[] m_EmojiSprites;

		[SerializeField]
		private Sprite[] m_CardShineFrames;

		internal static UIGame42ResHelper gxq()
		{
			return _instance;
		}

		internal Sprite[] gxt()
		{
			return this.m_EmojiSprites;
		}

		internal Sprite[] gxu()
		{
			return this.m_CardShineFrames;
		}

		private void Awake()
		{
			_instance = this;
		}
	}
}
