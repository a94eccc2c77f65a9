/*
 * Drives a Game42 seat through scenes from Game42Scene.Build and advances time with
 * EngineLoop.Step and Run so that deals, rolls, countdowns and flights move. It then checks
 * labels, sprites, positions, the log and GameServer.Requests. Every call goes to s.Seat, while
 * assertions alternate between s.H and s.V, so each expectation holds only if the change reaches
 * the object read. GameServer.Requests is shared by all tests, so tests that need a request count
 * read it first.
 */
using System.Text.RegularExpressions;
using ClientProto;
using Example;
using GAPLEProto;
using Game42;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Game42Tests
    {
        /// <summary>
        /// The seven-card hand that G11 expects to be shown as 12 34 66 0 5 23 46; the drag and
        /// mark expectations in G4 start from that order.
        /// </summary>
        private static readonly int[] Hand7 = Game42Jobs.Hand7;

        /// <summary>
        /// Runs one 1/60 s frame after building, so every test begins with one frame already
        /// passed.
        /// </summary>
        private static Game42Scene New()
        {
            Game42Scene s = Game42Scene.Build();
            EngineLoop.Step(1f / 60f);
            return s;
        }

        /// <summary>
        /// Seats Ayu with 800 chips with the last SetSeat argument true and no RoomMember, then
        /// sets the hand directly, so card tests need no dealing or frames.
        /// </summary>
        private static Game42Scene MySeat(int[] hand)
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Ayu", 800, true), null, true);
            s.Seat.UpdateHoleCards(hand);
            return s;
        }

        /// <summary>
        /// Joins the newest request's command and values with spaces; a request with no values
        /// keeps the trailing space, as in "CancelAutoPlay ".
        /// </summary>
        private static string LastRequest()
        {
            ServerRequest r = GameServer.Requests[GameServer.Requests.Count - 1];
            return r.Command + " " + string.Join(" ", r.Values);
        }

        [Fact]
        public void G1_SeatShowsPlayer()
        {
            Game42Scene s = New();
            // Icon "7" picks head_7, and with the third Status argument false the head is tinted
            // to r 0.5; the 1250 chips are grouped as "1,250".
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, false), new RoomMember { icon = "7" }, false);
            Assert.Equal("Budi", s.H.Nickname.text);
            Assert.Equal("1,250", s.V.Chips.text);
            Assert.Equal("head_7", s.H.Head.sprite.name);
            Assert.Equal(0.5f, s.H.Head.color.r);
            Assert.True(s.V.Sitdown.activeSelf);
            Assert.False(s.V.NoSitdown.activeSelf);
            // Reseated with the last argument true and the third false, the seat shows Wait, hides
            // the nickname and moves ChipsRoot to y -69.
            s.Seat.SetSeat(Game42Scene.Status("Ayu", 800, false), null, true);
            Assert.True(s.H.Wait.activeSelf);
            Assert.False(s.H.Nickname.gameObject.activeSelf);
            Assert.Equal(-69f, s.H.ChipsRoot.anchoredPosition.y);
            // A non-numeric icon "x" falls back to head_0, and this head keeps r 1.
            s.Seat.SetRoomMember(new RoomMember { chair = 3, bReady = true, name = "Sari", jetton = 5000, icon = "x" }, true);
            Assert.Equal("Sari", s.V.Nickname.text);
            Assert.Equal("head_0", s.V.Head.sprite.name);
            Assert.Equal(1f, s.V.Head.color.r);
        }

        [Fact]
        public void G2_ClearSeatAndResetRound()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, true, 3), null, false);
            s.Seat.SetDealer(true);
            s.Seat.SetMissingDice(new[] { 2 });
            // ResetRound must clear the marks set just before it: the dealer badge, the back count
            // and the missing-dice pips.
            s.Seat.ResetRound();
            Assert.False(s.H.Dealer.activeSelf);
            Assert.Equal("0", s.H.BackCount.text);
            Assert.Equal("", s.V.LackPips());
            // ClearSeat swaps the seated marks for the empty-seat ones; ResetData then takes chair
            // 3 back to 0.
            s.Seat.ClearSeat();
            Assert.False(s.H.Sitdown.activeSelf);
            Assert.True(s.V.NoSitdown.activeSelf);
            s.Seat.ResetData();
            Assert.Equal(0, s.Seat.GetChairId());
        }

        [Fact]
        public void G3_DealtCardsShowWhenTheyLand()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Ayu", 800, true, 0, Hand7), null, true);
            s.Seat.DealCard(0, s.DealFrom);
            // 0.05 s into the deal the first face is already visible while its card is still away
            // from Vector3.zero; by 0.2 s into the second deal, card 1 rests at zero.
            EngineLoop.Run(0.05f);
            Assert.True(s.H.Faces[0].gameObject.activeInHierarchy);
            Assert.NotEqual(Vector3.zero, s.H.Faces[0].transform.parent.localPosition);
            EngineLoop.Run(0.1f);
            s.Seat.DealCard(1, s.DealFrom);
            EngineLoop.Run(0.2f);
            Assert.Equal("12 34", s.V.Hand());
            Assert.Equal(Vector3.zero, s.H.Faces[1].transform.parent.localPosition);

            // As another player (last argument false), the card flies as FlyCard and lands as a
            // back count: index 4 shows "5".
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, true), null, false);
            s.Seat.DealCard(4, s.DealFrom);
            EngineLoop.Run(0.05f);
            Assert.True(s.H.FlyCard.activeSelf);
            EngineLoop.Run(0.1f);
            Assert.Equal("5", s.H.BackCount.text);
            Assert.False(s.V.FlyCard.activeSelf);
        }

        [Fact]
        public void G4_HandDragRemoveAndPlayable()
        {
            Game42Scene s = MySeat(Hand7);
            // Moving slot 0 to slot 2 turns [12, 34, 66, ...] into [34, 66, 12, ...];
            // GetDisplayCards and s.V both follow this display order.
            s.H.Cards.DragCard(0, 2);
            Assert.Equal(new[] { 34, 66, 12, 0, 5, 23, 46 }, s.Seat.GetDisplayCards());
            Assert.Equal("34 66 12 0 5 23 46", s.V.Hand());
            // The expected marks fit reading each value's tens and units digits as its two ends:
            // ends 3 and 6 mark 34, 66, 23 and 46 and skip 12, 0 and 5.
            s.Seat.SetCardsPlayable(true, 3, 6);
            Assert.Equal("34 66 23 46", s.H.PlayableCards());
            // Removing 66 keeps the dragged order and the marks of the rest; 12 now sits in slot
            // 1, so GetCardViews(12)[1] must be the card object over s.V.Faces[1].
            s.Seat.RemoveCard(66);
            Assert.Equal("34 12 0 5 23 46", s.H.Hand());
            Assert.Equal("34 23 46", s.V.PlayableCards());
            Assert.Same(s.V.Faces[1].transform.parent.GetComponent<UIGame42Card>(), s.Seat.GetCardViews(12)[1]);
            // With interaction off, a drag must leave the display order unchanged.
            s.Seat.SetCardsInteractable(false);
            s.H.Cards.DragCard(0, 1);
            Assert.Equal(new[] { 34, 12, 0, 5, 23, 46 }, s.Seat.GetDisplayCards());
        }

        [Fact]
        public void G5_CountdownFallsAndWarnsOnce()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, true), null, false);
            EngineLoop.Step(1f / 60f);
            // 5000 ms left of 10000: after 0.1 s the label reads 5 and the ring (5000 - 100) /
            // 10000 = 0.49.
            s.Seat.StartCountdown(5000, 10000);
            EngineLoop.Run(0.1f);
            Assert.Equal("5", s.H.Seconds());
            Assert.Equal(0.49f, s.V.Ring.fillAmount, 2);
            // Every frame from 0.1 s to 2.6 s is under five seconds left, yet the warning sound
            // must be logged exactly once in that window.
            string log = Scene.Output(() => EngineLoop.Run(2.5f));
            Assert.Single(Regex.Matches(log, "sound: Sound/Game42/player_last5s"));
            AudioSource sound = Game42Scene.Sound(Game42LocManager.GetInstance().GetSE_Path(SeCode.PLAYER_LAST5S));
            Assert.True(sound.isPlaying);
            // At 5.1 s in total the time has run out, the sound has stopped, and the countdown and
            // turn hint are hidden.
            EngineLoop.Run(2.5f);
            Assert.False(sound.isPlaying);
            Assert.False(s.H.CountdownRoot.activeSelf);
            Assert.False(s.H.TurnHint.activeSelf);
            s.Seat.SetTurnMark(true);
            Assert.True(s.V.Pass.activeSelf);
        }

        [Fact]
        public void G6_ChipsRollChangeShowsAndChipsFly()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, true), null, false);
            // The roll from 1250 to 2000 must finish within 0.6 s.
            s.Seat.SetTotalJetton(2000, true);
            EngineLoop.Run(0.6f);
            Assert.Equal("2,000", s.H.Chips.text);
            s.Seat.ShowJettonChange(500);
            EngineLoop.Run(0.3f);
            Assert.Equal("+500", s.V.ChipsWin.text);
            Assert.Equal(new[] { "PlayerUIH", "PlayerUIV" }, System.Array.ConvertAll(s.Seat.GetChipTargets(), t => t.name));
            bool landed = false;
            // FlyChips returns 1.6 and a chip is still active at 1 s; the wait coroutine, which
            // Game42Jobs.After follows by setting landed, must not end by 1 s and must end by 2.3
            // s.
            Assert.Equal(1.6f, s.Seat.FlyChips(s.ChipsTo));
            s.Seat.StartCoroutine(Game42Jobs.After(s.Seat.WaitForChipsFly(), () => landed = true));
            EngineLoop.Run(1f);
            Assert.True(s.H.FlyChips[0].gameObject.activeSelf);
            Assert.False(landed);
            EngineLoop.Run(1.3f);
            Assert.True(landed);
            Assert.False(s.H.FlyChips[2].gameObject.activeSelf);
            // s.V's first chip ends on the second entry of ChipsTo.
            Assert.Equal(s.ChipsTo[1].position, s.V.FlyChips[0].transform.position);
        }

        [Fact]
        public void G7_RoundEndRevealBannerAndShine()
        {
            Game42Scene s = MySeat(new[] { 12, 34 });
            s.Seat.SetCardsPlayable(true, 1, 4);
            // The settlement must clear the playable marks set just before it.
            s.Seat.SetSettlement(new CmpPlayer { CharId = 2, nickName = "Ayu", finalJetton = 3000 });
            Assert.Equal("", s.H.PlayableCards());
            s.Seat.ShowResultMark();
            // Within 2.2 s the win tip is shown at full alpha.
            EngineLoop.Run(2.2f);
            Assert.True(s.H.WinTip.gameObject.activeSelf);
            Assert.Equal(1f, s.H.WinTip.color.a);
            s.Seat.StartCoroutine(s.Seat.PlayCardShine(s.Seat.GetDisplayCards()));
            EngineLoop.Run(0.3f);
            Assert.Equal("- - - - - - -", s.H.Shine());
            // After reseating as another player, RevealCards shows the given values in s.V.
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, true, 2), null, false);
            s.Seat.RevealCards(new[] { 12, 45 });
            Assert.Equal("12 45", s.V.Hand());
        }

        [Fact]
        public void G8_SeatMarksRobotCancelAndTalk()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Ayu", 800, true), null, true);
            s.Seat.SetDealer(true);
            s.Seat.SetRobot(true);
            s.Seat.SetWillLobby(true);
            s.Seat.SetMissingDice(new[] { 1, 4 });
            Assert.True(s.H.Dealer.activeSelf && s.H.RobotPlayer.activeSelf && s.V.WillLobby.activeSelf);
            Assert.Equal("1 4", s.V.LackPips());
            int sent = GameServer.Requests.Count;
            // Two clicks must send only one CancelAutoPlay.
            s.V.RobotCancel.Click();
            s.V.RobotCancel.Click();
            Assert.Equal(sent + 1, GameServer.Requests.Count);
            Assert.Equal("CancelAutoPlay ", LastRequest());
            // An emoji talk (first argument false) shows the sprite and hides the text, and the
            // talk closes within 3.1 s.
            s.Seat.ShowTalk(false, "emoji_1");
            Assert.Equal("emoji_1", s.H.TalkEmoji.sprite.name);
            Assert.False(s.H.TalkText.gameObject.activeSelf);
            EngineLoop.Run(3.1f);
            Assert.False(s.V.TalkRoot.activeSelf);
        }

        [Fact]
        public void G9_HeadOpensProfileAndEmptySeatSitsDown()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, true), new RoomMember { icon = "7" }, false);
            // Clicking the head fills the profile from the RoomMember icon and from the Status
            // name and chips.
            s.H.HeadBtn.Click();
            Assert.True(s.Profile.activeSelf);
            Assert.Equal("head_7", s.ProfileHead.sprite.name);
            Assert.Equal("Budi", s.ProfileName.text);
            Assert.Equal("1,250", s.ProfileChips.text);
            s.Seat.ClearSeat();
            // Clicking the cleared seat sends SitDown with values 1 and 2.
            s.V.NoSeatBtn.Click();
            Assert.Equal("SitDown 1 2", LastRequest());
        }

        [Fact]
        public void G10_LayoutAndPlayerUI()
        {
            Game42Scene s = MySeat(new[] { 12, 34, 66, 0 });
            // With four cards, this argument puts the card row at x -78 in s.V and at x -108 in
            // s.H.
            s.Seat.RefreshCardLayout(UIWhirlScp.a.Vertical);
            Assert.Equal(-78f, s.V.Faces[0].transform.parent.parent.localPosition.x);
            Assert.Equal(-108f, s.H.Faces[0].transform.parent.parent.localPosition.x);
            s.Seat.RefreshPage(UIWhirlScp.a.Vertical);
            Assert.True(s.V.Explosion.isPlaying);
            Assert.False(s.H.Explosion.isPlaying);
            s.Seat.HidePlayerUI();
            Assert.False(s.V.UIObj.activeSelf);
            s.Seat.ShowPlayerUI();
            // Display mode 2 shows seat number "3".
            s.Seat.SetDisplayMode(2);
            Assert.Equal("3", s.H.SeatNum.text);
        }

        [Fact]
        public void G11_StopAllEffectsLeavesRestState()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Ayu", 800, true, 0, Hand7), null, true);
            s.Seat.DealCard(0, s.DealFrom);
            s.Seat.SetTotalJetton(9000, true);
            s.Seat.ShowJettonChange(700);
            s.Seat.ShowResultMark();
            s.Seat.FlyChips(s.ChipsTo);
            s.Seat.RefreshPage(UIWhirlScp.a.Horizontal);
            EngineLoop.Run(0.05f);
            // Stopping 0.05 s into every effect must leave end or rest states: chips at the roll
            // target 9,000, an empty change label, the tip at y 0, chips hidden, no explosion, and
            // all seven cards shown at zero offset and unit scale.
            s.Seat.StopAllEffects();
            Assert.Equal("9,000", s.H.Chips.text);
            Assert.Equal("", s.H.ChipsWin.text);
            Assert.Equal(0f, s.V.WinTip.rectTransform.anchoredPosition.y);
            Assert.False(s.H.FlyChips[1].gameObject.activeSelf);
            Assert.False(s.H.Explosion.isPlaying);
            Assert.Equal("12 34 66 0 5 23 46", s.H.Hand());
            Assert.Equal(Vector3.zero, s.H.Faces[0].transform.parent.localPosition);
            Assert.Equal(Vector3.one, s.V.Faces[0].transform.parent.localScale);
        }

        [Fact]
        public void JumpChipsRollsFromTheShownNumber()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, true), null, false);
            // From 1250 to 2250, one frame must move the label up by 1 to 250, not jump to the
            // target.
            s.Seat.SetTotalJetton(2250, true);
            EngineLoop.Step(1f / 60f);
            long first = long.Parse(s.H.Chips.text.Replace(",", ""));
            Assert.InRange(first, 1251, 1500);
            // The label is cleared before the next roll. One frame after rolling to 1000 it must
            // read 1 to 200, far below 2250, so the roll starts from what the label shows.
            s.H.Chips.text = "";
            s.Seat.SetTotalJetton(1000, true);
            EngineLoop.Step(1f / 60f);
            Assert.InRange(long.Parse(s.H.Chips.text.Replace(",", "")), 1, 200);
        }

        [Fact]
        public void CountdownClampsAboveTotalAndHidesAtZero()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, true), null, false);
            // 12000 ms left of 10000 is clamped, giving a full ring and "10".
            s.Seat.StartCountdown(12000, 10000);
            EngineLoop.Run(0.1f);
            Assert.Equal(1f, s.H.Ring.fillAmount);
            Assert.Equal("10", s.H.Seconds());
            Assert.True(s.H.CountdownRoot.activeSelf);
            // A total of 0 hides the countdown.
            s.Seat.StartCountdown(3000, 0);
            EngineLoop.Run(0.1f);
            Assert.False(s.H.CountdownRoot.activeSelf);
        }

        [Fact]
        public void WinChipsSignAndColour()
        {
            Game42Scene s = New();
            s.Seat.SetSeat(Game42Scene.Status("Budi", 1250, true), null, false);
            // Zero takes the gain form "+0" with green 0.757; the -300 loss below takes 0.722.
            s.Seat.ShowJettonChange(0);
            EngineLoop.Run(0.3f);
            Assert.Equal("+0", s.H.ChipsWin.text);
            Assert.Equal(0.757f, s.H.ChipsWin.color.g, 3);
            // 1500 is shortened to "+1.5K" at once, while 500 and -300 are shown in full.
            s.Seat.ShowJettonChange(1500);
            Assert.Equal("+1.5K", s.H.ChipsWin.text);
            s.Seat.ShowJettonChange(-300);
            EngineLoop.Run(0.3f);
            Assert.Equal("-300", s.H.ChipsWin.text);
            Assert.Equal(0.722f, s.H.ChipsWin.color.g, 3);
        }

        [Fact]
        public void DisplayOrderKeptForSameCardsReplacedForNew()
        {
            Game42Scene s = MySeat(new[] { 12, 34, 66 });
            s.H.Cards.DragCard(2, 0);
            // The same three values keep the dragged order [66, 12, 34]; a set with the new value
            // 5 replaces it with the order sent.
            s.Seat.UpdateHoleCards(new[] { 12, 34, 66 });
            Assert.Equal(new[] { 66, 12, 34 }, s.Seat.GetDisplayCards());
            s.Seat.UpdateHoleCards(new[] { 12, 34, 5 });
            Assert.Equal(new[] { 12, 34, 5 }, s.Seat.GetDisplayCards());
            Assert.Equal("12 34 5", s.V.Hand());
        }

        [Fact]
        public void RemoveCardUsesTheDisplayIndexAfterADrag()
        {
            Game42Scene s = MySeat(new[] { 12, 34, 66 });
            s.Seat.SetCardsPlayable(true, 6, 6);
            // Dragging through s.V.Cards turns [12, 34, 66] into [66, 12, 34]; removing 12 must
            // then take display slot 1, leaving "66 34", with only 66 marked for ends 6 and 6.
            s.V.Cards.DragCard(2, 0);
            s.Seat.RemoveCard(12);
            Assert.Equal("66 34", s.H.Hand());
            Assert.Equal("66", s.V.PlayableCards());
        }

        [Fact]
        public void PlayableMarksFollowTheOpenEnds()
        {
            Game42Scene s = MySeat(new[] { 0, 5, 66, 12 });
            // Ends 0 and 2 mark 0, 5 and 12 but not 66.
            s.Seat.SetCardsPlayable(true, 0, 2);
            Assert.Equal("0 5 12", s.H.PlayableCards());
            // Ends -1 and -1 mark no card.
            s.Seat.SetCardsPlayable(true, -1, -1);
            Assert.Equal("", s.H.PlayableCards());
        }

        [Fact]
        public void CardShineWalksAcrossTheHand()
        {
            Game42Scene s = MySeat(new[] { 12, 34, 66 });
            s.Seat.StartCoroutine(s.Seat.PlayCardShine(s.Seat.GetDisplayCards()));
            // The strings after 1, 5, 11 and 13 frames fit this pattern: each slot steps from
            // shine_0 to shine_3 once every two frames, starting two frames after the slot before
            // it, and then goes blank. For example, at frame 5 slot 0 is on shine_2, and at frame
            // 11 only slot 2 is left, on shine_3.
            EngineLoop.Step(1f / 60f);
            Assert.Equal("shine_0 - - - - - -", s.H.Shine());
            EngineLoop.Run(4f / 60f);
            Assert.Equal("shine_2 shine_1 shine_0 - - - -", s.H.Shine());
            EngineLoop.Run(6f / 60f);
            Assert.Equal("- - shine_3 - - - -", s.V.Shine());
            EngineLoop.Run(2f / 60f);
            Assert.Equal("- - - - - - -", s.V.Shine());
        }
    }
}
