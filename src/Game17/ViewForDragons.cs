using System.Collections.Generic;
using UnityEngine;

namespace Game17
{
	/// <summary>
	/// A paged view: each child object is one page, and one page is shown at a time.
	/// </summary>
	public class ViewForDragons : MonoBehaviour
	{
		private List<GameObject> mPages = new List<GameObject>();

		private int mCurPage;

		public void MyStart()
		{
			mPages.Clear();
			for (int i = 0; i < transform.childCount; i++)
			{
				mPages.Add(transform.GetChild(i).gameObject);
			}
		}

		public void mbq(int page)
		{
			mCurPage = page;
			for (int i = 0; i < mPages.Count; i++)
			{
				mPages[i].SetActive(i == page);
			}
		}

		public int mbr()
		{
			return mCurPage;
		}
	}
}
