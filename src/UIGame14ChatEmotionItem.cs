/*
 * Shows one chat emoji sprite picked by name and, on click, passes its GameObject and that name to
 * the owning chat page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGame14ChatEmotionItem : MonoBehaviour
{
	[SerializeField]
	private Image mIconImage;

	[SerializeField]
	private Button mItemButton;

	public UIGame14ChatPage mFather;

	private string mSpriteName;

	private List<Sprite> mEmotionLists = new List<Sprite>();

	private void OnEnable()
	{
		// Paired with the removal in OnDisable so enable cycles never stack handlers.
		mItemButton.onClick.AddListener(OnItemClick);
	}

	private void OnItemClick()
	{
		if (mFather != null)
		{
			mFather.OnEmotionItemClick(base.gameObject, mSpriteName);
		}
	}

	private void OnDestroy()
	{
		mIconImage = null;
		mItemButton = null;
	}

	public void SetEmotionInfo(LMGame.ChatEmojItem mInfo, Sprite[] mEmojiLists)
	{
		string name = mInfo.mEmojName;
		Sprite sprite = null;
		for (int i = 0; i < mEmojiLists.Length; i++)
		{
			// The first sprite whose name matches wins.
			if (mEmojiLists[i].name == name)
			{
				sprite = mEmojiLists[i];
				break;
			}
		}
		// Stored even when no sprite matched; the icon then keeps its previous sprite.
		mSpriteName = name;
		if (sprite != null)
		{
			mIconImage.sprite = sprite;
		}
	}

	private void OnDisable()
	{
		mItemButton.onClick.RemoveListener(OnItemClick);
	}
}
