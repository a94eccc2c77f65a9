using UnityEngine;

namespace Game42
{
	/// <summary>
	/// Marks the pip values (0 to 6) a player has shown to lack; the mark for pip n is m_PipMarks[n].
	/// </summary>
	internal class UIGame42PlayerLack : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] m_PipMarks;

		internal void gvx(int[] pips)
		{
			for (int i = 0; i < this.m_PipMarks.Length; i++)
			{
				this.m_PipMarks[i].SetActive(pips != null && System.Array.IndexOf(pips, i) != -1);
			}
		}
	}
}
