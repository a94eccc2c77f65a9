using PointGame;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// One seat's poker view in one mode: three cards in "Pokers", two pot result slots, and its
    /// send-card animation dealing from the deck.
    /// </summary>
    public class PointPokerView
    {
        public UIPointPlayerPoker View;
        public GameObject InfoRoot, Peizhuang, Cover, WinEffect, Mask;
        public Text Name, Coin, Seats, BetAction, BetCoin, WinCoin;
        public Transform Pokers, BetChip;
        public Image[] Results;
        public Image TurnFrame;

        public static PointPokerView Build(string name, int index, Transform parent, Transform deck)
        {
            PointPokerView v = new PointPokerView();
            Transform go = Scene.Obj(name, parent).transform;
            v.View = go.gameObject.AddComponent<UIPointPlayerPoker>();
            v.InfoRoot = Scene.Obj("Info", go);
            v.Name = Scene.Text("Name", v.InfoRoot.transform);
            v.Coin = Scene.Text("Coin", v.InfoRoot.transform);
            v.Peizhuang = Scene.Obj("Peizhuang", go, false);
            v.Seats = Hidden(Scene.Text("Seats", go));
            v.Pokers = Scene.Obj("Pokers", go).transform;
            for (int i = 0; i < 3; i++)
            {
                Hidden(Scene.Image("Poker" + i, v.Pokers));
            }
            v.Cover = Scene.Obj("Cover", go, false);
            v.Results = new[] { Hidden(Scene.Image("Result0", go)), Hidden(Scene.Image("Result1", go)) };
            v.BetAction = Hidden(Scene.Text("BetAction", go));
            v.BetCoin = Hidden(Scene.Text("BetCoin", go));
            v.BetChip = Scene.Obj("BetChip", go, false).transform;
            v.WinCoin = Hidden(Scene.Text("WinCoin", go));
            v.WinEffect = Scene.Obj("WinEffect", go, false);
            v.TurnFrame = Hidden(Scene.Image("TurnFrame", go));
            v.Mask = Scene.Obj("Mask", go, false);
            UIPointSendCardAnimation send = Scene.Obj("SendCard", go).AddComponent<UIPointSendCardAnimation>();
            Scene.Set(send, "mPokerContainer", v.Pokers, "mDeck", deck);
            Scene.Set(v.View, "mIndex", index, "mInfoRoot", v.InfoRoot, "mNameText", v.Name, "mCoinText", v.Coin,
                "mPeizhuangObj", v.Peizhuang, "mSeatsText", v.Seats, "mPokerContainer", v.Pokers, "mCoverObj", v.Cover,
                "mSevenAngle", 10f, "mResultImages", v.Results, "mBetActionText", v.BetAction, "mBetCoinText", v.BetCoin,
                "mBetChip", v.BetChip, "mWinCoinText", v.WinCoin, "mWinEffect", v.WinEffect, "mTurnFrame", v.TurnFrame,
                "mMask", v.Mask, "mSendCardAnimation", send);
            return v;
        }

        internal static T Hidden<T>(T c) where T : Component
        {
            c.gameObject.SetActive(false);
            return c;
        }
    }

    /// <summary>
    /// A seat as the scene joins it: "PlayerInfo_0 (n)" with the player root holding the game and
    /// watch views, the invite and sit-down roots with their buttons, the talk bubble and its five-
    /// and seven-seat anchors (null where that layout lacks the seat).
    /// </summary>
    public class PointSeat
    {
        public int Index;
        public UIPointPlayer Player;
        public PointPokerView Game, Watch;
        public GameObject PokerRoot, InviteRoot, SitdownRoot, TalkRoot;
        public Button Invite, Sitdown;
        public Text TalkText;
        public Image TalkEmoji;

        public static PointSeat Build(int index, Transform table, Transform five, Transform seven, Transform deck)
        {
            PointSeat s = new PointSeat { Index = index };
            GameObject go = Scene.Obj("PlayerInfo_0 (" + index + ")", table, false);
            s.Player = go.AddComponent<UIPointPlayer>();
            s.PokerRoot = Scene.Obj("PokerRoot", go.transform);
            s.Game = PointPokerView.Build("PokerGame", index, s.PokerRoot.transform, deck);
            s.Watch = PointPokerView.Build("PokerWatch", index, s.PokerRoot.transform, deck);
            s.InviteRoot = Scene.Obj("InviteRoot", go.transform, false);
            s.Invite = Scene.Button("InviteButton", s.InviteRoot.transform);
            s.SitdownRoot = Scene.Obj("SitdownRoot", go.transform, false);
            s.Sitdown = Scene.Button("SitdownButton", s.SitdownRoot.transform);
            UIPointTalk talk = Scene.Obj("Talk", go.transform).AddComponent<UIPointTalk>();
            s.TalkRoot = Scene.Obj("Bubble", talk.transform, false);
            s.TalkText = Scene.Text("Text", s.TalkRoot.transform);
            s.TalkEmoji = Scene.Image("Emoji", s.TalkRoot.transform);
            Scene.Set(talk, "mRoot", s.TalkRoot, "mText", s.TalkText, "mEmoji", s.TalkEmoji);
            UIPointPlayerChip chip = Scene.Obj("StartUpChip", go.transform).AddComponent<UIPointPlayerChip>();
            Scene.Set(s.Player, "mUIGame4PlayerPokerGame", s.Game.View, "mUIGame4PlayerPokerWatch", s.Watch.View,
                "mPokerRootObj", s.PokerRoot, "mInviteRootObj", s.InviteRoot, "mSitdownRootObj", s.SitdownRoot,
                "mInviteButton", s.Invite, "mSitdownButton", s.Sitdown, "mTalk", talk, "mPlayerStartUpChip", chip,
                "playerFivePosition", five, "playerSevenPosition", seven);
            go.SetActive(true);
            return s;
        }

        // As the table controller seats a member (name null: an empty seat) in that mode.
        public void Sit(PlayerMode mode, string name, long jetton = 1250)
        {
            Player.SetFivePlayerMode(mode, true);
            Player.SetPlayer(name == null ? null : new ClientProto.RoomMember { id = name, name = name, jetton = jetton }, Index, "5001");
        }
    }

    /// <summary>
    /// The table: RootForPointGame with seven seats (the 5-seat layout is the first five; seats 5
    /// and 6 have no five-seat anchor), the warning text, the deck, the fold pile and the take-coin
    /// page, inactive under a new popup layer.
    /// </summary>
    public class PointTable
    {
        public RootForPointGame Root;
        public Text Warning;
        public PointSeat[] Seats = new PointSeat[7];
        public Transform DiePos;
        public GameObject TakeCoinPage;
        public Text TakeCoin, TakeMin, TakeMax;
        public Sprite[] Emoji = { Scene.Sprite("smile"), Scene.Sprite("cry") };

        public static PointTable Build()
        {
            PointTable t = new PointTable();
            GameObject go = Scene.Obj("RootForPointGame");
            t.Root = go.AddComponent<RootForPointGame>();
            t.Warning = PointPokerView.Hidden(Scene.Text("Warning", go.transform));
            Transform deck = Scene.Obj("Deck", go.transform).transform;
            deck.localPosition = new Vector3(0f, 300f, 0f);
            t.DiePos = Scene.Obj("CardDie", go.transform).transform;
            t.DiePos.localPosition = new Vector3(0f, -300f, 0f);
            UIPointPlayer[] five = new UIPointPlayer[5];
            UIPointPlayer[] seven = new UIPointPlayer[7];
            for (int i = 0; i < 7; i++)
            {
                Transform fiveAnchor = i < 5 ? Anchor("Five" + i, go.transform, i * 200f, 0f) : null;
                Transform sevenAnchor = Anchor("Seven" + i, go.transform, i * 150f, 100f);
                t.Seats[i] = PointSeat.Build(i, go.transform, fiveAnchor, sevenAnchor, deck);
                seven[i] = t.Seats[i].Player;
                if (i < 5)
                {
                    five[i] = t.Seats[i].Player;
                }
            }
            Scene.Set(t.Root, "mWarningText", t.Warning, "mPlayerInfos", five, "mPlayerInfos_7", seven);

            t.TakeCoinPage = Scene.Obj(UITools.GetGameUIPath(), Scene.PopupLayer().transform, false);
            UITakeCoinPage page = t.TakeCoinPage.AddComponent<UITakeCoinPage>();
            t.TakeCoin = Scene.Text("Coin", t.TakeCoinPage.transform);
            t.TakeMin = Scene.Text("Min", t.TakeCoinPage.transform);
            t.TakeMax = Scene.Text("Max", t.TakeCoinPage.transform);
            Scene.Set(page, "mCoinText", t.TakeCoin, "mMinText", t.TakeMin, "mMaxText", t.TakeMax);
            return t;
        }

        // Registers the room with the server stand-in and joins it, so the lobby holds its info.
        public static void JoinRoom(string roomId, int roomCount, long minGold, long maxGold, long pokerIn)
        {
            string texas = "{\"minGold\":" + minGold + ",\"maxGold\":" + maxGold + ",\"roomCount\":" + roomCount + ",\"pokerIn\":" + pokerIn + "}";
            Scene.AddRoom(roomId, 5, texas);
            LMMonoSingleton<LobbyManager>.GetInstance().SendJoinRoom("5", roomId, 0);
        }

        // The local player's coin, as login sets it.
        public static void SetCoin(long coin)
        {
            LMMonoSingleton<LoginManager>.GetInstance().GetLocalPlayer().coin = coin;
        }

        private static Transform Anchor(string name, Transform parent, float x, float y)
        {
            Transform a = Scene.Obj(name, parent).transform;
            a.localPosition = new Vector3(x, y, 0f);
            return a;
        }
    }
}
