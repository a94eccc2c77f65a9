/*
 * Runs a rules popup that has two parallel layouts, a plain set and a "V" set, and moves both with
 * one DOTween sequence. The static Show and Open methods find this component on the object
 * returned by mt.bau, store it in a static pointer and play the open tween. Hide and Close play
 * the close tween on that stored instance. When the close tween completes, it clears the pointer
 * and calls mt.baq. While enabled, the page wires its close buttons, resets both dragon views with
 * mbq(0), and passes a callback to njq that copies state between the views.
 */
using System.Collections;
using DG.Tweening;
using Game17;
using UnityEngine;
using UnityEngine.UI;

namespace Game42
{
    public class UIGame42RulePage : MonoBehaviour
    {
        [SerializeField] private Image m_Mask;
        [SerializeField] private RectTransform m_Root;
        [SerializeField] private Button m_RuleCloseButton;
        [SerializeField] private ViewForDragons m_ViewForDragon;
        
        
        [SerializeField] private Image m_MaskV;
        [SerializeField] private RectTransform m_RootV;
        [SerializeField] private Button m_RuleCloseButtonV;
        [SerializeField] private ViewForDragons m_ViewForDragonV;
        [SerializeField] private UIWhirlScp   m_whirlScp;
        /// <summary>
        /// Holds the one sequence in flight. Both tweens kill it before building a new one, so an
        /// interrupted open or close never leaves two sequences fighting over root positions and
        /// mask alpha.
        /// </summary>
        private Sequence _moveSeq;

        private void OnEnable()
        {
            if (m_RuleCloseButton != null)
            {
                m_RuleCloseButton.onClick.AddListener(OnCloseButtonClicked);
            }

            if (m_RuleCloseButtonV != null)
            {
                m_RuleCloseButtonV.onClick.AddListener(OnCloseButtonClicked);
            }

            if (m_ViewForDragon != null)
            {
                //패킷 여는 동시에 메세지가 들어오는 경우 해당 스크립트가 켜지지 않아서 OnEnable에서 콜을 해주는게 아닌 직접적으로 콜해준다.
                m_ViewForDragon.MyStart();
                m_ViewForDragon.mbq(0);
                
            }
            
            if (m_ViewForDragonV != null)
            {
                //패킷 여는 동시에 메세지가 들어오는 경우 해당 스크립트가 켜지지 않아서 OnEnable에서 콜을 해주는게 아닌 직접적으로 콜해준다.
                m_ViewForDragonV.MyStart();
                m_ViewForDragonV.mbq(0);
                
            }


            if (m_whirlScp != null)
            {
                m_whirlScp.njq(OnWhirlTypeChanged);
            }
        }

        private void OnDisable()
        {
            // RemoveAllListeners clears every listener on these buttons. The next OnEnable then
            // adds exactly one handler again, so a click does not fire twice after the page is
            // disabled and re-enabled.
            if (m_RuleCloseButton != null)
                m_RuleCloseButton.onClick.RemoveAllListeners();
            if (m_RuleCloseButtonV != null)
                m_RuleCloseButtonV.onClick.RemoveAllListeners();
        }


        /// <summary>
        /// Timeline: the masks stay transparent from 0 to 0.3s. Both roots then slide to y=0 from
        /// 0.3 to 0.7s. The masks fade in to alpha 1 from 0.3 to 0.5s, because Join starts each
        /// tween with the preceding Append.
        /// </summary>
        private void PlayOpenTween()
        {
            _moveSeq?.Kill();
            _moveSeq = DOTween.Sequence();
            
            
            //색깔 지정
            var mycolor = m_Mask.color;
            mycolor.a = 1f;
            
            //0으로 만들어진 색깔
            var transColor = m_Mask.color;
            transColor.a = 0;
            

            // Setting the masks transparent at once keeps them from showing at full alpha during
            // the 0.3s delay.
            m_Mask.color = transColor;
            m_MaskV.color = transColor;

            _moveSeq.AppendInterval(0.3f);


            //밑으로 이동
            m_Root.anchoredPosition = new Vector2(0, -666);
            // These start offsets match the targets in PlayCloseTween, so change both methods
            // together.
            m_RootV.anchoredPosition = new Vector2(0, -1122);

            //값은0, 시간은 0.4초
            _moveSeq.Append(m_Root.DOAnchorPosY(0, 0.4f));
            _moveSeq.Join(m_RootV.DOAnchorPosY(0, 0.4f));
            //0으로 만들어진 색을 1로
            _moveSeq.Join(m_Mask.DOColor(mycolor, 0.2f));
            _moveSeq.Join(m_MaskV.DOColor(mycolor, 0.2f));
        }

        private void OnCloseButtonClicked()
        {
            LMMonoSingleton<SoundManager>.GetInstance().PlaySoundPath(LMMonoSingleton<Game42LocManager>.GetInstance()
                .GetSE_Path(SeCode.UICLOSE));

            PlayCloseTween();
        }

        /// <summary>
        /// Show and Open set this pointer, and OnCloseComplete clears it. While it is null, Hide
        /// and Close do nothing.
        /// </summary>
        private static UIGame42RulePage _myPointer = null;

        /// <summary>
        /// If either lookup fails, the method returns silently and _myPointer keeps its previous
        /// value. Open has the same body.
        /// </summary>
        internal static void Show()
        {
            var t_ParentObj = mt.bau(mt.wo, mx.a.Gaple.ToString());
            if (t_ParentObj == null)
                return;

            var t_prefabscp = t_ParentObj.GetComponent<UIGame42RulePage>();
            if (t_prefabscp == null)
                return;

            _myPointer = t_prefabscp;
            
            
            _myPointer.PlayOpenTween();
        }

        internal static void Open()
        {
            var t_ParentObj = mt.bau(mt.wo, mx.a.Gaple.ToString());
            if (t_ParentObj == null)
                return;

            var t_prefabscp = t_ParentObj.GetComponent<UIGame42RulePage>();
            if (t_prefabscp == null)
                return;

            _myPointer = t_prefabscp;
            _myPointer.PlayOpenTween();
        }


        internal static void Hide()
        {
            if (_myPointer == null)
                return;

            _myPointer.PlayCloseTween();
        }


        /// <summary>
        /// The masks jump to opaque. The roots slide down over 0.4s, and only then do the masks
        /// fade out over 0.2s, since the second Append runs after the first. The whole close takes
        /// 0.6s. A sequence that is killed by default does not run its OnComplete, so an open that
        /// interrupts a close skips the cleanup.
        /// </summary>
        private void PlayCloseTween()
        {
            //색깔 지정
            var mycolor = m_Mask.color;
            mycolor.a = 1f;
            
            //0으로 만들어진 색깔
            var transColor = m_Mask.color;
            transColor.a = 0;

            m_Mask.color = mycolor;
            m_MaskV.color = mycolor;

            _moveSeq?.Kill();

            _moveSeq = DOTween.Sequence();
            
            _moveSeq.Append(m_Root.DOAnchorPosY(-666, 0.4f));
            _moveSeq.Join(m_RootV.DOAnchorPosY(-1122, 0.4f));
            _moveSeq.Append(m_Mask.DOColor(transColor, 0.2f));
            _moveSeq.Join(m_MaskV.DOColor(transColor, 0.2f));
            _moveSeq.OnComplete(OnCloseComplete);
        }

        internal static void Close()
        {
            if (_myPointer == null)
                return;

            _myPointer.PlayCloseTween();
        }

        /// <summary>
        /// After 0.1s, sets the sorting order on the first two children. Each child needs a Canvas,
        /// or GetComponent returns null and the assignment throws.
        /// </summary>
        IEnumerator Start()
        {
            yield return new WaitForSeconds(0.1f);


            transform.GetChild(0).GetComponent<Canvas>().sortingOrder = 555;
            transform.GetChild(1).GetComponent<Canvas>().sortingOrder = 555;
        }

        /// <summary>
        /// For Horizontal, the view gets the value of mbr from the V view. For Vertical, the V view
        /// gets it from the other view. Any other value changes nothing.
        /// </summary>
        void OnWhirlTypeChanged(UIWhirlScp.a type)
        {
            if ( type== UIWhirlScp.a.Horizontal)
            {
                
                m_ViewForDragon.mbq(m_ViewForDragonV.mbr());
            }
            else if ( type== UIWhirlScp.a.Vertical)
            {
                
                m_ViewForDragonV.mbq(m_ViewForDragon.mbr());
            }
        }

        /// <summary>
        /// Clears the pointer before calling mt.baq, so a later Hide or Close finds nothing to
        /// animate.
        /// </summary>
        static void OnCloseComplete()
        {
            UnityEngine.Debug.Log("pop");

            _myPointer = null;
            mt.baq(mt.wo);
        }
    }
}
