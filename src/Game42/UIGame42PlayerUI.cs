/*
 * Drives one seat's panel at a game table. It switches between the seated and empty-seat views and
 * writes the nickname, seat number and chip count. It also plays short DOTween animations for chip
 * changes, the win amount, the win banner and the pass badge. Each running tween or sequence is
 * held in a field, killed before a new one starts, and set back to null by its completion
 * callback, so a non-null field means an animation may still be running. Start wires the three
 * buttons: the head and empty-seat clicks play a click sound and forward to assignable callbacks,
 * and the robot cancel click goes to UIGame42Root. Most internal methods come in pairs with
 * identical bodies, so either name of a pair has the same effect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game42
{
    /// <summary>
    /// Apart from the fly-chip array, the serialized references are null-checked where they are
    /// used, so a prefab may leave them empty. The fly-chip array and each of its images must be
    /// assigned, because the loops over it index and dereference them without checks.
    /// </summary>
    internal class UIGame42PlayerUI : MonoBehaviour
    {
        /// <summary>
        /// Seat-state roots switched on and off by the paired methods below. Of these, only the win
        /// tip and pass roots are also animated.
        /// </summary>
        [Header("Display Root")]
        [SerializeField]
        private GameObject m_SitdownRoot;

        [SerializeField]
        private GameObject m_NoSitdownRoot;

        [SerializeField]
        private GameObject m_DRoot;

        [SerializeField]
        private GameObject m_PassRoot;

        [SerializeField]
        private GameObject m_WinTipRoot;

        [SerializeField]
        private GameObject m_WillLobbyRoot;

        [SerializeField]
        private GameObject m_WillStandupRoot;

        /// <summary>
        /// Only the my-seat layout methods move this root. They set its anchored Y to -69 on the
        /// local player's seat and to -92 elsewhere, with X fixed at 6.
        /// </summary>
        [Header("My Seat Only Root")]
        [SerializeField]
        private RectTransform m_ChipsRootRtf;

        [Header("Display info")]
        [SerializeField]
        private Text m_NicknameTxt;

        [SerializeField]
        private Text m_ChipsTxt;

        /// <summary>
        /// Start keeps this text active with empty content. The win-amount sequence makes it appear
        /// and disappear by fading the colour's alpha, not by toggling the object.
        /// </summary>
        [SerializeField]
        private Text m_ChipsWinTxt;

        [SerializeField]
        private Text m_SeatNumTxt;

        [SerializeField]
        private Image m_HeadImg;

        [Header("Seat Button")]
        [SerializeField]
        private Button m_HeadBtn;

        [SerializeField]
        private Button m_NoSeatBtn;

        /// <summary>
        /// The countdown root is hidden whenever the remaining or total time passed in is not
        /// positive.
        /// </summary>
        [Header("Countdown")]
        [SerializeField]
        private GameObject m_CountdownRootGo;

        [SerializeField]
        private Image m_CountdownImg;

        [SerializeField]
        private UIGame42ImageText m_CountdownTxt;

        /// <summary>
        /// The watch root can show on any seat, while the player root and the cancel button are
        /// only turned on for the local player's seat.
        /// </summary>
        [Header("Robot")]
        [SerializeField]
        private GameObject m_RobotRootForWatch;

        [SerializeField]
        private GameObject m_RobotRootForPlayer;

        [SerializeField]
        private Button m_RobortCancelBtn;

        [Header("Wait")]
        [SerializeField]
        private GameObject m_WaitRoot;

        [Header("FlyChips")]
        [SerializeField]
        private Image[] m_FlyChips;

        [Header("Effect")]
        [SerializeField]
        private ParticleSystem m_HeadExplosion;

        /// <summary>
        /// Win-amount text colours: a warm tone for zero or positive amounts and an even grey for
        /// losses. The fade sequence overwrites their alpha.
        /// </summary>
        private Color _winTextWinCol = new Color(1f, 0.75686276f, 0.3529412f, 1f);

        private Color _winTextLoseCol = new Color(0.72156864f, 0.72156864f, 0.72156864f, 1f);

        /// <summary>
        /// Each tween handle is non-null from creation until its completion callback clears it.
        /// Each start path kills the previous handle first, so two animations never drive the same
        /// target through the same field.
        /// </summary>
        private Tweener _chipsTxtJumpTw;

        private Tweener _passTw;

        private Sequence _chipsWinTxtTwSeq;

        private Sequence _winTipsTwSeq;

        /// <summary>
        /// Raised after the click sound when the head button is pressed. If it is left null, the
        /// click only plays the sound.
        /// </summary>
        internal System.Action onHeadBtnClick;

        internal System.Action onNoSeatBtnClick;

        /// <summary>
        /// Button listeners are added here once. The win text is emptied so nothing shows until the
        /// first win-amount animation.
        /// </summary>
        private void Start()
        {
            if (m_HeadBtn != null)
            {
                m_HeadBtn.onClick.AddListener(OnHeadBtnClick);
            }
            if (m_NoSeatBtn != null)
            {
                m_NoSeatBtn.onClick.AddListener(OnNoSeatBtnClick);
            }
            if (m_RobortCancelBtn != null)
            {
                m_RobortCancelBtn.onClick.AddListener(OnRobotCancelBtnClick);
            }
            if (m_ChipsWinTxt != null)
            {
                m_ChipsWinTxt.gameObject.SetActive(value: true);
                m_ChipsWinTxt.text = string.Empty;
            }
        }

        /// <summary>
        /// The click sound path is resolved through Game42LocManager before the callback is
        /// forwarded.
        /// </summary>
        private void OnHeadBtnClick()
        {
            SoundManager.GetInstance().PlaySoundPath(Game42LocManager.GetInstance().GetSE_Path(SeCode.CLICK));
            if (onHeadBtnClick != null)
            {
                onHeadBtnClick();
            }
        }

        private void OnNoSeatBtnClick()
        {
            SoundManager.GetInstance().PlaySoundPath(Game42LocManager.GetInstance().GetSE_Path(SeCode.CLICK));
            if (onNoSeatBtnClick != null)
            {
                onNoSeatBtnClick();
            }
        }

        /// <summary>
        /// Disabling the Button component blocks repeat clicks until SetRobot or ShowRobot runs for
        /// the local seat and enables it again. The cancel request itself is handled by
        /// UIGame42Root.
        /// </summary>
        private void OnRobotCancelBtnClick()
        {
            if (m_RobortCancelBtn != null)
            {
                m_RobortCancelBtn.enabled = false;
            }
            UIGame42Root.GetInstance().CancelRobot();
        }

        /// <summary>
        /// Completion handler for the win-amount sequence. It also runs when ResetEffects or
        /// StopAllEffects kill the sequence with completion, so the text ends empty in those cases
        /// too.
        /// </summary>
        private void OnChipsWinTxtComplete()
        {
            m_ChipsWinTxt.text = string.Empty;
            _chipsWinTxtTwSeq = null;
        }

        /// <summary>
        /// Clears the pass handle once the 0.4-second pop has finished.
        /// </summary>
        private void OnPassTweenComplete()
        {
            _passTw = null;
        }

        /// <summary>
        /// Moves the chip label to chips. Without animation the label is set directly. With
        /// animation, the start value is read back from the label's own text. The completion
        /// callback then writes the exact target, so the label ends in the same format as the
        /// non-animated path.
        /// </summary>
        internal void JumpChips(long chips, bool animate)
        {
            if (m_ChipsTxt != null)
            {
                if (_chipsTxtJumpTw != null)
                {
                    // Killing without completion skips the old tween's callback, so the label
                    // keeps its mid-count text and the new count starts from there.
                    _chipsTxtJumpTw.Kill();
                }
                if (!animate)
                {
                    _chipsTxtJumpTw = null;
                    UIUtils.SetNumber(m_ChipsTxt, chips, true, 22);
                    return;
                }
                long res = 0L;
                // Commas are stripped before parsing, so "1,250" becomes 1250 and counts toward
                // chips. If the text does not parse, TryParse leaves res at 0 and the count starts
                // from zero.
                long.TryParse(m_ChipsTxt.text.Replace(",", string.Empty), out res);
                _chipsTxtJumpTw = UIUtils.JumpNumber(m_ChipsTxt, res, chips, true).OnComplete(delegate
                {
                    _chipsTxtJumpTw = null;
                    UIUtils.SetNumber(m_ChipsTxt, chips, true, 22);
                });
            }
        }

        /// <summary>
        /// Behaves step for step like JumpChips.
        /// </summary>
        internal void AnimateChips(long chips, bool animate)
        {
            if (m_ChipsTxt != null)
            {
                if (_chipsTxtJumpTw != null)
                {
                    _chipsTxtJumpTw.Kill();
                }
                if (!animate)
                {
                    _chipsTxtJumpTw = null;
                    UIUtils.SetNumber(m_ChipsTxt, chips, true, 22);
                    return;
                }
                long res = 0L;
                long.TryParse(m_ChipsTxt.text.Replace(",", string.Empty), out res);
                _chipsTxtJumpTw = UIUtils.JumpNumber(m_ChipsTxt, res, chips, true).OnComplete(delegate
                {
                    _chipsTxtJumpTw = null;
                    UIUtils.SetNumber(m_ChipsTxt, chips, true, 22);
                });
            }
        }

        /// <summary>
        /// Sets the sprite and tint together, whereas SetHeadColor and TintHead change only the
        /// tint.
        /// </summary>
        internal void SetHead(Sprite sprite, Color color)
        {
            if (m_HeadImg != null)
            {
                m_HeadImg.sprite = sprite;
                m_HeadImg.color = color;
            }
        }

        internal void SetHeadImage(Sprite sprite, Color color)
        {
            if (m_HeadImg != null)
            {
                m_HeadImg.sprite = sprite;
                m_HeadImg.color = color;
            }
        }

        /// <summary>
        /// Sets the nickname text through UIUtils. ShowNickname is identical.
        /// </summary>
        internal void SetNickname(string nickname)
        {
            if (m_NicknameTxt != null)
            {
                UIUtils.SetText(m_NicknameTxt, nickname, 24);
            }
        }

        internal void ShowNickname(string nickname)
        {
            if (m_NicknameTxt != null)
            {
                UIUtils.SetText(m_NicknameTxt, nickname, 24);
            }
        }

        /// <summary>
        /// Seat indices are zero-based and the label shows them one-based, so index 0 reads 1.
        /// </summary>
        internal void SetSeatNum(int seatIndex)
        {
            if (m_SeatNumTxt != null)
            {
                UIUtils.SetNumber(m_SeatNumTxt, seatIndex + 1, false, 30);
            }
        }

        internal void ShowSeatNum(int seatIndex)
        {
            if (m_SeatNumTxt != null)
            {
                UIUtils.SetNumber(m_SeatNumTxt, seatIndex + 1, false, 30);
            }
        }

        /// <summary>
        /// Kill(complete: true) jumps each stored tween to its end and runs its completion
        /// callback. As a result, the chip label lands on its target, the win text is emptied, and
        /// the banner ends at rest with both texts hidden. Those callbacks also clear their
        /// handles. The pass tween is killed without completing, so its handle is not cleared here.
        /// </summary>
        internal void ResetEffects()
        {
            if (_chipsTxtJumpTw != null)
            {
                _chipsTxtJumpTw.Kill(complete: true);
            }
            if (_chipsWinTxtTwSeq != null)
            {
                _chipsWinTxtTwSeq.Kill(complete: true);
            }
            if (_winTipsTwSeq != null)
            {
                _winTipsTwSeq.Kill(complete: true);
            }
            if (_passTw != null)
            {
                _passTw.Kill();
            }
            // Hides every fly-chip image. The loop throws if the array is unassigned.
            for (int i = 0; i < m_FlyChips.Length; i++)
            {
                m_FlyChips[i].gameObject.SetActive(value: false);
            }
            if (m_HeadExplosion != null)
            {
                m_HeadExplosion.Stop();
                m_HeadExplosion.gameObject.SetActive(value: false);
            }
        }

        /// <summary>
        /// Same steps as ResetEffects.
        /// </summary>
        internal void StopAllEffects()
        {
            if (_chipsTxtJumpTw != null)
            {
                _chipsTxtJumpTw.Kill(complete: true);
            }
            if (_chipsWinTxtTwSeq != null)
            {
                _chipsWinTxtTwSeq.Kill(complete: true);
            }
            if (_winTipsTwSeq != null)
            {
                _winTipsTwSeq.Kill(complete: true);
            }
            if (_passTw != null)
            {
                _passTw.Kill();
            }
            for (int i = 0; i < m_FlyChips.Length; i++)
            {
                m_FlyChips[i].gameObject.SetActive(value: false);
            }
            if (m_HeadExplosion != null)
            {
                m_HeadExplosion.Stop();
                m_HeadExplosion.gameObject.SetActive(value: false);
            }
        }

        /// <summary>
        /// Stops emission and then deactivates the particle object. HideHeadExplosion does the
        /// same.
        /// </summary>
        internal void StopHeadExplosion()
        {
            if (m_HeadExplosion != null)
            {
                m_HeadExplosion.Stop();
                m_HeadExplosion.gameObject.SetActive(value: false);
            }
        }

        internal void HideHeadExplosion()
        {
            if (m_HeadExplosion != null)
            {
                m_HeadExplosion.Stop();
                m_HeadExplosion.gameObject.SetActive(value: false);
            }
        }

        /// <summary>
        /// The object is activated before Play because a particle system on an inactive object does
        /// not play.
        /// </summary>
        internal void PlayHeadExplosion()
        {
            if (m_HeadExplosion != null)
            {
                m_HeadExplosion.gameObject.SetActive(value: true);
                m_HeadExplosion.Play();
            }
        }

        internal void ShowHeadExplosion()
        {
            if (m_HeadExplosion != null)
            {
                m_HeadExplosion.gameObject.SetActive(value: true);
                m_HeadExplosion.Play();
            }
        }

        /// <summary>
        /// Sets the chip label at once without touching a running count tween. If such a tween is
        /// running, it keeps writing the label and its completion callback writes its own target
        /// last.
        /// </summary>
        internal void SetChips(long chips)
        {
            if (m_ChipsTxt != null)
            {
                UIUtils.SetNumber(m_ChipsTxt, chips, true, 22);
            }
        }

        internal void ShowChips(long chips)
        {
            if (m_ChipsTxt != null)
            {
                UIUtils.SetNumber(m_ChipsTxt, chips, true, 22);
            }
        }

        /// <summary>
        /// Hiding only toggles the root. Showing restarts the banner: the root's Image starts fully
        /// transparent and 66 units low, and its first two children are placed off to opposite
        /// sides. The root needs an Image and at least two RectTransform children, or the lookups
        /// below fail.
        /// </summary>
        internal void ShowWinTip(bool show)
        {
            if (m_WinTipRoot != null)
            {
                m_WinTipRoot.SetActive(show);
                if (show)
                {
                    if (_winTipsTwSeq != null)
                    {
                        _winTipsTwSeq.Kill();
                    }
                    Image imgBg = m_WinTipRoot.GetComponent<Image>();
                    // col keeps the image's current RGB at full alpha. It is both the fade target
                    // and the colour restored at the end.
                    Color col = imgBg.color;
                    col.a = 1f;
                    Color alphaZero = imgBg.color;
                    alphaZero.a = 0f;
                    imgBg.color = alphaZero;
                    imgBg.rectTransform.anchoredPosition = new Vector2(0f, -66f);
                    RectTransform rtfTxt = m_WinTipRoot.transform.GetChild(0).transform as RectTransform;
                    RectTransform rtfTxt2 = m_WinTipRoot.transform.GetChild(1).transform as RectTransform;
                    rtfTxt.gameObject.SetActive(value: true);
                    rtfTxt2.gameObject.SetActive(value: true);
                    rtfTxt.anchoredPosition = new Vector2(-170f, 30f);
                    rtfTxt2.anchoredPosition = new Vector2(170f, -33f);
                    _winTipsTwSeq = DOTween.Sequence();
                    // Timeline: the background fades in over 0.3 s and rises to y 0 over 1.5 s,
                    // both from t=0. From t=0.4 the two texts slide across and swap sides over 1.2
                    // s, ending at t=1.6. AppendInterval then adds a 0.5 s hold after that latest
                    // end, so the run lasts 2.1 s.
                    _winTipsTwSeq.Append(imgBg.DOColor(col, 0.3f)).Insert(0f, imgBg.rectTransform.DOAnchorPosY(0f, 1.5f)).Insert(0.4f, rtfTxt.DOAnchorPosX(170f, 1.2f)).Insert(0.4f, rtfTxt2.DOAnchorPosX(-170f, 1.2f))
                        .AppendInterval(0.5f)
                        .OnComplete(delegate
                        {
                            // In the end state only the background shows, at its rest position and
                            // full opacity. Both texts stay hidden until the next show.
                            imgBg.rectTransform.anchoredPosition = Vector2.zero;
                            imgBg.color = col;
                            rtfTxt.gameObject.SetActive(value: false);
                            rtfTxt2.gameObject.SetActive(value: false);
                            _winTipsTwSeq = null;
                        });
                }
            }
        }

        /// <summary>
        /// Identical to ShowWinTip, including the 2.1-second banner sequence.
        /// </summary>
        internal void SetWinTipVisible(bool show)
        {
            if (m_WinTipRoot != null)
            {
                m_WinTipRoot.SetActive(show);
                if (show)
                {
                    if (_winTipsTwSeq != null)
                    {
                        _winTipsTwSeq.Kill();
                    }
                    Image imgBg = m_WinTipRoot.GetComponent<Image>();
                    Color col = imgBg.color;
                    col.a = 1f;
                    Color alphaZero = imgBg.color;
                    alphaZero.a = 0f;
                    imgBg.color = alphaZero;
                    imgBg.rectTransform.anchoredPosition = new Vector2(0f, -66f);
                    RectTransform rtfTxt = m_WinTipRoot.transform.GetChild(0).transform as RectTransform;
                    RectTransform rtfTxt2 = m_WinTipRoot.transform.GetChild(1).transform as RectTransform;
                    rtfTxt.gameObject.SetActive(value: true);
                    rtfTxt2.gameObject.SetActive(value: true);
                    rtfTxt.anchoredPosition = new Vector2(-170f, 30f);
                    rtfTxt2.anchoredPosition = new Vector2(170f, -33f);
                    _winTipsTwSeq = DOTween.Sequence();
                    _winTipsTwSeq.Append(imgBg.DOColor(col, 0.3f)).Insert(0f, imgBg.rectTransform.DOAnchorPosY(0f, 1.5f)).Insert(0.4f, rtfTxt.DOAnchorPosX(170f, 1.2f)).Insert(0.4f, rtfTxt2.DOAnchorPosX(-170f, 1.2f))
                        .AppendInterval(0.5f)
                        .OnComplete(delegate
                        {
                            imgBg.rectTransform.anchoredPosition = Vector2.zero;
                            imgBg.color = col;
                            rtfTxt.gameObject.SetActive(value: false);
                            rtfTxt2.gameObject.SetActive(value: false);
                            _winTipsTwSeq = null;
                        });
                }
            }
        }

        /// <summary>
        /// Returns the serialized array itself, so callers that change its elements change this
        /// panel's fly chips.
        /// </summary>
        internal Image[] GetFlyChips()
        {
            return m_FlyChips;
        }

        internal Image[] GetFlyChipImages()
        {
            return m_FlyChips;
        }

        /// <summary>
        /// Sets the seated and empty-seat roots to opposite states.
        /// </summary>
        internal void SetSitdown(bool sitdown)
        {
            if (m_SitdownRoot != null)
            {
                m_SitdownRoot.gameObject.SetActive(sitdown);
            }
            if (m_NoSitdownRoot != null)
            {
                m_NoSitdownRoot.gameObject.SetActive(!sitdown);
            }
        }

        internal void ShowSitdown(bool sitdown)
        {
            if (m_SitdownRoot != null)
            {
                m_SitdownRoot.gameObject.SetActive(sitdown);
            }
            if (m_NoSitdownRoot != null)
            {
                m_NoSitdownRoot.gameObject.SetActive(!sitdown);
            }
        }

        /// <summary>
        /// On the local player's seat the nickname is hidden and the chip root moves up to y -69.
        /// Other seats show the nickname, with the chip root at y -92.
        /// </summary>
        internal void SetMySeatLayout(bool isMySeat)
        {
            if (m_NicknameTxt != null)
            {
                m_NicknameTxt.gameObject.SetActive(!isMySeat);
            }
            if (m_ChipsRootRtf != null)
            {
                m_ChipsRootRtf.anchoredPosition = new Vector2(6f, isMySeat ? (-69) : (-92));
            }
        }

        internal void ApplyMySeatLayout(bool isMySeat)
        {
            if (m_NicknameTxt != null)
            {
                m_NicknameTxt.gameObject.SetActive(!isMySeat);
            }
            if (m_ChipsRootRtf != null)
            {
                m_ChipsRootRtf.anchoredPosition = new Vector2(6f, isMySeat ? (-69) : (-92));
            }
        }

        /// <summary>
        /// A running win-amount sequence is killed without completing, so its emptying callback
        /// does not run and the new text replaces the old. Zero and positive amounts get a plus
        /// sign and the win colour, while negatives get the lose colour and no added sign. The text
        /// starts invisible at y -44, fades in over 0.25 s, rises to y 44 over 1.5 s, holds for 0.5
        /// s and fades out over 0.25 s. That is 2.5 s in all before the handler empties it.
        /// </summary>
        internal void ShowWinChips(long winChips)
        {
            if (_chipsWinTxtTwSeq != null)
            {
                _chipsWinTxtTwSeq.Kill();
            }
            if (m_ChipsWinTxt != null)
            {
                string text = ((winChips >= 0) ? "+" : string.Empty) + Commons.GetPokStyleChips(winChips);
                Color color = ((winChips >= 0) ? _winTextWinCol : _winTextLoseCol);
                Color shownColor = color;
                shownColor.a = 1f;
                Color hiddenColor = color;
                hiddenColor.a = 0f;
                UIUtils.SetText(m_ChipsWinTxt, text, 32);
                m_ChipsWinTxt.rectTransform.anchoredPosition = new Vector2(0f, -44f);
                m_ChipsWinTxt.color = hiddenColor;
                _chipsWinTxtTwSeq = DOTween.Sequence();
                _chipsWinTxtTwSeq.Append(m_ChipsWinTxt.DOColor(shownColor, 0.25f)).Append(m_ChipsWinTxt.rectTransform.DOAnchorPosY(44f, 1.5f)).AppendInterval(0.5f)
                    .Append(m_ChipsWinTxt.DOColor(hiddenColor, 0.25f))
                    .OnComplete(OnChipsWinTxtComplete);
            }
        }

        /// <summary>
        /// Same text, colour and 2.5-second sequence as ShowWinChips.
        /// </summary>
        internal void PlayWinChips(long winChips)
        {
            if (_chipsWinTxtTwSeq != null)
            {
                _chipsWinTxtTwSeq.Kill();
            }
            if (m_ChipsWinTxt != null)
            {
                string text = ((winChips >= 0) ? "+" : string.Empty) + Commons.GetPokStyleChips(winChips);
                Color color = ((winChips >= 0) ? _winTextWinCol : _winTextLoseCol);
                Color shownColor = color;
                shownColor.a = 1f;
                Color hiddenColor = color;
                hiddenColor.a = 0f;
                UIUtils.SetText(m_ChipsWinTxt, text, 32);
                m_ChipsWinTxt.rectTransform.anchoredPosition = new Vector2(0f, -44f);
                m_ChipsWinTxt.color = hiddenColor;
                _chipsWinTxtTwSeq = DOTween.Sequence();
                _chipsWinTxtTwSeq.Append(m_ChipsWinTxt.DOColor(shownColor, 0.25f)).Append(m_ChipsWinTxt.rectTransform.DOAnchorPosY(44f, 1.5f)).AppendInterval(0.5f)
                    .Append(m_ChipsWinTxt.DOColor(hiddenColor, 0.25f))
                    .OnComplete(OnChipsWinTxtComplete);
            }
        }

        /// <summary>
        /// Toggles the will-stand-up root. ShowWillStandup is identical.
        /// </summary>
        internal void SetWillStandup(bool show)
        {
            if (m_WillStandupRoot != null)
            {
                m_WillStandupRoot.SetActive(show);
            }
        }

        internal void ShowWillStandup(bool show)
        {
            if (m_WillStandupRoot != null)
            {
                m_WillStandupRoot.SetActive(show);
            }
        }

        /// <summary>
        /// Toggles the will-lobby root. ShowWillLobby is identical.
        /// </summary>
        internal void SetWillLobby(bool show)
        {
            if (m_WillLobbyRoot != null)
            {
                m_WillLobbyRoot.SetActive(show);
            }
        }

        internal void ShowWillLobby(bool show)
        {
            if (m_WillLobbyRoot != null)
            {
                m_WillLobbyRoot.SetActive(show);
            }
        }

        /// <summary>
        /// For the local seat, both robot roots follow isRobot and the cancel button is enabled
        /// again, undoing the disable done by its click handler. For other seats, only the watch
        /// root follows isRobot, the player root is hidden and the cancel button is disabled.
        /// </summary>
        internal void SetRobot(bool isRobot, bool isMe)
        {
            if (isMe)
            {
                if (m_RobotRootForWatch != null)
                {
                    m_RobotRootForWatch.SetActive(isRobot);
                }
                if (m_RobotRootForPlayer != null)
                {
                    m_RobotRootForPlayer.SetActive(isRobot);
                }
                if (m_RobortCancelBtn != null)
                {
                    m_RobortCancelBtn.enabled = true;
                }
            }
            else
            {
                if (m_RobotRootForWatch != null)
                {
                    m_RobotRootForWatch.SetActive(isRobot);
                }
                if (m_RobotRootForPlayer != null)
                {
                    m_RobotRootForPlayer.SetActive(value: false);
                }
                if (m_RobortCancelBtn != null)
                {
                    m_RobortCancelBtn.enabled = false;
                }
            }
        }

        internal void ShowRobot(bool isRobot, bool isMe)
        {
            if (isMe)
            {
                if (m_RobotRootForWatch != null)
                {
                    m_RobotRootForWatch.SetActive(isRobot);
                }
                if (m_RobotRootForPlayer != null)
                {
                    m_RobotRootForPlayer.SetActive(isRobot);
                }
                if (m_RobortCancelBtn != null)
                {
                    m_RobortCancelBtn.enabled = true;
                }
            }
            else
            {
                if (m_RobotRootForWatch != null)
                {
                    m_RobotRootForWatch.SetActive(isRobot);
                }
                if (m_RobotRootForPlayer != null)
                {
                    m_RobotRootForPlayer.SetActive(value: false);
                }
                if (m_RobortCancelBtn != null)
                {
                    m_RobortCancelBtn.enabled = false;
                }
            }
        }

        /// <summary>
        /// A zero or negative remain or total hides the ring and returns, which also keeps a zero
        /// total out of the division below. For example, remain 3.2 with total 10 gives a fill of
        /// 0.32 and a label of 4, because seconds are rounded up. Likewise remain 0.1 still shows
        /// 1.
        /// </summary>
        internal void SetCountdown(float remain, float total)
        {
            if (remain <= 0f || total <= 0f)
            {
                if (m_CountdownRootGo != null)
                {
                    m_CountdownRootGo.SetActive(value: false);
                }
                return;
            }
            // Clamps so the fill never passes 1. With remain 12 and total 10 the ring is full and
            // the label reads 10.
            remain = (remain > total) ? total : remain;
            if (m_CountdownRootGo != null)
            {
                m_CountdownRootGo.SetActive(value: true);
            }
            float fillAmount = remain / total;
            if (m_CountdownImg != null)
            {
                m_CountdownImg.fillAmount = fillAmount;
            }
            int remainTimeSec = (int)System.Math.Ceiling(remain);
            if (m_CountdownTxt != null)
            {
                m_CountdownTxt.SetNumber(remainTimeSec);
            }
        }

        /// <summary>
        /// Same hiding, clamping, fill and rounding rules as SetCountdown.
        /// </summary>
        internal void UpdateCountdown(float remain, float total)
        {
            if (remain <= 0f || total <= 0f)
            {
                if (m_CountdownRootGo != null)
                {
                    m_CountdownRootGo.SetActive(value: false);
                }
                return;
            }
            remain = (remain > total) ? total : remain;
            if (m_CountdownRootGo != null)
            {
                m_CountdownRootGo.SetActive(value: true);
            }
            float fillAmount = remain / total;
            if (m_CountdownImg != null)
            {
                m_CountdownImg.fillAmount = fillAmount;
            }
            int remainTimeSec = (int)System.Math.Ceiling(remain);
            if (m_CountdownTxt != null)
            {
                m_CountdownTxt.SetNumber(remainTimeSec);
            }
        }

        /// <summary>
        /// Changes only the tint and keeps the current sprite.
        /// </summary>
        internal void SetHeadColor(Color color)
        {
            if (m_HeadImg != null)
            {
                m_HeadImg.color = color;
            }
        }

        internal void TintHead(Color color)
        {
            if (m_HeadImg != null)
            {
                m_HeadImg.color = color;
            }
        }

        /// <summary>
        /// Toggles the wait root. ShowWaiting is identical.
        /// </summary>
        internal void SetWaiting(bool show)
        {
            if (m_WaitRoot != null)
            {
                m_WaitRoot.SetActive(show);
            }
        }

        internal void ShowWaiting(bool show)
        {
            if (m_WaitRoot != null)
            {
                m_WaitRoot.SetActive(show);
            }
        }

        /// <summary>
        /// Returns this component's own transform. GetRootTransform returns the same one.
        /// </summary>
        internal Transform GetTransform()
        {
            return base.transform;
        }

        internal Transform GetRootTransform()
        {
            return base.transform;
        }

        /// <summary>
        /// Toggles m_DRoot. ShowDealer does the same.
        /// </summary>
        internal void SetDealer(bool show)
        {
            if (m_DRoot != null)
            {
                m_DRoot.SetActive(show);
            }
        }

        internal void ShowDealer(bool show)
        {
            if (m_DRoot != null)
            {
                m_DRoot.SetActive(show);
            }
        }

        /// <summary>
        /// Deactivates each fly-chip image. ResetFlyChips does the same.
        /// </summary>
        internal void HideFlyChips()
        {
            for (int i = 0; i < m_FlyChips.Length; i++)
            {
                m_FlyChips[i].gameObject.SetActive(value: false);
            }
        }

        internal void ResetFlyChips()
        {
            for (int i = 0; i < m_FlyChips.Length; i++)
            {
                m_FlyChips[i].gameObject.SetActive(value: false);
            }
        }

        /// <summary>
        /// Each image is activated before its UISpriteAnimation is played. An image without that
        /// component makes the Play call throw.
        /// </summary>
        internal void PlayFlyChips()
        {
            for (int i = 0; i < m_FlyChips.Length; i++)
            {
                m_FlyChips[i].gameObject.SetActive(value: true);
                m_FlyChips[i].GetComponent<UISpriteAnimation>().Play(true);
            }
        }

        internal void StartFlyChips()
        {
            for (int i = 0; i < m_FlyChips.Length; i++)
            {
                m_FlyChips[i].gameObject.SetActive(value: true);
                m_FlyChips[i].GetComponent<UISpriteAnimation>().Play(true);
            }
        }

        /// <summary>
        /// Scale is reset to 1 first, so a pop killed part-way cannot leave the badge enlarged.
        /// Showing then scales it to 1.2 over 0.2 s and, through two yoyo loops, back to 1 over
        /// another 0.2 s. Hiding just deactivates the root.
        /// </summary>
        internal void ShowPass(bool show)
        {
            if (m_PassRoot != null)
            {
                m_PassRoot.transform.localScale = Vector3.one;
                m_PassRoot.SetActive(show);
                if (show)
                {
                    if (_passTw != null)
                    {
                        _passTw.Kill();
                    }
                    _passTw = m_PassRoot.transform.DOScale(1.2f, 0.2f).SetLoops(2, LoopType.Yoyo).OnComplete(OnPassTweenComplete);
                }
            }
        }

        /// <summary>
        /// Same steps as ShowPass.
        /// </summary>
        internal void SetPass(bool show)
        {
            if (m_PassRoot != null)
            {
                m_PassRoot.transform.localScale = Vector3.one;
                m_PassRoot.SetActive(show);
                if (show)
                {
                    if (_passTw != null)
                    {
                        _passTw.Kill();
                    }
                    _passTw = m_PassRoot.transform.DOScale(1.2f, 0.2f).SetLoops(2, LoopType.Yoyo).OnComplete(OnPassTweenComplete);
                }
            }
        }
    }
}
