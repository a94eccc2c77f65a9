using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game42
{
	/// <summary>
	/// One seat's cards in one layout. My seat shows my hand face up in m_Cards, each card under a
	/// slot of its own; other seats show a back card with the count, fly m_FlyCard when dealt, and use
	/// m_Cards only to reveal their hand. A card value is high * 10 + low with pips 0 to 6, so 34 is
	/// the 3|4 tile and 0 the double blank.
	/// </summary>
	internal class UIGame42PlayerCard : MonoBehaviour
	{
		private const float SPACING_H = 72f;

		private const float SPACING_V = 52f;

		[SerializeField]
		private GameObject m_HandRoot;

		[SerializeField]
		private UIGame42Card[] m_Cards;

		[SerializeField]
		private GameObject m_BackRoot;

		[SerializeField]
		private Text m_BackCountTxt;

		[SerializeField]
		private UIGame42Card m_FlyCard;

		[SerializeField]
		private GameObject m_TurnHintRoot;

		private UIWhirlScp.a _layout;

		private bool _isMySeat;

		private List<int> _values = new List<int>();

		private int _shown;

		private bool _interactable = true;

		private bool _playEnable;

		private int _playMin = -1;

		private int _playMax = -1;

		private List<Tween> _cardTws = new List<Tween>();

		private Tweener _turnHintTw;

		internal Action<int[]> onDragEndCardSync;

		internal void Init(UIWhirlScp.a layout)
		{
			this._layout = layout;
		}

		internal void guy(bool isMySeat, bool isPlaying)
		{
			this._isMySeat = isMySeat;
			this.m_HandRoot.SetActive(isMySeat);
			this.m_BackRoot.SetActive(!isMySeat && isPlaying);
		}

		internal void guz(int[] cards)
		{
			this._values = new List<int>(cards);
			for (int i = 0; i < this._values.Count && i < this.m_Cards.Length; i++)
			{
				this.m_Cards[i].SetValue(this._values[i]);
			}
			this.ShowCards(this._shown);
			this.ApplyPlayable();
		}

		internal void gvc(int n)
		{
			this.ShowCards(n);
		}

		internal void gva(int n)
		{
			this.ShowCards(n);
			this.gvg();
		}

		internal void gve(int n)
		{
			this.m_BackCountTxt.text = n.ToString();
			if (this._isMySeat)
			{
				this.ShowCards(n);
			}
		}

		private void ShowCards(int n)
		{
			this._shown = n;
			for (int i = 0; i < this.m_Cards.Length; i++)
			{
				this.m_Cards[i].gameObject.SetActive(i < n && i < this._values.Count);
			}
		}

		internal void gvf(int index)
		{
			if (index >= 0 && index < this._values.Count)
			{
				this._values.RemoveAt(index);
				if (index < this._shown)
				{
					this._shown--;
				}
				this.guz(this._values.ToArray());
				this.gvg();
			}
		}

		internal void gvg()
		{
			// The shown cards are centred on the hand root.
			float spacing = (this._layout == UIWhirlScp.a.Horizontal) ? SPACING_H : SPACING_V;
			for (int i = 0; i < this.m_Cards.Length; i++)
			{
				RectTransform slot = this.m_Cards[i].transform.parent as RectTransform;
				slot.anchoredPosition = new Vector2((i - (this._shown - 1) / 2f) * spacing, 0f);
			}
		}

		internal void gul()
		{
			this.gvg();
		}

		internal UIGame42Card gvh(int index)
		{
			return (index >= 0 && index < this._values.Count && index < this.m_Cards.Length) ? this.m_Cards[index] : null;
		}

		internal UIGame42Card gvi()
		{
			return this.m_FlyCard;
		}

		internal void gvj()
		{
			this.m_FlyCard.gameObject.SetActive(false);
		}

		// The host has no pointer input, so a drag comes as the card's slot and the slot it is dropped on.
		internal void DragCard(int fromIndex, int toIndex)
		{
			int count = Math.Min(this._shown, this._values.Count);
			if (this._interactable && fromIndex >= 0 && fromIndex < count && toIndex >= 0 && toIndex < count)
			{
				this.m_Cards[fromIndex].transform.position = this.m_Cards[toIndex].transform.parent.position;
				List<int> order = new List<int>(this._values);
				int value = order[fromIndex];
				order.RemoveAt(fromIndex);
				order.Insert(toIndex, value);
				if (this.onDragEndCardSync != null)
				{
					this.onDragEndCardSync(order.ToArray());
				}
			}
		}

		internal void gvk()
		{
			for (int i = 0; i < this._shown && i < this.m_Cards.Length; i++)
			{
				this._cardTws.Add(this.m_Cards[i].transform.DOLocalMove(Vector3.zero, 0.15f, false));
			}
		}

		internal void gvd(bool enable)
		{
			this._interactable = enable;
		}

		internal void gvl(bool enable, int min, int max)
		{
			this._playEnable = enable;
			this._playMin = min;
			this._playMax = max;
			this.ApplyPlayable();
		}

		private void ApplyPlayable()
		{
			for (int i = 0; i < this.m_Cards.Length; i++)
			{
				bool playable = false;
				if (this._playEnable && i < this._values.Count)
				{
					int high = this._values[i] / 10;
					int low = this._values[i] % 10;
					playable = high == this._playMin || low == this._playMin || high == this._playMax || low == this._playMax;
				}
				this.m_Cards[i].SetPlayable(playable);
			}
		}

		internal void gvm(int[] cards)
		{
			int[] shown = (cards != null) ? cards : new int[0];
			this.guz(shown);
			this.ShowCards(shown.Length);
			this.gvg();
			this.m_HandRoot.SetActive(true);
		}

		internal void gvn()
		{
			if (!this._isMySeat)
			{
				this.m_HandRoot.SetActive(false);
			}
		}

		internal void gvp(int i, Sprite frame)
		{
			if (i >= 0 && i < this._values.Count && i < this.m_Cards.Length)
			{
				this.m_Cards[i].SetShine(frame);
			}
		}

		internal void gvo(int pos)
		{
			for (int i = 0; i < pos && i < this.m_Cards.Length; i++)
			{
				this.m_Cards[i].SetShine(null);
			}
		}

		internal void gvb(int pos)
		{
			// The card the shine is leaving gives a short pulse.
			if (pos >= 0 && pos < this._values.Count && pos < this.m_Cards.Length)
			{
				this._cardTws.Add(this.m_Cards[pos].transform.DOScale(1.1f, 0.05f).SetLoops(2, LoopType.Yoyo));
			}
		}

		internal void gvr()
		{
			this.gvs();
			this.m_TurnHintRoot.SetActive(true);
			this._turnHintTw = this.m_TurnHintRoot.transform.DOScale(1.08f, 0.4f).SetLoops(-1, LoopType.Yoyo);
		}

		internal void gvq()
		{
			this.m_TurnHintRoot.SetActive(false);
		}

		internal void gvs()
		{
			if (this._turnHintTw != null)
			{
				this._turnHintTw.Kill(false);
				this._turnHintTw = null;
			}
			this.m_TurnHintRoot.transform.localScale = Vector3.one;
		}

		internal void gux()
		{
			this._cardTws.ForEach(delegate (Tween e)
			{
				e.Kill(true);
			});
			this._cardTws.Clear();
			// Every card ends at rest in its slot, also one a killed deal flight left mid-way.
			for (int i = 0; i < this.m_Cards.Length; i++)
			{
				this.m_Cards[i].transform.localPosition = Vector3.zero;
				this.m_Cards[i].transform.localRotation = Quaternion.identity;
				this.m_Cards[i].transform.localScale = Vector3.one;
			}
		}
	}
}
