/*
 * Tests the menu scene and its selection screen. MenuTests checks the coin total, the rate and
 * more links, moving between menu and selection, and Escape. PickerTests covers the santa and cart
 * pickers, where preferences record which items are owned and selected, buying deducts the price,
 * and too few coins opens a failure popup. VideoTests checks the video dialog, which pays a bonus
 * only when an ad is ready. Each test starts on the Menu scene that Play loads, seeds PlayerPrefs
 * with "pref" commands and presses buttons with "click" commands.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void Opens_on_the_menu_with_the_coins_and_its_buttons_work()
    {
        // The seeded coins appear in TotalScore followed by " $".
        Do("pref TotalCoins 120", "run 0.1");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("Selection"));
        Assert.Equal("120 $", Text("TotalScore"));

        // Both buttons are checked through the OpenURL lines in the captured output, and only the
        // fixed start of each store address is matched.
        Do("click MainMenu BtnController Rate", "click MainMenu BtnController More");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", output.ToString());

        Do("click MainMenu BtnController Play");
        Assert.False(Active("MainMenu"));
        Assert.True(Active("Selection"));

        // After Back returns to the main menu, Escape quits the engine; Escape from Selection only
        // goes back, as PickerTests shows.
        Do("click Selection BtnController Back", "key Escape");
        Assert.True(Engine.quit);
    }
}

public class PickerTests : Play
{
    [Fact]
    public void Santa_picker_owns_the_first_shows_a_choice_and_selects_an_owned_one()
    {
        // Opening the picker owns and selects santa index 0 even though only index 2 was seeded;
        // buttons are numbered from 1, so SantaButton1 is index 0.
        Do("pref TotalCoins 400", "pref isSANTA2Purchased 1", "click MainMenu BtnController Play", "run 0.1");
        Assert.Equal(1, Pref("isSANTA0Purchased"));
        Assert.Equal(1, Pref("isSANTA0Selected"));
        Assert.Equal("selected", Sprite("SantaButton1"));
        Assert.Equal("buy", Sprite("SantaButton2"));

        // Clicking a santa that is not owned shows its mesh, name and price and opens the buy
        // popup, without spending coins or changing the selection.
        Do("click Selection BtnController Santa2");
        Assert.True(Active("SantaMesh2"));
        Assert.False(Active("SantaMesh1"));
        Assert.Equal("Santa Eyed", Text("SantaHeading"));
        Assert.Equal("Price  :   400 $", Text("SantaPrice"));
        Assert.True(Active("SantaBuyPopUp"));
        Assert.Equal(400, Pref("TotalCoins"));
        Assert.Equal(0, Pref("SelectedSANTA"));

        // Santa3 is index 2, which the seed made owned, so clicking it selects it directly and
        // opens no popup.
        Do("click SantaBuyPopUp BtnController Cancel", "click Selection BtnController Santa3");
        Assert.Equal(2, Pref("SelectedSANTA"));
        Assert.False(Active("SantaBuyPopUp"));

        // Escape from Selection returns to the main menu without quitting.
        Do("key Escape");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("Selection"));
        Assert.False(Engine.quit);
    }

    [Fact]
    public void Cart_picker_keeps_its_own_keys_and_the_level_shows_the_chosen_santa_and_cart()
    {
        // The cart picker uses BIKE keys and Dog names, and Dog2 is index 1; selecting it must
        // leave the santa keys unchanged.
        Do("pref isBIKE1Purchased 1", "pref isSANTA2Purchased 1", "click MainMenu BtnController Play",
            "click Selection BtnController Dog2", "click Selection BtnController Santa3");
        Assert.True(Active("DogMesh2"));
        Assert.Equal("Eagle Eyed", Text("DogHeading"));
        Assert.Equal("Price  :   300 $", Text("DogPrice"));
        Assert.Equal(1, Pref("isBIKE1Selected"));
        Assert.Equal(0, Pref("isSANTA1Selected"));

        Do("click Selection BtnController Back");
        Assert.True(Active("MainMenu"));

        // GamePlay shows Cart2 and Santa3 for the stored selections, each numbered one above its
        // index.
        Do("pref level 1", "load GamePlay", "run 0.1");
        Assert.True(Active("Cart2"));
        Assert.False(Active("Cart1"));
        Assert.True(Active("Santa3"));
        Assert.False(Active("Santa1"));
    }

    [Fact]
    public void Buying_takes_the_price_and_owns_the_item_and_cancel_closes()
    {
        // Cancel closes the popup and leaves the coins untouched.
        Do("pref TotalCoins 1000", "click MainMenu BtnController Play", "click Selection BtnController Santa3",
            "click SantaBuyPopUp BtnController Cancel");
        Assert.False(Active("SantaBuyPopUp"));
        Assert.Equal(1000, Pref("TotalCoins"));

        // Buying santa index 2 takes 600 of the 1000 coins and marks it owned but not selected, so
        // its button shows deselected.
        Do("click Selection BtnController Santa3", "click SantaBuyPopUp BtnController BuySanta", "run 0.1");
        Assert.False(Active("SantaBuyPopUp"));
        Assert.Equal(400, Pref("TotalCoins"));
        Assert.Equal(1, Pref("isSANTA2Purchased"));
        Assert.Equal("deselected", Sprite("SantaButton3"));

        // Buying Dog2 takes 300 and leaves 100, and a second click selects it as SelectedDog 1;
        // the santa key for index 1 stays 0, so the two pickers do not share keys.
        Do("click Selection BtnController Dog2", "click DogBuyPopUp BtnController BuyDog", "click Selection BtnController Dog2");
        Assert.Equal(100, Pref("TotalCoins"));
        Assert.Equal(1, Pref("SelectedDog"));
        Assert.Equal(0, Pref("isSANTA1Purchased"));
    }

    [Fact]
    public void Too_few_coins_open_the_failed_popup_and_buyBack_closes_it()
    {
        // 599 coins is one short of Santa3's 600 price, so the failure popup opens in place of the
        // buy popup.
        Do("pref TotalCoins 599", "click MainMenu BtnController Play", "click Selection BtnController Santa3");
        Assert.True(Active("BuyFailed"));
        Assert.False(Active("SantaBuyPopUp"));
        Assert.Equal(0, Pref("SelectedSANTA"));

        Do("click Selection BtnController buyBack");
        Assert.False(Active("BuyFailed"));
        Assert.Equal(599, Pref("TotalCoins"));
    }

    [Fact]
    public void Exactly_one_item_stays_selected()
    {
        Do("pref isSANTA1Purchased 1", "pref isSANTA2Purchased 1", "click MainMenu BtnController Play",
            "click Selection BtnController Santa2", "click Selection BtnController Santa3", "run 0.1");
        // After two owned santas are selected in turn, only the last one keeps its selected flag
        // and selected sprite.
        Assert.Equal(new[] { 0, 0, 1 }, new[] { Pref("isSANTA0Selected"), Pref("isSANTA1Selected"), Pref("isSANTA2Selected") });
        Assert.Equal(new[] { "deselected", "deselected", "selected" }, new[] { Sprite("SantaButton1"), Sprite("SantaButton2"), Sprite("SantaButton3") });
    }
}

public class VideoTests : Play
{
    [Fact]
    public void Watching_pays_the_bonus_and_congratulates_once_an_ad_is_ready()
    {
        // The GamePlay visit before returning to the menu is the only set-up step this test has
        // and the no-ad test below does not.
        Do("pref level 1", "load GamePlay", "run 0.1", "load Menu", "run 0.1", "click MenuCanvas VideoDialogue");
        Assert.True(Active("WatchVideo"));

        // The 100 in the click is the reward: it is added to TotalCoins and to the score text, and
        // the congratulation opens.
        Do("click MenuCanvas WatchVideo 100", "run 0.1");
        Assert.Equal(100, Pref("TotalCoins"));
        Assert.Equal("100 $", Text("TotalScore"));
        Assert.True(Active("Congratulation"));

        // CloseDialogue hides both the congratulation and the WatchVideo dialog.
        Do("click MenuCanvas CloseDialogue");
        Assert.False(Active("Congratulation"));
        Assert.False(Active("WatchVideo"));
    }

    [Fact]
    public void Without_a_ready_ad_the_video_is_not_available_and_closes_itself()
    {
        // Without the GamePlay visit, watching shows VideoNotAvailable, which hides itself within
        // 3 s and pays nothing.
        Do("click MenuCanvas VideoDialogue", "click MenuCanvas WatchVideo 100");
        Assert.True(Active("VideoNotAvailable"));

        Do("run 3");
        Assert.False(Active("VideoNotAvailable"));
        Assert.False(Active("Congratulation"));
        Assert.Equal(0, Pref("TotalCoins"));
    }
}
