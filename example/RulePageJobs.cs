using System;
using Game17;
using Game42;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The rules page under the popup layer: child 0 and 1 are the horizontal and vertical canvases,
    /// each with its mask, sliding root, close button and three-page view.
    /// </summary>
    public class RulePageScene
    {
        public GameObject PageObj;
        public RectTransform Root;
        public RectTransform RootV;
        public Image Mask;
        public Image MaskV;
        public Button Close;
        public Button CloseV;
        public Button Whirl;
        public ViewForDragons View;
        public ViewForDragons ViewV;
        public Canvas Canvas;
        public Canvas CanvasV;

        public static RulePageScene Build()
        {
            RulePageScene s = new RulePageScene();
            s.PageObj = Scene.Obj(mx.a.Gaple.ToString(), Scene.PopupLayer().transform, false);
            UIGame42RulePage page = s.PageObj.AddComponent<UIGame42RulePage>();
            s.Canvas = Layout(s.PageObj.transform, "Horizontal", out s.Mask, out s.Root, out s.Close, out s.View);
            s.CanvasV = Layout(s.PageObj.transform, "Vertical", out s.MaskV, out s.RootV, out s.CloseV, out s.ViewV);
            s.Whirl = Scene.Button("Whirl", s.PageObj.transform);
            UIWhirlScp whirl = s.Whirl.gameObject.AddComponent<UIWhirlScp>();
            Scene.Set(whirl, "mWhirlButton", s.Whirl);
            Scene.Set(whirl, "mHorizontalRoot", s.Canvas.gameObject);
            Scene.Set(whirl, "mVerticalRoot", s.CanvasV.gameObject);
            Scene.Set(page, "m_Mask", s.Mask);
            Scene.Set(page, "m_Root", s.Root);
            Scene.Set(page, "m_RuleCloseButton", s.Close);
            Scene.Set(page, "m_ViewForDragon", s.View);
            Scene.Set(page, "m_MaskV", s.MaskV);
            Scene.Set(page, "m_RootV", s.RootV);
            Scene.Set(page, "m_RuleCloseButtonV", s.CloseV);
            Scene.Set(page, "m_ViewForDragonV", s.ViewV);
            Scene.Set(page, "m_whirlScp", whirl);
            return s;
        }

        private static Canvas Layout(Transform page, string name, out Image mask, out RectTransform root, out Button close, out ViewForDragons view)
        {
            Canvas canvas = Scene.Obj(name, page).AddComponent<Canvas>();
            mask = Scene.Image("Mask", canvas.transform);
            root = (RectTransform)Scene.Obj("Root", canvas.transform).transform;
            close = Scene.Button("Close", root);
            view = Scene.Obj("Pages", root).AddComponent<ViewForDragons>();
            for (int i = 0; i < 3; i++)
            {
                Scene.Obj("Page" + i, view.transform);
            }
            return canvas;
        }

        public string Shown()
        {
            return string.Format("active {0}, roots y {1} / {2}, mask alpha {3} / {4}", PageObj.activeSelf, Root.anchoredPosition.y, RootV.anchoredPosition.y, Mask.color.a, MaskV.color.a);
        }
    }

    public static class RulePageJobs
    {
        public static void Run()
        {
            RulePageScene s = RulePageScene.Build();
            UIGame42RulePage.Hide();
            Console.WriteLine("R1 Hide before Show: " + s.Shown());
            UIGame42RulePage.Show();
            EngineLoop.Run(0.2f);
            Console.WriteLine("R1 Show, 0.2 s: " + s.Shown());
            EngineLoop.Run(1f);
            Console.WriteLine("R1 Show, 1.2 s: " + s.Shown());
            Console.WriteLine("R1 pages shown: " + s.View.mbr() + " / " + s.ViewV.mbr() + ", canvas order " + s.Canvas.sortingOrder + " / " + s.CanvasV.sortingOrder);
            s.View.mbq(2);
            s.Whirl.Click();
            Console.WriteLine("R1 whirl to vertical: vertical page " + s.ViewV.mbr() + ", horizontal active " + s.Canvas.gameObject.activeSelf);
            s.ViewV.mbq(1);
            s.Whirl.Click();
            Console.WriteLine("R1 whirl to horizontal: horizontal page " + s.View.mbr());
            s.Close.Click();
            EngineLoop.Run(1f);
            Console.WriteLine("R1 close button: " + s.Shown());
            UIGame42RulePage.Open();
            EngineLoop.Run(1f);
            UIGame42RulePage.Close();
            EngineLoop.Run(1f);
            Console.WriteLine("R1 Open then Close: " + s.Shown());
            UIGame42RulePage.Open();
            EngineLoop.Run(1f);
            s.Whirl.Click();
            s.CloseV.Click();
            EngineLoop.Run(1f);
            Console.WriteLine("R1 vertical close after a third open (one close sound above): " + s.Shown());
        }
    }
}
