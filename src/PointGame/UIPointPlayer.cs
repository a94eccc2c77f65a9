/*
 * Drives one seat of the point-game table UI. It holds the seat's identity, chair and room IDs,
 * bet state, running turn-chip total, and playing and fold flags, and hands most display work to
 * one of two UIPointPlayerPoker views, the game view or the watch view, chosen by mMode. SetPlayer
 * fills the seat from a room member, or shows an empty seat with an invite or sit-down prompt.
 * SetPlayerPosition places the seat for a five- or seven-seat room, and chip, cover, card, mask
 * and win calls are passed on to the view for the current mode. The sit-down click checks the
 * local player's coin against room limits parsed from the room-enter data before it opens a
 * take-coin page. The two views can be the same object, so several methods compare the two
 * references before acting on both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;

namespace PointGame
{
    // 玩家
    public class UIPointPlayer : MonoBehaviour
    {
        #region 成员属性

        /// <summary>
        /// The game view and the watch view can refer to the same instance. ResetPlayer, SetSeats,
        /// OnSitdown and WatchNotEqualGame compare the two references before they act, so a shared
        /// view is not treated as two separate views.
        /// </summary>
        [SerializeField] private UIPointPlayerPoker mUIGame4PlayerPokerGame;        // 梭哈模式下玩家扑克实例
        [SerializeField] private UIPointPlayerPoker mUIGame4PlayerPokerWatch;       // 观战模式下玩家扑克实例
        [SerializeField] private GameObject mPokerRootObj;                          // 玩家实例
        [SerializeField] private GameObject mInviteRootObj;                         // 邀请
        [SerializeField] private GameObject mSitdownRootObj;                        // 坐下
        [SerializeField] private Button mInviteButton;                              // 邀请按钮
        [SerializeField] private Button mSitdownButton;                             // 坐下按钮
        [SerializeField] private UIPointTalk mTalk;                         // 说话框
        [SerializeField] private UIPointPlayerChip mPlayerStartUpChip;              // 玩家起始筹码
        /// <summary>
        /// Picks which view the per-view calls go to. If the value matches neither
        /// enPlayerMode_Game nor enPlayerMode_Watch, those calls do nothing and the getters return
        /// null or 0. SetFivePlayerMode and SetPlayerStyle set it.
        /// </summary>
        [SerializeField] private PlayerMode mMode;                                   // 模式

        /// <summary>
        /// Stays -1 until SetPlayer assigns a chair. The sit-down click passes it to the take-coin
        /// page.
        /// </summary>
        private int mChairID = -1;                                                  // 椅子ID
        private string mID = string.Empty;                                          // ID
        private string mName = string.Empty;                                        // 昵称
        /// <summary>
        /// Only SetPlayer assigns this. The sit-down click hands it to the take-coin page.
        /// </summary>
        private string mRoomID;                                                     // 房间ID
        /// <summary>
        /// Running chip total for the turn. SetTurnChip(BetType, ...) adds to it; SetTurnChip(long)
        /// and SetPlayerAllTurnChip overwrite it; ResetData, ResetAllChip and
        /// ResetPlayerAllTurnChip set it to 0.
        /// </summary>
        private long mTurnAllChip;                                                  // 玩家总籌碼
        /// <summary>
        /// Holds the BetType cast to int by SetTurnChip(BetType, ...). ResetBetStyle and
        /// ResetPlayerBet set it back to 0.
        /// </summary>
        private int mBetState;                                                   // 下注狀態
        /// <summary>
        /// Passed into the views by SetPlayerPosition and SetPlayerTurnChipFrame. It must already
        /// hold the current hand state when those are called.
        /// </summary>
        [SerializeField] private bool mIsPlaying;                                                  // 是否正在游戏对局
        [SerializeField] private bool isPlayerFold;                                                // 是否弃牌
        /// <summary>
        /// Room size used by SetPlayerPosition. Only 5 and 7 have layouts; any other value only
        /// logs an error.
        /// </summary>
        private int mCurRoomCount = -1;                                             // 当前房间总人数
        /// <summary>
        /// Last posIndex given to SetPlayerPosition. A value of -1 means the seat's own anchor.
        /// </summary>
        private int mCurPosition = -1;                                              // 上一次位置
        private float PLAYER_MOVE_TIME = 0.5f;                                      // 玩家移动速度
        /// <summary>
        /// Anchor for a 5-seat room when no posIndex is given. If it is unassigned, the seat hides
        /// itself in a 5-seat room.
        /// </summary>
        [SerializeField] private Transform playerFivePosition;                      // 5人场位置点
        [SerializeField] private Transform playerSevenPosition;                     // 7人场位置点

        /// <summary>
        /// Handle that ResetPlayer stops.
        /// </summary>
        private Coroutine mPlayerMoveCor;
        #endregion

        // 设置岀示玩家牌型
        public void SetPlayerPokerResult(int type, int index)
        {
            // 梭哈
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                // Only the current mode's view receives the result; the other view keeps its
                // previous result.
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerPokerResult(type, index);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerPokerResult(type, index);
                }
            }
        }

        // 是否弃牌
        public bool isFold()
        {
            return isPlayerFold;
        }

        /// <summary>
        /// Returns the same flag as isFold. Write it through SetPlayerIsFold or SetFold.
        /// </summary>
        public bool IsPlayerFold()
        {
            return isPlayerFold;
        }

        /// <summary>
        /// 设置玩家信息
        /// </summary>
        /// <param name="member"></param>
        /// <param name="chairID"></param>
        /// <param name="roomid"></param>
        public void SetPlayer(RoomMember member, int chairID, string roomid)
        {
            // Chair and room are stored before the reset, and also for an empty seat. This lets
            // the sit-down click on an empty seat still pass the right chair and room to the
            // take-coin page.
            mChairID = chairID;
            mRoomID = roomid;
            // ResetPlayer resets both views, stops the move coroutine and clears win effects. It
            // does not touch mID or mName; only the member branch below replaces them.
            ResetPlayer();
            if (member != null)
            {
                mID = member.id;
                mName = member.name;

                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }

                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }

                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }

                // In game mode the fold flag is cleared for the new occupant. The watch branch
                // leaves the fold flag unchanged.
                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    }

                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.SetPlayer(member);
                        SetPlayerIsFold(false);
                    }
                }
                else if (mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    }

                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.SetPlayer(member);
                    }
                }
            }
            else
            {
                // Empty seat: the card root and both views are hidden. Game mode then offers the
                // invite prompt, and watch mode offers the sit-down prompt through
                // SetSitDownState.
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }

                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }

                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }

                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }

                    if (mSitdownRootObj != null)
                    {
                        mSitdownRootObj.gameObject.SetActive(false);
                    }
                }
                else if (mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(false);
                    }

                    if (mSitdownRootObj != null)
                    {
                        SetSitDownState();
                    }
                }
            }
        }

        public void InitPlayer(RoomMember member, int chairID, string roomid)
        {
            SetPlayer(member, chairID, roomid);
        }


        public bool GetIsRight() {
            // True only in game mode when this object's name is exactly "PlayerInfo_0 (0)", so
            // renaming the object in the hierarchy changes the result. SetCoin, UpdateCoin and
            // ResetRightPlayerName rely on this check.
            return mMode == PlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)";
        }

        // 设置对家
        public void SetSeats(string seats, float time = -1)
        {
            // Passes the call on only when the two views are different objects and the mode is
            // game. A time of -1 is passed through unchanged.
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    mUIGame4PlayerPokerGame.SetSeats(seats, time);
                }
            }
        }

        public void SetPlayerSeats(string seats, float time = -1)
        {
            SetSeats(seats, time);
        }

        // 显示下注动画
        public void ShowBetAnimation()
        {
            // Plays the bet animation on the current mode's view only.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowBetAnimation();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowBetAnimation();
                }
            }
        }

        public void PlayBetAnimation()
        {
            ShowBetAnimation();
        }


        // 是否需要等待下一局开始
        public bool IsNeedWaitNextStart()
        {
            return false;
        }

        public void SetFivePlayerMode(PlayerMode playerMode, bool isActive)
        {
            // Clears identity, chip total and playing flag before switching mode, then shows or
            // hides the whole seat. The views themselves are activated per mode by SetPlayer.
            ResetData();
            mMode = playerMode;
            gameObject.SetActive(isActive);
        }

        private void OnEnable()
        {
            // Listeners are added on every enable and removed in OnDisable. Toggling the seat's
            // active state therefore does not stack duplicate click handlers.
            if (mInviteButton != null)
            {
                mInviteButton.onClick.AddListener(OnInviteButtonClick);
            }

            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.AddListener(OnSitdownButtonClick);
            }
        }

        private void Start()
        {
        }

        // 设置玩家聊天框
        public void SetPlayerTalk(bool manual, string content, Sprite[] emojiSpriteArr)
        {
            // mTalk is called without a null check, so the talk box must be assigned in the
            // inspector.
            mTalk.ShowTalk(manual, content, emojiSpriteArr);
        }

        public void ShowPlayerTalk(bool manual, string content, Sprite[] emojiSpriteArr)
        {
            SetPlayerTalk(manual, content, emojiSpriteArr);
        }

        /// <summary>
        /// 设置玩家信息
        /// </summary>
        /// <param name="member"></param>
        /// <param name="isPeizhuang"></param>
        /// <param name="isShowPlayInfo"></param>
        public void SetPlayer(DominoProto.hisMemberInfo member, bool isPeizhuang, bool isShowPlayInfo = true)
        {
            // Unlike the RoomMember overload, this one ignores mMode: the game view is always the
            // one shown and filled, and the watch view is hidden.
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }

            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }

            // bIsSet marks an occupied record. Otherwise the seat shows the invite prompt and the
            // game view returns to its default through SetDefault.
            if (member.bIsSet)
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }

                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }

                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.SetPlayer(member, isPeizhuang,isShowPlayInfo);
            }
            else
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }

                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }

                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.SetDefault();
            }
        }

        public void SetHistoryPlayer(DominoProto.hisMemberInfo member, bool isPeizhuang, bool isShowPlayInfo = true)
        {
            SetPlayer(member, isPeizhuang, isShowPlayInfo);
        }

        /// <summary>
        /// Mind the argument order: index comes first here but is passed second, matching this
        /// class's SetPlayerPokerResult(type, index).
        /// </summary>
        public void SetPlayerPaysAllPingCard(int index, int type) {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerPokerResult(type, index);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerPokerResult(type, index);
                }
            }
        }

        public void KillAll()
        {
            // DOTween.Kill with an id stops every tween tagged with that id, not only the tweens
            // on this seat. Calling this on one player also stops tweens with the same ids on
            // other seats.
            DOTween.Kill("Move1");
            DOTween.Kill("Move2");
            DOTween.Kill("Move3");
            DOTween.Kill("Move4");
            DOTween.Kill("Move5");
            DOTween.Kill("Move6");
            DOTween.Kill("Move0");
        }

        public long GetChairJetton(){
            return mTurnAllChip;
        }

        public long GetTurnAllChip()
        {
            return mTurnAllChip;
        }

        public void PlayerMove(UIPointPlayerChip.LerpType type, bool showAnim = false)
        {
        }

        public void SetBetState(int state)
        {
            mBetState = state;
        }

        public void SetPlayerBetState(int state)
        {
            mBetState = state;
        }

        public Tween RebackPokers(bool isCarDie, Transform cardDiePos, bool isTurn = false)
        {
            // With isCarDie, the current mode's view covers its cards toward cardDiePos and that
            // tween is returned. Otherwise both views are uncovered and the method returns null,
            // so callers must handle a null Tween.
            if (isCarDie)
            {
                if (mMode == PlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.SetPokerCoverState(true, cardDiePos, isTurn);
                    }
                }
                else if (mMode == PlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.SetPokerCoverState(true, cardDiePos, isTurn);
                    }
                }
            }
            else
            {
                // Uncovering runs on both views whatever the mode, so neither view stays covered.
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPokerCoverState(false, null, false);
                }

                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPokerCoverState(false, null, false);
                }
            }

            return null;
        }

        public Tween CoverPokers(bool isCarDie, Transform cardDiePos, bool isTurn = false)
        {
            return RebackPokers(isCarDie, cardDiePos, isTurn);
        }

        public void SetRightSitDownState()
        {
            // Only the fold flag changes here. The view null checks decide whether it is set, but
            // no view method is called.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    SetPlayerIsFold(true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    SetPlayerIsFold(true);
                }
            }
        }

        public void ResetBetStyle()
        {
            mBetState = 0;    
        }

        public void ResetAllChip(UIPointPlayerChip.LerpType type)
        {
            if (mTurnAllChip != 0)
            {
                PlayerMove(type, true);
            }
        }

        #region MonoBehaviour

        private void InitialData()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.AddListener(OnInviteButtonClick);
            }

            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.AddListener(OnSitdownButtonClick);
            }
        }

        private void ReleaseData()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.RemoveListener(OnInviteButtonClick);
            }

            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.RemoveListener(OnSitdownButtonClick);
            }
        }

        private void InitView()
        {
        }

        #endregion

        public void ResetPlayerBet()
        {
            mBetState = 0;
        }

        public void BroadCardFunction()
        {
            // The send-card animation comes from the current mode's view. It is null when that
            // view is missing, and then nothing plays.
            UIPointSendCardAnimation mPointSendCard = GetSendCardAnimation();
            if (mPointSendCard != null)
            {
                mPointSendCard.BroadCard();
            }
        }

        public int GetChairID()
        {
            return mChairID;
        }

        private void ResetData()
        {
            // Leaves mChairID, mRoomID, mBetState and the fold flag as they are; the bet state and
            // fold flag have their own setters.
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying = false;
        }

        private void ClearData()
        {
            ResetData();
        }

        public Transform GetNowPokerContainer()
        {
            // Returns null when the current mode's view is missing or the mode matches neither
            // value.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetPokerContainer();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetPokerContainer();
                }
            }

            return null;
        }

        public void SetPlaying(bool play)
        {
            mIsPlaying = play;
        }

        public void SetStartUpChip()
        {
        }

        public void ResetPlayerPokerType()
        {
            // Resets the poker type on both views, whatever the current mode.
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ResetPokerType();
            }

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ResetPokerType();
            }
        }

        public void ResetPlayerPokerState()
        {
            ResetPlayerPokerType();
        }

        public void PlayerChipMove(UIPointPlayerChip.LerpType type)
        {
            // Runs only when a non-zero turn total exists.
            if (mTurnAllChip != 0)
            {
                PlayerMove(type, true);
            }
        }


        public void SetRightFold()
        {
            // Marks the seat folded. As with SetRightSitDownState, the view check only decides
            // whether the flag is set.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    SetPlayerIsFold(true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    SetPlayerIsFold(true);
                }
            }

        }

        public void OnInviteStateChange(bool state)
        {
            // Swaps only from the prompt that is currently showing. True hides a visible invite
            // and shows sit-down; false hides a visible sit-down and shows invite. If the source
            // prompt is already hidden, nothing changes, so an occupied seat whose prompts
            // SetPlayer hid stays that way.
            if (state)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);

                    if (mSitdownRootObj != null)
                    {
                        SetSitDownState();
                    }
                }
            }
            else
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);

                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                }
            }
        }

        public string GetID()
        {
            return mID;
        }


        private IEnumerator SetPlayerStartUpChip()
        {
            yield return new WaitForSeconds(1f);
        }

        public void SetRightAllPokerCover(long coverType, long coverCount, long count) {
        }

        public int GetIsRigth() {
            // Returns the chair ID, -1 when unset, not a flag like GetIsRight.
            return mChairID;
        }

        public void ResetRightPlayerName() {
            // Acts only on the seat that passes GetIsRight and only while its game view is active.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && GetIsRight())
            {
                mUIGame4PlayerPokerGame.ResetPlayerName();
            }
        }

        public void RefreshRightPlayerName()
        {
            ResetRightPlayerName();
        }

        public string GetName()
        {
            return mName;
        }

        private void OnDisable()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.RemoveListener(OnInviteButtonClick);
            }

            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.RemoveListener(OnSitdownButtonClick);
            }
        }

        private void OnInviteButtonClick()
        {
            // Plays the shared click sound and logs the click.
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().LoadAudioClip(ClipName.DOMINO_CLICK));
            Debug.Log("邀请好友");
        }

        private void OnInviteClick()
        {
            OnInviteButtonClick();
        }

        public void DogFunction()
        {
            UIPointSendCardAnimation mPointSendCard = GetSendCardAnimation();
            if (mPointSendCard != null)
            {
                mPointSendCard.DogPoker();
            }
        }

        public void SetPlayerPosition(int posIndex = -1, int roomCount = -1)
        {
            // A roomCount of -1 asks RootForPointGame for the current room size. Example: with 5
            // seats and posIndex -1 the seat moves to playerFivePosition, and with posIndex 2 it
            // takes the world position of GetPlayerInfos(2). A 7-seat room uses
            // playerSevenPosition and GetPlayerInfos_7 the same way.
            mCurRoomCount = roomCount == -1 ? RootForPointGame.GetInstance().GetRoomCount() : roomCount;
            mCurPosition = posIndex;
            switch (mCurRoomCount)
            {
                case 5:
                    // A seat without an anchor for this room size is hidden rather than left at
                    // its old position.
                    if (playerFivePosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = posIndex == -1 ? playerFivePosition.position : RootForPointGame.GetInstance().GetPlayerInfos(posIndex).transform.position;
                    }
                    break;
                case 7:
                    if (playerSevenPosition == null)
                    {
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.position = posIndex == -1 ? playerSevenPosition.position : RootForPointGame.GetInstance().GetPlayerInfos_7(posIndex).transform.position;
                    }
                    break;
                default:
                    // Any other count logs an error and leaves the position unchanged. The
                    // rotation reset below still runs with that count when posIndex is -1.
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }
            // Card rotation is reset only when the seat goes to its own anchor. Taking another
            // seat's position keeps the current rotation.
            if (posIndex == -1)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ResetPlayerPokerRotation(mCurRoomCount, mIsPlaying);
                }

                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ResetPlayerPokerRotation(mCurRoomCount, mIsPlaying);
                }
            }
        }

        public void ResetPlayerPosition(int posIndex = -1, int roomCount = -1)
        {
            SetPlayerPosition(posIndex, roomCount);
        }

        public void SetRigthPlayerFoldState(bool value)
        {
            // The same prompt swap as OnInviteStateChange. The fold flag is not touched.
            if (value)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);

                    if (mSitdownRootObj != null)
                    {
                        SetSitDownState();
                    }
                }
            }
            else
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);

                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                }
            }
        }

        public void SetRightPokerCoverType(DominoProto.PotCmpRes result)
        {
            // Hands the compare result to the current mode's view so it can show the cover
            // details.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPokerCoverDetails(result);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPokerCoverDetails(result);
                }
            }
        }

        #region MyRegion

        public void SetStartUpChip(UIPointPlayerChip.LerpType type, bool showAnim = false)
        {
        }

        #endregion

        public long GetPlayerBlinds()
        {
            // Returns 0 when no view exists for the current mode, so that case looks the same as a
            // real zero blind.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetBlindsNum();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetBlindsNum();
                }
            }

            return 0;
        }

        public long GetBlindsNum()
        {
            return GetPlayerBlinds();
        }

        public void SetRightPlayerChip(DominoProto.PotCmpRes result) {
            // Passes the same compare result to SetPokerCoverDetails as SetRightPokerCoverType. No
            // chip field of this class changes.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPokerCoverDetails(result);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPokerCoverDetails(result);
                }
            }
        }

        public void ResetPlayer()
        {
            // Reset order: the start-up chip first, then each view, then the move coroutine, then
            // win effects on both views.
            ResetStartUpChip();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ResetUIGame4PlayerPoker();
            }

            // The watch view is skipped when it is the same object as the game view, so a shared
            // view is reset only once.
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ResetUIGame4PlayerPoker();
            }

            // Stops the stored coroutine; the handle itself stays assigned.
            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }
            ClearPlayerWinEffect();
        }

        public void ClearPlayer()
        {
            ResetPlayer();
        }

        public void SetPlayerStyle(PlayerMode playType, bool isShowPlayInfo)
        {
            // Same sequence as SetFivePlayerMode: clear data, set the mode, then show or hide the
            // seat.
            ResetData();
            mMode = playType;
            gameObject.SetActive(isShowPlayInfo);
        }

        public void ShowWinCoin(long coin)
        {
            // The win amount goes only to the current mode's view, always with the flag set to
            // true.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ShowWinCoin(coin, true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ShowWinCoin(coin, true);
                }
            }
        }

        public void ShowPlayerWinCoin(long coin)
        {
            ShowWinCoin(coin);
        }

        public void OnSitdown(long turnJetton)
        {
            // This empties the seat. It turns off the playing flag, hides the card root, shows the
            // invite or sit-down prompt for the mode, clears win effects, resets identity and chip
            // total, then resets both views and hides the watch view.
            mIsPlaying = false;
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }

            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }

                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }

                if (mSitdownRootObj != null)
                {
                    SetSitDownState();
                }
            }

            ClearPlayerWinEffect();
            ResetData();
            Debug.LogError("iTurnJetton:" + turnJetton);
            if (turnJetton > 0)
            {
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ResetUIGame4PlayerPoker();
            }

            // The game view is reset only when it differs from the watch view already reset above,
            // so a shared object is not reset twice.
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.ResetUIGame4PlayerPoker();
            }

            // The watch view is hidden, but the game view keeps its current active state.
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }

        public void OnPlayerSitdown(long turnJetton)
        {
            OnSitdown(turnJetton);
        }

        public UIPointSendCardAnimation GetSendCardAnimation()
        {
            // Source for BroadCardFunction, DogFunction, BrandFunction and DogPokerFunction; null
            // when the current mode has no view.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetSendCardAnimation();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
                }
            }

            return null;
        }

        public UIPointSendCardAnimation GetCardAnimation()
        {
            return GetSendCardAnimation();
        }

        public void SetPlayerTurnChipFrame(long betType, bool isTag = false)
        {
            // mIsPlaying is read here, so SetPlaying or SetPlayerPlaying must already match the
            // hand before the turn frame is set.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ResetPlayerUIGame4PlayerPokerTurnTime(betType, mIsPlaying, isTag);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ResetPlayerUIGame4PlayerPokerTurnTime(betType, mIsPlaying, isTag);
                }
            }
        }

        public void SetTurnChipFrame(long betType, bool isTag = false)
        {
            SetPlayerTurnChipFrame(betType, isTag);
        }

        // 重置筹码
        public void ResetPlayerAllTurnChip()
        {
            mTurnAllChip = 0;
        }

        public bool IsPlaying()
        {
            return mIsPlaying;
        }

        public bool GetIsPlaying()
        {
            return mIsPlaying;
        }

        public void ShowCardDetails(DominoProto.CmpPlayer member, int[] cards)
        {
            // The cards and player record go only to the current mode's view.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPokerCoverCard2(member, cards);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPokerCoverCard2(member, cards);
                }
            }
        }

        public void ShowPlayerCardDetails(DominoProto.CmpPlayer member, int[] cards)
        {
            ShowCardDetails(member, cards);
        }

        public bool WatchNotEqualGame()
        {
            // True when the two serialized views are different objects, including when only one is
            // assigned. Two null references compare equal and give false.
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }

        public void SendCardFunction()
        {

        }

        private void ResetChairID()
        {
            mChairID = -1;
        }

        private void OnDestroy()
        {
            // Drops the references to the serialized objects and the coroutine handle when the
            // seat is destroyed.
            mUIGame4PlayerPokerGame = null;
            mUIGame4PlayerPokerWatch = null;
            mPokerRootObj = null;
            mInviteRootObj = null;
            mSitdownRootObj = null;
            mInviteButton = null;
            mSitdownButton = null;
            mPlayerMoveCor = null;
        }

        private void InitWithConfig()
        {
            mUIGame4PlayerPokerGame = null;
            mUIGame4PlayerPokerWatch = null;
            mPokerRootObj = null;
            mInviteRootObj = null;
            mSitdownRootObj = null;
            mInviteButton = null;
            mSitdownButton = null;
            mPlayerMoveCor = null;
        }

        public void ShowWinPoker()
        {
        }

        public void KillPokerCardColor()
        {
            DOTween.Kill("Move1");
            DOTween.Kill("Move2");
            DOTween.Kill("Move3");
            DOTween.Kill("Move4");
            DOTween.Kill("Move5");
            DOTween.Kill("Move6");
            DOTween.Kill("Move0");
        }

        public Transform GetPokerContainer()
        {
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetPokerContainer();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetPokerContainer();
                }
            }

            return null;
        }

        public void SetPlayerIsFold(bool isFold)
        {
            isPlayerFold = isFold;
        }

        public void SetFold(bool isFold)
        {
            isPlayerFold = isFold;
        }

        public void ResetAllChip()
        {
            mTurnAllChip = 0;
        }

        internal void SetCoin(int iCoin)
        {
            // Picks the view by which one is itself active (activeSelf), not by mMode. The game
            // view is checked first and gets the local-seat flag from GetIsRight; the watch view
            // always gets false.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.SetPlayerCoin(GetIsRight(), iCoin);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.SetPlayerCoin(false, iCoin);
            }
        }

        public void ResetStartUpChip()
        {
        }

        public void SetPlayerPlaying(bool v)
        {
            mIsPlaying = v;
        }

        public void SetTurnChip(long turnChip)
        {
            // Replaces the total outright, while SetTurnChip(BetType, ...) adds to it.
            Debug.LogError("SetTurnChip：" + turnChip);
            mTurnAllChip = turnChip;
        }

        // 设置筹码
        public void SetPlayerAllTurnChip(long turnChip)
        {
            Debug.LogError("SetTurnChip：" + turnChip);
            mTurnAllChip = turnChip;
        }

        private void ResetChairType()
        {
            mChairID = -1;
        }

        private void OnSitdownButtonClick()
        {
            // Room limits come from the JSON in roomInfo.fixRoomPrivate. If the local coin is
            // below minGold, a localized warning is shown and the click ends there. The sit-down
            // button itself is enabled only at twice the poker-in, so a player must pass both
            // checks.
            ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomInfo();
            DominoProto.FixRoomTexasInfo TexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfo.roomInfo.fixRoomPrivate);
            if (LMMonoSingleton<LoginManager>.GetInstance().GetLocalPlayer().coin < TexasInfo.minGold)
            {
                RootForPointGame.GetInstance().ShowWaring(LMMonoSingleton<LocManager>.GetInstance().GetString(LK.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }
            Debug.Log("坐下:" + mChairID);
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().LoadAudioClip(ClipName.DOMINO_CLICK));
            long currentCoin = LMMonoSingleton<LoginManager>.GetInstance().GetLocalPlayer().coin;
            // The take-coin page receives the current coin, minGold, maxGold, the game id, mRoomID
            // and mChairID.
            GameObject takeCoinObj = UITools.LoadUIPageGameObj(UITools.GetGameUIPath(), false);
            if (takeCoinObj != null)
            {
                UITakeCoinPage takeCoin = takeCoinObj.GetComponent<UITakeCoinPage>();
                if (takeCoin != null)
                {
                    takeCoin.SetCoinInfo(currentCoin, TexasInfo.minGold, TexasInfo.maxGold, roomInfo.gameid, mRoomID, 1, mChairID, true, 0);
                }
            }
            // The seat number comes from the object name. "PlayerInfo_0 (3)" splits on the space
            // to "(3)", the brackets are stripped to "3", and 3 is stored in RootForPointGame's
            // mCurSitNum. The name must contain a space or the [1] index throws, and a non-numeric
            // token makes TryParse write 0.
            if (int.TryParse(gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty), out RootForPointGame.GetInstance().mCurSitNum))
            {
                print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
            }
        }

        public void BrandFunction()
        {
            UIPointSendCardAnimation mPointSendCard = GetSendCardAnimation();
            if (mPointSendCard != null)
            {
                mPointSendCard.BroadCard();
            }
        }

        public void DogPokerFunction()
        {
            UIPointSendCardAnimation mPointSendCard = GetSendCardAnimation();
            if (mPointSendCard != null)
            {
                mPointSendCard.DogPoker();
            }
        }

        public void SetTurnChip(BetType betType, long turnChip, bool isTurn = false)
        {
            bool isCanShowCoin = true;
            // The flag becomes false when either view is active.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                isCanShowCoin = false;
            }

            if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                isCanShowCoin = false;
            }

            if (isCanShowCoin && turnChip > 0)
            {

            }

            // Adds to the running total and passes the new total, not the increment, to the view.
            // After bets of 100 and then 50, the view receives 150. mBetState becomes the
            // BetType's integer value.
            mTurnAllChip += turnChip;

            mBetState = (int)betType;

            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPokerBetAction(betType, mTurnAllChip, isTurn);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPokerBetAction(betType, mTurnAllChip, isTurn);
                }
            }
        }

        public void AddTurnChip(BetType betType, long turnChip, bool isTurn = false)
        {
            SetTurnChip(betType, turnChip, isTurn);
        }

        public void PlayerThinkOut()
        {

        }

        public bool IsBankerSet()
        {
            return false;
        }

        public void ShakeFinishFunction(long baseValue, long row, long col)
        {

        }

        public void SetAllChip()
        {
            // Covers the current mode's view and marks the seat folded. Nothing changes if that
            // view is missing.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetRightPokerCover(true);
                    SetPlayerIsFold(true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetRightPokerCover(true);
                    SetPlayerIsFold(true);
                }
            }
        }

        public void ClearPlayerWinEffect()
        {
            // Clears win effects on both views, whatever the mode.
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ClearPlayerWinEffect();
            }

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ClearPlayerWinEffect();
            }
        }

        public void ClearWinEffect()
        {
            ClearPlayerWinEffect();
        }

        public bool WatchNotEqualGameMode()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }

        public int GetPlayerBetState()
        {
            return mBetState;
        }

        public void SetPlayerMaskState(bool state)
        {
            // Passes the mask state only to the current mode's view.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.IsRandMask(state);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.IsRandMask(state);
                }
            }
        }

        public void SetMaskState(bool state)
        {
            SetPlayerMaskState(state);
        }

        public void InitTrendAI()
        {
        }

        public string GetPlayerName()
        {
            return mName;
        }

        public string GetUserId()
        {
            return mID;
        }

        private void OnFourBet()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomInfo();
            DominoProto.FixRoomTexasInfo TexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfo.roomInfo.fixRoomPrivate);
            if (LMMonoSingleton<LoginManager>.GetInstance().GetLocalPlayer().coin < TexasInfo.minGold)
            {
                RootForPointGame.GetInstance().ShowWaring(LMMonoSingleton<LocManager>.GetInstance().GetString(LK.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }
            Debug.Log("坐下:" + mChairID);
            LMMonoSingleton<SoundManager>.GetInstance().PlaySound(LMMonoSingleton<LocManager>.GetInstance().LoadAudioClip(ClipName.DOMINO_CLICK));
            long currentCoin = LMMonoSingleton<LoginManager>.GetInstance().GetLocalPlayer().coin;
            GameObject takeCoinObj = UITools.LoadUIPageGameObj(UITools.GetGameUIPath(), false);
            if (takeCoinObj != null)
            {
                UITakeCoinPage takeCoin = takeCoinObj.GetComponent<UITakeCoinPage>();
                if (takeCoin != null)
                {
                    takeCoin.SetCoinInfo(currentCoin, TexasInfo.minGold, TexasInfo.maxGold, roomInfo.gameid, mRoomID, 1, mChairID, true, 0);
                }
            }
            if (int.TryParse(gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty), out RootForPointGame.GetInstance().mCurSitNum))
            {
                print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
            }
        }

        public bool GetPlayerIsPalying()
        {
            // Unlike IsPlaying, this also requires the seat object to be active, so a hidden seat
            // counts as not playing even when mIsPlaying is still true.
            return gameObject.activeSelf && mIsPlaying;
        }

        public bool IsPlayingActive()
        {
            return GetPlayerIsPalying();
        }

        public void SitdownBetPokerType()
        {
            // Same effect as SetAllChip: the current mode's view is covered and the fold flag is
            // set.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetRightPokerCover(true);
                    SetPlayerIsFold(true);
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetRightPokerCover(true);
                    SetPlayerIsFold(true);
                }
            }
        }

        private IEnumerator DelayStartUpChip()
        {
            yield return new WaitForSeconds(1f);
        }

        internal void UpdateCoin(int iCoin)
        {
            // Same view choice as SetCoin: by activeSelf, the game view first with the GetIsRight
            // flag, the watch view with false.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.SetPlayerCoin(GetIsRight(), iCoin);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.SetPlayerCoin(false, iCoin);
            }
        }

        public void ResetLastChips()
        {
            // Resets the last chips only on the current mode's view.
            if (mMode == PlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ResetLastChips();
                }
            }
            else if (mMode == PlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ResetLastChips();
                }
            }
        }

        public void ResetPlayerLastChips()
        {
            ResetLastChips();
        }

        public bool IsRight()
        {
            // Same test as GetIsRight: game mode and the exact object name.
            return mMode == PlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)";
        }

        public void SetSitDownState()
        {
            // The sit-down root is shown first, and then the button is enabled or disabled by the
            // coin check.
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                // Below twice the poker-in the button is disabled. mSitdownButton is not
                // null-checked here even though its root object is.
                if (LMMonoSingleton<LoginManager>.GetInstance().GetLocalPlayer().coin < RootForPointGame.GetInstance().GetPokerIn() * 2)
                {
                    // For example, with a poker-in of 500, a coin of 999 disables the button and
                    // 1000 enables it. The root stays visible either way. Disabling the Button
                    // component stops it from handling clicks, so OnSitdownButtonClick is not
                    // reached.
                    mSitdownButton.enabled = false;
                }
                else
                {
                    mSitdownButton.enabled = true;
                }
            }
        }

        public void ShowSitDownState()
        {
            SetSitDownState();
        }

        public int GetBetState()
        {
            return mBetState;
        }


    }
}
