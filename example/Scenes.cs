// The game's two scenes, "Menu" and "GamePlay", built in code the way their scene files lay them
// out: the objects by name, the game's scripts on them and the fields that the scripts read wired.
// Art is a blank placeholder.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder only creates objects and wires fields. Every GameObject joins Engine.objects in its
/// constructor, and Engine.Load calls OnEnable on the active roots once the builder returns.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Both pickers share these three sprites; only their names show in the host's output.
    /// </summary>
    static readonly Sprite selected = new Sprite { name = "selected" };
    static readonly Sprite deselected = new Sprite { name = "deselected" };
    static readonly Sprite buy = new Sprite { name = "buy" };

    /// <summary>
    /// Engine.Load looks the builders up by these names; a name not registered here makes that
    /// dictionary lookup throw KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["GamePlay"] = GamePlay;
    }

    static void Menu()
    {
        GameObject admob = New("admob");
        admob.AddComponent<GoogleMobileAdsDemoScript>();
        admob.AddComponent<dontDestroy>();

        GameObject canvas = New("MenuCanvas");
        GameObject menu = New("MainMenu", canvas);
        // Every panel but MainMenu starts inactive. Its scripts get OnEnable only when
        // SetActive(true) is called on it, and Start at the beginning of the next frame.
        GameObject selection = New("Selection", canvas, false);
        SliderController slider = canvas.AddComponent<SliderController>();
        slider.gos_Menu = menu;
        slider.gos_DogSelection = selection;
        slider.gos_watchVideo = New("WatchVideo", canvas, false);
        slider.gos_Cong = New("Congratulation", canvas, false);
        slider.gos_buyFailPanel = New("BuyFailed", canvas, false);
        slider.gos_VideoNotAvaiable = New("VideoNotAvailable", canvas, false);
        slider.totalScore = Label("TotalScore", canvas);
        menu.AddComponent<MainMenu_Script>().BIKESelection = selection;

        // Both pickers sit on the one Selection panel, so the Dog and Santa objects share it.
        // Picker takes the panel from slider.gos_DogSelection, which is Selection here.
        Picker(selection.AddComponent<DogSelection_Script>(), "Dog", slider, menu);
        Picker(selection.AddComponent<SantaSelection_Script>(), "Santa", slider, menu);
    }

    /// <summary>The cart picker and the Santa picker share one panel and one layout.</summary>
    static void Picker(dynamic picker, string item, SliderController slider, GameObject menu)
    {
        // picker is dynamic, so each field below is bound by name at run time. A picker without
        // one of these fields throws RuntimeBinderException while the scene is being built.
        GameObject panel = slider.gos_DogSelection;
        // For "Dog", Row gives DogButton1 to DogButton3, each active with an Image; the mesh row
        // below keeps only its first object active.
        picker.dogSpriteButton = Row(item + "Button", panel, true);
        picker.BIKEMeshObjs = Row(item + "Mesh", panel, false);
        picker.headingText = Label(item + "Heading", panel);
        picker.BIKEPriceDisplayText = Label(item + "Price", panel);
        picker.spriteSelected = selected;
        picker.sprite_deSelected = deselected;
        picker.buy_sprite_Selected = buy;
        // Each picker gets its own inactive popup under the canvas, DogBuyPopUp or SantaBuyPopUp,
        // while both share the failure panel.
        picker.buyPopUpSuccess = New(item + "BuyPopUp", slider.gameObject, false);
        ((GameObject)picker.buyPopUpSuccess).AddComponent<buyPopUP>();
        picker.buyPopUpFailed = slider.gos_buyFailPanel;
        picker.menuObj = menu;
    }

    /// <summary>Three objects name1..name3; buttons carry an Image, the first mesh shows.</summary>
    static GameObject[] Row(string name, GameObject parent, bool buttons) =>
        Enumerable.Range(1, 3).Select(i =>
        {
            GameObject o = New(name + i, parent, buttons || i == 1);
            if (buttons)
                o.AddComponent<Image>();
            return o;
        }).ToArray();

    static void GamePlay()
    {
        GameObject canvas = New("GameCanvas");
        canvas.AddComponent<Canvas>();
        gamePlayManager manager = canvas.AddComponent<gamePlayManager>();
        CountDown countDown = canvas.AddComponent<CountDown>();
        // CountDown starts disabled: Engine.Frame calls neither its Start nor its Update until a
        // script enables it, and the enabled setter then calls its OnEnable.
        countDown.enabled = false;

        manager.instPanel = New("InstructionPanel", canvas);
        manager.instructionText = Label("InstructionText", manager.instPanel);
        // The fade-in image is a child of the instruction panel, so it is active only while that
        // panel is.
        New("FadeIn", manager.instPanel).AddComponent<Image>().gameObject.AddComponent<PanelFadeIn>();
        manager.gamePlayPanel = New("GamePlayPanel", canvas);
        countDown.timerText = Label("TimerText", manager.gamePlayPanel);
        countDown.timerColor = Label("TimerColor", manager.gamePlayPanel);
        countDown.timerColor.color = Color.red;
        countDown.timerColor.gameObject.SetActive(false);
        // The deliver button starts hidden and carries a one-second deliverButtonAnim clip; the
        // markers below are given the same object.
        manager.deliverButton = Clip(New("DeliverButton", manager.gamePlayPanel, false), "deliverButtonAnim", 1);
        New("FadeOut", manager.gamePlayPanel).AddComponent<Image>().gameObject.AddComponent<PanelFadeOut>();
        manager.pausePanel = New("PausePanel", canvas, false);
        manager.WinPanel = New("WinPanel", canvas, false);
        manager.lastWinPanel = New("LastWinPanel", canvas, false);
        manager.gosSuccess = New("Success", canvas, false);
        manager.gosSuccess.AddComponent<MissionComplete>();
        manager.missionBonusText = Figures("MissionBonus", manager);
        manager.timeBonusText = Figures("TimeBonus", manager);
        manager.gameEarnText = Figures("GameEarn", manager);
        manager.totalEarnText = Figures("TotalEarn", manager);
        manager.Losepanel = New("LosePanel", canvas, false);
        // A null parent makes the sounds and the particles inactive root objects, outside the
        // canvas.
        countDown.alarmingSound = New("AlarmSound", null, false);
        countDown.alarmingSound.AddComponent<AudioSource>();
        manager.clappingSound = New("ClappingSound", null, false);
        manager.clappingSound.AddComponent<AudioSource>();
        manager.winParticles = New("WinParticles", null, false);

        // Clip reuses the Animation that its first call added, so each character has one Animation
        // holding both wavehand (2 s) and celebrating animation (3 s).
        GameObject[] characters = Enumerable.Range(1, 3).Select(i => Clip(Clip(New("Character" + i), "wavehand", 2), "celebrating animation", 3)).ToArray();
        GameObject cart = New("Cart");
        // This BoxCollider is what the host's enter command passes as the other collider to a
        // marker's OnTriggerEnter.
        cart.AddComponent<BoxCollider>();
        // The gifts are hidden children of the cart, so they move with it; Gift2, for example,
        // gets the clip gift2, two seconds long.
        GameObject[] gifts = Enumerable.Range(1, 3).Select(i => Clip(New("Gift" + i, cart, false), "gift" + i, 2)).ToArray();
        directionArrow arrow = New("Arrow", cart).AddComponent<directionArrow>();
        SantaAndCartSelected looks = cart.AddComponent<SantaAndCartSelected>();
        looks.selectedSanta = Row("Santa", cart, false);
        looks.selectedCart = Row("Cart", cart, false);
        manager.emptyGift = New("EmptyGift");
        GameObject joystick = New("Joystick");
        joystick.AddComponent<EasyJoystick>();
        joystick.AddComponent<JoystickEvent>();

        // Level n starts at Level{n}Pos, facing +x; its stops lie 50 ahead (+z), 50 right (+x) and
        // 50 behind (-z) of it, in the order mid, mid2, end.
        List<Indication> markers = new List<Indication>();
        // For n = 7: start (7000, 0, 0), Destination7 at (7000, 0, -50), MidDestination7 at (7000,
        // 0, 50) and MidDestination72 at (7050, 0, 0). Levels 1 to 4 get only the end, 5 and 6 add
        // mid, and 7 to 10 add mid2, which makes 20 markers in all.
        for (int n = 1; n <= 10; n++)
        {
            Vector3 start = new Vector3(n * 1000, 0, 0);
            GameObject pos = New("Level" + n + "Pos");
            pos.transform.position = start;
            pos.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
            // Set skips a name that the script lacks, so a level with no such field on
            // directionArrow is simply not wired.
            Set(arrow, "level" + n + "Pos", pos);
            // The markers are children of an inactive SceneN root, so they are inactive and fire
            // no trigger until a script activates that scene.
            GameObject scene = New("Scene" + n, null, false);
            Set(manager, "scene" + n, scene);
            markers.Add(Marker("Destination" + n, "end", scene, start + new Vector3(0, 0, -50), arrow, "destionation" + n));
            if (n >= 5)
                markers.Add(Marker("MidDestination" + n, "mid", scene, start + new Vector3(0, 0, 50), arrow, "mid" + n));
            if (n >= 7)
                markers.Add(Marker("MidDestination" + n + "2", "mid2", scene, start + new Vector3(50, 0, 0), arrow, "mid" + n + "2"));
        }
        foreach (Indication marker in markers)
        {
            foreach (Indication other in markers)
                Set(marker, char.ToLower(other.gameObject.name[0]) + other.gameObject.name.Substring(1), other.gameObject);
            marker.gift = gifts[0];
            marker.gift2 = gifts[1];
            marker.gift3 = gifts[2];
            marker.joyStick = joystick;
            marker.deliverButton = manager.deliverButton;
            marker.character1 = characters[0];
            marker.character2 = characters[1];
            marker.character3 = characters[2];
        }
        manager.gift1 = gifts[0];
        manager.gift2 = gifts[1];
        manager.gift3 = gifts[2];
        manager.character1 = characters[0];
        manager.character2 = characters[1];
        manager.character3 = characters[2];

        New("DogCamera").AddComponent<Camera>();
        GameObject moving = New("DogMoveCamera");
        moving.AddComponent<Camera>();
        // CameraDogIdle is wired to DogMoveCamera; DogCamera is wired to no script here.
        New("CameraRig").AddComponent<CameraDogIdle>().dogMoveCamera = moving;

        GameObject voices = New("Voices");
        voices.AddComponent<AudioSource>();
        MissionVoices missionVoices = voices.AddComponent<MissionVoices>();
        // An AudioClip is only a name here, and that name is what AudioSource.PlayOneShot prints.
        missionVoices.l1_Audio = new AudioClip { name = "level one's voice" };
        missionVoices.censor = New("Censor", voices, false);
        missionVoices.fire07 = New("Fire07", voices);
        missionVoices.fire08 = New("Fire08", voices);
        // Police carries a five-second clip named "Walk with carbine aimed"; Censor is the only
        // one of these objects that starts hidden.
        missionVoices.policeLevel01 = Clip(New("Police", voices), "Walk with carbine aimed", 5);

        GameObject ambience = New("Ambience");
        ambience.AddComponent<AudioSource>();
        ambience.AddComponent<ChangeAudioVolume>();
        GameObject rig = New("SantaRig");
        // LHandWeight is set before IKScript exists, so the value is there from the first frame.
        // Because the rig has an enabled Animator, Engine.Frame calls OnAnimatorIK on its scripts
        // every frame.
        rig.AddComponent<Animator>().SetFloat("LHandWeight", 0.8f);
        GameObject hand = New("HandTarget", rig);
        // The rig sits at the origin, so the hand target's world position is (0.3, 1.2, 0.4).
        hand.transform.position = new Vector3(0.3f, 1.2f, 0.4f);
        rig.AddComponent<IKScript>().LHandPos1 = hand.transform;
        rig.AddComponent<LayerMaskExampleScript>();
        // The overlay pairs an Image with GraphicIgnoreRaycast; the host's show command tests that
        // filter to report whether a tap passes.
        New("TouchOverlay").AddComponent<Image>().gameObject.AddComponent<GraphicIgnoreRaycast>();
    }

    static Indication Marker(string name, string tag, GameObject scene, Vector3 position, directionArrow arrow, string arrowField)
    {
        // The Animation, tag ("end", "mid" or "mid2"), collider and arrow link come before the
        // Indication, whose own fields the caller wires afterwards.
        GameObject marker = Clip(New(name, scene), "indicationAnim", 1);
        marker.tag = tag;
        marker.transform.position = position;
        // Without a collider, Engine.Trigger ignores the object.
        marker.AddComponent<BoxCollider>();
        Set(arrow, arrowField, marker);
        return marker.AddComponent<Indication>();
    }

    /// <summary>The win figures: index 0 on the win panel, index 1 on the last win panel.</summary>
    static Text[] Figures(string name, gamePlayManager manager) =>
        new[] { Label(name + "1", manager.WinPanel), Label(name + "2", manager.lastWinPanel) };

    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        // New never calls OnEnable. A fresh object is already active, and SetActive calls
        // Engine.Enable only when activeInHierarchy goes from false to true, which cannot happen
        // here.
        o.SetActive(active);
        return o;
    }

    static Text Label(string name, GameObject parent) => New(name, parent).AddComponent<Text>();

    /// <summary>
    /// Adds the clip to the object's Animation, creating that component only on the first call, and
    /// returns the object so that calls can be nested.
    /// </summary>
    static GameObject Clip(GameObject o, string clip, float length)
    {
        (o.GetComponent<Animation>() ?? o.AddComponent<Animation>()).AddClip(clip, length);
        return o;
    }

    /// <summary>Wires a field by name, where the script has one.</summary>
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field)?.SetValue(script, value);
}
