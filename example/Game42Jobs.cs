/*
 * Drives a single Game42 seat through eleven job groups, G1 to G11, calling its public methods in
 * the order a table controller would and printing what the horizontal and vertical layouts show.
 * Game42Scene.Build supplies the seat and both layouts. Time moves only through EngineLoop.Step
 * and EngineLoop.Run, so every animation, countdown and coroutine is sampled at the elapsed times
 * written between the calls. The groups share one seat and run in sequence; most open with SetSeat
 * because hand, chips and marks carry over from the group before. Prints read some values from H
 * and others from V, so each layout is checked.
 */
using System;
using System.Collections;
using ClientProto;
using GAPLEProto;
using Game42;
using UnityEngine;

namespace Example
{
    /// <summary>Jobs G1-G11 on one Game42 seat, called as the table controller would.</summary>
    public static class Game42Jobs
    {
        /// <summary>
        /// Seven card values used as a full hand for the player's own seat in G3 and G11, and as
        /// the first order in G4 before the same values are sent reversed.
        /// </summary>
        public static readonly int[] Hand7 = { 12, 34, 66, 0, 5, 23, 46 };

        /// <summary>
        /// Yields the given routine, so a coroutine runs it to its end, and only then calls done;
        /// G6 uses this to set a flag the prints read when WaitForChipsFly has finished.
        /// </summary>
        public static IEnumerator After(IEnumerator routine, Action done)
        {
            yield return routine;
            done();
        }

        private static string Cards(UIGame42Player seat)
        {
            // Card values the seat reports through GetDisplayCards, space-separated so they
            // compare directly with a layout's Hand().
            return string.Join(" ", seat.GetDisplayCards());
        }

        private static void Print(string job, string what, params object[] values)
        {
            // Values are joined with ", ", so Print("G2", "x", true, 3) writes "G2 x: True, 3".
            Console.WriteLine(job + " " + what + ": " + string.Join(", ", values));
        }

        public static void Run()
        {
            Game42Scene s = Game42Scene.Build();
            UIGame42Player seat = s.Seat;
            Game42Layout h = s.H, v = s.V;
            // One frame of a 60th of a second before any call, so the freshly built components
            // have been through an update.
            EngineLoop.Step(1f / 60f);

            // A null status and member: the print checks that the empty-seat root stays shown.
            seat.SetSeat(null, null, false);
            Print("G1", "SetSeat(null) keeps the seat empty", h.NoSitdown.activeSelf);
            seat.SetSeat(Game42Scene.Status("Budi", 1250, false), new RoomMember { icon = "7" }, false);
            Print("G1", "nickname", h.Nickname.text);
            Print("G1", "chips", v.Chips.text);
            Print("G1", "head, seated root, empty-seat root", h.Head.sprite.name + " " + h.Head.color, h.Sitdown.activeSelf, h.NoSitdown.activeSelf);
            seat.SetChairStatus(Game42Scene.Status("Budi", 1250, true));
            Print("G1", "SetChairStatus playing: head", h.Head.color);
            seat.SetSeat(Game42Scene.Status("Ayu", 800, false), null, true);
            // The last argument true is the one the groups use for the player's own seat; this
            // print reads the wait mark, nickname visibility and the chips root's y.
            Print("G1", "my seat: waiting, nickname shown, chips y", h.Wait.activeSelf, h.Nickname.gameObject.activeSelf, h.ChipsRoot.anchoredPosition.y);
            seat.SetRoomMember(new RoomMember { chair = 3, bReady = true, id = "p3", name = "Sari", jetton = 5000, icon = "x" }, true);
            Print("G1", "SetRoomMember", v.Nickname.text, v.Chips.text, v.Head.sprite.name, v.ChipsRoot.anchoredPosition.y);

            seat.ClearSeat();
            Print("G2", "ClearSeat: seated root, empty-seat root", h.Sitdown.activeSelf, h.NoSitdown.activeSelf);
            // ResetData and ResetRound on a cleared seat; the print reads the chair id and whether
            // the vertical seated root is active.
            seat.ResetData();
            seat.ResetRound();
            Print("G2", "ResetData, ResetRound: chair, seated", seat.GetChairId(), v.Sitdown.activeSelf);
            // Sets up a dealer mark, a back-card count of 3 and missing pip 2, so the following
            // ResetRound has each of them to clear; the print shows what remains.
            seat.SetSeat(Game42Scene.Status("Budi", 1250, true, 3), null, false);
            seat.SetDealer(true);
            seat.SetMissingDice(new[] { 2 });
            seat.ResetRound();
            Print("G2", "ResetRound: dealer, back count, lack, head", h.Dealer.activeSelf, h.BackCount.text, "'" + h.LackPips() + "'", h.Head.color);

            seat.SetSeat(Game42Scene.Status("Ayu", 800, true, 0, Hand7), null, true);
            // Each deal gets 0.2 s before the next starts, so the three cards are dealt one after
            // another.
            for (int i = 0; i < 3; i++)
            {
                seat.DealCard(i, s.DealFrom);
                EngineLoop.Run(0.2f);
            }
            // Index 9 lies outside the seven-card hand; the print shows both layouts' hands after
            // it.
            seat.DealCard(9, s.DealFrom);
            EngineLoop.Run(0.2f);
            Print("G3", "my cards after deals 0-2 and DealCard(9) outside the hand", h.Hand(), v.Hand());
            seat.SetSeat(Game42Scene.Status("Budi", 1250, true), null, false);
            seat.DealCard(0, s.DealFrom);
            EngineLoop.Run(0.2f);
            seat.DealCard(1, s.DealFrom);
            // Stops 0.05 s into the second deal to catch the flying back card mid-flight; the next
            // 0.1 s lets it land.
            EngineLoop.Run(0.05f);
            Print("G3", "other seat mid deal 2: back card flying, count", h.FlyCard.activeSelf, h.BackCount.text);
            EngineLoop.Run(0.1f);
            Print("G3", "other seat landed: back card flying, count", h.FlyCard.activeSelf, v.BackCount.text);

            seat.SetSeat(Game42Scene.Status("Ayu", 800, true), null, true);
            seat.UpdateHoleCards(Hand7);
            // The same seven values in reverse order; the print compares the shown hand with
            // GetDisplayCards to show which order is kept.
            seat.UpdateHoleCards(new[] { 46, 23, 5, 0, 66, 34, 12 });
            Print("G4", "hand, then the same cards reordered keep", h.Hand(), Cards(seat));
            // DragCard acts on the horizontal card script directly; 0.2 s lets the move play
            // before both reads.
            h.Cards.DragCard(0, 2);
            EngineLoop.Run(0.2f);
            Print("G4", "drag slot 0 to 2", Cards(seat), v.Hand());
            // Playable ends 3 and 6; PlayableCards lists the shown cards whose playable marks are
            // on.
            seat.SetCardsPlayable(true, 3, 6);
            Print("G4", "playable at ends 3 and 6", h.PlayableCards());
            seat.RemoveCard(66);
            // 99 is not in the hand, so the print shows whether removing an absent card leaves
            // hand and marks as RemoveCard(66) left them.
            seat.RemoveCard(99);
            Print("G4", "RemoveCard(66), RemoveCard(99): hand, playable", h.Hand(), h.PlayableCards());
            seat.SetCardsInteractable(false);
            h.Cards.DragCard(0, 1);
            Print("G4", "drag while not interactable", Cards(seat));
            // Element 1 of the views for card 34 is read by its parent's name; for the absent card
            // 99 element 0 prints "null" when there is no view.
            Print("G4", "GetCardViews(34), (99)", seat.GetCardViews(34)[1].transform.parent.name, seat.GetCardViews(99)[0] == null ? "null" : "view");

            // Samples follow at 0.1 s, 7.1 s and 10.1 s, the last one past the 10 s the prints
            // describe.
            seat.StartCountdown(10000, 15000);
            EngineLoop.Run(0.1f);
            Print("G5", "at 0.1 of 10 s: ring, seconds, turn hint", h.Ring.fillAmount.ToString("F2"), h.Seconds(), h.TurnHint.activeSelf);
            EngineLoop.Run(7f);
            // The last-seconds sound is found by the path the localization manager gives for
            // PLAYER_LAST5S; Sound returns null when nothing was started on that path.
            AudioSource last5s = Game42Scene.Sound(Game42LocManager.GetInstance().GetSE_Path(SeCode.PLAYER_LAST5S));
            Print("G5", "at 7.1 s: seconds, last-seconds sound", v.Seconds(), last5s.isPlaying);
            EngineLoop.Run(3f);
            Print("G5", "at the end: countdown, sound, turn hint", h.CountdownRoot.activeSelf, last5s.isPlaying, h.TurnHint.activeSelf);
            // Zero durations, then one frame, so the print sees the state after an update.
            seat.StartCountdown(0, 0);
            seat.SetTurnMark(true);
            EngineLoop.Step(1f / 60f);
            Print("G5", "StartCountdown(0, 0): countdown; SetTurnMark", h.CountdownRoot.activeSelf, h.Pass.activeSelf);

            seat.SetSeat(Game42Scene.Status("Budi", 1250, true), null, false);
            // Rolls the chips label from 1,250, set by SetSeat, to 2,000; reads at 0.25 s and 0.65
            // s catch it mid-roll and after.
            seat.SetTotalJetton(2000, true);
            EngineLoop.Run(0.25f);
            string rolling = h.Chips.text;
            EngineLoop.Run(0.4f);
            Print("G6", "SetTotalJetton from 1,250", rolling, h.Chips.text);
            seat.ShowJettonChange(500);
            EngineLoop.Run(0.3f);
            Print("G6", "win", h.ChipsWin.text + " " + h.ChipsWin.color);
            seat.ShowJettonChange(-300);
            EngineLoop.Run(0.3f);
            string loss = v.ChipsWin.text + " " + v.ChipsWin.color;
            // 2.3 s more makes 2.6 s since ShowJettonChange(-300), when the loss label is read
            // again.
            EngineLoop.Run(2.3f);
            Print("G6", "loss, then after 2.6 s", loss, "'" + v.ChipsWin.text + "'");
            seat.RefreshPage(UIWhirlScp.a.Horizontal);
            seat.HideJettonChange();
            Transform[] targets = seat.GetChipTargets();
            Print("G6", "HideJettonChange: head explosion; chip targets", h.Explosion.isPlaying, targets[0].name, targets[1].name);
            bool landed = false;
            // The value FlyChips returns is printed as the wait; WaitForChipsFly then runs under a
            // seat coroutine through After, which sets landed when it ends.
            Print("G6", "FlyChips wait", seat.FlyChips(s.ChipsTo));
            seat.StartCoroutine(After(seat.WaitForChipsFly(), () => landed = true));
            // Samples at 1 s and 2.3 s after the chips start flying: the third flying chip's
            // visibility, the flag, then the first vertical chip's world position.
            EngineLoop.Run(1f);
            Print("G6", "chips at 1 s: shown, landed", h.FlyChips[2].gameObject.activeSelf, landed);
            EngineLoop.Run(1.3f);
            Print("G6", "chips at 2.3 s: shown, landed, at", h.FlyChips[2].gameObject.activeSelf, landed, v.FlyChips[0].transform.position);

            seat.SetSeat(Game42Scene.Status("Ayu", 800, true), null, true);
            seat.UpdateHoleCards(new[] { 12, 34, 66 });
            seat.SetCardsPlayable(true, 1, 4);
            // A null settlement comes first, then a real one of 3,000; the print reads the chips
            // text and playable marks after both.
            seat.SetSettlement(null);
            seat.SetSettlement(new CmpPlayer { CharId = 2, playerid = "id_Ayu", nickName = "Ayu", finalJetton = 3000, allPacketJetton = 9000 });
            Print("G7", "SetSettlement to 3,000: chips shown, playable", h.Chips.text, "'" + h.PlayableCards() + "'");
            seat.ShowResultMark();
            // 2.2 s for the win banner to settle before its alpha, y and first text child are
            // read.
            EngineLoop.Run(2.2f);
            Print("G7", "win banner at rest: alpha, y, texts", h.WinTip.color.a, h.WinTip.rectTransform.anchoredPosition.y, h.WinTip.transform.GetChild(0).gameObject.activeSelf);
            // Shine runs over the seat's current display cards; it is read partway through and
            // again 0.3 s later.
            seat.StartCoroutine(seat.PlayCardShine(seat.GetDisplayCards()));
            EngineLoop.Run(5f / 60f);
            string shine = h.Shine();
            EngineLoop.Run(0.3f);
            Print("G7", "shine after 3 steps, at the end", shine, v.Shine());
            seat.SetSeat(Game42Scene.Status("Budi", 1250, true, 2), null, false);
            // A seat that is not the player's, holding two cards, reveals them; the print compares
            // both layouts' hands.
            seat.RevealCards(new[] { 12, 45 });
            Print("G7", "other seat reveals", h.Hand(), v.Hand());

            seat.SetDealer(true);
            seat.SetRobot(true);
            Print("G8", "other seat: dealer, robot watch mark, player mark", h.Dealer.activeSelf, h.RobotWatch.activeSelf, h.RobotPlayer.activeSelf);
            seat.SetSeat(Game42Scene.Status("Ayu", 800, true), null, true);
            seat.SetRobot(true);
            int sent = GameServer.Requests.Count;
            // Two clicks in a row; the print shows the first request's command after the snapshot
            // and how many requests both clicks sent.
            h.RobotCancel.Click();
            h.RobotCancel.Click();
            Print("G8", "my robot cancel clicked twice: request, requests", GameServer.Requests[sent].Command, GameServer.Requests.Count - sent);
            seat.SetWillLobby(true);
            seat.SetWillStandUp(true);
            // Missing pips 1 and 4; LackPips lists active pip marks by index, so those two marks
            // on read "1 4".
            seat.SetMissingDice(new[] { 1, 4 });
            Print("G8", "will lobby, will stand up, missing dice", v.WillLobby.activeSelf, v.WillStandup.activeSelf, h.LackPips());
            seat.SetMissingDice(null);
            seat.ShowTalk(false, "hello");
            Print("G8", "missing dice null, talk, emoji shown", "'" + h.LackPips() + "'", h.TalkText.text, h.TalkEmoji.gameObject.activeSelf);
            seat.ShowTalk(true, "emoji_2");
            Print("G8", "talk emoji, text shown", v.TalkEmoji.sprite.name, v.TalkText.gameObject.activeSelf);
            // 3.1 s after the last ShowTalk, the bubble root is read again.
            EngineLoop.Run(3.1f);
            Print("G8", "bubble after 3.1 s", h.TalkRoot.activeSelf);

            ChairStatus budi = Game42Scene.Status("Budi", 1250, true);
            // An all-packet total of 5,000 on the status, which the profile page's all-chips text
            // is printed beside after the head click.
            budi.allPacketJetton = 5000;
            seat.SetSeat(budi, new RoomMember { icon = "7" }, false);
            sent = GameServer.Requests.Count;
            // The empty-seat button is clicked while the seat is taken; the request count since
            // the snapshot shows whether that click sent anything.
            h.NoSeatBtn.Click();
            v.HeadBtn.Click();
            Print("G9", "head click: profile page", s.Profile.activeSelf, s.ProfileHead.sprite.name, s.ProfileName.text, s.ProfileChips.text, s.ProfileAllChips.text);
            Print("G9", "hidden empty-seat button clicked while seated: requests", GameServer.Requests.Count - sent);
            seat.ClearSeat();
            h.NoSeatBtn.Click();
            // Reads the request at index sent, the first recorded after the snapshot; it is the
            // empty-seat click's request only when the seated click sent none.
            Print("G9", "empty-seat click", GameServer.Requests[sent].Command + " " + string.Join(" ", GameServer.Requests[sent].Values));

            seat.SetSeat(Game42Scene.Status("Ayu", 800, true), null, true);
            seat.UpdateHoleCards(new[] { 12, 34, 66, 0 });
            seat.RefreshCardLayout(UIWhirlScp.a.Vertical);
            // Each face sits in a Card under Slot i, so parent.parent is the slot; the print
            // compares the first slot's x in each layout after the vertical refresh.
            Print("G10", "first slot x, H and V", h.Faces[0].transform.parent.parent.localPosition.x, v.Faces[0].transform.parent.parent.localPosition.x);
            seat.RefreshPage(UIWhirlScp.a.Vertical);
            Print("G10", "RefreshPage(Vertical): explosion H, V", h.Explosion.isPlaying, v.Explosion.isPlaying);
            seat.HidePlayerUI();
            Print("G10", "HidePlayerUI", h.UIObj.activeSelf, v.UIObj.activeSelf);
            seat.ShowPlayerUI();
            seat.SetDisplayMode(2);
            Print("G10", "ShowPlayerUI, SetDisplayMode(2)", h.UIObj.activeSelf, v.SeatNum.text);

            // Starts a deal, chip roll, win text, result banner, chip flight, countdown and shine
            // together, so StopAllEffects finds each of them running.
            seat.SetSeat(Game42Scene.Status("Ayu", 800, true, 0, Hand7), null, true);
            seat.DealCard(0, s.DealFrom);
            seat.SetTotalJetton(9000, true);
            seat.ShowJettonChange(700);
            seat.ShowResultMark();
            seat.FlyChips(s.ChipsTo);
            seat.RefreshPage(UIWhirlScp.a.Horizontal);
            seat.StartCountdown(5000, 10000);
            Coroutine shineRun = seat.StartCoroutine(seat.PlayCardShine(Hand7));
            EngineLoop.Run(0.05f);
            // The shine coroutine is stopped by its handle before StopAllEffects; the prints then
            // show what chips, texts, banner, cards, shine and countdown were left at.
            seat.StopCoroutine(shineRun);
            seat.StopAllEffects();
            Print("G11", "chips, win text, banner y, fly chips, explosion", h.Chips.text, "'" + h.ChipsWin.text + "'", h.WinTip.rectTransform.anchoredPosition.y, h.FlyChips[0].gameObject.activeSelf, h.Explosion.gameObject.activeSelf);
            Print("G11", "cards, card 0 at, shine", h.Hand(), h.Faces[0].transform.parent.localPosition, h.Shine());
            Print("G11", "countdown left shown, turn hint scale", h.CountdownRoot.activeSelf, h.TurnHint.transform.localScale.x);
        }
    }
}
