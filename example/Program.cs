/*
 * Drives the game's UI scripts from the console inside the engine host. Main accepts one PayType
 * name and builds the scene. It runs one frame so the Start messages, UIManager's panel setup
 * among them, have run. It then asks PropNotEnoughGift for the reaction to that shortage, advances
 * 0.6 seconds and prints each non-empty Text in the active hierarchy. The tests rebuild their
 * scene with the same BuildScene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part. BuildScene lays out the scene as the scene file holds it; Main shows
/// the reaction to a shortage of the pay type named by its argument and prints the texts on screen.
/// </summary>
public class Program
{
    public const float FrameTime = 0.02f;

    static void Main(string[] args)
    {
        // IsDefined with a string matches member names exactly, so "2" or "eighteenkey" is
        // rejected and the Enum.Parse below cannot fail.
        if (args.Length != 1 || !Enum.IsDefined(typeof(PayType), args[0]))
        {
            Console.WriteLine("usage: dotnet run --project example -- <" + string.Join("|", Enum.GetNames(typeof(PayType))) + ">");
            return;
        }
        GameObject canvas = BuildScene();
        // This first frame sends Start, so the panels are collected before ShowGift runs.
        EngineHost.RunFrame(FrameTime);
        PropNotEnoughGift.Instance.ShowGift(Enum.Parse<PayType>(args[0]));
        // 0.6 seconds outlasts UIDotweenEffect's default 0.3-second pop-in.
        RunSeconds(0.6f);
        // Texts under hidden objects are skipped, since includeInactive defaults to false.
        foreach (Text text in canvas.GetComponentsInChildren<Text>())
        {
            if (!string.IsNullOrEmpty(text.text))
                Console.WriteLine(text.text);
        }
    }

    public static void RunSeconds(float seconds)
    {
        // Float error in the running sum can add one frame beyond seconds / FrameTime.
        for (float time = 0; time < seconds; time += FrameTime)
        {
            EngineHost.RunFrame(FrameTime);
        }
    }

    /// <summary>
    /// A new scene: the canvas with UIManager, the three gift panels (hidden, after waking) and
    /// NotEnoughTip; PlayerController; SpriteManager; and the SpriteCollection prefab with blank
    /// placeholder icons. Returns the canvas.
    /// </summary>
    public static GameObject BuildScene()
    {
        // Drops the roots, coroutines, prefabs and tweens of an earlier build; SingletonBase
        // instances are kept.
        EngineHost.Clear();
        SpriteCollection collection = new GameObject("SpriteCollection").AddComponent<SpriteCollection>();
        for (int propType = 1; propType <= 3; propType++)
        {
            collection.spriteInfoList.Add(new Sprite { name = PropTypeData.Instance.GetPropIconName(propType) });
        }
        // Registering takes the object out of the scene roots, so frames skip it; Resources.Load
        // with this path returns it.
        EngineHost.RegisterPrefab("SpriteCollection/SpriteCollection", collection.gameObject);

        new GameObject("SpriteManager").AddComponent<SpriteManager>();
        GameObject player = new GameObject("PlayerController");
        player.AddComponent<PlayerController>().playerInputController = player.AddComponent<PlayerInputController>();

        GameObject canvas = new GameObject("Canvas");
        // UIManager's Start, on the first frame, collects the PanelBase components under this
        // canvas, inactive ones included.
        canvas.AddComponent<UIManager>();
        AddGiftPanel<ShopSecondSurePanel>(canvas);
        AddGiftPanel<LimitTimeGiftPanel>(canvas);
        AddGiftPanel<UpgradeGiftPanel>(canvas);

        NotEnoughTip tip = AddChild(canvas, "NotEnoughTip").AddComponent<NotEnoughTip>();
        tip.BgImage = AddChild(tip.gameObject, "BgImage");
        tip.BgImage.AddComponent<Image>();
        tip.BgImage.SetActive(false);
        tip.tipText = AddText(tip.gameObject, "TipText");
        tip.tipText.gameObject.SetActive(false);
        return canvas;
    }

    static GameObject AddChild(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Setting parent moves the transform from the root list into the parent's children and
        // wakes its behaviours if the parent is active.
        child.transform.parent = parent.transform;
        return child;
    }

    static Text AddText(GameObject parent, string name)
    {
        return AddChild(parent, name).AddComponent<Text>();
    }

    static void AddGiftPanel<T>(GameObject canvas) where T : GiftBase, new()
    {
        GameObject panelObject = AddChild(canvas, typeof(T).Name);
        panelObject.AddComponent<UIDotweenEffect>();
        T panel = panelObject.AddComponent<T>();
        panel.titleText = AddText(panelObject, "TitleText");
        panel.hint1Text = AddText(panelObject, "Hint1Text");
        panel.hint1Outline = panel.hint1Text.gameObject.AddComponent<Outline>();
        panel.hint2Text = AddText(panelObject, "Hint2Text");
        panel.propImage = new Image[3];
        panel.propCountText = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            panel.propImage[i] = AddChild(panelObject, "PropImage" + i).AddComponent<Image>();
            panel.propCountText[i] = AddText(panel.propImage[i].gameObject, "CountText");
        }
        GameObject cancle = AddChild(panelObject, "CancleBtn");
        cancle.AddComponent<Button>();
        panel.cancleBtn = (RectTransform)cancle.transform;
        Text cancleText = AddText(cancle, "Text");
        // The starting label is index 0 of the LocalizationText array, the Chinese entry in
        // LanguageType order.
        cancleText.text = "取消";
        cancleText.gameObject.AddComponent<LocalizationText>().texts = new string[] { "取消", "Cancel" };
        MyBottun sure = AddChild(panelObject, "SureBtn").AddComponent<MyBottun>();
        panel.sureBtn = (RectTransform)sure.transform;
        panel.sureText = AddText(sure.gameObject, "Text");
        panel.buttonArea = (RectTransform)AddChild(panelObject, "ButtonArea").transform;
        panel.areaSureText = AddText(panel.buttonArea.gameObject, "Text");
        panel.closeObj = AddChild(panelObject, "CloseObj");
        panel.LiBaoHeiCloseObj = AddChild(panelObject, "LiBaoHeiCloseObj");
        // Hidden last, after the panel and its children woke while active; going inactive sends
        // them OnDisable.
        panelObject.SetActive(false);
    }
}
