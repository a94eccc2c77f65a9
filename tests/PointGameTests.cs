/*
 * Tests point-game seats on a PointTable built anew for each test, since xUnit makes one class
 * instance per test. Each test starts in room 5001, with a take range of 1,000 to 20,000, a
 * poker-in of 300 and 5000 coins. Seats are filled through Sit with a mode and an optional name,
 * then driven through their Player. Engine time is advanced for tweens and timers, and the log is
 * checked for sounds and errors. Each seat is read through s.Game or s.Watch, the sit-down check
 * reads the take-coin page and t.Root.mCurSitNum, and PointGameJobs.Near compares positions.
 */
using System;
using DominoProto;
using Example;
using PointGame;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PointGameTests
    {
        private readonly PointTable t;

        public PointGameTests()
        {
            t = PointTable.Build();
            PointTable.JoinRoom("5001", 5, 1000, 20000, 300);
            PointTable.SetCoin(5000);
        }

        /// <summary>
        /// A null name gives an empty seat, which shows the invite mark in game mode and the
        /// sit-down mark in watch mode.
        /// </summary>
        private PointSeat Seat(int i, PlayerMode mode, string name = null)
        {
            t.Seats[i].Sit(mode, name);
            return t.Seats[i];
        }

        [Fact]
        public void P1_SeatsMembersAndEmptySeatsByMode()
        {
            PointSeat game = Seat(0, PlayerMode.enPlayerMode_Game, "Budi");
            PointSeat watch = Seat(1, PlayerMode.enPlayerMode_Watch, "Sari");
            PointSeat invite = Seat(2, PlayerMode.enPlayerMode_Game);
            PointSeat sit = Seat(3, PlayerMode.enPlayerMode_Watch);
            // The game seat shows its coin shortened as "1.25K" and only its game view; the watch
            // seat shows only its watch view.
            Assert.Equal(("Budi", "1.25K", true, false), (game.Game.Name.text, game.Game.Coin.text, game.Game.View.gameObject.activeSelf, game.Watch.View.gameObject.activeSelf));
            Assert.Equal(("Sari", true, false), (watch.Watch.Name.text, watch.Watch.View.gameObject.activeSelf, watch.Game.View.gameObject.activeSelf));
            Assert.Equal((true, false), (invite.InviteRoot.activeSelf, invite.SitdownRoot.activeSelf));
            Assert.Equal((false, true), (sit.InviteRoot.activeSelf, sit.SitdownRoot.activeSelf));

            // OnInviteStateChange(true) swaps invite for sit-down, and
            // SetRigthPlayerFoldState(false) swaps it back.
            invite.Player.OnInviteStateChange(true);
            Assert.Equal((false, true), (invite.InviteRoot.activeSelf, invite.SitdownRoot.activeSelf));
            invite.Player.SetRigthPlayerFoldState(false);
            Assert.Equal((true, false), (invite.InviteRoot.activeSelf, invite.SitdownRoot.activeSelf));

            // OnSitdown(0) hides the cards, shows the invite mark and clears the name.
            game.Player.OnSitdown(0);
            Assert.Equal((false, true, ""), (game.PokerRoot.activeSelf, game.InviteRoot.activeSelf, game.Player.GetPlayerName()));
        }

        [Fact]
        public void P2_SitdownOpensTakeCoinPageAndRecordsSeat_OrWarnsBelowMinimum()
        {
            PointSeat s = Seat(3, PlayerMode.enPlayerMode_Watch);
            // With 5000 coins the click plays the sound, opens the take-coin page with the coin,
            // minimum and maximum grouped, and records seat 3.
            string log = Scene.Output(() => s.Sitdown.Click());
            Assert.Contains("sound: Sound/domino_click", log);
            Assert.Equal((true, "5,000", "1,000", "20,000"), (t.TakeCoinPage.activeSelf, t.TakeCoin.text, t.TakeMin.text, t.TakeMax.text));
            Assert.Equal(3, t.Root.mCurSitNum);
            mt.baq(mt.wo);

            // 800 coins reaches 2 × 300 = 600, so the button is enabled, but it is under the 1,000
            // minimum. The click gives no sound, shows a warning, opens no page, and mCurSitNum
            // keeps 3.
            PointTable.SetCoin(800);
            log = Scene.Output(() => Seat(4, PlayerMode.enPlayerMode_Watch).Sitdown.Click());
            Assert.DoesNotContain("sound:", log);
            Assert.Equal(("Not enough coins to sit down", false, 3), (t.Warning.text, t.TakeCoinPage.activeSelf, t.Root.mCurSitNum));
        }

        [Fact]
        public void P3_InviteClickPlaysClickSound()
        {
            PointSeat s = Seat(2, PlayerMode.enPlayerMode_Game);
            Assert.Contains("sound: Sound/domino_click", Scene.Output(() => s.Invite.Click()));
        }

        [Fact]
        public void P4_TurnChipsAddUpAndShowOnTheView()
        {
            PointSeat s = Seat(0, PlayerMode.enPlayerMode_Game, "Budi");
            // 100 as a call plus 50 added as a raise gives 150, with the raise as both the label
            // and the bet state.
            s.Player.SetTurnChip(BetType.Call, 100);
            s.Player.AddTurnChip(BetType.Raise, 50, true);
            Assert.Equal(("Raise", "150", 150L, (int)BetType.Raise), (s.Game.BetAction.text, s.Game.BetCoin.text, s.Player.GetTurnAllChip(), s.Player.GetPlayerBetState()));
            // The one-argument overload sets the total to 1000 outright.
            s.Player.SetTurnChip(1000);
            Assert.Equal(1000, s.Player.GetTurnAllChip());
            s.Player.ResetAllChip();
            s.Player.ResetBetStyle();
            Assert.Equal((0L, 0), (s.Player.GetTurnAllChip(), s.Player.GetBetState()));
        }

        [Fact]
        public void P5_DealCoverAndShowCards()
        {
            PointSeat s = Seat(0, PlayerMode.enPlayerMode_Game, "Budi");
            // After a second of dealing, card 2 is visible at local x 60, and DogFunction hides it
            // again.
            s.Player.BroadCardFunction();
            EngineLoop.Run(1f);
            Transform card = s.Game.Pokers.GetChild(2);
            Assert.Equal((true, 60f), (card.gameObject.activeSelf, card.localPosition.x));
            s.Player.DogFunction();
            EngineLoop.Run(1f);
            Assert.False(card.gameObject.activeSelf);

            // Covering returns a non-null value and, within a second, moves the cards onto
            // t.DiePos and shows the cover.
            Assert.NotNull(s.Player.RebackPokers(true, t.DiePos, true));
            EngineLoop.Run(1f);
            Assert.True(PointGameJobs.Near(t.DiePos.position, s.Game.Pokers.position) && s.Game.Cover.activeSelf);

            // Value 25 in slot 1 gives poker_25, pokerType 9 gives type_9, and winJetton 2000
            // shows "+2K".
            s.Player.ShowCardDetails(new CmpPlayer { pokerType = 9, winJetton = 2000 }, new[] { 12, 25, 7 });
            Assert.Equal(("PointGame/poker_25", "PointGame/type_9", "+2K"), (s.Game.Pokers.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite.name, s.Game.Results[0].sprite.name, s.Game.WinCoin.text));
            // SetAllChip shows the cover and marks the seat folded.
            s.Player.SetAllChip();
            Assert.True(s.Game.Cover.activeSelf && s.Player.IsPlayerFold());
        }

        [Fact]
        public void P6_SeatInfo()
        {
            PointSeat me = Seat(0, PlayerMode.enPlayerMode_Game, "Budi");
            PointSeat other = Seat(1, PlayerMode.enPlayerMode_Watch, "Sari");
            // For the same 12500, SetCoin on the player seat shows the full grouped form and
            // UpdateCoin on the watcher shows the short form.
            me.Player.SetCoin(12500);
            other.Player.UpdateCoin(12500);
            Assert.Equal(("12,500", "12.5K"), (me.Game.Coin.text, other.Watch.Coin.text));
            me.Player.ShowWinCoin(1500);
            Assert.Equal(("+1.5K", true), (me.Game.WinCoin.text, me.Game.WinEffect.activeSelf));
            // Clearing the win effect hides the win coin; the turn frame and mask are then turned
            // on.
            me.Player.ClearPlayerWinEffect();
            me.Player.SetPlaying(true);
            me.Player.SetPlayerTurnChipFrame(0, true);
            me.Player.SetPlayerMaskState(true);
            Assert.Equal((false, true, true), (me.Game.WinCoin.gameObject.activeSelf, me.Game.TurnFrame.gameObject.activeSelf, me.Game.Mask.activeSelf));
            // The blinds read back the 200 call, and ResetLastChips sets them to 0.
            me.Player.SetTurnChip(BetType.Call, 200);
            Assert.Equal(200, me.Player.GetPlayerBlinds());
            me.Player.ResetLastChips();
            Assert.Equal(0, me.Player.GetPlayerBlinds());
            // The label shown for 2 s is still active at once and hidden after 2.1 s.
            me.Player.SetSeats("Seat 3", 2f);
            Assert.True(me.Game.Seats.gameObject.activeSelf);
            EngineLoop.Run(2.1f);
            Assert.False(me.Game.Seats.gameObject.activeSelf);
        }

        [Fact]
        public void P7_HistoryShowsRecordOrInvitePlaceholder()
        {
            PointSeat s = t.Seats[6];
            // A set record shows 30000 as "30K" and 4200 as "+4.2K" with Peizhuang; an empty
            // record with false leaves only the invite placeholder.
            s.Player.SetPlayer(new hisMemberInfo { bIsSet = true, nickName = "Agus", jetton = 30000, winJetton = 4200 }, true);
            Assert.Equal(("Agus", "30K", "+4.2K", true, false), (s.Game.Name.text, s.Game.Coin.text, s.Game.WinCoin.text, s.Game.Peizhuang.activeSelf, s.InviteRoot.activeSelf));
            s.Player.SetPlayer(new hisMemberInfo(), false);
            Assert.Equal((true, false, ""), (s.InviteRoot.activeSelf, s.PokerRoot.activeSelf, s.Game.Name.text));
        }

        [Fact]
        public void P8_PositionFor5And7Seats_OtherCountsLeaveIt()
        {
            PointSeat a = t.Seats[1], b = t.Seats[3];
            // With no arguments seat 1 goes to x 200; for a count of 7, index 3 moves it to (450,
            // 100, 0).
            a.Player.SetPlayerPosition();
            Assert.Equal(200f, a.Player.transform.position.x);
            b.Player.SetPlayerPosition(-1, 7);
            a.Player.SetPlayerPosition(3, 7);
            Assert.True(PointGameJobs.Near(new Vector3(450f, 100f, 0f), a.Player.transform.position));
            // For a count of 5, seat 6's object is deactivated.
            t.Seats[6].Player.SetPlayerPosition(-1, 5);
            Assert.False(t.Seats[6].Player.gameObject.activeSelf);
            // A count of 6 only logs the error, so x stays 450.
            Assert.Contains("error player postion count :6", Scene.Output(() => a.Player.SetPlayerPosition(-1, 6)));
            Assert.Equal(450f, a.Player.transform.position.x);
        }

        [Fact]
        public void P9_TalkShowsTextOrEmojiAndHides3sAfterTheLastTalk()
        {
            PointSeat s = Seat(0, PlayerMode.enPlayerMode_Game, "Budi");
            // A text talk shows the text and hides the emoji; the talk at 2 s shows the emoji and
            // hides the text.
            s.Player.SetPlayerTalk(true, "Halo", t.Emoji);
            Assert.Equal((true, "Halo", false), (s.TalkRoot.activeSelf, s.TalkText.text, s.TalkEmoji.gameObject.activeSelf));
            EngineLoop.Run(2f);
            s.Player.ShowPlayerTalk(false, "cry", t.Emoji);
            // At 4 s, 2 s after the last talk, it still shows; at 5.1 s, 3.1 s after it, it is
            // hidden, so each talk restarts the 3 s.
            EngineLoop.Run(2f);
            Assert.Equal((true, "cry", false), (s.TalkRoot.activeSelf, s.TalkEmoji.sprite.name, s.TalkText.gameObject.activeSelf));
            EngineLoop.Run(1.1f);
            Assert.False(s.TalkRoot.activeSelf);
        }

        [Fact]
        public void P10_KillAllStopsTheMoveTweensOfEverySeat()
        {
            PointSeat a = Seat(0, PlayerMode.enPlayerMode_Game, "Budi");
            PointSeat b = Seat(1, PlayerMode.enPlayerMode_Watch, "Sari");
            a.Player.RebackPokers(true, t.DiePos, true);
            b.Player.RebackPokers(true, t.DiePos, true);
            EngineLoop.Run(0.1f);
            // KillAll is called on seat 2, which started no tween, yet seat 1's cards must stay
            // where they were at 0.1 s and seat 0's must never reach t.DiePos.
            t.Seats[2].Player.KillAll();
            Vector3 at = b.Watch.Pokers.position;
            EngineLoop.Run(1f);
            Assert.Equal(at, b.Watch.Pokers.position);
            Assert.False(PointGameJobs.Near(t.DiePos.position, a.Game.Pokers.position));
        }

        // The view gets (type, index), so the type lands in the pot slot given.
        [Theory]
        [InlineData(PlayerMode.enPlayerMode_Game)]
        [InlineData(PlayerMode.enPlayerMode_Watch)]
        public void PaysAllPingCardPutsTheTypeInTheIndexedSlot(PlayerMode mode)
        {
            PointSeat s = Seat(0, mode, "Budi");
            // Picks the view this mode reads, so both modes are checked against the same slots.
            PointPokerView v = mode == PlayerMode.enPlayerMode_Game ? s.Game : s.Watch;
            // Arguments 1 and 0 must hide result slot 0 and show type_0 in slot 1.
            s.Player.SetPlayerPaysAllPingCard(1, 0);
            Assert.Equal((false, "PointGame/type_0"), (v.Results[0].gameObject.activeSelf, v.Results[1].sprite.name));
        }

        // The sit-down button is disabled below twice the poker-in (300), enabled from it.
        [Theory]
        [InlineData(599, false)]
        [InlineData(600, true)]
        public void SitdownButtonEnabledFromTwicePokerIn(long coin, bool enabled)
        {
            PointTable.SetCoin(coin);
            PointSeat s = Seat(3, PlayerMode.enPlayerMode_Watch);
            // Both coins show the sit-down root; only Sitdown.enabled changes between 599 and 600.
            Assert.Equal((true, enabled), (s.SitdownRoot.activeSelf, s.Sitdown.enabled));
        }

        // The seat number comes from the object's name: a bad token still writes 0, no space throws.
        [Fact]
        public void SitdownSeatNumberParsedFromName()
        {
            PointSeat s = Seat(3, PlayerMode.enPlayerMode_Watch);
            // Preset to 5 so that reading 0 proves the click wrote a value.
            t.Root.mCurSitNum = 5;
            s.Player.gameObject.name = "PlayerInfo_0 (x)";
            s.Sitdown.Click();
            Assert.Equal(0, t.Root.mCurSitNum);
            s.Player.gameObject.name = "PlayerInfo_0";
            // With no space there is no second token, and the click throws.
            Assert.Throws<IndexOutOfRangeException>(() => s.Sitdown.Click());
        }

        // Listeners are added on enable and removed on disable: one sound per click after re-enabling.
        [Fact]
        public void ReEnabledSeatHandlesAClickOnce()
        {
            PointSeat s = Seat(2, PlayerMode.enPlayerMode_Game);
            s.Player.gameObject.SetActive(false);
            s.Player.gameObject.SetActive(true);
            string log = Scene.Output(() => s.Invite.Click());
            // The number of split parts minus one counts the logged sounds; a listener added twice
            // would give 2.
            Assert.Equal(1, log.Split("sound:").Length - 1);
        }

        // Covering twice then uncovering puts the cards back where they were before the first cover.
        [Fact]
        public void UncoverReturnsCardsHomeAfterRepeatedCovers()
        {
            PointSeat s = Seat(0, PlayerMode.enPlayerMode_Game, "Budi");
            Vector3 home = s.Game.Pokers.position;
            s.Player.RebackPokers(true, t.DiePos, true);
            EngineLoop.Run(1f);
            // The second cover starts from t.DiePos and passes no third argument.
            s.Player.RebackPokers(true, t.DiePos);
            // Uncovering with no target returns null, where covering returned a non-null value in
            // P5.
            Assert.Null(s.Player.RebackPokers(false, null));
            EngineLoop.Run(1f);
            Assert.True(PointGameJobs.Near(home, s.Game.Pokers.position) && !s.Game.Cover.activeSelf);
        }
    }
}
