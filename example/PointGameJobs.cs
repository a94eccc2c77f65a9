/*
 * Runs ten job groups, P1 to P10, against the PointGame seats of a table built by
 * PointTable.Build, calling the seat players' methods directly and printing texts, visibility and
 * positions through small readers. The room is a five-seat room, switched to six seats only inside
 * P8 and then back. The coin balance is lowered in P1 and P2 for the sit-down checks and restored
 * after each. Seat 0 is the game-mode player and seat 1 the watcher throughout; seats 2 and 3
 * start as empty game and watch seats, and seats 4 to 6 are set up where a group needs them. Time
 * moves only through EngineLoop.Run, and Output folds the lines an action prints into the same
 * report line.
 */
using System;
using DominoProto;
using PointGame;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// P1–P10: the table controller's calls on the PointGame seats, printing what the UI shows.
    /// </summary>
    public static class PointGameJobs
    {
        public static void Run()
        {
            PointTable t = PointTable.Build();
            // The print labels treat 1000 as the sit-down minimum and 300 as the poker-in amount;
            // the coin balances of 500, 800 and 5000 used below are set against them.
            PointTable.JoinRoom("5001", 5, 1000, 20000, 300);
            PointTable.SetCoin(5000);
            PointSeat me = t.Seats[0], watcher = t.Seats[1], empty = t.Seats[2], free = t.Seats[3], s4 = t.Seats[4];
            PlayerMode game = PlayerMode.enPlayerMode_Game, watch = PlayerMode.enPlayerMode_Watch;
            UIPointPlayer p = me.Player, w = watcher.Player;
            // p and w are the two player scripts called most; g is the game view of seat 0 and wv
            // the watch view of seat 1, the views those calls show on.
            PointPokerView g = me.Game, wv = watcher.Watch;

            // P1 seat members in game and watch mode, empty seats, invite/sit-down swaps
            me.Sit(game, "Budi", 1250);
            Say($"P1 game seat: {g.Name.text}, coin {g.Coin.text}, game view {On(g.View)}, watch view {On(me.Watch.View)}, {Roots(me)}");
            watcher.Sit(watch, "Sari", 2500000);
            Say($"P1 watch seat: {wv.Name.text}, coin {wv.Coin.text}, watch view {On(wv.View)}, game view {On(watcher.Game.View)}");
            empty.Sit(game, null);
            free.Sit(watch, null);
            Say($"P1 empty seats: game {Roots(empty)}; watch {Roots(free)}, button enabled {free.Sitdown.enabled}");
            t.Seats[5].Player.SetPlayerStyle(game, false);
            Say($"P1 SetPlayerStyle(game, false): seat 5 shown {On(t.Seats[5].Player)}");
            // 500 coins is below twice the 300 poker-in, so SetSitDownState is checked with a
            // balance the label calls too low; 5000 is restored right after.
            PointTable.SetCoin(500);
            free.Player.SetSitDownState();
            Say($"P1 SetSitDownState, 500 coins (< 2 x poker-in 300): button enabled {free.Sitdown.enabled}");
            PointTable.SetCoin(5000);
            free.Player.SetSitDownState();
            empty.Player.OnInviteStateChange(true);
            string swapped = Roots(empty);
            empty.Player.SetRigthPlayerFoldState(false);
            Say($"P1 OnInviteStateChange(true): {swapped}; SetRigthPlayerFoldState(false): {Roots(empty)}");
            s4.Sit(game, "Wati", 800);
            // Output ends with "; " when the action printed a line, which is why the report text
            // follows the log directly.
            string log = Output(() => s4.Player.OnSitdown(0));
            Say($"P1 OnSitdown: {log}player root {On(s4.PokerRoot)}, {Roots(s4)}, name '{s4.Player.GetPlayerName()}'");

            // P2 sit-down click: take-coin page and seat number, or the warning below the minimum
            Say("P2 sit-down click on seat 3: " + Output(() => free.Sitdown.Click()));
            Say($"P2 take-coin page: shown {On(t.TakeCoinPage)}, coin {t.TakeCoin.text}, min {t.TakeMin.text}, max {t.TakeMax.text}");
            Say($"P2 mCurSitNum: {t.Root.mCurSitNum}");
            mt.baq(mt.wo);
            // Seat 4 becomes an empty watch seat so its sit-down button can be clicked.
            s4.Sit(watch, null);
            log = Output(() => s4.Sitdown.Click());
            Say($"P2 sit-down click on seat 4: {log}mCurSitNum {t.Root.mCurSitNum}");
            mt.baq(mt.wo);
            // 800 coins is below the 1000 passed to JoinRoom; the print shows the warning text and
            // whether the take-coin page appeared.
            PointTable.SetCoin(800);
            log = Output(() => free.Sitdown.Click());
            Say($"P2 sit-down click with 800 coins (min 1000): {log}warning '{t.Warning.text}', page shown {On(t.TakeCoinPage)}");
            PointTable.SetCoin(5000);

            // P3 invite click
            t.Seats[5].Sit(game, null);
            Say("P3 invite clicks on seats 2 and 5: " + Output(() => empty.Invite.Click()) + Output(() => t.Seats[5].Invite.Click()));

            // P4 bets
            p.SetTurnChip(BetType.Call, 100);
            // Adds a raise of 50 on top of the call of 100; the print shows the action, bet text,
            // total, bet state and chip.
            p.AddTurnChip(BetType.Raise, 50, true);
            Say($"P4 Call 100, Raise 50: action {g.BetAction.text}, bet {g.BetCoin.text}, total {p.GetTurnAllChip()}, state {p.GetPlayerBetState()}, chip shown {On(g.BetChip)}");
            w.SetTurnChip(BetType.Check, 0);
            Say($"P4 watch seat Check: action {wv.BetAction.text}, bet shown {On(wv.BetCoin)}");
            // The two Output strings are appended so both calls' printed lines come before the two
            // values.
            log = Output(() => p.SetTurnChip(1000));
            // The chair jetton is read right after SetTurnChip(1000), before
            // SetPlayerAllTurnChip(400) runs.
            long set = p.GetChairJetton();
            log += Output(() => p.SetPlayerAllTurnChip(400));
            Say($"P4 SetTurnChip(1000) / SetPlayerAllTurnChip(400): {log}{set} / {p.GetTurnAllChip()}");
            // Resets once towards the pot and once with the default, then sets bet state 3 and
            // reads it before ResetBetStyle so the print has both states.
            p.ResetAllChip(UIPointPlayerChip.LerpType.ToPot);
            p.ResetAllChip();
            p.SetBetState(3);
            int state = p.GetBetState();
            p.ResetBetStyle();
            Say($"P4 ResetAllChip, SetBetState(3), ResetBetStyle: total {p.GetTurnAllChip()}, state {state} then {p.GetBetState()}");

            // P5 cards
            p.BroadCardFunction();
            // One second for the deal, then card names with their x positions; DogFunction gets
            // another second before the cards are read again.
            EngineLoop.Run(1f);
            string dealt = Cards(g, true);
            p.DogFunction();
            EngineLoop.Run(1f);
            Say($"P5 dealt: {dealt}; taken away: {Cards(g)}");
            // World position of the cards before they go to the fold pile, compared after
            // uncovering.
            Vector3 home = g.Pokers.position;
            // A non-null return is printed as a tween having started.
            bool tween = p.RebackPokers(true, t.DiePos, true) != null;
            EngineLoop.Run(1f);
            Say($"P5 RebackPokers(cover): tween {tween}, cover {On(g.Cover)}, cards at fold pile {Near(g.Pokers.position, t.DiePos.position)}");
            tween = p.CoverPokers(false, null) != null;
            Say($"P5 CoverPokers(uncover): tween {tween}, cover {On(g.Cover)}, cards home {Near(g.Pokers.position, home)}");
            p.SetPlayerPokerResult(3, 1);
            // Both results are printed together to show what each pot index holds after the two
            // calls.
            p.SetPlayerPaysAllPingCard(0, 5);
            Say("P5 results (type 3 pot 1; pays-all type 5 pot 0): " + Results(g));
            p.ResetPlayerPokerType();
            p.SetRightPokerCoverType(new PotCmpRes { potIndex = 1, pokerType = 8, winJetton = 1500 });
            p.SetRightPlayerChip(new PotCmpRes { potIndex = 0, pokerType = 2, winJetton = -300 });
            Say($"P5 pot results: {Results(g)}, win {g.WinCoin.text}");
            w.ShowCardDetails(new CmpPlayer { pokerType = 9, winJetton = 2000 }, new[] { 12, 25, 7 });
            Say($"P5 watch seat cards shown: {Cards(wv)}, {Results(wv)}");
            p.SetAllChip();
            w.SitdownBetPokerType();
            Say($"P5 SetAllChip / SitdownBetPokerType (watch): cover {On(g.Cover)} / {On(wv.Cover)}, folded {p.IsPlayerFold()} / {w.isFold()}, container {w.GetNowPokerContainer().name}");

            // P6 seat info
            p.ShowWinCoin(1500);
            // Captured before ClearPlayerWinEffect, so the print shows the win text and effect
            // first and the visibility after clearing.
            string win = $"{g.WinCoin.text}, effect {On(g.WinEffect)}";
            p.ClearPlayerWinEffect();
            Say($"P6 ShowWinCoin(1500): {win}; after ClearPlayerWinEffect shown {On(g.WinCoin)}");
            p.SetCoin(12500);
            w.UpdateCoin(12500);
            Say($"P6 SetCoin / UpdateCoin 12500: my seat {g.Coin.text}, watch seat {wv.Coin.text}");
            p.SetPlaying(true);
            p.SetPlayerTurnChipFrame(0, true);
            p.SetPlayerMaskState(true);
            p.SetTurnChip(BetType.Call, 200);
            // Blinds are read after a call of 200, then again after ResetLastChips.
            long blinds = p.GetPlayerBlinds();
            p.ResetLastChips();
            Say($"P6 turn frame {On(g.TurnFrame)}, mask {On(g.Mask)}, blinds {blinds}, after ResetLastChips {p.GetPlayerBlinds()}");
            p.SetSeats("Seat 3", 2f);
            string seats = $"{g.Seats.text} shown {On(g.Seats)}";
            // 2.1 s passes the 2 s given to SetSeats, so the second read shows the label after its
            // time is up.
            EngineLoop.Run(2.1f);
            // The name is overwritten so the print only shows a real name if ResetRightPlayerName
            // writes one back.
            g.Name.text = "?";
            p.ResetRightPlayerName();
            Say($"P6 SetSeats('Seat 3', 2 s): {seats}, after 2 s {On(g.Seats)}; ResetRightPlayerName: {g.Name.text}");

            // P7 history
            PointSeat his = t.Seats[6];
            his.Player.SetPlayer(new hisMemberInfo { bIsSet = true, nickName = "Agus", jetton = 30000, winJetton = 4200 }, true);
            Say($"P7 history seat: {his.Game.Name.text}, coin {his.Game.Coin.text}, win {his.Game.WinCoin.text}, peizhuang {On(his.Game.Peizhuang)}, {Roots(his)}");
            his.Player.SetHistoryPlayer(new hisMemberInfo { bIsSet = false }, false);
            Say($"P7 history empty: {Roots(his)}, player root {On(his.PokerRoot)}, name '{his.Game.Name.text}'");

            // P8 position; a 6-seat room has no layout
            w.SetPlayerPosition(-1, 5);
            Say($"P8 seat 1, 5 seats, own anchor: {w.transform.position}");
            free.Player.SetPlayerPosition(-1, 7);
            w.SetPlayerPosition(3, 7);
            Say($"P8 7 seats: seat 3 own anchor {free.Player.transform.position}, cards tilt {free.Watch.Pokers.rotation.eulerAngles.z}; seat 1 onto slot 3 {w.transform.position}");
            his.Player.SetPlayerPosition();
            Say($"P8 seat 6 without a 5-seat anchor, room of 5: seat shown {On(his.Player)}");
            // A six-seat room; the print checks that the position did not move.
            PointTable.JoinRoom("5002", 6, 1000, 20000, 300);
            Vector3 before = p.transform.position;
            log = Output(() => p.SetPlayerPosition());
            Say($"P8 room of 6 seats: {log}position kept {Near(p.transform.position, before)}");
            // Rejoins the five-seat room so P9 and P10 run in the room the run started with.
            PointTable.JoinRoom("5001", 5, 1000, 20000, 300);

            // P9 talk
            p.SetPlayerTalk(true, "Halo semua", t.Emoji);
            Say($"P9 text talk: bubble {On(me.TalkRoot)}, text '{me.TalkText.text}', emoji shown {On(me.TalkEmoji)}");
            // Two seconds after the text the emoji talk starts; reads follow 2 s later and then
            // 1.1 s after that, 3.1 s after the emoji.
            EngineLoop.Run(2f);
            p.ShowPlayerTalk(false, "cry", t.Emoji);
            EngineLoop.Run(2f);
            string talk = $"bubble {On(me.TalkRoot)}, emoji {me.TalkEmoji.sprite.name}, text shown {On(me.TalkText)}";
            EngineLoop.Run(1.1f);
            Say($"P9 emoji talk 2 s after the text: {talk}; 3 s after: bubble {On(me.TalkRoot)}");

            // P10 KillAll / KillPokerCardColor stop the Move tweens of every seat
            p.RebackPokers(true, t.DiePos, true);
            w.RebackPokers(true, t.DiePos, true);
            EngineLoop.Run(0.1f);
            empty.Player.KillAll();
            Say("P10 KillAll on seat 2: " + Stopped(g.Pokers, wv.Pokers));
            // Between runs the cards are sent back with false and null before seat 0 is covered
            // and moved again.
            p.RebackPokers(false, null);
            p.RebackPokers(true, t.DiePos, true);
            EngineLoop.Run(0.1f);
            p.KillPokerCardColor();
            Say("P10 KillPokerCardColor: " + Stopped(g.Pokers));
            p.RebackPokers(false, null);
            w.RebackPokers(false, null);
        }

        private static void Say(string line)
        {
            Console.WriteLine(line);
        }

        public static bool Near(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            // Sums absolute differences instead of taking distance: an offset of 0.004 on each
            // axis gives 0.012 and counts as not near.
            return Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z) < 0.01f;
        }

        private static bool On(object o)
        {
            // Takes a GameObject or any Component and reads its GameObject's activeSelf; any other
            // type fails the Component cast.
            return (o as GameObject ?? ((Component)o).gameObject).activeSelf;
        }

        private static string Roots(PointSeat s)
        {
            return $"invite {On(s.InviteRoot)}, sit-down {On(s.SitdownRoot)}";
        }

        // What the stand-ins print while the action runs (sounds, logs), on one line.
        private static string Output(Action action)
        {
            // Newlines become "; ", so two printed lines read "a; b; " and the caller's text
            // follows the trailing separator.
            return Scene.Output(action).Replace(Environment.NewLine, "; ");
        }

        private static string Cards(PointPokerView v, bool slots = false)
        {
            string shown = "cards";
            for (int i = 0; i < v.Pokers.childCount; i++)
            {
                Transform card = v.Pokers.GetChild(i);
                // Inactive cards show as "-"; with slots true each shown card adds its local x,
                // used for the deal check.
                shown += !card.gameObject.activeSelf ? " -" : " " + card.GetComponent<UnityEngine.UI.Image>().sprite.name + (slots ? " at x " + card.localPosition.x : string.Empty);
            }
            return shown;
        }

        private static string Results(PointPokerView v)
        {
            // Only pot indexes 0 and 1 are read; a hidden result image prints "-".
            return $"pot 0 {(On(v.Results[0]) ? v.Results[0].sprite.name : "-")}, pot 1 {(On(v.Results[1]) ? v.Results[1].sprite.name : "-")}";
        }

        // Whether each card container stays where it is for a further second.
        private static string Stopped(params Transform[] pokers)
        {
            string stopped = string.Empty;
            foreach (Transform p in pokers)
            {
                Vector3 at = p.position;
                // Containers are timed one after another, so with two the second's start position
                // is taken one second after the first's and checked a second after that.
                EngineLoop.Run(1f);
                stopped += $"{p.parent.name} cards stopped {Near(p.position, at)} at y {at.y:F1}; ";
            }
            // Removes the final "; " the loop leaves.
            return stopped.TrimEnd(' ', ';');
        }
    }
}
