using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches the screen between its horizontal and vertical layouts and tells the listeners the new one.
/// </summary>
public class UIWhirlScp : MonoBehaviour
{
	public enum a
	{
		Horizontal,
		Vertical,
	}

	[SerializeField]
	private Button mWhirlButton;

	[SerializeField]
	private GameObject mHorizontalRoot;

	[SerializeField]
	private GameObject mVerticalRoot;

	private a mType = a.Horizontal;

	private Action<a> mListeners;

	private void Awake()
	{
		mWhirlButton.onClick.AddListener(OnWhirlClick);
	}

	internal void njq(Action<a> listener)
	{
		mListeners += listener;
	}

	private void OnWhirlClick()
	{
		mType = (mType == a.Horizontal) ? a.Vertical : a.Horizontal;
		mHorizontalRoot.SetActive(mType == a.Horizontal);
		mVerticalRoot.SetActive(mType == a.Vertical);
		if (mListeners != null)
		{
			mListeners(mType);
		}
	}
}
