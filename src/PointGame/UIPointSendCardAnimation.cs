using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    // 发牌动画: the seat's cards fly from the deck into the card container, and back
    public class UIPointSendCardAnimation : MonoBehaviour
    {
        private const float CARD_MOVE_TIME = 0.3f;
        private const float CARD_INTERVAL = 0.1f;

        [SerializeField] private Transform mPokerContainer;     // one child (Image) per card
        [SerializeField] private Transform mDeck;               // where the cards come from
        [SerializeField] private float mCardSpace = 30f;        // slot distance in the container

        private Sequence mSequence;

        // Deals the cards face down, one after the other, into their slots
        public void BroadCard()
        {
            Kill();
            mSequence = DOTween.Sequence();
            Sprite back = Resources.Load<Sprite>("PointGame/poker_back");
            for (int i = 0; i < mPokerContainer.childCount; i++)
            {
                Transform card = mPokerContainer.GetChild(i);
                card.gameObject.SetActive(true);
                card.GetComponent<Image>().sprite = back;
                card.position = mDeck.position;
                mSequence.Insert(i * CARD_INTERVAL, card.DOLocalMove(new Vector3(i * mCardSpace, 0f, 0f), CARD_MOVE_TIME));
            }
        }

        // Takes the cards back to the deck and hides them there
        public void DogPoker()
        {
            Kill();
            mSequence = DOTween.Sequence();
            for (int i = 0; i < mPokerContainer.childCount; i++)
            {
                mSequence.Join(mPokerContainer.GetChild(i).DOMove(mDeck.position, CARD_MOVE_TIME));
            }
            mSequence.OnComplete(() =>
            {
                for (int i = 0; i < mPokerContainer.childCount; i++)
                {
                    mPokerContainer.GetChild(i).gameObject.SetActive(false);
                }
            });
        }

        private void Kill()
        {
            if (mSequence != null)
            {
                mSequence.Kill();
                mSequence = null;
            }
        }
    }
}
