/*
 * Drives one table seat's display, copying most changes onto two sets of child views, one for the
 * horizontal layout and one for the vertical, each behind a null check so either set may be left
 * unassigned. Seat state lives in the ChairStatus held in _data. SetSeat and SetChairStatus
 * replace it, while SetRoomMember, SetSettlement, ClearSeat and ResetRound edit it in place.
 * Refresh then redraws both layouts from it, first through ResetUIState (stop the countdown, clear
 * cards) and then through RefreshMyCards, which rebuilds the local player's hand from holeCards
 * via a display list that keeps the player's own card order. Countdown, dealt-card and chip tweens
 * are kept in fields so later calls and StopAllEffects can kill them.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game42
{
	internal class UIGame42Player : MonoBehaviour
	{
		[Space(10f)]
		[Header("Child Script Horizontal")]
		[SerializeField]
		private UIGame42PlayerUI m_UIScpH;

		[SerializeField]
		private UIGame42PlayerCard m_CardScpH;

		[SerializeField]
		private UIGame42PlayerLack m_LackScpH;

		[SerializeField]
		private UIGame42PlayerTalk m_TalkScpH;

		[Header("Child Script Vertical")]
		[SerializeField]
		private UIGame42PlayerUI m_UIScpV;

		[SerializeField]
		private UIGame42PlayerCard m_CardScpV;

		[SerializeField]
		private UIGame42PlayerLack m_LackScpV;

		[SerializeField]
		private UIGame42PlayerTalk m_TalkScpV;

		[Space(10f)]
		private Tweener _countdownTw;

		/// <summary>
		/// Tweens started by FlyCard. DealCard kills them before dealing again, but only
		/// StopAllEffects empties the list.
		/// </summary>
		private List<Tweener> _flycardTwLst = new List<Tweener>();

		private Sequence _flychipsSeq;

		/// <summary>
		/// Null until SetSeat, SetChairStatus or ResetData runs. Most methods here dereference it
		/// without a check, so one of those must come first.
		/// </summary>
		private GAPLEProto.ChairStatus _data;

		private int _headIcon;

		private bool _isMySeat;

		private bool _isRobot;

		private bool _isDealer;

		/// <summary>
		/// The local player's hand in on-screen order. An index into this list is the slot index
		/// passed to gvf and gvh, so the list and the card views must change together.
		/// </summary>
		private List<int> _cardDisplayLst = new List<int>();

		internal bool IsPlaying()
		{
			return this._data != null && this._data.isPlaying;
		}

		internal bool IsMySeat()
		{
			return this._isMySeat;
		}

		internal bool IsSet()
		{
			return this._data != null && this._data.bIsSet;
		}

		internal int GetChairId()
		{
			// Gives -1 when no seat data has been set.
			return (this._data != null) ? this._data.charId : -1;
		}

		internal string GetPlayerNickName()
		{
			return (this._data != null) ? this._data.playerNickName : "";
		}

		internal string GetPlayerId()
		{
			return (this._data != null) ? this._data.playerid : "";
		}

		internal bool IsDealer()
		{
			return this._isDealer;
		}

		internal int GetHeadIcon()
		{
			return this._headIcon;
		}

		internal void SetRoomMember(ClientProto.RoomMember member, bool isPlaying)
		{
			// Edits the existing _data in place, so _data must already be set. Both jetton fields
			// take member.jetton, and seat, dealer and robot flags are reset. int.TryParse writes
			// 0 on failure, so an icon of "12" gives 12 and an empty or non-numeric icon gives 0.
			if (member != null)
			{
				this._data.charId = member.chair;
				this._data.bIsSet = member.bReady;
				this._data.playerid = member.id;
				this._data.playerNickName = member.name;
				this._data.totalJetton = member.jetton;
				this._data.allPacketJetton = member.jetton;
				this._data.cardCount = 0;
				this._data.isPlaying = isPlaying;
				this._isMySeat = false;
				this._isDealer = false;
				this._isRobot = false;
				int.TryParse(member.icon, out this._headIcon);
				this.Refresh();
			}
		}

		internal void SetSeat(GAPLEProto.ChairStatus chairStatus, ClientProto.RoomMember member, bool isMySeat)
		{
			// Keeps the given object as _data, so later setters write into that same object.
			// _headIcon is kept when member is null, and _isDealer is never touched here.
			if (chairStatus != null)
			{
				this._data = chairStatus;
				this._isMySeat = isMySeat;
				this._isRobot = false;
				if (member != null)
				{
					int.TryParse(member.icon, out this._headIcon);
				}
				this.Refresh();
				return;
			}
		}

		internal void SetSettlement(GAPLEProto.CmpPlayer result)
		{
			// Takes the final jetton values from the settlement result, then turns card play off
			// with the -1, -1 range used elsewhere for "no range".
			if (result != null)
			{
				this._data.charId = result.CharId;
				this._data.playerid = result.playerid;
				this._data.playerNickName = result.nickName;
				this._data.totalJetton = result.finalJetton;
				this._data.allPacketJetton = result.allPacketJetton;
				this.Refresh();
				this.SetCardsPlayable(false, -1, -1);
				return;
			}
		}

		/// <summary>
		/// Empties the seat in place without calling Refresh. Only the sit-down state and the robot
		/// mark are pushed to the views. The icon becomes -1 here, whereas ResetData uses 0.
		/// </summary>
		internal void ClearSeat()
		{
			this._data.bIsSet = false;
			this._data.playerid = string.Empty;
			this._data.playerNickName = string.Empty;
			this._data.totalJetton = 0L;
			this._data.allPacketJetton = 0L;
			this._data.cardCount = 0;
			this._data.isPlaying = false;
			this._data.holeCards = new int[0];
			this._data.notHaveDice = new int[0];
			this._data.playerAction = jp.enTPBetState_WAIT;
			this._data.willLobby = false;
			this._data.willStandUp = false;
			this._headIcon = -1;
			this._isMySeat = false;
			this.SetRobot(false);
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.SetSitdown(false);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.SetSitdown(false);
			}
		}

		internal void ResetData()
		{
			// The only place a fresh ChairStatus is created. _isRobot and the card views are left
			// as they are.
			this._data = new GAPLEProto.ChairStatus();
			this._headIcon = 0;
			this._isMySeat = false;
			this._isDealer = false;
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.SetSitdown(false);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.SetSitdown(false);
			}
		}

		internal void ResetRound()
		{
			// Round fields are cleared only while a player id is present. notHaveDice becomes null
			// here rather than an empty array, and Refresh passes that value on to the lack views.
			if (this._data != null && !string.IsNullOrEmpty(this._data.playerid))
			{
				this._data.isPlaying = false;
				this._data.cardCount = 0;
				this._data.holeCards = new int[0];
				this._data.notHaveDice = null;
				this._data.playerAction = jp.enTPBetState_WAIT;
			}
			this._isDealer = false;
			this._isRobot = false;
			this.Refresh();
		}

		internal void SetChairStatus(GAPLEProto.ChairStatus chairStatus)
		{
			if (chairStatus != null)
			{
				this._data = chairStatus;
				this.Refresh();
				return;
			}
		}

		internal void SetTotalJettonValue(long totalJetton)
		{
			// Stores the value without updating any view; the next Refresh shows it.
			this._data.totalJetton = totalJetton;
		}

		internal void SetCardCount(int count)
		{
			if (this.m_CardScpH != null)
			{
				this.m_CardScpH.gve(count);
			}
			if (this.m_CardScpV != null)
			{
				this.m_CardScpV.gve(count);
			}
			this._data.cardCount = count;
		}

		private void SetHoleCards(int[] holeCards)
		{
			// A null array leaves cardCount at its old value but is still stored.
			if (holeCards != null)
			{
				this._data.cardCount = holeCards.Length;
			}
			this._data.holeCards = holeCards;
		}

		internal void UpdateHoleCards(int[] holeCards)
		{
			this.SetHoleCards(holeCards);
			this.RefreshMyCards();
		}

		internal void DealCard(int dice, Transform[] cardPosTF)
		{
			// Stops any card still in flight from an earlier deal before this one starts.
			this._flycardTwLst.ForEach(delegate(Tweener e)
			{
				e.Kill(false);
			});
			if (this.m_CardScpH != null)
			{
				// cardPosTF[0] is the deal point for the horizontal layout and cardPosTF[1] for
				// the vertical one.
				this.FlyCard(this.m_CardScpH, dice, cardPosTF[0]);
			}
			if (this.m_CardScpV != null)
			{
				this.FlyCard(this.m_CardScpV, dice, cardPosTF[1]);
			}
		}

		private void FlyCard(UIGame42PlayerCard cardUI, int index, Transform toParentTF)
		{
			// The own seat flies the card in the dealt slot; other seats use the single view gvi
			// returns.
			UIGame42Card card = (!this._isMySeat) ? cardUI.gvi() : cardUI.gvh(index);
			if (!(card == null))
			{
				Transform parent = card.transform.parent;
				// Parenting to the deal point, zeroing the local transform and parenting back puts
				// the card at the deal point in world space while it stays under its own parent,
				// because SetParent keeps the world position by default.
				card.transform.SetParent(toParentTF);
				card.transform.localPosition = Vector3.zero;
				card.transform.localRotation = Quaternion.identity;
				card.transform.localScale = Vector3.one;
				card.transform.SetParent(parent);
				card.gameObject.SetActive(true);
				// Gives a world scale of 0.6 under a uniformly scaled parent: a parent scale of
				// 1.2 gives a local scale of 0.5.
				card.transform.localScale = Vector3.one * 0.6f / card.transform.parent.localScale.x;
				this._flycardTwLst.Add(card.transform.DOLocalMove(Vector3.zero, 0.12f, false));
				this._flycardTwLst.Add(card.transform.DORotate(Vector3.zero, 0.12f));
				// All three tweens last 0.12 s, and the hand is updated in the scale tween's
				// callback. Dealing index 3, for example, sets the count to 4.
				this._flycardTwLst.Add(card.transform.DOScale(Vector3.one, 0.12f).OnComplete(delegate ()
				{
					this.SetCardCount(index + 1);
					cardUI.gvj();
					cardUI.gva(index + 1);
				}
				));
			}
		}

		internal void SetTotalJetton(long totalJetton, bool showEffect)
		{
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.JumpChips(totalJetton, showEffect);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.JumpChips(totalJetton, showEffect);
			}
			// The views animate toward the new amount; the stored value changes at once.
			this._data.totalJetton = totalJetton;
		}

		internal void ShowJettonChange(long change)
		{
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.ShowWinChips(change);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.ShowWinChips(change);
			}
		}

		internal void ShowTalk(bool manual, string content)
		{
			if (this.m_TalkScpH != null)
			{
				this.m_TalkScpH.gvz(manual, content, UIGame42ResHelper.gxq().gxt());
			}
			if (this.m_TalkScpV != null)
			{
				this.m_TalkScpV.gvz(manual, content, UIGame42ResHelper.gxq().gxt());
			}
		}

		internal void SetMissingDice(int[] missingDice)
		{
			if (this.m_LackScpH != null)
			{
				this.m_LackScpH.gvx(missingDice);
			}
			if (this.m_LackScpV != null)
			{
				this.m_LackScpV.gvx(missingDice);
			}
			// Also stored so that a later Refresh redraws the same marks.
			this._data.notHaveDice = missingDice;
		}

		internal void RevealCards(int[] dice)
		{
			// The own seat only has play disabled, using the same call SetCardsPlayable(false, -1,
			// -1) makes; dice is used only for other seats.
			if (this.IsMySeat())
			{
				if (this.m_CardScpH != null)
				{
					this.m_CardScpH.gvl(false, -1, -1);
				}
				if (this.m_CardScpV != null)
				{
					this.m_CardScpV.gvl(false, -1, -1);
				}
			}
			else
			{
				if (this.m_CardScpH != null)
				{
					this.m_CardScpH.gvm(dice);
				}
				if (this.m_CardScpV != null)
				{
					this.m_CardScpV.gvm(dice);
				}
			}
		}

		internal void ShowResultMark()
		{
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.ShowWinTip(true);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.ShowWinTip(true);
			}
		}

		internal void StartCountdown(int remainTime, int totalTime)
		{
			// Killing with completion runs the old tween's OnComplete, so its views are zeroed and
			// its sound call made before the new countdown starts.
			if (this._countdownTw != null)
			{
				TweenExtensions.Kill(this._countdownTw, true);
				this._countdownTw = null;
			}
			if (this.m_CardScpH != null)
			{
				this.m_CardScpH.gvr();
			}
			if (this.m_CardScpV != null)
			{
				this.m_CardScpV.gvr();
			}
			float total = oi.heo(totalTime);
			float remaining = oi.heo(remainTime);
			bool imminent = false;
			// Duration equals the starting remaining value and the tween runs linearly to 0, so
			// the value falls by one per second. Starting at 10, it reaches 3 after 7 seconds, and
			// the warning sound plays once, guarded by imminent.
			this._countdownTw = DOTween.To(() => remaining, delegate (float value)
			{
				remaining = value;
				if (this.m_UIScpH != null)
				{
					this.m_UIScpH.SetCountdown(remaining, total);
				}
				if (this.m_UIScpV != null)
				{
					this.m_UIScpV.SetCountdown(remaining, total);
				}
				if (remaining <= 3f && !imminent)
				{
					imminent = true;
					LMMonoSingleton<SoundManager>.GetInstance().PlaySoundPath(LMMonoSingleton<Game42LocManager>.GetInstance().GetSE_Path(SeCode.PLAYER_LAST5S));
				}
			}, 0f, remaining).OnComplete(delegate ()
			{
				if (this.m_UIScpH != null)
				{
					this.m_UIScpH.SetCountdown(0f, 0f);
				}
				if (this.m_UIScpV != null)
				{
					this.m_UIScpV.SetCountdown(0f, 0f);
				}
				if (this.m_CardScpH != null)
				{
					this.m_CardScpH.gvq();
					this.m_CardScpH.gvs();
				}
				if (this.m_CardScpV != null)
				{
					this.m_CardScpV.gvq();
					this.m_CardScpV.gvs();
				}
				// The same sound path played at the three-second mark is passed to cbp when the
				// countdown ends.
				LMMonoSingleton<SoundManager>.GetInstance().cbp(LMMonoSingleton<Game42LocManager>.GetInstance().GetSE_Path(SeCode.PLAYER_LAST5S));
			}).SetEase(Ease.Linear);
		}

		internal void ClearCards()
		{
			int[] noCards = new int[0];
			if (this.m_CardScpH != null)
			{
				this.m_CardScpH.guz(noCards);
			}
			if (this.m_CardScpV != null)
			{
				this.m_CardScpV.guz(noCards);
			}
		}

		internal void RemoveCard(int card)
		{
			// The index is looked up before the removal and then used for the views. List.Remove
			// drops the same first match that FindIndex found, so the list and the views stay
			// aligned. A card that is not in the hand changes nothing.
			int index = this._cardDisplayLst.FindIndex((int c) => c == card);
			if (index != -1)
			{
				this._cardDisplayLst.Remove(card);
				this._data.holeCards = this._cardDisplayLst.ToArray();
				if (this.m_CardScpH != null)
				{
					this.m_CardScpH.gvf(index);
				}
				if (this.m_CardScpV != null)
				{
					this.m_CardScpV.gvf(index);
				}
			}
		}

		internal void SetCardsPlayable(bool enable, int min, int max)
		{
			// Only the local player's cards can be made playable.
			if(this._isMySeat)
			{
                if (this.m_CardScpH != null)
                {
                    this.m_CardScpH.gvl(enable, min, max);
                }
                if (this.m_CardScpV != null)
                {
                    this.m_CardScpV.gvl(enable, min, max);
                }
            }
		}

        internal void SetWillLobby(bool willLobby)
        {
            this._data.willLobby = willLobby;
            if (this.m_UIScpH != null)
            {
                this.m_UIScpH.SetWillLobby(willLobby);
            }
            if (this.m_UIScpV != null)
            {
                this.m_UIScpV.SetWillLobby(willLobby);
            }
        }

        internal void SetWillStandUp(bool willStandUp)
        {
            this._data.willStandUp = willStandUp;
            if (this.m_UIScpH != null)
            {
                this.m_UIScpH.SetWillStandup(willStandUp);
            }
            if (this.m_UIScpV != null)
            {
                this.m_UIScpV.SetWillStandup(willStandUp);
            }
        }

		internal void HideJettonChange()
		{
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.StopHeadExplosion();
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.StopHeadExplosion();
			}
		}

        internal void RefreshPage(UIWhirlScp.a page)
		{
			// Plays the head effect only in the layout that page names.
			if (this.m_UIScpH != null && page == UIWhirlScp.a.Horizontal)
			{
				this.m_UIScpH.PlayHeadExplosion();
			}
			if (this.m_UIScpV != null && page == UIWhirlScp.a.Vertical)
			{
				this.m_UIScpV.PlayHeadExplosion();
			}
		}

		internal void RefreshCardLayout(UIWhirlScp.a page)
		{
			// Any value other than Horizontal selects the vertical card view. Neither branch
			// checks for null, so the chosen view must be assigned.
			if (page == UIWhirlScp.a.Horizontal)
			{
				this.m_CardScpH.gul();
				return;
			}
			this.m_CardScpV.gul();

		}

		internal void ShowPlayerUI()
		{
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.gameObject.SetActive(true);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.gameObject.SetActive(true);
			}
		}

		internal void HidePlayerUI()
		{
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.gameObject.SetActive(false);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.gameObject.SetActive(false);
			}
		}

		internal Transform[] GetChipTargets()
		{
			// Slot 0 is the horizontal layout and slot 1 the vertical; a missing layout leaves
			// null.
			Transform[] targets = new Transform[2];
			if (this.m_UIScpH != null)
			{
				targets[0] = this.m_UIScpH.GetTransform();
			}
			else
			{
				targets[0] = null;
			}
			if (this.m_UIScpV != null)
			{
				targets[1] = this.m_UIScpV.GetTransform();
			}
			else
			{
				targets[1] = null;
			}
			return targets;
		}

		internal float FlyChips(Transform[] targetPosTF)
		{
			if (this._flychipsSeq != null)
			{
				this._flychipsSeq.Kill(false);
			}
			this._flychipsSeq = DOTween.Sequence();
			// Each chip starts 0.08 s after the previous one and moves for 2 s. With 5 chips the
			// sequence ends at 0.32 + 2 = 2.32 s.
			float duration = 2f;
			float interval = 0.08f;
			Ease ease = Ease.InOutQuint;
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.PlayFlyChips();
				Image[] flyChipsH = this.m_UIScpH.GetFlyChips();
				for (int i = 0; i < flyChipsH.Length; i++)
				{
					// Chips restart from their own anchor each time, and target positions are read
					// once when the tweens are built.
					flyChipsH[i].rectTransform.anchoredPosition = Vector3.zero;
					this._flychipsSeq.Insert(i * interval, flyChipsH[i].rectTransform.DOMove(targetPosTF[0].position, duration, false).SetEase(ease));
				}
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.PlayFlyChips();
				Image[] flyChipsV = this.m_UIScpV.GetFlyChips();
				for (int j = 0; j < flyChipsV.Length; j++)
				{
					flyChipsV[j].rectTransform.anchoredPosition = Vector3.zero;
					this._flychipsSeq.Insert(j * interval, flyChipsV[j].rectTransform.DOMove(targetPosTF[1].position, duration, false).SetEase(ease));
				}
			}
			this._flychipsSeq.OnComplete(this.OnChipsFlyComplete);
			// Returns 1.6 whatever the chip count, so a caller waiting on this value resumes
			// before the last chip lands.
			return duration - 0.4f;
		}

		private void OnChipsFlyComplete()
		{
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.HideFlyChips();
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.HideFlyChips();
			}
			// Clearing the field lets WaitForChipsFly return straight away once the chips have
			// landed.
			this._flychipsSeq = null;
		}

		internal UIGame42Card[] GetCardViews(int card)
		{
			UIGame42Card[] views = new UIGame42Card[2];
			// Own-seat lookups go by card value in the display list; a value not in the hand
			// yields null views.
			int listIndex = (!this._isMySeat) ? 0 : this._cardDisplayLst.FindIndex((int e) => e == card);
			if (this.m_CardScpH != null)
			{
				views[0] = (((!this._isMySeat) ? this.m_CardScpH.gvi() : ((listIndex != -1) ? this.m_CardScpH.gvh(listIndex) : null)));
			}
			else
			{
				views[0] = null;
			}
			if (this.m_CardScpV != null)
			{
				views[1] = (((!this._isMySeat) ? this.m_CardScpV.gvi() : ((listIndex != -1) ? this.m_CardScpV.gvh(listIndex) : null)));
			}
			else
			{
				views[1] = null;
			}
			return views;
		}

		internal IEnumerator PlayCardShine(int[] cardArray)
		{
			// Waits one frame before the first shine step.
			yield return null;
			Sprite[] frames = UIGame42ResHelper.gxq().gxu();
			int head = 0;
			// A window frames.Length cards wide slides along the hand, one card every 0.02 s. With
			// 3 frames, tail starts at -2 and head at 0. The leading card gets frame 0 and the
			// card two behind it gets frame 2, and indexes below 0 are skipped. With 7 cards, tail
			// runs from -2 to 7, which is 10 steps and about 0.2 s.
			int tail = -frames.Length + 1;
			while (tail <= cardArray.Length)
			{
				for (int i = tail; i <= head; i++)
				{
					if (i >= 0)
					{
						if (this.m_CardScpH != null)
						{
							this.m_CardScpH.gvp(i, frames[head - i]);
						}
						if (this.m_CardScpV != null)
						{
							this.m_CardScpV.gvp(i, frames[head - i]);
						}
					}
				}
				if (this.m_CardScpH != null)
				{
					// Called with the index of the trailing edge once the window has passed that
					// card.
					this.m_CardScpH.gvo(tail);
					this.m_CardScpH.gvb(tail);
				}
				if (this.m_CardScpV != null)
				{
					this.m_CardScpV.gvo(tail);
					this.m_CardScpV.gvb(tail);
				}
				head++;
				tail++;
				yield return new WaitForSeconds(0.02f);
			}
		}

		internal IEnumerator WaitForChipsFly()
		{
			if (this._flychipsSeq != null)
			{
				// Ends when the chip sequence finishes, or after one frame when no chips are
				// flying.
				yield return this._flychipsSeq.WaitForCompletion();
			}
			else
			{
				yield return null;
			}
		}

		private void SyncCardDisplayList(int[] newHoleCards)
		{
			// Keeps the player's current order when the new hand holds the same cards and replaces
			// it with the new order otherwise. With the list [5,2,9], a new hand of [2,9,5] leaves
			// it unchanged, while [2,9,7] replaces it. The check counts cards and tests membership
			// only, so [5,5,2] and [5,2,2] count as the same hand.
			if (newHoleCards.Length != this._cardDisplayLst.Count)
			{
				this._cardDisplayLst.Clear();
				this._cardDisplayLst.AddRange(newHoleCards);
			}
			else
			{
				for (int i = 0; i < newHoleCards.Length; i++)
				{
					if (!this._cardDisplayLst.Contains(newHoleCards[i]))
					{
						this._cardDisplayLst.Clear();
						this._cardDisplayLst.AddRange(newHoleCards);
						break;
					}
				}
			}
		}

		internal void SetDisplayMode(int seatIndex)
		{
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.SetSeatNum(seatIndex);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.SetSeatNum(seatIndex);
			}
		}

		internal void RefreshMyCards()
		{
			// Only the local player's hand is drawn from card values.
			if (this._isMySeat)
			{
				this.SyncCardDisplayList(this._data.holeCards);
				if (this.m_CardScpH != null)
				{
					this.m_CardScpH.guy(this._isMySeat, this._data.isPlaying);
					this.m_CardScpH.guz(this._cardDisplayLst.ToArray());
					this.m_CardScpH.gvc(this._data.cardCount);
					this.m_CardScpH.gvg();
				}
				if (this.m_CardScpV != null)
				{
					this.m_CardScpV.guy(this._isMySeat, this._data.isPlaying);
					this.m_CardScpV.guz(this._cardDisplayLst.ToArray());
					this.m_CardScpV.gvc(this._data.cardCount);
					this.m_CardScpV.gvg();
				}
			}
		}

		internal int[] GetDisplayCards()
		{
			// Returns a copy, so callers cannot change the display list.
			return this._cardDisplayLst.ToArray();
		}

		internal void SetDealer(bool isDealer)
		{
			this._isDealer = isDealer;
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.SetDealer(isDealer);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.SetDealer(isDealer);
			}
		}

		internal void SetTurnMark(bool show)
		{
			if (this.m_UIScpH != null)
			{
				// The turn mark is shown through the views' ShowPass.
				this.m_UIScpH.ShowPass(show);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.ShowPass(show);
			}
		}

		internal void StopAllEffects()
		{
			if (this._countdownTw != null)
			{
				// Unlike StartCountdown, this kill does not complete the tween, so its OnComplete
				// reset and sound call are skipped.
				TweenExtensions.Kill(this._countdownTw, false);
				this._countdownTw = null;
			}
			this._flycardTwLst.ForEach(delegate(Tweener e)
			{
				e.Kill(false);
			});
			this._flycardTwLst.Clear();
			if (this._flychipsSeq != null)
			{
				this._flychipsSeq.Kill(false);
				this._flychipsSeq = null;
			}
			if (this.m_CardScpH != null)
			{
				this.m_CardScpH.gux();
				this.m_CardScpH.gvj();
				this.m_CardScpH.gvs();
				this.m_CardScpH.gvo(7);
				// After the effects stop, the card count is put back to the size of the display
				// list.
				this.m_CardScpH.gve(this._cardDisplayLst.Count);
			}
			if (this.m_CardScpV != null)
			{
				this.m_CardScpV.gux();
				this.m_CardScpV.gvj();
				this.m_CardScpV.gvs();
				this.m_CardScpV.gvo(7);
				this.m_CardScpV.gve(this._cardDisplayLst.Count);
			}
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.StopAllEffects();
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.StopAllEffects();
			}
		}

		internal void SetCardsInteractable(bool enable)
		{
			if (this.m_CardScpH != null)
			{
				this.m_CardScpH.gvd(enable);
			}
			if (this.m_CardScpV != null)
			{
				this.m_CardScpV.gvd(enable);
			}
		}

		internal void Refresh()
		{
			// Starts from a reset state so marks from an earlier seat or round do not carry over.
			this.ResetUIState();
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.SetSitdown(this._data.bIsSet);
				this.m_UIScpH.SetMySeatLayout(this._isMySeat);
				if (this._data.bIsSet)
				{
					this.m_UIScpH.SetNickname(this._data.playerNickName);
					this.m_UIScpH.SetChips(this._data.totalJetton);
					this.m_UIScpH.SetWaiting(!this._data.isPlaying && this._isMySeat);
					// Players who are not in the current round get a gray head image.
					Color imgColor = (!this._data.isPlaying) ? Color.gray : Color.white;
					Sprite headIconSpr = mt.bax(this._headIcon);
					this.m_UIScpH.SetHead(headIconSpr, imgColor);
				}
				this.m_UIScpH.SetCountdown(0f, 0f);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.SetSitdown(this._data.bIsSet);
				this.m_UIScpV.SetMySeatLayout(this._isMySeat);
				if (this._data.bIsSet)
				{
					this.m_UIScpV.SetNickname(this._data.playerNickName);
					this.m_UIScpV.SetChips(this._data.totalJetton);
					this.m_UIScpV.SetWaiting(!this._data.isPlaying && this._isMySeat);
					Color imgColor2 = (!this._data.isPlaying) ? Color.gray : Color.white;
					Sprite headIconSpr2 = mt.bax(this._headIcon);
					this.m_UIScpV.SetHead(headIconSpr2, imgColor2);
				}
				this.m_UIScpV.SetCountdown(0f, 0f);
			}
			// Runs before the count update below, which applies to every seat, including other
			// players shown only by card count.
			this.RefreshMyCards();
			if (this.m_CardScpH != null)
			{
				this.m_CardScpH.guy(this._isMySeat, this._data.isPlaying);
				this.m_CardScpH.gve(this._data.cardCount);
			}
			if (this.m_CardScpV != null)
			{
				this.m_CardScpV.guy(this._isMySeat, this._data.isPlaying);
				this.m_CardScpV.gve(this._data.cardCount);
			}
			if (this.m_LackScpH != null)
			{
				this.m_LackScpH.gvx(this._data.notHaveDice);
			}
			if (this.m_LackScpV != null)
			{
				this.m_LackScpV.gvx(this._data.notHaveDice);
			}
		}

		internal void ResetUIState()
		{
			// A zero countdown kills any running one and sets its display back to empty.
			this.StartCountdown(0, 0);
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.SetDealer(this._isDealer);
				this.m_UIScpH.SetHeadColor(Color.white);
				this.m_UIScpH.SetRobot(this._isRobot, this._isMySeat);
				this.m_UIScpH.ShowPass(false);
				this.m_UIScpH.ShowWinTip(false);
				this.m_UIScpH.SetWillLobby(this._data.willLobby);
				this.m_UIScpH.SetWillStandup(this._data.willStandUp);
				this.m_UIScpH.HideFlyChips();
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.SetDealer(this._isDealer);
				this.m_UIScpV.SetHeadColor(Color.white);
				this.m_UIScpV.SetRobot(this._isRobot, this._isMySeat);
				this.m_UIScpV.ShowPass(false);
				this.m_UIScpV.ShowWinTip(false);
				this.m_UIScpV.SetWillLobby(this._data.willLobby);
				this.m_UIScpV.SetWillStandup(this._data.willStandUp);
				this.m_UIScpV.HideFlyChips();
			}
			this.ClearCards();
			this.SetCardsInteractable(true);
			if (this.m_CardScpH != null)
			{
				this.m_CardScpH.gvn();
				this.m_CardScpH.gvq();
			}
			if (this.m_CardScpV != null)
			{
				this.m_CardScpV.gvn();
				this.m_CardScpV.gvq();
			}
		}

		internal void SetRobot(bool isRobot)
		{
			this._isRobot = isRobot;
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.SetRobot(isRobot, this._isMySeat);
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.SetRobot(isRobot, this._isMySeat);
			}
		}

		/// <summary>
		/// Hooked to both layouts' head buttons in Start.
		/// </summary>
		private void OnHeadClicked()
		{
			UIGame42ProfilePage.gxf(this._headIcon, this._data.playerNickName, this._data.totalJetton, this._data.allPacketJetton, this._isMySeat);
		}

		private void OnNoSeatClicked()
		{
			// Passes 1 together with this seat's chair id.
			UIGame42Root.GetInstance().hai(1, this.GetChairId());
		}

		private void Start()
		{
			if (this.m_UIScpH != null)
			{
				this.m_UIScpH.onHeadBtnClick += this.OnHeadClicked;
				this.m_UIScpH.onNoSeatBtnClick += this.OnNoSeatClicked;
			}
			if (this.m_UIScpV != null)
			{
				this.m_UIScpV.onHeadBtnClick += this.OnHeadClicked;
				this.m_UIScpV.onNoSeatBtnClick += this.OnNoSeatClicked;
			}
			if (this.m_CardScpH != null)
			{
				// Each card view is told which layout it belongs to, and both report drag results
				// to OnCardsDragEnd.
				this.m_CardScpH.Init(UIWhirlScp.a.Horizontal);
				this.m_CardScpH.onDragEndCardSync += this.OnCardsDragEnd;
			}
			if (this.m_CardScpV != null)
			{
				this.m_CardScpV.Init(UIWhirlScp.a.Vertical);
				this.m_CardScpV.onDragEndCardSync += this.OnCardsDragEnd;
			}
		}

		private void OnCardsDragEnd(int[] newHoleCards)
		{
			// Emptying the list first makes SyncCardDisplayList take its count-mismatch branch and
			// adopt the dragged order exactly. Without it, the same cards in a new order would
			// keep the old order.
			this._cardDisplayLst.Clear();
			this.SetHoleCards(newHoleCards);
			this.RefreshMyCards();
			if (this.m_CardScpH != null)
			{
				this.m_CardScpH.gvk();
			}
			if (this.m_CardScpV != null)
			{
				this.m_CardScpV.gvk();
			}
		}
	}
}
