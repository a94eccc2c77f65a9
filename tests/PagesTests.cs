/*
 * Builds small scenes for the Game42 rule page, a chat emoji item and a room list item. It drives
 * them by clicks, static Show, Open and Hide calls, and engine time. It then checks positions,
 * alpha, sort order, the logged sounds and pops, and the requests sent to GameServer.
 */
using System.Text.RegularExpressions;
using Example;
using Game42;
using LMGame;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PagesTests
    {
        /// <summary>
        /// Newest request as its command and values; because the list is shared, tests that need a
        /// count read it first.
        /// </summary>
        private static string LastRequest()
        {
            ServerRequest request = GameServer.Requests[GameServer.Requests.Count - 1];
            return request.Command + " " + string.Join(" ", request.Values);
        }

        [Fact]
        public void R1_ShowSlidesInAndCloseButtonSlidesOutAndPops()
        {
            RulePageScene s = RulePageScene.Build();
            UIGame42RulePage.Show();
            // 0.2 s after Show the root is still at y -666 and the mask clear; by 1.2 s the root
            // is at 0 and s.MaskV is opaque.
            EngineLoop.Run(0.2f);
            Assert.Equal(-666f, s.Root.anchoredPosition.y);
            Assert.Equal(0f, s.Mask.color.a);
            EngineLoop.Run(1f);
            Assert.Equal(0f, s.Root.anchoredPosition.y);
            Assert.Equal(0f, s.RootV.anchoredPosition.y);
            Assert.Equal(1f, s.MaskV.color.a);
            Assert.Equal(0, s.View.mbr());
            Assert.Equal(0, s.ViewV.mbr());
            Assert.Equal(555, s.CanvasV.sortingOrder);

            // The value given to mbq(2) on s.View reaches mbr() on s.ViewV once Whirl is clicked.
            s.View.mbq(2);
            s.Whirl.Click();
            Assert.Equal(2, s.ViewV.mbr());

            // CloseV slides s.RootV to y -1122, clears the mask and deactivates the page; a later
            // Hide brings s.Root back to -666.
            s.CloseV.Click();
            EngineLoop.Run(1f);
            Assert.Equal(-1122f, s.RootV.anchoredPosition.y);
            Assert.Equal(0f, s.Mask.color.a);
            Assert.False(s.PageObj.activeSelf);
            UIGame42RulePage.Hide();
            EngineLoop.Run(1f);
            Assert.Equal(-666f, s.Root.anchoredPosition.y);
        }

        [Fact]
        public void R1_VerticalCloseAfterReopeningClosesOnce()
        {
            RulePageScene s = RulePageScene.Build();
            UIGame42RulePage.Open();
            EngineLoop.Run(1f);
            s.Close.Click();
            EngineLoop.Run(1f);
            UIGame42RulePage.Open();
            EngineLoop.Run(1f);
            // After one close and a reopen, a CloseV close must log one uiclose sound and one pop,
            // not one per opening.
            string log = Scene.Output(delegate
            {
                s.CloseV.Click();
                EngineLoop.Run(1f);
            });
            Assert.Single(Regex.Matches(log, "sound: Sound/Game42/uiclose"));
            Assert.Single(Regex.Matches(log, "pop"));
        }

        [Fact]
        public void C1_TapSendsTheEmojiAndClosesThePage()
        {
            ChatScene s = ChatScene.Build();
            s.Item.SetEmotionInfo(new ChatEmojItem { mEmojName = "cry" }, s.Emoji);
            Assert.Equal("cry", s.Icon.sprite.name);
            // The tap sends the item's emoji name and hides the page.
            s.ItemButton.Click();
            Assert.Equal("ChatEmoji cry", LastRequest());
            Assert.False(s.Page.gameObject.activeSelf);
        }

        [Fact]
        public void C1_AfterReopeningOneTapSendsOnce_AndAnUnknownNameKeepsTheIcon()
        {
            ChatScene s = ChatScene.Build();
            s.Item.SetEmotionInfo(new ChatEmojItem { mEmojName = "smile" }, s.Emoji);
            s.ItemButton.Click();
            s.Page.gameObject.SetActive(true);
            // With an unknown name the icon stays smile, yet a single tap sends wink exactly once.
            s.Item.SetEmotionInfo(new ChatEmojItem { mEmojName = "wink" }, s.Emoji);
            Assert.Equal("smile", s.Icon.sprite.name);
            int before = GameServer.Requests.Count;
            s.ItemButton.Click();
            Assert.Equal(before + 1, GameServer.Requests.Count);
            Assert.Equal("ChatEmoji wink", LastRequest());
        }

        [Fact]
        public void M1_OpenRoomJoinsFromTheViewButtonOnly()
        {
            Scene.AddRoom("301", 25, "{\"minGold\":300}");
            RoomItemScene s = RoomItemScene.Build();
            s.Item.SetData(25, new UIRoom25Page.Data { roomId = 301, isLock = false, roomName = "Santai" });
            Assert.Equal("301", s.No.text);
            Assert.Equal("Santai", s.Name.text);
            int before = GameServer.Requests.Count;
            // On an open room, Join sends nothing. View plays the button sound, sends JoinRoom
            // with 25, 301 and -1, and puts the JSON given to AddRoom into the lobby's room info.
            s.Join.Click();
            Assert.Equal(before, GameServer.Requests.Count);
            string log = Scene.Output(s.View.Click);
            Assert.Contains("sound: Sound/game_btn", log);
            Assert.Equal("JoinRoom 25 301 -1", LastRequest());
            Assert.Equal("{\"minGold\":300}", LMMonoSingleton<LobbyManager>.GetInstance().GetRoomInfo().roomInfo.fixRoomPrivate);
        }

        [Fact]
        public void M1_LockedRoomHidesNameAndViewAndJoinsFromJoin()
        {
            Scene.AddRoom("302", 25, "{\"minGold\":302}");
            RoomItemScene s = RoomItemScene.Build();
            // A locked room blanks the name and hides View, and Join sends the request for 302
            // instead.
            s.Item.SetData(25, new UIRoom25Page.Data { roomId = 302, isLock = true, roomName = "VIP" });
            Assert.Equal(string.Empty, s.Name.text);
            Assert.False(s.View.gameObject.activeSelf);
            s.Join.Click();
            Assert.Equal("JoinRoom 25 302 -1", LastRequest());
            Assert.Equal("{\"minGold\":302}", LMMonoSingleton<LobbyManager>.GetInstance().GetRoomInfo().roomInfo.fixRoomPrivate);
        }
    }
}
