using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
    // 说话框: a bubble with either an emoji or a text, hidden again after a few seconds
    public class UIPointTalk : MonoBehaviour
    {
        private const float SHOW_TIME = 3f;

        [SerializeField] private GameObject mRoot;       // 气泡
        [SerializeField] private Text mText;
        [SerializeField] private Image mEmoji;

        private Coroutine mHideCor;

        // content is an emoji when one of the sprites has that name, else plain text
        public void ShowTalk(bool manual, string content, Sprite[] emoji)
        {
            Sprite sprite = null;
            if (emoji != null)
            {
                foreach (Sprite item in emoji)
                {
                    if (item != null && item.name == content)
                    {
                        sprite = item;
                        break;
                    }
                }
            }

            mEmoji.gameObject.SetActive(sprite != null);
            mText.gameObject.SetActive(sprite == null);
            if (sprite != null)
            {
                mEmoji.sprite = sprite;
            }
            else
            {
                mText.text = content;
            }

            mRoot.SetActive(true);
            if (mHideCor != null)
            {
                StopCoroutine(mHideCor);
            }
            mHideCor = StartCoroutine(HideLater());
        }

        private IEnumerator HideLater()
        {
            yield return new WaitForSeconds(SHOW_TIME);
            mRoot.SetActive(false);
            mHideCor = null;
        }
    }
}
