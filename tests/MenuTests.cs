using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void Opens_on_the_menu_with_the_coins_and_play_opens_the_pickers()
    {
        Do("pref TotalCoins 120", "run 0.1");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("Selection"));
        Assert.Equal("120 $", Text("TotalScore"));

        Do("click MainMenu BtnController Play");
        Assert.False(Active("MainMenu"));
        Assert.True(Active("Selection"));
    }
}
