/*
 * Shows one room as a row in a list and sends a join request when either of its buttons is
 * clicked. SetData fills the room number and name and sets the buttons for locked or unlocked
 * rooms. Init must run before clicks do anything, because it attaches ClickView to both buttons.
 * OnDestroy detaches them again.
 */
using SmartFoxClientAPI.Data;
using UnityEngine;
using UnityEngine.UI;

public class UIRoom25PageItem : MonoBehaviour
{
	#region Public Variables
	#endregion

	#region Private Variables

	[SerializeField]
	private Text mNoText;

	[SerializeField]
	private Text mNameText;

	[SerializeField]
	private Button mJoinButton;

	[SerializeField]
	private Button mViewButton;

	private int mGameId;

	private int mRoomId;

	private int mCurTextCount;

	private string[] cardType = new string[] { "FUL", "FUL", "4K", "STR", "5K", "ROYAL", "HROYAL" };
		
	private UIRoom25Page.Data mData;

	private int[] mImgDataArray;
	#endregion

	#region Public Functions

	internal void Init()
	{
		RegisterUIEvent();
	}

	/// <summary>
	/// Sets every widget in both branches, so a reused row carries over nothing from its previous
	/// room.
	/// </summary>
	public void SetData(int gameId, UIRoom25Page.Data d)
	{
		mCurTextCount = 0;

		mGameId = gameId;

		mRoomId = d.roomId;
		mNoText.text = d.roomId.ToString();

		// An unlocked room shows its name, the view button and the join overlay image, and the
		// join button's click handling is turned off.
		if (d.isLock == false)
		{
			mJoinButton.transform.Find("Image").gameObject.SetActive(true);
			mJoinButton.GetComponent<Button>().enabled = false;

			mViewButton.gameObject.SetActive(true);

			mNameText.text = d.roomName;
		}
		else
		{
			// A locked room hides the view button and clears the name, leaving only the enabled
			// join button.
			mJoinButton.transform.Find("Image").gameObject.SetActive(false);
			mJoinButton.GetComponent<Button>().enabled = true;

			mViewButton.gameObject.SetActive(false);

			mNameText.text = string.Empty;
		}

		Data = d;
	}

	#endregion // Public Functions

	#region Private Functions
	public bool IsOnPreview()
	{
		return GetComponent<Image>().enabled;
	}
	/// <summary>
	/// The row's own Image serves as the preview highlight, and IsOnPreview reads that same flag
	/// back.
	/// </summary>
	public void OnPreview(bool isOn)
	{
		GetComponent<Image>().enabled = isOn;
	}

	private void OnDestroy()
	{
		UnRegisterUIEvent();
		mNoText = null;
		mNameText = null;
		mJoinButton = null;
		ImgDataArray = null;
	}

	#endregion // Private Functions

	#region UI Event Functions
	private void ClickView()
	{
		LMMonoSingleton<SoundManager>.GetInstance().PlaySoundPath(LMMonoSingleton<LocManager>.GetInstance().GetStringData(LocKeyType.NostrumGems_GAME_BTN));

		// The game and room ids are sent as strings, with -1L as the third argument.
		LMMonoSingleton<LobbyManager>.GetInstance().SendJoinRoom(mGameId.ToString(), mRoomId.ToString(), -1L);
	}
	#endregion //UI Event Functions

	#region Fields and Properties
	public UIRoom25Page.Data Data
	{
		get
		{
			return mData;
		}
		set
		{
			mData = value;
		}
	}
	public int[] ImgDataArray
	{
		get
		{
			return mImgDataArray;
		}
		private set
		{
			mImgDataArray = value;
		}
	}
	#endregion

	private void RegisterUIEvent()
	{
        mJoinButton.onClick.AddListener(ClickView);
		mViewButton.onClick.AddListener(ClickView);
	}

	private void UnRegisterUIEvent()
	{
        mJoinButton.onClick.RemoveListener(ClickView);
		mViewButton.onClick.RemoveListener(ClickView);
	}
}
