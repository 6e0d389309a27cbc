/*
 * Checks the GamePlay scene's sound, fade, animation and touch effects. Each test loads level 1,
 * advances time with "run" commands, and then samples component values such as the ambience
 * volume, panel alpha, IK goal and animator layer weight. Do fails any test whose captured output
 * contains an exception.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : Play
{
    /// <summary>
    /// Every test here starts from level 1 in GamePlay; the saved level is set first, so it is
    /// already stored when the scene loads.
    /// </summary>
    public EffectsTests() => Do("pref level 1", "load GamePlay");

    [Fact]
    public void The_ambience_volume_wanders_inside_0_to_1()
    {
        List<float> volumes = new List<float>();
        for (int i = 0; i < 40; i++)
        {
            Do("run 0.1");
            volumes.Add(Get("Ambience").GetComponent<AudioSource>().volume);
        }
        // Forty samples taken 0.1 s apart must show more than five distinct volumes, so a volume
        // that stays fixed or flips between a few values fails.
        Assert.True(volumes.Distinct().Count() > 5);
        Assert.All(volumes, v => Assert.InRange(v, 0, 1));
    }

    [Fact]
    public void The_panels_fade_to_their_alpha()
    {
        Do("run 0.5");
        // At 0.5 s FadeIn must lie between 0.8 and 0.86 and FadeOut between 0.47 and 0.53; by 2 s
        // both must equal their end values exactly, with no overshoot.
        Assert.InRange(Get("FadeIn").GetComponent<Image>().alpha, 0.8f, 0.86f);
        Assert.InRange(Get("FadeOut").GetComponent<Image>().alpha, 0.47f, 0.53f);
        Do("run 1.5");
        Assert.Equal(0.5f, Get("FadeIn").GetComponent<Image>().alpha);
        Assert.Equal(0, Get("FadeOut").GetComponent<Image>().alpha);
    }

    [Fact]
    public void The_left_hand_follows_its_IK_target()
    {
        Do("run 0.1");
        Animator animator = Get("SantaRig").GetComponent<Animator>();
        Assert.Equal(Get("HandTarget").transform.position, animator.GetIKPosition(AvatarIKGoal.LeftHand));
        Assert.Equal(0.8f, animator.GetIKPositionWeight(AvatarIKGoal.LeftHand));
    }

    [Fact]
    public void The_layer_weight_fades_up_to_1_and_back()
    {
        // Running 2 s and then reloading GamePlay makes sampling start on a fresh load; 150
        // samples of 0.02 s cover 3 s.
        Do("run 2", "load GamePlay");
        List<float> weights = new List<float>();
        for (int i = 0; i < 150; i++)
        {
            Do("run 0.02");
            weights.Add(Get("SantaRig").GetComponent<Animator>().GetLayerWeight(1));
        }
        // IndexOf(1) returns -1 if the weight never reaches exactly 1, which fails the next check;
        // the weight must first reach 1 after more than 50 samples (over 1 s) and must reach
        // exactly 0 again afterwards.
        int top = weights.IndexOf(1);
        Assert.True(top > 50);
        Assert.Contains(0, weights.Skip(top));
    }

    [Fact]
    public void A_tap_passes_the_overlay()
    {
        // The overlay must report the point as invalid so that a tap passes through to what lies
        // beneath it; a null camera is passed.
        Assert.False(Get("TouchOverlay").GetComponent<GraphicIgnoreRaycast>().IsRaycastLocationValid(new Vector2(10, 10), null));
    }

    [Fact]
    public void Admob_is_there_after_two_scene_loads()
    {
        // Going to Menu and back to GamePlay checks that the object named "admob" still carries
        // its script after two scene loads.
        Do("load Menu", "load GamePlay", "run 0.1");
        Assert.NotNull(GameObject.Find("admob").GetComponent<GoogleMobileAdsDemoScript>());
    }
}
