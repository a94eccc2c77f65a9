/*
 * Builds a chat page holding one emoji item, and room-list items, by hand, setting their private
 * fields before use. It then drives them as a user would and prints what each shows and what the
 * game server recorded. ChatScene and RoomItemScene only assemble objects; ChatAndRoomJobs.Run
 * uses them in order: first the emoji item (C1), then two room items (M1) after their rooms are
 * registered. Request checks compare GameServer.Requests counts before and after a click.
 * LastRequest reads the newest entry, so each check depends on the requests sent just before it.
 */
using System;
using LMGame;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// A chat page holding one emoji item, as the chat page's list builds it.
    /// </summary>
    public class ChatScene
    {
        public UIGame14ChatPage Page;
        public UIGame14ChatEmotionItem Item;
        public Image Icon;
        public Button ItemButton;
        /// <summary>
        /// Three sprites in this order form the list handed to SetEmotionInfo; C1 looks up "cry",
        /// which is in it, and "wink", which is not.
        /// </summary>
        public Sprite[] Emoji = { Scene.Sprite("smile"), Scene.Sprite("cry"), Scene.Sprite("angry") };

        public static ChatScene Build()
        {
            ChatScene s = new ChatScene();
            s.Page = Scene.Obj("UIGame14ChatPage").AddComponent<UIGame14ChatPage>();
            // The item is created inactive and only activated at the end, so Unity runs its
            // components' Awake and OnEnable after the icon, button and mFather fields are set.
            GameObject item = Scene.Obj("EmotionItem", s.Page.transform, false);
            s.Item = item.AddComponent<UIGame14ChatEmotionItem>();
            s.Icon = Scene.Image("Icon", item.transform);
            s.ItemButton = Scene.Button("Button", item.transform);
            Scene.Set(s.Item, "mIconImage", s.Icon);
            Scene.Set(s.Item, "mItemButton", s.ItemButton);
            s.Item.mFather = s.Page;
            item.SetActive(true);
            return s;
        }
    }

    /// <summary>
    /// One room-list item with its number and name texts, the join button (whose "Image" child is
    /// the lock mark) and the view button.
    /// </summary>
    public class RoomItemScene
    {
        public UIRoom25PageItem Item;
        public Text No;
        public Text Name;
        public Button Join;
        public Button View;

        public static RoomItemScene Build()
        {
            RoomItemScene s = new RoomItemScene();
            GameObject item = Scene.Obj("RoomItem");
            item.AddComponent<Image>();
            s.Item = item.AddComponent<UIRoom25PageItem>();
            s.No = Scene.Text("No", item.transform);
            s.Name = Scene.Text("Name", item.transform);
            s.Join = Scene.Button("Join", item.transform);
            // The join button's child must be named "Image", because Shown() finds the lock mark
            // by that name.
            Scene.Image("Image", s.Join.transform);
            s.View = Scene.Button("View", item.transform);
            Scene.Set(s.Item, "mNoText", s.No);
            Scene.Set(s.Item, "mNameText", s.Name);
            Scene.Set(s.Item, "mJoinButton", s.Join);
            Scene.Set(s.Item, "mViewButton", s.View);
            // Init runs only after all four fields are set, so it sees the texts and buttons
            // already in place.
            s.Item.Init();
            return s;
        }

        public string Shown()
        {
            // Join.enabled is the Button component's enabled flag, not its interactable state; the
            // view button is reported by its GameObject's activeSelf.
            return string.Format("no {0}, name '{1}', lock image {2}, join enabled {3}, view shown {4}", No.text, Name.text, Join.transform.Find("Image").gameObject.activeSelf, Join.enabled, View.gameObject.activeSelf);
        }
    }

    public static class ChatAndRoomJobs
    {
        public static void Run()
        {
            ChatScene chat = ChatScene.Build();
            chat.Item.SetEmotionInfo(new ChatEmojItem { mEmojName = "cry" }, chat.Emoji);
            Console.WriteLine("C1 icon for 'cry': " + chat.Icon.sprite.name);
            chat.ItemButton.Click();
            Console.WriteLine("C1 tap: chat page open " + chat.Page.gameObject.activeSelf + ", server got " + LastRequest());
            // Sets the page active again before the second pass, so the second tap starts from an
            // open page whatever the first tap did to it.
            chat.Page.gameObject.SetActive(true);
            chat.Item.SetEmotionInfo(new ChatEmojItem { mEmojName = "wink" }, chat.Emoji);
            Console.WriteLine("C1 icon for 'wink' (no such sprite): " + chat.Icon.sprite.name);
            // The count taken before the tap lets the print show how many requests the tap itself
            // sent; when that count is zero, LastRequest still shows an older request.
            int before = GameServer.Requests.Count;
            chat.ItemButton.Click();
            Console.WriteLine("C1 tap after reopening: requests sent " + (GameServer.Requests.Count - before) + ", server got " + LastRequest());

            // Both rooms use game 25, the same id passed to SetData below; each JSON string holds
            // that room's gold range.
            Scene.AddRoom("101", 25, "{\"minGold\":1000,\"maxGold\":20000}");
            Scene.AddRoom("102", 25, "{\"minGold\":5000,\"maxGold\":100000}");
            RoomItemScene open = RoomItemScene.Build();
            open.Item.SetData(25, new UIRoom25Page.Data { roomId = 101, isLock = false, roomName = "Gaple Santai" });
            Console.WriteLine("M1 open room: " + open.Shown());
            before = GameServer.Requests.Count;
            open.Join.Click();
            Console.WriteLine("M1 disabled join clicked: requests sent " + (GameServer.Requests.Count - before));
            open.View.Click();
            Console.WriteLine("M1 view clicked: server got " + LastRequest() + ", room info " + RoomInfo());
            RoomItemScene locked = RoomItemScene.Build();
            locked.Item.SetData(25, new UIRoom25Page.Data { roomId = 102, isLock = true, roomName = "VIP" });
            Console.WriteLine("M1 locked room: " + locked.Shown());
            locked.Join.Click();
            Console.WriteLine("M1 join clicked: server got " + LastRequest() + ", room info " + RoomInfo());
        }

        private static string LastRequest()
        {
            // Needs at least one recorded request: on an empty list the index is -1 and the List
            // indexer throws.
            ServerRequest request = GameServer.Requests[GameServer.Requests.Count - 1];
            return request.Command + " " + string.Join(" ", request.Values);
        }

        private static string RoomInfo()
        {
            // Reads the room info held by the LobbyManager singleton, which the view and join
            // clicks are checked against.
            ClientProto.SC_CMD_ROOM_ENTER_body info = LMMonoSingleton<LobbyManager>.GetInstance().GetRoomInfo();
            return info.gameid + " " + info.roomInfo.fixRoomPrivate;
        }
    }
}
