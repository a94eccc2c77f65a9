/*
 * Assembles one Game42 seat from plain GameObjects, sets the seat's private fields by name, and
 * keeps references to the pieces the jobs read. Game42Scene.Build creates the table and a resource
 * helper with emoji and shine sprites. It also creates the seat, two Game42Layout copies with
 * suffixes H and V, deal and chip targets, and a hidden profile page. Game42Layout.Build makes
 * each layout's player UI, seven card slots plus a flying card, seven lack pips and a talk bubble.
 * It plugs them into the seat fields ending in the same suffix. Hand, PlayableCards, Shine,
 * Seconds and LackPips turn active objects and sprite names back into short strings through one
 * Join helper.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GAPLEProto;
using Game42;
using UnityEngine;
using UnityEngine.UI;

// The seat's scripts are internal to src, so the tests reach them through the builders' internals.
[assembly: InternalsVisibleTo("Tests")]

namespace Example
{
    /// <summary>
    /// One Game42 seat as the scene joins it: a UIGame42Player with a horizontal and a vertical set
    /// of seat view, cards, lack marks and talk bubble; the table's UIGame42ResHelper; a popup layer
    /// with the inactive profile page; deal and chip targets.
    /// </summary>
    public class Game42Scene
    {
        internal UIGame42Player Seat;
        public Game42Layout H, V;
        public Transform[] DealFrom, ChipsTo;
        public GameObject Profile;
        public Image ProfileHead;
        public Text ProfileName, ProfileChips, ProfileAllChips;

        public static Game42Scene Build()
        {
            Game42Scene s = new Game42Scene();
            Transform table = Scene.Obj("Game42Table").transform;
            UIGame42ResHelper res = Scene.Add<UIGame42ResHelper>(Scene.Obj("ResHelper", table));
            // Three emoji sprites, emoji_0 to emoji_2, and four shine frames, shine_0 to shine_3.
            Scene.Set(res, "m_EmojiSprites", Sprites("emoji_", 3), "m_CardShineFrames", Sprites("shine_", 4));
            GameObject seatObj = Scene.Obj("Seat2", table);
            s.Seat = Scene.Add<UIGame42Player>(seatObj);
            // Both layouts hang under the same seat object and receive the same seat; each is
            // wired into the fields ending in its own suffix.
            s.H = Game42Layout.Build(s.Seat, "H", seatObj.transform);
            s.V = Game42Layout.Build(s.Seat, "V", seatObj.transform);
            // Index 0 of DealFrom and ChipsTo is named for the H layout, index 1 for V.
            s.DealFrom = new[] { Scene.Obj("DealFromH", table).transform, Scene.Obj("DealFromV", table).transform };
            s.ChipsTo = new[] { Scene.Obj("PotH", table).transform, Scene.Obj("PotV", table).transform };
            // Only these two targets are moved: deals from index 0 start 300 units above the table
            // origin and chips to index 1 end 150 above it; the other two stay at local zero.
            s.DealFrom[0].localPosition = new Vector3(0f, 300f, 0f);
            s.ChipsTo[1].localPosition = new Vector3(0f, 150f, 0f);
            // The profile page is created inactive under the popup layer, so G9 can tell from
            // activeSelf whether the head click opened it.
            s.Profile = Scene.Obj("UIGame42ProfilePage", Scene.PopupLayer().transform, false);
            // Each Text or Image is stored on the scene and also passed as the value following its
            // field name.
            Scene.Set(Scene.Add<UIGame42ProfilePage>(s.Profile), "m_HeadImg", s.ProfileHead = Scene.Image("Head", s.Profile.transform),
                "m_NicknameTxt", s.ProfileName = Scene.Text("Nickname", s.Profile.transform),
                "m_ChipsTxt", s.ProfileChips = Scene.Text("Chips", s.Profile.transform),
                "m_AllChipsTxt", s.ProfileAllChips = Scene.Text("AllChips", s.Profile.transform));
            return s;
        }

        // Seat data as the server sends it: seated at chair 2.
        public static ChairStatus Status(string name, long chips, bool playing, int cardCount = 0, int[] hand = null)
        {
            // Every status is seated at chair 2; a null hand becomes an empty array, so
            // Status("Ayu", 800, true) has cardCount 0 and no hole cards rather than null.
            return new ChairStatus { bIsSet = true, charId = 2, playerid = "id_" + name, playerNickName = name, totalJetton = chips, isPlaying = playing, cardCount = cardCount, holeCards = hand ?? new int[0] };
        }

        // The sound PlaySoundPath started for that path, or null.
        public static AudioSource Sound(string path)
        {
            // Reads SoundManager's private mPathSources dictionary; TryGetValue leaves source null
            // when the path has no entry.
            Scene.Get<Dictionary<string, AudioSource>>(SoundManager.GetInstance(), "mPathSources").TryGetValue(path, out AudioSource source);
            return source;
        }

        /// <summary>
        /// Names are prefix plus index: Sprites("shine_", 4) gives shine_0 to shine_3, and an empty
        /// prefix with 10 gives the digit sprites "0" to "9".
        /// </summary>
        internal static Sprite[] Sprites(string prefix, int count)
        {
            Sprite[] sprites = new Sprite[count];
            for (int i = 0; i < count; i++)
            {
                sprites[i] = Scene.Sprite(prefix + i);
            }
            return sprites;
        }
    }

    /// <summary>One layout's seat view, cards (seven slots), lack marks and talk bubble.</summary>
    public class Game42Layout
    {
        public GameObject UIObj, Sitdown, NoSitdown, Dealer, Pass, WillLobby, WillStandup, Wait, RobotWatch, RobotPlayer, CountdownRoot;
        public GameObject TurnHint, FlyCard, TalkRoot;
        public Image WinTip, Head, Ring, TalkEmoji;
        public RectTransform ChipsRoot;
        public Text Nickname, Chips, ChipsWin, SeatNum, BackCount, TalkText;
        public Button HeadBtn, NoSeatBtn, RobotCancel;
        public ParticleSystem Explosion;
        public Image[] Digits, FlyChips, Faces, Shines;
        public GameObject[] Playable, Lack;
        internal UIGame42PlayerCard Cards;

        internal static Game42Layout Build(UIGame42Player seat, string suffix, Transform parent)
        {
            Game42Layout l = new Game42Layout();
            l.UIObj = Scene.Obj("PlayerUI" + suffix, parent);
            Transform ui = l.UIObj.transform;
            // Sitdown starts inactive and NoSitdown active, so a freshly built seat shows its
            // empty-seat root.
            l.Sitdown = Scene.Obj("Sitdown", ui, false);
            l.NoSitdown = Scene.Obj("NoSitdown", ui);
            l.ChipsRoot = (RectTransform)Scene.Obj("ChipsRoot", l.Sitdown.transform).transform;
            l.HeadBtn = Scene.Button("HeadBtn", l.Sitdown.transform);
            // The head image is the HeadBtn's own Image, so the head sprite and the click target
            // are one object.
            l.Head = l.HeadBtn.GetComponent<Image>();
            l.WinTip = Scene.Image("WinTip", ui);
            l.WinTip.gameObject.SetActive(false);
            // Two text children of the win banner; G7 reads the first through GetChild(0).
            Scene.Text("WinText1", l.WinTip.transform);
            Scene.Text("WinText2", l.WinTip.transform);
            l.RobotPlayer = Scene.Obj("RobotPlayer", ui, false);
            l.CountdownRoot = Scene.Obj("Countdown", ui, false);
            UIGame42ImageText digits = Scene.Add<UIGame42ImageText>(Scene.Obj("Seconds", l.CountdownRoot.transform));
            l.Digits = new[] { Scene.Image("Digit0", digits.transform), Scene.Image("Digit1", digits.transform) };
            // The digit component gets the sprites "0" to "9" and two digit images, which Seconds
            // reads back.
            Scene.Set(digits, "m_DigitSprites", Game42Scene.Sprites("", 10), "m_DigitImgs", l.Digits);
            l.FlyChips = new Image[3];
            for (int i = 0; i < l.FlyChips.Length; i++)
            {
                l.FlyChips[i] = Scene.Image("FlyChip" + i, ui);
                l.FlyChips[i].gameObject.SetActive(false);
                // Each of the three flying chips starts hidden with a two-frame animation of
                // chip_0 and chip_1.
                Scene.Set(Scene.Add<UISpriteAnimation>(l.FlyChips[i].gameObject), "mFrames", Game42Scene.Sprites("chip_", 2));
            }
            // Each field name string is followed by its value; several objects are created inline
            // so they are made and assigned in one place.
            Scene.Set(Scene.Add<UIGame42PlayerUI>(l.UIObj), "m_SitdownRoot", l.Sitdown, "m_NoSitdownRoot", l.NoSitdown,
                "m_DRoot", l.Dealer = Scene.Obj("D", ui, false), "m_PassRoot", l.Pass = Scene.Obj("Pass", ui, false),
                "m_WinTipRoot", l.WinTip.gameObject, "m_WillLobbyRoot", l.WillLobby = Scene.Obj("WillLobby", ui, false),
                "m_WillStandupRoot", l.WillStandup = Scene.Obj("WillStandup", ui, false), "m_ChipsRootRtf", l.ChipsRoot,
                "m_NicknameTxt", l.Nickname = Scene.Text("Nickname", l.Sitdown.transform), "m_ChipsTxt", l.Chips = Scene.Text("Chips", l.ChipsRoot),
                "m_ChipsWinTxt", l.ChipsWin = Scene.Text("ChipsWin", ui), "m_SeatNumTxt", l.SeatNum = Scene.Text("SeatNum", ui),
                "m_HeadImg", l.Head, "m_HeadBtn", l.HeadBtn, "m_NoSeatBtn", l.NoSeatBtn = Scene.Button("NoSeatBtn", l.NoSitdown.transform),
                "m_CountdownRootGo", l.CountdownRoot, "m_CountdownImg", l.Ring = Scene.Image("Ring", l.CountdownRoot.transform),
                "m_CountdownTxt", digits, "m_RobotRootForWatch", l.RobotWatch = Scene.Obj("RobotWatch", ui, false),
                "m_RobotRootForPlayer", l.RobotPlayer, "m_RobortCancelBtn", l.RobotCancel = Scene.Button("RobotCancel", l.RobotPlayer.transform),
                "m_WaitRoot", l.Wait = Scene.Obj("Wait", ui, false), "m_FlyChips", l.FlyChips,
                "m_HeadExplosion", l.Explosion = Scene.Add<ParticleSystem>(Scene.Obj("HeadExplosion", ui, false)));

            // The cards, lack and talk objects are siblings of PlayerUI under the seat, each named
            // with the layout suffix.
            l.Cards = Scene.Add<UIGame42PlayerCard>(Scene.Obj("Cards" + suffix, parent));
            GameObject hand = Scene.Obj("Hand", l.Cards.transform, false);
            GameObject back = Scene.Obj("Back", l.Cards.transform, false);
            UIGame42Card[] cards = new UIGame42Card[7];
            l.Faces = new Image[7];
            l.Shines = new Image[7];
            l.Playable = new GameObject[7];
            for (int i = 0; i < cards.Length; i++)
            {
                // Each slot holds one card made by Card, so every face image sits under Card under
                // Slot i; the card starts hidden.
                cards[i] = Card(Scene.Obj("Slot" + i, hand.transform).transform, out l.Faces[i], out l.Shines[i], out l.Playable[i]);
                cards[i].gameObject.SetActive(false);
            }
            // The flying card reuses Card, but only its face is kept and given the back sprite;
            // its shine and playable outputs are discarded.
            UIGame42Card fly = Card(l.Cards.transform, out Image backFace, out Image _, out GameObject _);
            backFace.sprite = Scene.Sprite("domino_back");
            l.FlyCard = fly.gameObject;
            l.FlyCard.SetActive(false);
            Scene.Set(l.Cards, "m_HandRoot", hand, "m_Cards", cards, "m_BackRoot", back, "m_BackCountTxt", l.BackCount = Scene.Text("Count", back.transform),
                "m_FlyCard", fly, "m_TurnHintRoot", l.TurnHint = Scene.Obj("TurnHint", l.Cards.transform, false));

            UIGame42PlayerLack lack = Scene.Add<UIGame42PlayerLack>(Scene.Obj("Lack" + suffix, parent));
            l.Lack = new GameObject[7];
            for (int i = 0; i < l.Lack.Length; i++)
            {
                l.Lack[i] = Scene.Obj("Pip" + i, lack.transform, false);
            }
            // Seven inactive pip marks, indexed 0 to 6; LackPips prints the indices of those that
            // are active.
            Scene.Set(lack, "m_PipMarks", l.Lack);

            UIGame42PlayerTalk talk = Scene.Add<UIGame42PlayerTalk>(Scene.Obj("Talk" + suffix, parent));
            l.TalkRoot = Scene.Obj("Bubble", talk.transform, false);
            Scene.Set(talk, "mRoot", l.TalkRoot, "mText", l.TalkText = Scene.Text("Text", l.TalkRoot.transform), "mEmoji", l.TalkEmoji = Scene.Image("Emoji", l.TalkRoot.transform));
            // Field names are built from the suffix, so H fills m_UIScpH, m_CardScpH, m_LackScpH
            // and m_TalkScpH, and V fills the matching V fields.
            Scene.Set(seat, "m_UIScp" + suffix, l.UIObj.GetComponent<UIGame42PlayerUI>(), "m_CardScp" + suffix, l.Cards, "m_LackScp" + suffix, lack, "m_TalkScp" + suffix, talk);
            return l;
        }

        private static UIGame42Card Card(Transform parent, out Image face, out Image shine, out GameObject playable)
        {
            UIGame42Card card = Scene.Add<UIGame42Card>(Scene.Obj("Card", parent));
            Scene.Set(card, "m_FaceImg", face = Scene.Image("Face", card.transform), "m_ShineImg", shine = Scene.Image("Shine", card.transform),
                "m_PlayableRoot", playable = Scene.Obj("Playable", card.transform, false));
            // Shine images start hidden, so Shine() prints "-" for a card until a frame is shown
            // on it.
            shine.gameObject.SetActive(false);
            return card;
        }

        // Values of the shown cards, e.g. "12 34" (face sprite "Game42/Card/domino_34" is 34).
        public string Hand()
        {
            // Uses activeInHierarchy, not activeSelf, because the hand root and every slot start
            // inactive: a face counts only when all of its parents are active too.
            return Join(Faces, " ", (f, i) => f.gameObject.activeInHierarchy ? f.sprite.name.Substring(f.sprite.name.LastIndexOf('_') + 1) : null);
        }

        public string PlayableCards()
        {
            // Pairs the i-th shown card with Playable[i]; an empty hand splits into one empty
            // string, so the result is empty whether Playable[0] is on or not.
            return Join(Hand().Split(' '), " ", (c, i) => Playable[i].activeSelf ? c : null);
        }

        // Each card's shine frame, "-" for none.
        public string Shine()
        {
            // Always yields one entry per card, seven in all, such as "- shine_2 - - - - -".
            return Join(Shines, " ", (x, i) => x.gameObject.activeSelf ? x.sprite.name : "-");
        }

        // The countdown label read from its digit sprites, named "0" to "9".
        public string Seconds()
        {
            // Digits are joined without a separator, so active images with sprites "1" and "0"
            // read "10"; hidden digits are left out.
            return Join(Digits, "", (d, i) => d.gameObject.activeSelf ? d.sprite.name : null);
        }

        public string LackPips()
        {
            return Join(Lack, " ", (m, i) => m.activeSelf ? i.ToString() : null);
        }

        /// <summary>
        /// Calls pick twice for each kept item, once to test for null and once to add it; items
        /// whose pick returns null are skipped, so an empty array gives an empty string.
        /// </summary>
        private static string Join<T>(T[] items, string separator, Func<T, int, string> pick)
        {
            List<string> picked = new List<string>();
            for (int i = 0; i < items.Length; i++)
            {
                if (pick(items[i], i) != null)
                {
                    picked.Add(pick(items[i], i));
                }
            }
            return string.Join(separator, picked);
        }
    }
}
