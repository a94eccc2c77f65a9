using UnityEngine;
using UnityEngine.UI;

namespace Game42
{
	/// <summary>
	/// A number drawn with digit sprites, one Image per digit from the left; unused slots are hidden.
	/// </summary>
	internal class UIGame42ImageText : MonoBehaviour
	{
		[SerializeField]
		private Sprite[] m_DigitSprites;

		[SerializeField]
		private Image[] m_DigitImgs;

		internal void SetNumber(int number)
		{
			string digits = number.ToString();
			for (int i = 0; i < this.m_DigitImgs.Length; i++)
			{
				bool used = i < digits.Length;
				this.m_DigitImgs[i].gameObject.SetActive(used);
				if (used)
				{
					this.m_DigitImgs[i].sprite = this.m_DigitSprites[digits[i] - '0'];
				}
			}
		}
	}
}
