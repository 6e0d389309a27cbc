/*
 * Drives whole levels of GamePlay: a level is chosen through the saved "level" value, its
 * instruction is closed with ok, and then the cart enters each stop in turn and the gift is handed
 * over. Open, Deliver, Stops and Win build these runs, and Count reads the captured console output
 * to check logged ads and voices. The tests cover win and lose panels, coin payouts and unlocks,
 * restart and menu, pause, the arrow, the joystick lock and per-level scenery. Every test starts
 * from the Menu scene that Play loads.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>Level n opened from the saved "level", its instruction closed with "ok".</summary>
    void Open(int level) => Do("pref level " + level, "load GamePlay", "run 1", "click GameCanvas GameplayUIController ok", "run 0.1");

    /// <summary>The cart drives into the stop, the gift is handed over, and the hand-over ends.</summary>
    void Deliver(string stop) => Do("enter " + stop, "run 0.1", "click GameCanvas GameplayUIController deliver", "run 7");

    /// <summary>
    /// Levels below 5 have one stop, levels 5 and 6 add one middle stop, and level 7 and up have
    /// two; for example, Stops(7) gives MidDestination7, MidDestination72 and Destination7.
    /// </summary>
    static string[] Stops(int n) =>
        n < 5 ? new[] { "Destination" + n }
        : n < 7 ? new[] { "MidDestination" + n, "Destination" + n }
        : new[] { "MidDestination" + n, "MidDestination" + n + "2", "Destination" + n };

    /// <summary>
    /// Plays a level through every stop in order, which leaves the game on its win panel.
    /// </summary>
    void Win(int level)
    {
        Open(level);
        foreach (string stop in Stops(level))
            Deliver(stop);
    }

    /// <summary>
    /// Escaping the text makes characters such as dots and colons match literally; the count covers
    /// all output since the test began, so earlier commands in the same test add to it.
    /// </summary>
    int Count(string text) => Regex.Matches(output.ToString(), Regex.Escape(text)).Count;

    [Fact]
    public void A_level_opens_at_its_start_and_its_delivery_wins()
    {
        // Before ok is clicked, the level shows its instruction, the cart is placed at Level1Pos
        // and the timer text is blank.
        Do("pref level 1", "load GamePlay", "run 1");
        Assert.Equal("Olivia", Text("InstructionText"));
        Assert.True(Active("Scene1"));
        Assert.False(Active("Scene2"));
        Assert.Equal(Get("Level1Pos").transform.position, Get("Cart").transform.position);
        Assert.Equal(Get("Level1Pos").transform.rotation, Get("Cart").transform.rotation);
        Assert.Equal("", Text("TimerText"));

        Do("click GameCanvas GameplayUIController ok", "run 1");
        Assert.False(Active("InstructionPanel"));
        // One second after ok the countdown reads 00:59.
        Assert.Equal("00:59", Text("TimerText"));

        Deliver("Destination1");
        Assert.True(Active("WinPanel"));
        Assert.False(Active("Gift1"));
        Assert.Equal("50", Text("MissionBonus1"));
        // The time bonus depends on elapsed time, so only a range is checked; the earn text and
        // the saved TotalCoins must both equal the 50 mission bonus plus that bonus, so a bonus of
        // 52 gives 102.
        int seconds = int.Parse(Text("TimeBonus1"));
        Assert.InRange(seconds, 50, 58);
        Assert.Equal((50 + seconds).ToString(), Text("GameEarn1"));
        Assert.Equal(50 + seconds, Pref("TotalCoins"));
        // Winning level 1 unlocks level 2 by storing 1 under "level2".
        Assert.Equal(1, Pref("level2"));

        Do("click GameCanvas GameplayUIController next", "run 1");
        Assert.Equal("Emma", Text("InstructionText"));
        Assert.True(Active("Scene2"));
        Assert.False(Active("WinPanel"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(5)]
    [InlineData(7)]
    public void Each_stop_is_armed_by_the_one_before_and_the_last_one_wins(int level)
    {
        Open(level);
        string[] stops = Stops(level);
        for (int i = 0; i < stops.Length; i++)
        {
            // Before stop i is delivered, every later stop is entered first; none of them may show
            // the deliver button or a win, so a stop only becomes active after the one before it
            // is delivered.
            foreach (string later in stops.Skip(i + 1))
                Do("enter " + later);
            Assert.False(Active("DeliverButton"));
            Assert.False(Active("WinPanel"));
            Deliver(stops[i]);
        }
        Assert.True(Active("WinPanel"));
    }

    [Fact]
    public void A_win_pays_what_its_panel_shows_and_unlocks_the_next_level_level_3_too()
    {
        // Starting from 100 coins shows that a win adds to the saved total rather than replacing
        // it.
        Do("pref TotalCoins 100");
        Win(3);
        // Both bonuses are read back, and the panel's sum, the new total and its text must agree
        // with what was paid; for example, 50 plus a time bonus of 40 leaves 190 coins.
        int earned = int.Parse(Text("MissionBonus1")) + int.Parse(Text("TimeBonus1"));
        Assert.Equal(earned.ToString(), Text("GameEarn1"));
        Assert.Equal(100 + earned, Pref("TotalCoins"));
        Assert.Equal((100 + earned).ToString(), Text("TotalEarn1"));
        Assert.Equal(1, Pref("level4"));
    }

    [Fact]
    public void Level_10_wins_on_the_last_win_panel_and_next_wraps_to_level_1()
    {
        // Level 10 fills the second set of win texts (suffix 2) and unlocks no level 11.
        Win(10);
        Assert.True(Active("LastWinPanel"));
        Assert.False(Active("WinPanel"));
        Assert.Equal("150", Text("MissionBonus2"));
        Assert.Equal(0, Pref("level11"));

        // Clicking next after the last level stores level 1 again and opens it.
        Do("click GameCanvas GameplayUIController next", "run 1");
        Assert.Equal(1, Pref("level"));
        Assert.Equal("Olivia", Text("InstructionText"));
    }

    [Fact]
    public void Restart_opens_the_level_anew_and_menu_goes_back_to_the_menu()
    {
        Open(5);
        Deliver("MidDestination5");
        // Restarting after the middle stop of level 5 is delivered brings back the instruction and
        // the gift, and the final stop's collider is disabled again.
        Do("click GameCanvas GameplayUIController restart", "run 1");
        Assert.True(Active("InstructionPanel"));
        Assert.True(Active("Gift1"));
        Assert.False(Get("Destination5").GetComponent<BoxCollider>().enabled);

        // Pausing and then choosing menu must load Menu and leave Time.timeScale at 1.
        Do("click GameCanvas GameplayUIController pause", "click GameCanvas GameplayUIController menu", "run 0.1");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(Active("MainMenu"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Losing_when_the_countdown_runs_out_with_the_alarm_before()
    {
        Open(4);
        // On level 4 the alarm is still off 19 s after Open and on by 21 s; the lose panel appears
        // by 31 s, with the timer at 00:00 and time frozen.
        Do("run 19");
        Assert.False(Active("AlarmSound"));
        Do("run 2");
        Assert.True(Active("AlarmSound"));
        Assert.False(Active("LosePanel"));

        Do("run 10");
        Assert.True(Active("LosePanel"));
        Assert.False(Active("GamePlayPanel"));
        Assert.Equal("00:00", Text("TimerText"));
        Assert.Equal(0, Time.timeScale);

        // Leaving the lose panel for the menu must set Time.timeScale back to 1.
        Do("click GameCanvas GameplayUIController menu", "run 0.1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Pause_stops_the_countdown_with_an_ad_and_interstitials_show_at_deliver_and_menu()
    {
        Open(2);
        Do("click GameCanvas GameplayUIController pause", "run 0.1");
        // One pause logs exactly one ad showing, and the timer text must not change during 2 s of
        // pause.
        Assert.Equal(1, Count("Unity Ads: shows"));
        Assert.True(Active("PausePanel"));
        Assert.False(Active("GamePlayPanel"));
        string paused = Text("TimerText");
        Do("run 2");
        Assert.Equal(paused, Text("TimerText"));

        Do("click GameCanvas GameplayUIController resume", "run 2");
        Assert.False(Active("PausePanel"));
        Assert.NotEqual(paused, Text("TimerText"));

        Deliver("Destination2");
        // One interstitial is logged by the end of the delivery and a second one when menu is
        // clicked.
        Assert.Equal(1, Count("AdMob: interstitial shown"));
        Do("click GameCanvas GameplayUIController menu", "run 0.1");
        Assert.Equal(2, Count("AdMob: interstitial shown"));
    }

    [Fact]
    public void The_arrow_points_at_the_next_stop()
    {
        Open(7);
        // The arrow must look straight from its own position at the current target stop, and the
        // direction is recomputed after each delivery.
        Quaternion Toward(string stop) => Quaternion.LookRotation(Get(stop).transform.position - Get("Arrow").transform.position);
        Assert.Equal(Toward("MidDestination7"), Get("Arrow").transform.rotation);
        Deliver("MidDestination7");
        Assert.Equal(Toward("MidDestination72"), Get("Arrow").transform.rotation);
        Deliver("MidDestination72");
        Assert.Equal(Toward("Destination7"), Get("Arrow").transform.rotation);
    }

    [Fact]
    public void The_joystick_is_locked_until_ok_at_a_stop_and_during_a_hand_over_and_switches_the_cameras()
    {
        // The joystick is pushed before ok, yet joyStickPressed stays false and DogMoveCamera is
        // the active camera.
        Do("pref level 5", "load GamePlay", "joystick 1 0", "run 1");
        Assert.False(JoystickEvent.joyStickPressed);
        Assert.False(Active("DogCamera"));
        Assert.True(Active("DogMoveCamera"));

        Do("click GameCanvas GameplayUIController ok", "run 0.1");
        Assert.True(JoystickEvent.joyStickPressed);
        Assert.True(Active("DogCamera"));
        Assert.False(Active("DogMoveCamera"));

        // Entering a stop locks the joystick; after delivery it is still locked at 3 s and free
        // again by 4.5 s.
        Do("enter MidDestination5", "run 0.1");
        Assert.False(JoystickEvent.joyStickPressed);
        Do("click GameCanvas GameplayUIController deliver", "run 3");
        Assert.False(Active("DeliverButton"));
        Assert.False(JoystickEvent.joyStickPressed);
        Do("run 1.5");
        Assert.True(JoystickEvent.joyStickPressed);
    }

    [Fact]
    public void Levels_1_7_and_8_set_up_their_scene()
    {
        // Within 1.1 s, level 1 logs its voice once, shows Censor and starts the Police walk
        // animation.
        Do("pref level 1", "load GamePlay", "run 1.1");
        Assert.Equal(1, Count("Voices plays level one's voice"));
        Assert.True(Active("Censor"));
        Assert.True(Get("Police").GetComponent<Animation>().IsPlaying("Walk with carbine aimed"));

        // On level 7, Fire07 is active at 2.9 s, and by 3.1 s it has switched to Fire08.
        Do("pref level 7", "load GamePlay", "run 2.9");
        Assert.True(Active("Fire07"));
        Do("run 0.2");
        Assert.False(Active("Fire07"));
        Assert.True(Active("Fire08"));

        // Restart reads the saved level again, so setting it to 8 first gives a scene with Fire07
        // active, Fire08 inactive and no Censor.
        Do("pref level 8", "click GameCanvas GameplayUIController restart", "run 3.2");
        Assert.False(Active("Fire08"));
        Assert.True(Active("Fire07"));
        Assert.False(Active("Censor"));
    }

    [Fact]
    public void The_set_up_follows_the_level_played_after_a_win()
    {
        // After level 6 is won, next must show the same fire switch that level 7 shows at 3.2 s.
        Win(6);
        Do("click GameCanvas GameplayUIController next", "run 3.2");
        Assert.False(Active("Fire07"));
        Assert.True(Active("Fire08"));

        // Setting level 1 and restarting must bring Censor back, so the set-up follows the saved
        // level each time the level is opened.
        Do("pref level 1", "click GameCanvas GameplayUIController restart", "run 1.2");
        Assert.True(Active("Censor"));
    }

    [Fact]
    public void Key_D_wipes_the_saved_progress()
    {
        // Pressing D after coins and a level are saved must leave the PlayerPrefs store empty.
        Do("pref TotalCoins 300", "pref level 2", "load GamePlay", "key D");
        Assert.Empty(PlayerPrefs.values);
    }
}
