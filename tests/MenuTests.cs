/*
 * Drives the menu scene with the host's click and key commands. After each step it checks which
 * panels and gun models are shown, which highlight, tick and button components are enabled, and
 * what PlayerPrefs and the global scripts hold. Each test starts from the empty PlayerPrefs the
 * base class sets up and launches through Launch, so balances begin at the first-launch bonus of
 * 50 gold and 10 diamonds. Prices and cheat amounts are pinned down by the difference between
 * balances before and after a click, not read from the game.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu (scene 0, Selectmanage): jobs 1-9.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Highlights, ticks and the buy or select buttons are switched by enabling their component,
    /// not by hiding their object, so these checks read the component's enabled flag where Shown
    /// would read the object's active state.
    /// </summary>
    static bool Enabled<T>(string path) where T : Behaviour
    {
        return Get(path).GetComponent<T>().enabled;
    }

    [Fact]
    public void LaunchGivesTheBonusOncePerInstallAndWrapsFinishedProgress()
    {
        // Progress 12 is past the last mission, so the launch is expected to put both level_num
        // and the current level index back to 0.
        Launch(12);
        Assert.Equal("50", Text("Canvas/Gold"));
        Assert.Equal("10", Text("Canvas/Diamonds"));
        Assert.Equal(0, PlayerPrefs.GetInt("level_num"));
        Assert.Equal(0, GlobalScripts.CurrLevelIndex);
        Assert.True(Shown("Canvas/StartPanel"));
        Assert.Contains("ad: load interstitial-exit", log.ToString());
        Assert.Contains("ad: show banner", log.ToString());
        // A second launch on the same PlayerPrefs must not pay the bonus again; the balances stay
        // at 50 and 10.
        Host.Launch();
        Assert.Equal("50", Text("Canvas/Gold"));
        Assert.Equal("10", Text("Canvas/Diamonds"));
    }

    [Fact]
    public void EscapeStepsBackAndOpensTheExitDialogOnce()
    {
        Launch();
        Do("click Selectmanage.Play_Button");
        Assert.True(Shown("Canvas/GunSelection") && Shown("GunModels/SR1"));
        Assert.False(Shown("Canvas/StartPanel"));
        Do("click Selectmanage.Back_Button");
        Assert.True(Shown("Canvas/StartPanel"));
        Assert.False(Shown("Canvas/GunSelection"));
        Do("click Selectmanage.GunSel", "key Escape");
        Assert.True(Shown("Canvas/LevelSelection"));
        Assert.False(Shown("Canvas/GunSelection"));
        Do("key Escape");
        Assert.True(Shown("Canvas/StartPanel"));
        Assert.False(Shown("Canvas/LevelSelection"));
        // From gun selection, two Escapes end on the exit dialog, and the exit interstitial must
        // appear exactly once in the log, not once per key.
        Do("click Selectmanage.Play_Button", "key Escape", "key Escape");
        Assert.True(Shown("Canvas/ExitPanel"));
        Assert.False(Shown("GunModels/SR1"));
        Assert.Single(Regex.Matches(log.ToString(), "ad: show interstitial-exit"));
        Do("click Selectmanage.Really_Exit_No");
        Assert.False(Shown("Canvas/ExitPanel"));
        Assert.True(Shown("GunModels/SR1"));
        Do("click Selectmanage.Back_ButtonGunSelection");
        Assert.True(Shown("Canvas/LevelSelection"));
        Assert.False(Shown("Canvas/GunSelection"));
        // Leaving gun selection through its back button is expected to leave backValue at 1.
        Assert.Equal(1, Get("Menu").GetComponent<Selectmanage>().backValue);
        Do("click Selectmanage.Really_Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelOneIsAlwaysOpenAndALockedLevelDoesNothing()
    {
        // Progress 2 opens missions 1 to 3. The buttons count from 1 and the level index from 0,
        // so button 3 gives index 2, while button 4 stays locked and leaves the index alone.
        Launch(2);
        Do("click Selectmanage.levelselect 4");
        Assert.False(Shown("Canvas/GunSelection"));
        Do("click Selectmanage.levelselect 1");
        Assert.True(Shown("Canvas/GunSelection"));
        Assert.Equal(0, GlobalScripts.CurrLevelIndex);
        Do("click Selectmanage.levelselect 4");
        Assert.Equal(0, GlobalScripts.CurrLevelIndex);
        Do("click Selectmanage.levelselect 3");
        Assert.Equal(2, GlobalScripts.CurrLevelIndex);
    }

    [Fact]
    public void CategoryShowsItsModelHighlightAndBuyOrSelect()
    {
        Launch();
        Do("click Selectmanage.Play_Button", "click Selectmanage.AssaultRifleController");
        Assert.True(Shown("GunModels/AR1"));
        Assert.False(Shown("GunModels/SR1"));
        Assert.True(Enabled<Image>("Canvas/GunSelection/Asselt Rifles/Highlight"));
        Assert.False(Enabled<Image>("Canvas/GunSelection/SnipperRifle/Highlight"));
        Assert.True(Shown("Canvas/GunSelection/Price AR1"));
        Assert.True(Enabled<Button>("Canvas/GunSelection/Buybutton"));
        Assert.False(Enabled<Button>("Canvas/GunSelection/SelectBtn"));
        // Owning a gun is a PlayerPrefs flag of 1 under the model's name. Setting it by hand makes
        // the next category click show Select instead of Buy and hide the price.
        PlayerPrefs.SetInt("MG1", 1);
        Do("click Selectmanage.MachineGunController");
        Assert.True(Shown("GunModels/MG1"));
        Assert.False(Shown("Canvas/GunSelection/Price AR1"));
        Assert.True(Enabled<Button>("Canvas/GunSelection/SelectBtn"));
        Assert.False(Enabled<Button>("Canvas/GunSelection/Buybutton"));
        // After MG2 is selected and gun selection is left, the tick is expected back on Gun1, not
        // on the model just picked.
        Do("click Selectmanage.SelectGuns MG2", "click Selectmanage.BackButtonGunSelection");
        Assert.True(Enabled<Image>("Canvas/MachineGun/Gun1/Tik"));
        Assert.False(Enabled<Image>("Canvas/MachineGun/Gun2/Tik"));
    }

    [Fact]
    public void ModelShowsItsTickAndPriceUntilBought()
    {
        Launch();
        Do("click Selectmanage.Play_Button", "click Selectmanage.SelectGuns SR2");
        Assert.True(Shown("GunModels/SR2"));
        // activeSelf reads the price object's own flag whatever its parents are, where Shown would
        // also need every parent active.
        Assert.True(Get("Canvas/SniperRifle/Price SR2").activeSelf);
        Assert.True(Enabled<Image>("Canvas/SniperRifle/Gun2/Tik"));
        Assert.False(Enabled<Image>("Canvas/SniperRifle/Gun1/Tik"));
        Assert.True(Enabled<Button>("Canvas/SniperRifle/Buybutton"));
        PlayerPrefs.SetInt("SR2", 1);
        Do("click Selectmanage.SelectGuns SR2");
        Assert.False(Get("Canvas/SniperRifle/Price SR2").activeSelf);
        Assert.True(Enabled<Button>("Canvas/SniperRifle/SelectBtn"));
        Assert.False(Enabled<Button>("Canvas/SniperRifle/Buybutton"));
    }

    [Fact]
    public void BuyingAGunTakesItsPriceAndTooLittleGoldChangesNothing()
    {
        Launch();
        Do("click Selectmanage.Play_Button", "click Selectmanage.ShotGunController", "click Selectmanage.BuyGunFirstIpa");
        // 50 gold is too little for SG1, so nothing changes. With 1000 gold the buy leaves 200,
        // which puts the price of SG1 at 800.
        Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("SG1"));
        Assert.True(Shown("Canvas/GunSelection/Price SG1"));
        PlayerPrefs.SetInt("Gold", 1000);
        Do("click Selectmanage.BuyGunFirstIpa");
        Assert.Equal(200, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("SG1"));
        Assert.False(Shown("Canvas/GunSelection/Price SG1"));
        Assert.True(Enabled<Button>("Canvas/GunSelection/SelectBtn"));
        Do("click Selectmanage.SelectGuns AR2", "click Selectmanage.BuyGunSecondIpa");
        Assert.Equal(0, PlayerPrefs.GetInt("AR2"));
        PlayerPrefs.SetInt("Gold", 1500);
        // 1500 gold leaving 50 puts AR2 at 1450, and the menu's gold text is expected to show the
        // new balance.
        Do("click Selectmanage.BuyGunSecondIpa");
        Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("AR2"));
        Assert.Equal("50", Text("Canvas/Gold"));
    }

    [Fact]
    public void ShopPanelsOpenAndCloseFromGunSelection()
    {
        Launch();
        Do("click Selectmanage.Play_Button", "click Selectmanage.BuyPanels");
        Assert.True(Shown("Canvas/BuyPanel"));
        Assert.False(Shown("GunModels/SR1"));
        Do("click Selectmanage.BuyButton G");
        Assert.True(Shown("Canvas/BuyGoldPanel"));
        Assert.False(Shown("Canvas/BuyPanel"));
        Do("click Selectmanage.BuyButton D");
        Assert.True(Shown("Canvas/BuyDiamondPanel"));
        Assert.False(Shown("Canvas/BuyGoldPanel"));
        Do("click Selectmanage.BackButtonoNBuy");
        Assert.False(Shown("Canvas/BuyDiamondPanel"));
        Assert.True(Shown("GunModels/SR1"));
        // Both ways out of the shop, back and no, are expected to bring the SR1 model back.
        Do("click Selectmanage.BuyPanels", "click Selectmanage.BuyPanelsNo");
        Assert.False(Shown("Canvas/BuyPanel"));
        Assert.True(Shown("GunModels/SR1"));
    }

    [Fact]
    public void ContinueGoesThroughLoadingToTheMission()
    {
        Launch();
        PlayerPrefs.SetInt("Gun Pass", 5);
        Do("click Selectmanage.Play_Button", "click Selectmanage.Continue_Button");
        // Continue loads scene 1 first. The single frame that follows is expected to move on to
        // scene 3 and to clear Gun Pass to 0.
        Assert.Equal(1, Engine.scene);
        Engine.Frame();
        Assert.Equal(3, Engine.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("Gun Pass"));
    }

    [Fact]
    public void ComingBackShowsTheChosenGunOrGunSelection()
    {
        Launch();
        // After SR2 is picked, the mission played and left, the menu is expected to show SR2
        // again, and backValue 1 marks the return into gun selection.
        Do("click Selectmanage.Play_Button", "click Selectmanage.SelectGuns SR2", "click Selectmanage.Continue_Button", "wait 0.1", "click GameUI.back_Button", "wait 0.1");
        Assert.Equal(0, Engine.scene);
        Assert.True(Shown("GunModels/SR2"));
        Assert.False(Shown("GunModels/SR1"));
        Assert.Equal(1, Get("Menu").GetComponent<Selectmanage>().backValue);
        // Key Z is expected to add 1000 of each: gold 50 becomes 1050 and diamonds 10 becomes
        // 1010.
        Do("click Selectmanage.More_Button", "click Selectmanage.Rate_Button", "key Z");
        Assert.Contains("open url: https://play.google.com/store/apps/developer", log.ToString());
        Assert.Contains("open url: https://play.google.com/store/apps/details", log.ToString());
        Assert.Equal("1050", Text("Canvas/Gold"));
        Assert.Equal("1010", Text("Canvas/Diamonds"));
        // Next level from the mission is expected to land on the menu with gun selection open.
        Do("click Selectmanage.Continue_Button", "wait 0.1", "click GameUI.Next_Level", "wait 0.1");
        Assert.Equal(0, Engine.scene);
        Assert.True(Shown("Canvas/GunSelection"));
    }
}
