/*
 * Drives one seat's view in the point game: name and coin labels, card images, the cover and its
 * move to a fold spot, per-pot result icons, the bet label and chip, the win number and effect,
 * the turn frame and a mask. Card and type sprites load from Resources under PointGame/ by number.
 * The running cover move and seats-text timer are kept, so each new call kills the old one first.
 * ResetUIGame4PlayerPoker clears one round, and SetDefault also clears the name and coin for an
 * empty seat.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using DominoProto;

namespace PointGame
{
    // 玩家扑克: one seat's view in one mode (name, coin, cards, cover, result, bet, win, turn, mask)
    public class UIPointPlayerPoker : MonoBehaviour
    {
        /// <summary>
        /// Half a second is used for the cover move, the 7-seat rotation and the win-number rise.
        /// </summary>
        private const float MOVE_TIME = 0.5f;
        /// <summary>
        /// The win text rises from anchored y = 0 to y = 40.
        /// </summary>
        private const float WIN_COIN_RISE = 40f;

        [SerializeField] private int mIndex;                                // 座位序号, id of the cover move "Move"+index
        [SerializeField] private GameObject mInfoRoot;                      // name and coin
        [SerializeField] private Text mNameText;
        [SerializeField] private Text mCoinText;
        [SerializeField] private GameObject mPeizhuangObj;                  // 陪庄 mark
        [SerializeField] private Text mSeatsText;                           // 对家
        [SerializeField] private Transform mPokerContainer;                 // one Image child per card
        [SerializeField] private GameObject mCoverObj;                      // 盖牌
        [SerializeField] private float mSevenAngle;                         // card tilt in the 7-seat layout
        [SerializeField] private Image[] mResultImages;                     // poker type, one per pot
        [SerializeField] private Text mBetActionText;
        [SerializeField] private Text mBetCoinText;
        [SerializeField] private Transform mBetChip;
        [SerializeField] private Text mWinCoinText;
        [SerializeField] private GameObject mWinEffect;
        [SerializeField] private Image mTurnFrame;
        [SerializeField] private GameObject mMask;
        [SerializeField] private UIPointSendCardAnimation mSendCardAnimation;

        /// <summary>
        /// Restored to the name text by ResetPlayerName.
        /// </summary>
        private string mName = string.Empty;
        /// <summary>
        /// Holds the last total passed to SetPokerBetAction, and ResetLastChips sets it back to
        /// zero.
        /// </summary>
        private long mBetTotal;
        private Tween mMoveTween;
        private Tween mSeatsTween;
        /// <summary>
        /// Holds the container's local position before the first cover move, and mPokerMoved says
        /// whether that position still needs restoring.
        /// </summary>
        private Vector3 mPokerHome;
        private bool mPokerMoved;

        /// <summary>
        /// A live member's coin uses the short chip style, the same as another player's seat.
        /// </summary>
        public void SetPlayer(RoomMember member)
        {
            mInfoRoot.SetActive(true);
            mPeizhuangObj.SetActive(false);
            mName = member.name;
            mNameText.text = mName;
            SetPlayerCoin(false, member.jetton);
        }

        // History record of the seat
        public void SetPlayer(hisMemberInfo member, bool isPeizhuang, bool isShowPlayInfo)
        {
            mInfoRoot.SetActive(isShowPlayInfo);
            mPeizhuangObj.SetActive(isPeizhuang);
            mName = member.nickName;
            mNameText.text = mName;
            SetPlayerCoin(false, member.jetton);
            ShowWinCoin(member.winJetton, false);
        }

        /// <summary>
        /// Clears the round first, then the name and coin texts.
        /// </summary>
        public void SetDefault()
        {
            ResetUIGame4PlayerPoker();
            mName = string.Empty;
            mNameText.text = string.Empty;
            mCoinText.text = string.Empty;
            mPeizhuangObj.SetActive(false);
        }

        // type: the poker type shown; index: the pot whose slot shows it
        public void SetPlayerPokerResult(int type, int index)
        {
            // An index past mResultImages throws. The sprite path is PointGame/type_ followed by
            // the number, so type 3 loads PointGame/type_3.
            Image result = mResultImages[index];
            result.gameObject.SetActive(true);
            result.sprite = Resources.Load<Sprite>("PointGame/type_" + type);
        }

        public void ResetPokerType()
        {
            foreach (Image result in mResultImages)
            {
                result.gameObject.SetActive(false);
            }
        }

        // time < 0 keeps the text, else it hides after time seconds
        public void SetSeats(string seats, float time)
        {
            // Kills a pending hide so that an older timer cannot hide the new text early.
            if (mSeatsTween != null)
            {
                mSeatsTween.Kill();
                mSeatsTween = null;
            }
            mSeatsText.gameObject.SetActive(true);
            mSeatsText.text = seats;
            // A time of 2 hides the text after 2 seconds, and -1 leaves it shown until
            // ResetUIGame4PlayerPoker.
            if (time >= 0)
            {
                mSeatsTween = DOTween.Sequence().AppendInterval(time).OnComplete(() => mSeatsText.gameObject.SetActive(false));
            }
        }

        public void ShowBetAnimation()
        {
            mBetChip.gameObject.SetActive(true);
            // The chip grows from scale 0 to 1 over 0.3 seconds.
            mBetChip.localScale = Vector3.zero;
            mBetChip.DOScale(1f, 0.3f);
        }

        // isTurn: the bet is made now, so the chip animation plays
        public void SetPokerBetAction(BetType betType, long total, bool isTurn)
        {
            // None hides the label, but the text is still set to the enum name.
            mBetActionText.gameObject.SetActive(betType != BetType.None);
            mBetActionText.text = betType.ToString();
            mBetTotal = total;
            // The amount shows only when it is above zero, written in the short chip style.
            mBetCoinText.gameObject.SetActive(total > 0);
            UIUtils.SetText(mBetCoinText, Commons.GetPokStyleChips(total), mBetCoinText.fontSize);
            if (isTurn)
            {
                ShowBetAnimation();
            }
        }

        // The seat's chips on the table (the blinds at the start of a round)
        public long GetBlindsNum()
        {
            return mBetTotal;
        }

        public void ResetLastChips()
        {
            mBetTotal = 0;
            mBetCoinText.gameObject.SetActive(false);
            mBetChip.gameObject.SetActive(false);
        }

        // Covering moves the cards to diePos (at once unless isTurn); uncovering puts them back
        public Tween SetPokerCoverState(bool cover, Transform diePos, bool isTurn)
        {
            mCoverObj.SetActive(cover);
            // A move that is still running is killed, so two moves never drive the container at
            // once.
            if (mMoveTween != null)
            {
                mMoveTween.Kill();
                mMoveTween = null;
            }

            // Uncovering jumps back to home without a tween, so diePos may be null here, as
            // ResetUIGame4PlayerPoker passes it.
            if (!cover)
            {
                if (mPokerMoved)
                {
                    mPokerContainer.localPosition = mPokerHome;
                    mPokerMoved = false;
                }
                return null;
            }

            // Home is saved only on the first cover, so a second cover before uncovering still
            // returns the cards to the original spot.
            if (!mPokerMoved)
            {
                mPokerHome = mPokerContainer.localPosition;
                mPokerMoved = true;
            }
            // Duration 0 places the cards at once when it is not the seat's turn. The id
            // "Move"+mIndex lets DOTween calls find this seat's move by id.
            mMoveTween = mPokerContainer.DOMove(diePos.position, isTurn ? MOVE_TIME : 0f).SetId("Move" + mIndex);
            // The return is null when uncovering, otherwise it is the move tween for callers to
            // chain on.
            return mMoveTween;
        }

        public void SetRightPokerCover(bool cover)
        {
            mCoverObj.SetActive(cover);
        }

        /// <summary>
        /// Shows one pot's result: the type goes in that pot's slot and the win amount appears
        /// without animation.
        /// </summary>
        public void SetPokerCoverDetails(PotCmpRes result)
        {
            SetPlayerPokerResult(result.pokerType, result.potIndex);
            ShowWinCoin(result.winJetton, false);
        }

        // Shows the hand face up
        public void SetPokerCoverCard2(CmpPlayer member, int[] cards)
        {
            mCoverObj.SetActive(false);
            // A child shows a card only while its index is below cards.Length. With 3 children and
            // cards {12, 40}, poker_12 and poker_40 show and the third child hides. Cards beyond
            // the child count are not shown.
            for (int i = 0; i < mPokerContainer.childCount; i++)
            {
                Transform card = mPokerContainer.GetChild(i);
                card.gameObject.SetActive(i < cards.Length);
                if (i < cards.Length)
                {
                    card.GetComponent<Image>().sprite = Resources.Load<Sprite>("PointGame/poker_" + cards[i]);
                }
            }
            // The shown hand's type always goes into the first pot's slot.
            SetPlayerPokerResult(member.pokerType, 0);
            ShowWinCoin(member.winJetton, false);
        }

        public Transform GetPokerContainer()
        {
            return mPokerContainer;
        }

        public UIPointSendCardAnimation GetSendCardAnimation()
        {
            return mSendCardAnimation;
        }

        public void ResetPlayerPokerRotation(int roomCount, bool isPlaying)
        {
            // A 7-seat room tilts the cards by mSevenAngle around z, and any other count sets them
            // level.
            Vector3 angle = new Vector3(0f, 0f, roomCount == 7 ? mSevenAngle : 0f);
            // During play the turn takes 0.5 seconds, otherwise it snaps into place.
            if (isPlaying)
            {
                mPokerContainer.DORotate(angle, MOVE_TIME);
            }
            else
            {
                mPokerContainer.rotation = Quaternion.Euler(angle.x, angle.y, angle.z);
            }
        }

        public void ResetPlayerName()
        {
            mNameText.text = mName;
        }

        // isRight (my own seat) shows the exact coin, other seats the short form
        public void SetPlayerCoin(bool isRight, long coin)
        {
            // For example, 1234567 on the player's own seat shows as 1,234,567.
            if (isRight)
            {
                UIUtils.SetNumber(mCoinText, coin, true, mCoinText.fontSize);
            }
            else
            {
                UIUtils.SetText(mCoinText, Commons.GetPokStyleChips(coin), mCoinText.fontSize);
            }
        }

        public void ShowWinCoin(long coin, bool anim)
        {
            mWinCoinText.gameObject.SetActive(true);
            // A positive amount gets a + sign and the win effect. Zero or less is shown with no
            // added sign and no effect.
            UIUtils.SetText(mWinCoinText, (coin > 0 ? "+" : string.Empty) + Commons.GetPokStyleChips(coin), mWinCoinText.fontSize);
            mWinEffect.SetActive(coin > 0);
            if (anim)
            {
                // The rise restarts from 0 each time, so repeated wins animate alike.
                mWinCoinText.rectTransform.anchoredPosition = Vector2.zero;
                mWinCoinText.rectTransform.DOAnchorPosY(WIN_COIN_RISE, MOVE_TIME);
            }
        }

        public void ClearPlayerWinEffect()
        {
            mWinCoinText.gameObject.SetActive(false);
            mWinEffect.SetActive(false);
        }

        // The turn frame shows, full, while a playing seat has its turn (isTag); betType is not shown
        public void ResetPlayerUIGame4PlayerPokerTurnTime(long betType, bool isPlaying, bool isTag)
        {
            // The fill goes back to full on every call, whether the frame is shown or hidden.
            mTurnFrame.gameObject.SetActive(isPlaying && isTag);
            mTurnFrame.fillAmount = 1f;
        }

        public void IsRandMask(bool state)
        {
            mMask.SetActive(state);
        }

        // Clears the round: cards, cover, result, bet, win, turn frame, mask, seats text
        public void ResetUIGame4PlayerPoker()
        {
            // Uncovering first puts the container back at its home before the card children are
            // hidden.
            SetPokerCoverState(false, null, false);
            for (int i = 0; i < mPokerContainer.childCount; i++)
            {
                mPokerContainer.GetChild(i).gameObject.SetActive(false);
            }
            ResetPokerType();
            mBetActionText.gameObject.SetActive(false);
            ResetLastChips();
            ClearPlayerWinEffect();
            mTurnFrame.gameObject.SetActive(false);
            mMask.SetActive(false);
            mSeatsText.gameObject.SetActive(false);
        }
    }
}
