/*
 * Exercises the UI scripts through the scene that Program.BuildScene lays out, advancing time with
 * EngineHost frames. Most tests begin with StartScene, which resets the store settings, rebuilds
 * the scene and runs the first frame so every Start has run. Singletons, the engine host's lists,
 * the console and Application.persistentDataPath are all static, so tests must not run side by
 * side.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the scripts do, through the scene that the start builds, then the rules
/// they rest on.
/// </summary>
public class UiScriptTests
{
    /// <summary>
    /// PlatformSetting lives for the whole run, so each scene starts from the ShenHe version and
    /// button setting "0", whatever an earlier test left.
    /// </summary>
    static GameObject StartScene()
    {
        PlatformSetting.Instance.PayVersionType = PayVersionItemType.ShenHe;
        PlatformSetting.Instance.PayButtonText = "0";
        GameObject canvas = Program.BuildScene();
        EngineHost.RunFrame(Program.FrameTime);
        return canvas;
    }

    /// <summary>
    /// The host's Debug and Analytics write to the console, so the log is read from a redirected
    /// Console.Out; finally restores it even when the action throws.
    /// </summary>
    static string CaptureLog(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void NotEnoughTipBlocksInputForOneSecondAndDropsACallDuringThePopIn()
    {
        StartScene();
        // The second Show comes during the first one's pop-in and is dropped, so the crystal
        // message stays.
        NotEnoughTip.Instance.Show(PayType.EightyCrystal);
        NotEnoughTip.Instance.Show(PayType.UpgradeGift);
        Assert.Equal("水晶不足", NotEnoughTip.Instance.tipText.text);
        Assert.False(PlayerController.Instance.playerInputController.isCanTouch);
        // At 0.9 seconds the tip is still up; by 1.1 seconds it has gone and touch is allowed
        // again, so the block ends between the two.
        Program.RunSeconds(0.9f);
        Assert.True(NotEnoughTip.Instance.BgImage.activeSelf);
        Program.RunSeconds(0.2f);
        Assert.False(NotEnoughTip.Instance.tipText.gameObject.activeSelf);
        Assert.True(PlayerController.Instance.playerInputController.isCanTouch);
    }

    [Theory]
    [InlineData(PayType.SevenHundredKey, "飞弹不足")]
    [InlineData(PayType.UpgradeGift, "材料不足")]
    [InlineData((PayType)1, "飞弹不足")]
    public void NotEnoughTipMessagePerPayTypeFallsBackToTheFirst(PayType type, string message)
    {
        StartScene();
        NotEnoughTip.Instance.Show(type);
        Assert.Equal(message, NotEnoughTip.Instance.tipText.text);
    }

    [Theory]
    [InlineData(PayType.ThreeHundredTwentyFiveKey, "ShopSecondSurePanel", "飞弹大礼包", null)]
    [InlineData(PayType.OneHundredSixtyCrystal, "ShopSecondSurePanel", "水晶礼包", "Power_Less")]
    [InlineData(PayType.LimitedTimeGift, "LimitTimeGiftPanel", "限时礼包", "Coin_Less")]
    [InlineData(PayType.UpgradeGift, "UpgradeGiftPanel", "升级礼包", null)]
    public void ShowGiftOpensTheConfiguredPanelWithTheCallback(PayType type, string panelName, string title, string eventName)
    {
        GameObject canvas = StartScene();
        Action callback = () => { };
        string log = CaptureLog(() => PropNotEnoughGift.Instance.ShowGift(type, callback));
        // Only active objects are searched, so exactly one open panel must be of the expected
        // class.
        GiftBase panel = Assert.Single(canvas.GetComponentsInChildren<GiftBase>());
        Assert.Equal(panelName, panel.GetType().Name);
        Assert.Equal(title, panel.titleText.text);
        Assert.Same(callback, panel.PayCallbackSuccess);
        // Crystal and limited-gift shortages must log their event with Level=1; with a null event
        // name the searched text is "Analytics : Level=1", which must not appear.
        Assert.Equal(eventName != null, log.Contains("Analytics " + eventName + ": Level=1"));
    }

    [Fact]
    public void ShowGiftOnlyShowsTheNoticeInTheAdPayVersionAndLeavesOtherTypesAlone()
    {
        GameObject canvas = StartScene();
        // ShenHe shows nothing for a key shortage, neither a panel nor the tip; in the ad-pay
        // version an upgrade shortage raises only the tip.
        PropNotEnoughGift.Instance.ShowGift(PayType.EighteenKey);
        Assert.Empty(canvas.GetComponentsInChildren<GiftBase>());
        Assert.False(NotEnoughTip.Instance.tipText.gameObject.activeSelf);
        PlatformSetting.Instance.PayVersionType = PayVersionItemType.GuangGao;
        PropNotEnoughGift.Instance.ShowGift(PayType.UpgradeGift);
        Assert.Empty(canvas.GetComponentsInChildren<GiftBase>());
        Assert.Equal("材料不足", NotEnoughTip.Instance.tipText.text);
    }

    [Fact]
    public void PayUIConfigFillsTextsItemsAndTheShenHeLayout()
    {
        StartScene();
        UpgradeGiftPanel panel = UpgradeGiftPanel.Instance;
        PayUIConfigurator.Instance.PayUIConfig(PayType.UpgradeGift, panel);
        // The hints and the button text carry the price 12 where the data holds the ￥ mark.
        Assert.Equal("仅需12元即可升级", panel.hint1Text.text);
        Assert.Equal("材料、飞弹、水晶大放送", panel.hint2Text.text);
        Assert.Equal(new Color(1, 0.85f, 0.2f, 1), panel.hint1Text.color);
        Assert.Equal(new Color(0.5f, 0.2f, 0, 1), panel.hint1Outline.effectColor);
        // Content parses into types 3, 1, 2 with counts 20, 30, 60, so slot 1 shows X30 and the
        // icon of prop type 1.
        Assert.Equal(new[] { 3, 1, 2 }, panel.propTypeArray);
        Assert.Equal(new[] { 20, 30, 60 }, panel.propCountArray);
        Assert.Equal("X30", panel.propCountText[1].text);
        Assert.Equal("Icon_Key", panel.propImage[1].sprite.name);
        Assert.Equal("12元购买", panel.sureText.text);
        // ShenHe places the two buttons 135 units either side of centre and hides the button area
        // and the LiBaoHei close object.
        Assert.Equal(new Vector3(-135, 0, 0), panel.cancleBtn.localPosition);
        Assert.Equal(new Vector3(135, 0, 0), panel.sureBtn.localPosition);
        Assert.False(panel.buttonArea.gameObject.activeSelf);
        Assert.False(panel.LiBaoHeiCloseObj.activeSelf);
    }

    [Theory]
    [InlineData(PayVersionItemType.LiBaoBai, false, 380, true)]
    [InlineData(PayVersionItemType.LiBaoHei, false, 1800, false)]
    [InlineData(PayVersionItemType.GuangGao, true, 0, true)]
    public void PayUIConfigStoreLayoutsAndOthersLeaveTheLast(PayVersionItemType version, bool buttonsShown, float areaHeight, bool closeShown)
    {
        StartScene();
        GiftBase panel = UpgradeGiftPanel.Instance;
        // Configured first as ShenHe, then as the tested version, to see what the second call
        // changes.
        PayUIConfigurator.Instance.PayUIConfig(PayType.UpgradeGift, panel);
        PlatformSetting.Instance.PayVersionType = version;
        PayUIConfigurator.Instance.PayUIConfig(PayType.UpgradeGift, panel);
        Assert.Equal(buttonsShown, panel.sureBtn.gameObject.activeSelf && panel.cancleBtn.gameObject.activeSelf);
        Assert.Equal(!buttonsShown, panel.buttonArea.gameObject.activeSelf);
        // LiBaoBai and LiBaoHei size the area 720 wide and 380 or 1800 high; GuangGao is expected
        // to leave the ShenHe layout in place, with the area at zero size and its text unset.
        Assert.Equal(new Vector2(areaHeight == 0 ? 0 : 720, areaHeight), panel.buttonArea.sizeDelta);
        Assert.Equal(buttonsShown ? null : "12元购买", panel.areaSureText.text);
        Assert.Equal(closeShown, panel.closeObj.activeSelf);
        Assert.Equal(!closeShown, panel.LiBaoHeiCloseObj.activeSelf);
    }

    [Theory]
    [InlineData("1", "立即购买")]
    [InlineData("2", "立即抢购")]
    [InlineData("3", "立即领取")]
    [InlineData("9", "12元购买")]
    public void PayUIConfigButtonTextSetting(string setting, string text)
    {
        StartScene();
        PlatformSetting.Instance.PayButtonText = setting;
        PayUIConfigurator.Instance.PayUIConfig(PayType.UpgradeGift, UpgradeGiftPanel.Instance);
        Assert.Equal(text, UpgradeGiftPanel.Instance.sureText.text);
    }

    [Fact]
    public void PanelShowsAndHidesWithItsEffect()
    {
        GameObject canvas = StartScene();
        PanelBase panel = LimitTimeGiftPanel.Instance;
        panel.ShowPanel();
        // ShowPanel activates the panel at once and starts it from scale zero; 0.4 seconds
        // outlasts the 0.3-second tween.
        Assert.True(panel.IsActiveInScene);
        Assert.Equal(Vector3.zero, panel.transform.localScale);
        Program.RunSeconds(0.4f);
        Assert.Equal(Vector3.one, panel.transform.localScale);
        panel.HidePanel();
        // HidePanel shrinks first and deactivates only when the effect ends.
        Program.RunSeconds(0.4f);
        Assert.False(panel.gameObject.activeSelf);
        panel.ShowPanel();
        // IsActiveInScene follows the whole hierarchy: with the canvas hidden it turns false
        // although the panel object stays active.
        canvas.SetActive(false);
        Assert.False(panel.IsActiveInScene);
    }

    [Fact]
    public void ChangeLanguageRelocalizesHiddenPanelsButSkipsTheAppliedLanguage()
    {
        StartScene();
        // The panels are hidden, so includeInactive is needed to reach the cancel label's
        // LocalizationText.
        Text label = UpgradeGiftPanel.Instance.gameObject.GetComponentsInChildren<LocalizationText>(true)[0].GetComponent<Text>();
        label.text = "";
        PlayerData.Instance.ChangeLanguage(LanguageType.Chinese);
        // Chinese is already applied, so this change leaves the cleared label untouched.
        Assert.Equal("", label.text);
        PlayerData.Instance.ChangeLanguage(LanguageType.English);
        Assert.Equal("Cancel", label.text);
        PlayerData.Instance.ChangeLanguage(LanguageType.Chinese);
        Assert.Equal("取消", label.text);
    }

    [Fact]
    public void SpritesFromResourcesAndAnUnknownNameGivesNull()
    {
        StartScene();
        Assert.Equal("Icon_Crystal", SpriteManager.Instance.GetSpriteByName("Icon_Crystal").name);
        Assert.Null(SpriteManager.Instance.GetSpriteByName("Icon_None"));
    }

    [Fact]
    public void SpritesFromAssetBundlesKeepTheFirstOfADuplicateName()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // The bundle file is a zip archive, and both entries end in the same file name.
        using (ZipArchive zip = ZipFile.Open(Path.Combine(Application.persistentDataPath, "icons"), ZipArchiveMode.Create))
        {
            zip.CreateEntry("Assets/Icons/Icon_Bundle.png");
            zip.CreateEntry("Assets/Other/Icon_Bundle.png");
        }
        Program.BuildScene();
        // Set before the first frame sends Start; the Icon_Key check below shows the collection's
        // sprites are not loaded in this mode.
        SpriteManager.Instance.isRereshSprite = true;
        SpriteManager.Instance.imageAssetBundles = new[] { "icons" };
        EngineHost.RunFrame(Program.FrameTime);
        Assert.Equal("Icon_Bundle", SpriteManager.Instance.GetSpriteByName("Icon_Bundle").name);
        // The lookup returns list index 0, the Assets/Icons entry listed first.
        Assert.Same(SpriteManager.Instance.spriteInfoList[0], SpriteManager.Instance.GetSpriteByName("Icon_Bundle"));
        Assert.Null(SpriteManager.Instance.GetSpriteByName("Icon_Key"));
    }

    [Fact]
    public void MyBottunShrinksWhilePressedAndEasesBack()
    {
        StartScene();
        UpgradeGiftPanel.Instance.gameObject.SetActive(true);
        MyBottun button = UpgradeGiftPanel.Instance.sureBtn.GetComponent<MyBottun>();
        PointerEventData pointer = new PointerEventData();
        // Pressed, then the pointer leaves: the button eases back to full size within 0.2 seconds.
        button.OnPointerDown(pointer);
        button.OnPointerExit(pointer);
        Program.RunSeconds(0.2f);
        Assert.Equal(Vector3.one, button.transform.localScale);
        // Re-entering while still pressed shrinks it to 0.9 again; after release, entering
        // restores 1.
        button.OnPointerEnter(pointer);
        Program.RunSeconds(0.2f);
        Assert.Equal(Vector3.one * 0.9f, button.transform.localScale);
        button.OnPointerUp(pointer);
        button.OnPointerEnter(pointer);
        Program.RunSeconds(0.2f);
        Assert.Equal(Vector3.one, button.transform.localScale);
    }

    [Fact]
    public void MyBottunPulsesWhenItMayNotBeHeldSnapsWithoutDurationAndRestoresOnDisable()
    {
        StartScene();
        UpgradeGiftPanel.Instance.gameObject.SetActive(true);
        MyBottun button = UpgradeGiftPanel.Instance.sureBtn.GetComponent<MyBottun>();
        button.canButtonBeHeldDown = false;
        // A button that may not be held pulses on press and is back at 1 within 0.3 seconds; no
        // tween is left, so a scale set by hand then stays.
        button.OnPointerDown(new PointerEventData());
        Program.RunSeconds(0.3f);
        Assert.Equal(Vector3.one, button.transform.localScale);
        button.transform.localScale = Vector3.one * 2;
        Program.RunSeconds(0.1f);
        Assert.Equal(Vector3.one * 2, button.transform.localScale);
        // A zero duration applies the pressed scale of 0.9 at once, without frames.
        button.tweenDuration = 0;
        button.OnPointerDown(new PointerEventData());
        Assert.Equal(Vector3.one * 0.9f, button.transform.localScale);
        // Deactivating the panel sends the button OnDisable, which restores scale 1.
        UpgradeGiftPanel.Instance.gameObject.SetActive(false);
        Assert.Equal(Vector3.one, button.transform.localScale);
    }

    [Fact]
    public void ProgressBarClampsAndRejectsEqualLengths()
    {
        ProgressBar bar = new GameObject("ProgressBar").AddComponent<ProgressBar>();
        bar.minLength = 20;
        bar.maxLength = 220;
        bar.Init();
        // 0.5 gives a width of 120, halfway from 20 to 220.
        bar.SetProgress(0.5f);
        Assert.Equal(new Vector2(120, 0), bar.GetComponent<RectTransform>().sizeDelta);
        bar.stretchType = ProgressBar.StretchType.Height;
        // Stretching by height, 1.5 is clamped to 1 and gives the full 220, while the width keeps
        // 120.
        bar.SetProgress(1.5f);
        Assert.Equal(new Vector2(120, 220), bar.GetComponent<RectTransform>().sizeDelta);
        bar.maxLength = 20;
        // Equal lengths log a warning and leave the size as it was.
        Assert.Contains("Warning", CaptureLog(() => bar.SetProgress(-1)));
        Assert.Equal(new Vector2(120, 220), bar.GetComponent<RectTransform>().sizeDelta);
    }

    [Fact]
    public void NumberFormatInTenThousands()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // 123456 is 12.3456 ten-thousands, shown with one decimal; 10000 gives 1.0, and below
        // 10000 the number prints as it is.
        Assert.Equal("12.3万", NumberDeal.Instance.GetNumberFormat(123456));
        Assert.Equal("1.0万", NumberDeal.Instance.GetNumberFormat(10000));
        Assert.Equal("9999", NumberDeal.Instance.GetNumberFormat(9999));
    }
}
