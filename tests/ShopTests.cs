/*
 * Checks the Armory and ArmoryTowers shops and the Results screen: the saved counts and coins they
 * show, buying each thing at its price up to five, the on and off switches, coin packs credited
 * once the store reports them, scene changes, banners and link buttons. Two tables list each
 * thing's buy method, saved key, text object, button and price, so the same steps run over every
 * item of both shops.
 */
using Xunit;

public class ShopTests : SceneTest
{
    // method, count saved, its text, its button, price
    static readonly (string, string, string, string, int)[] ArmoryGoods =
    {
        ("buyHead", "headArmor", "headArmorT", "headB", 500), ("buyWing", "wingArmor", "wingArmorT", "wingB", 700),
        ("buyTail", "tailArmor", "tailArmorT", "tailB", 600), ("buyBombs", "bombs", "bombsT", "bombB", 450),
        ("buyFreezes", "freezes", "freezesT", "freezesB", 300),
    };
    static readonly (string, string, string, string, int)[] TowerGoods =
    {
        ("buyPTowers", "pTowers", "pTowersT", "pTowersB", 650), ("buyFTowers", "fTowers", "fTowersT", "fTowersB", 550),
        ("buyLasers", "lasers", "lasersT", "lasersB", 800),
    };

    /// <summary>
    /// Bombs and freezes show a bare count; armour and towers show it out of five, so 2 head armour
    /// reads 2/5.
    /// </summary>
    static string CountText(string key, int count) => key == "bombs" || key == "freezes" ? $"{count}" : $"{count}/5";

    [Fact]
    public void Armory_shows_coins_armour_bombs_freezes_and_loads_a_banner()
    {
        Save(1234, "coins");
        Save(2, "headArmor");
        Save(3, "bombs");
        Save(1, "freezes");
        Run("load Armory");
        Assert.Equal("1234", Text("coinsT"));
        Assert.Equal("2/5", Text("headArmorT"));
        Assert.Equal("0/5", Text("wingArmorT"));
        Assert.Equal("3", Text("bombsT"));
        Assert.Equal("1", Text("freezesT"));
        // The banner is loaded at the bottom as the scene starts.
        Assert.Equal(1, Printed(@"\[ad\] banner YOUR_BANNER_AD_UNIT_ID loaded at Bottom"));
    }

    [Fact]
    public void Armory_and_ArmoryTowers_sell_each_thing_for_its_price()
    {
        foreach (var (scene, goods) in new[] { ("Armory", ArmoryGoods), ("ArmoryTowers", TowerGoods) })
        {
            Save(10000, "coins");
            Run("load " + scene);
            int coins = 10000;
            // Buys each thing once in table order, so coins fall by each price: 10000 to 9500,
            // then 8800, and so on.
            foreach (var (method, key, text, _, price) in goods)
            {
                Run($"click {scene}.{method}");
                coins -= price;
                Assert.Equal(coins, Saved("coins"));
                Assert.Equal(coins.ToString(), Text("coinsT"));
                Assert.Equal(1, Saved(key));
                Assert.Equal(CountText(key, 1), Text(text));
            }
        }
    }

    [Fact]
    public void Each_purchase_stops_at_5_and_hides_its_button_and_too_few_coins_change_nothing()
    {
        foreach (var (scene, goods) in new[] { ("Armory", ArmoryGoods), ("ArmoryTowers", TowerGoods) })
            foreach (var (method, key, text, button, price) in goods)
            {
                // Six prices pay for five buys and leave one price, which the click on the hidden
                // button must not spend.
                Save(6 * price, "coins");
                Run("load " + scene);
                for (int i = 0; i < 5; i++)
                {
                    Assert.True(Shown(button));
                    Run($"click {scene}.{method}");
                }
                Assert.Equal(5, Saved(key));
                Assert.Equal(CountText(key, 5), Text(text));
                Assert.False(Shown(button));
                Run($"click {scene}.{method}", "load " + scene);
                Assert.Equal(price, Saved("coins")); // the hidden button takes no click
                Assert.False(Shown(button));

                // One coin short of the price, a click leaves coins and count as saved.
                Save(0, key);
                Save(price - 1, "coins");
                Run("load " + scene, $"click {scene}.{method}");
                Assert.Equal(price - 1, Saved("coins"));
                Assert.Equal(0, Saved(key));
            }
    }

    [Fact]
    public void Switches_toggle_and_save_1_or_0()
    {
        foreach (var (scene, items) in new[] { ("Armory", new[] { "head", "wing", "tail" }), ("ArmoryTowers", new[] { "pTowers", "fTowers", "lasers" }) })
            foreach (var item in items)
            {
                var name = "bool" + char.ToUpper(item[0]) + item.Substring(1);
                // The thing is saved as owned once before loading, and its switch starts in the
                // off state.
                Save(1, item + (scene == "Armory" ? "Armor" : ""));
                Run("load " + scene);
                Assert.True(Shown(item + "BoolNB"));
                // The argument 0 goes to the switch method; the first click turns it on and saves
                // 1, the second turns it off and saves 0.
                Run($"click {scene}.{name} 0");
                Assert.Equal(1, Saved(name));
                Assert.True(Shown(item + "BoolB"));
                Assert.False(Shown(item + "BoolNB"));
                Save(1000, "coins");
                foreach (var then in new[] { "load " + scene, $"click {scene}.{name.Replace("bool", "buy")}" }) // shown as saved
                {
                    Run(then);
                    Assert.True(Shown(item + "BoolB"));
                    Assert.False(Shown(item + "BoolNB"));
                }
                Run($"click {scene}.{name} 0");
                Assert.Equal(0, Saved(name));
                Assert.True(Shown(item + "BoolNB"));
            }
    }

    [Fact]
    public void Coin_packs_reported_by_the_store_add_coins_on_the_next_frame_up_to_MAX()
    {
        Save(990000, "coins");
        Run("load Armory", "click Armory.buySmallCoins", "click Armory.buyLargeCoins", "wait 1");
        Assert.Equal(990000, Saved("coins")); // nothing here reports a purchase by itself, nor sells a pack

        // Sets the flag the store's purchase report would set; the next frame credits the pack.
        Armory.smallPurchase = true;
        Run("wait 0.02");
        // A small pack adds 2500 coins and a large one 6000, both also counted in
        // totalCoinsCollected: 2500 + 6000 + 6000 = 14500.
        Assert.Equal(992500, Saved("coins"));
        Assert.Equal(2500, Saved("totalCoinsCollected"));
        Assert.True(Shown("smallCoinB") && Shown("largeCoinB"));
        Assert.False(Shown("MAX"));

        Armory.largePurchase = true;
        Run("wait 0.02");
        Assert.Equal(998500, Saved("coins"));
        Armory.largePurchase = true;
        Run("wait 0.02");
        Assert.Equal("1004500", Text("coinsT"));
        Assert.Equal(14500, Saved("totalCoinsCollected"));
        // Once coins pass the cap both pack buttons hide and MAX shows, and a reload keeps it so.
        Assert.False(Shown("smallCoinB") || Shown("largeCoinB"));
        Assert.True(Shown("MAX"));

        Run("load Armory");
        Assert.True(Shown("MAX"));
        Assert.False(Shown("smallCoinB"));
    }

    [Fact]
    public void Armory_leaves_for_the_main_menu_or_the_tower_shop_and_takes_its_banner_away()
    {
        foreach (var (method, scene) in new[] { ("mainMenu", "MainMenu"), ("armoryTowers", "ArmoryTowers") })
        {
            Run("load Armory", "click Armory." + method);
            Assert.Equal(scene, Scene);
        }
        // Leaving prints destroyed followed by hidden for the Armory banner, once for each of the
        // two exits.
        Assert.Equal(2, Printed(@"\[ad\] banner YOUR_BANNER_AD_UNIT_ID destroyed\s+\[ad\] banner YOUR_BANNER_AD_UNIT_ID hidden"));
    }

    [Fact]
    public void Results_show_total_coins_and_XP_and_a_banner()
    {
        Save(42, "totalCoinsCollected");
        Save(7, "totalXPCollected");
        Run("load Results");
        Assert.Equal("Total Coins: 42", Text("totalCoinsCollectedT"));
        Assert.Equal("Total XP: 7", Text("totalXPCollectedT"));
        // The Results banner uses its own unit id, different from the Armory's.
        Assert.Equal(1, Printed(@"\[ad\] banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX shown"));
        Run("click Buttons.mainMenu");
        Assert.Equal(1, Printed(@"\[ad\] banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX destroyed")); // it goes with the scene
    }

    [Fact]
    public void Buttons_go_back_to_the_armory_or_the_main_menu_and_open_the_links()
    {
        // Back leads to the Armory; each link button below opens its address once.
        Run("load Results", "click Buttons.back");
        Assert.Equal("Armory", Scene);
        Run("load ArmoryTowers", "click Buttons.mainMenu");
        Assert.Equal("MainMenu", Scene);
        foreach (var link in new[] { "otherGames", "facebook", "instagram", "youTube", "twitter", "googlePlus" })
            Run("click Buttons." + link);
        Assert.Equal(1, Printed(@"\[url\] market://details\?id=com\.example\.othergame"));
        Assert.Equal(1, Printed(@"\[url\] fb://page/"));
        Assert.Equal(1, Printed(@"\[url\] instagram://user\?username=examplestudio"));
        Assert.Equal(1, Printed(@"\[url\] https://www\.youtube\.com/watch"));
        Assert.Equal(1, Printed(@"\[url\] twitter://user\?screen_name=examplestudio"));
        Assert.Equal(1, Printed(@"\[url\] https://plus\.google\.com/"));
    }
}
