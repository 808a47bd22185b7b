/*
 * Checks menu behaviour: purchases and their one-time items, the free coin timer with its
 * multiplier window, and the tutorial panel sequence. Helpers build each component with the
 * objects it reads, and stored PlayerPrefs values set up the state. Tests then advance time or
 * call handlers directly and assert on saved values, labels and active objects.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
    static iab_con Shop()
    {
        iab_con shop = Make<iab_con>();
        // Nine product ids, coins_0 to coins_8, fill iab_id. Each one-time item button gets its
        // own object so its visibility can be checked.
        shop.iab_id = new string[9];
        for (int i = 0; i < 9; i++) shop.iab_id[i] = "coins_" + i;
        shop.mainbar = Make<mainbar>();
        shop.iab_button = new GameObject("iab_button");
        shop.button_one_2499 = new GameObject("button_one_2499");
        shop.button_one_9999 = new GameObject("button_one_9999");
        shop.button_one_19999 = new GameObject("button_one_19999");
        return shop;
    }

    [Fact]
    public void ShopItemIsGivenOnlyOnAPaidAnswer()
    {
        AdPayCallback pay = Make<AdPayCallback>();
        iab_con shop = Shop();
        Engine.Play(Engine.frame);
        // Requesting item 6 pays nothing. Only the answer 1_6 grants its coins, marks one_2499 and
        // didiap as bought and hides that button.
        shop.ui_do_iap(6);
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        pay.handleResult("1_6");
        Assert.Equal(shop.mainbar.iab_coin[6], PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("one_2499"));
        Assert.Equal(1, PlayerPrefs.GetInt("didiap"));
        Assert.False(shop.button_one_2499.activeSelf);
        shop.iab_ready(1);
        Assert.True(shop.iab_button.activeSelf && shop.iapisready);
        shop.iab_ready(0);
        Assert.False(shop.iab_button.activeSelf);
        shop.iab_paid_list_com(new ArrayList { "coins_3" });
        Assert.Equal(new[] { "coins_3" }, Prime31.GoogleIAB.consumed);
    }

    [Fact]
    public void LastOneTimeItemShowsOnlyAfterTheOtherTwo()
    {
        iab_con shop = Shop();
        string[] bought = { null, "one_2499", "one_9999", "one_19999" };
        // The 19999 button appears only once both one_2499 and one_9999 are bought, and hides
        // again after it is bought itself.
        bool[] shown = { false, false, true, false };
        for (int i = 0; i < 4; i++)
        {
            if (bought[i] != null) PlayerPrefs.SetInt(bought[i], 1);
            shop.refresh_iab_button();
            Assert.Equal(shown[i], shop.button_one_19999.activeSelf);
        }
        Assert.False(shop.button_one_2499.activeSelf || shop.button_one_9999.activeSelf);
    }

    static free_coin_con FreeCoins(double multiMinutesAgo)
    {
        free_coin_con free = Make<free_coin_con>();
        free.mainbar = Make<mainbar>();
        free.free_coin_button = new GameObject("free_coin_button");
        free.next_time_uilabel = Make<UILabel>();
        PlayerPrefs.SetString("setmultitime", DateTime.Now.AddMinutes(-multiMinutesAgo).ToString());
        PlayerPrefs.SetInt("nextmulti", 3);
        return free;
    }

    [Fact]
    public void FreeCoinsCountDownThenPayAfterTheVideo()
    {
        // The multiplier started 91 minutes ago and the free time 100 seconds ago. The countdown
        // reads 0 s, and the video pays 1000 coins with the stored multiplier of 3 not applied.
        free_coin_con free = FreeCoins(91);
        PlayerPrefs.SetString("freetime", DateTime.Now.AddSeconds(-100).ToString());
        Engine.Play(1f);
        Assert.Equal("FREE COINS IN:0 s", free.next_time_uilabel.text);
        free.ui_free_coin(0);
        Assert.Equal(1000, PlayerPrefs.GetInt("money"));
        Assert.Equal("Congratulations you get 1000 coins", Adunion4Unity.Instance.toast);
    }

    [Fact]
    public void FreeCoinMultiplierLastsNinetyMinutes()
    {
        // At 89 minutes the multiplier of 3 stays, and a free time is stored.
        FreeCoins(89);
        Engine.Play(Engine.frame);
        Assert.Equal(3, PlayerPrefs.GetInt("nextmulti"));
        Assert.NotEqual(string.Empty, PlayerPrefs.GetString("freetime"));
    }

    [Fact]
    public void TutorialShowsSevenPanelsThenLoadsTheMenu()
    {
        help tutorial = Make<help>();
        tutorial.help_all = new GameObject[7];
        for (int i = 0; i < 7; i++) tutorial.help_all[i] = new GameObject("help_" + i);
        // After a half-second start, each panel is the only active one for its wait, 43 seconds in
        // all. Then every panel is off, help is saved as 1 and the menu loads.
        float[] waits = { 4f, 5f, 4f, 12f, 6f, 6f, 6f };
        Engine.Play(0.5f);
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 7; j++) Assert.Equal(i == j, tutorial.help_all[j].activeSelf);
            Engine.Play(waits[i]);
        }
        Assert.False(tutorial.help_all[6].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("help"));
        Assert.Equal("loading", Application.loadedLevelName);
        Assert.Equal("mainbar", loading.levelname);
    }
}
