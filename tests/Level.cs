using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host for a level scene: the prefabs a level loads by path, and the objects a level
/// scene holds (controller, backdrop, eggs, props, disaster icons), with their inspector fields.
/// </summary>
public static class Level
{
    public static ClassLevelController Controller;

    /// <summary>Opens level <paramref name="number"/> (its build index) with what build makes.</summary>
    /// <remarks>The level, and any level loaded after it, is built the same way.</remarks>
    public static void Open(int number, Action build)
    {
        Action scene = () =>
        {
            FirstScene.MainCamera();
            GameObject controller = new GameObject("levelController");
            controller.AddComponent<SpriteRenderer>();
            Controller = controller.AddComponent<ClassLevelController>();
            Controller.arrAudio = new AudioSource[10];
            GameObject fon = new GameObject("fon");
            fon.AddComponent<Image>();
            fon.AddComponent<ClassPicFon>().obl = FirstScene.Child(fon, "obl");
            build();
        };
        Host.SceneLoaded = loaded => { if (loaded.name.StartsWith("Level")) scene(); };
        Host.Open("Level" + number, scene);
    }

    /// <summary>A slider prefab as the menus have them: the slider on the root, a dark panel child.</summary>
    public static T Slider<T>(string path) where T : ClassBaseMenuSlider
    {
        GameObject root = FirstScene.Prefab(path);
        GameObject panel = FirstScene.Child(root, "panel");
        panel.AddComponent<Image>();
        T slider = root.AddComponent<T>();
        slider.mainParent = root;
        slider.panel = panel;
        return slider;
    }

    /// <summary>The level-complete screen ("sliderCompleteLevel") with its left and right panels.</summary>
    public static ClassSliderCompleteLevel CompleteScreen()
    {
        ClassSliderCompleteLevel complete = Slider<ClassSliderCompleteLevel>("sliderCompleteLevel");
        GameObject root = complete.gameObject;
        complete.coinsСounter = FirstScene.Child(root, "coins");
        complete.currentText = FirstScene.Child(root, "current").AddComponent<Text>();
        complete.bestText = FirstScene.Child(root, "best").AddComponent<Text>();
        complete.butReset = Button(root, "butReset");
        complete.butNext = Button(root, "butNext");
        complete.butSelector = Button(root, "butSelector");
        complete.eggxellent = FirstScene.Child(root, "eggxellent");
        complete.eggxellent.AddComponent<Animator>();
        complete.eggxellent.AddComponent<ClassBaseAnimation>();
        GameObject right = FirstScene.Child(root, "right");
        right.AddComponent<RectTransform>();
        right.AddComponent<ClassSliderCompleteRight>();
        GameObject left = FirstScene.Child(root, "left");
        left.AddComponent<RectTransform>();
        left.AddComponent<ClassSliderCompleteLeft>();
        return complete;
    }

    /// <summary>The pause slider prefab ("sliderPause").</summary>
    public static ClassSliderPause PauseScreen()
    {
        ClassSliderPause pause = Slider<ClassSliderPause>("sliderPause");
        pause.coinsСounter = FirstScene.Child(pause.gameObject, "coins");
        return pause;
    }

    /// <summary>The yes/no dialog prefab ("sliderYesNo") that several screens open.</summary>
    public static ClassSliderYesNo Dialog()
    {
        GameObject root = FirstScene.Prefab("sliderYesNo");
        GameObject panelMove = FirstScene.Child(FirstScene.Child(root, "Canvas"), "PanelMove");
        GameObject panel = FirstScene.Child(panelMove, "panel");
        panel.AddComponent<Image>();
        ClassSliderYesNo dialog = panelMove.AddComponent<ClassSliderYesNo>();
        dialog.mainParent = root;
        dialog.panel = panel;
        dialog.textMain = FirstScene.Child(panelMove, "textMain").AddComponent<Text>();
        dialog.textFon = FirstScene.Child(panelMove, "textFon").AddComponent<Text>();
        dialog.butOk = Button(panelMove, "butOk");
        dialog.butClose = Button(panelMove, "butClose");
        root.AddComponent<ClassSliderYesNoMain>();
        return dialog;
    }

    /// <summary>The prefabs that levels and the selector load by path.</summary>
    public static void Assets()
    {
        FirstScene.Prefab("disasterControler").AddComponent<ClassIconController>();

        GameObject levelMenu = FirstScene.Prefab("levelMenu");
        GameObject canvas = FirstScene.Child(levelMenu, "Canvas");
        FirstScene.Child(canvas, "timer").AddComponent<Text>();
        ClassLevelMenu menu = levelMenu.AddComponent<ClassLevelMenu>();
        menu.textLevel = FirstScene.Child(canvas, "textLevel").AddComponent<Text>();
        menu.textLevelBlack = FirstScene.Child(canvas, "textLevelBlack").AddComponent<Text>();
        menu.butPause = Button(canvas, "butPause");
        menu.butAds = Button(canvas, "butAds");
        menu.butShop = Button(canvas, "butShop");
        menu.butSkip = Button(canvas, "butSkip");
        menu.butSkipNoAds = Button(canvas, "butSkipNoAds");
        menu.butIconPromo = Button(canvas, "butIconPromo");
        menu.scores = FirstScene.Child(canvas, "scores");
        menu.scores.AddComponent<ClassScores>().textScores = menu.scores.AddComponent<Text>();

        GameObject interlevel = FirstScene.Prefab("adMobeInterlevel");
        interlevel.AddComponent<ClassAdMobeInterlevelAds>().consol = FirstScene.Child(interlevel, "consol").AddComponent<Text>();
        GameObject reward = FirstScene.Prefab("adMobeReward");
        reward.AddComponent<ClassAdMobeReward>().consol = FirstScene.Child(reward, "consol").AddComponent<Text>();

        CompleteScreen();
        PauseScreen();

        GameObject nameDisaster = FirstScene.Prefab("nameDisaterInGame");
        GameObject panel = FirstScene.Child(FirstScene.Child(nameDisaster, "Canvas"), "panel");
        ClassNameDisasterSlider banner = panel.AddComponent<ClassNameDisasterSlider>();
        banner.textDisaster = FirstScene.Child(panel, "textDisaster").AddComponent<Text>();
        banner.textFon = FirstScene.Child(panel, "textFon").AddComponent<Text>();
    }

    static Button Button(GameObject parent, string name)
    {
        GameObject button = FirstScene.Child(parent, name);
        button.AddComponent<Image>();
        button.AddComponent<ClassBaseButton>().bImage = button.GetComponent<Image>();
        return button.AddComponent<Button>();
    }

    /// <summary>A disaster icon in the row at the top, tagged "disaster".</summary>
    public static T Icon<T>(float x) where T : ClassBaseIconDisaster
    {
        GameObject icon = new GameObject(typeof(T).Name) { tag = "disaster" };
        icon.AddComponent<RectTransform>().sizeDelta = new Vector2(1, 1);
        icon.AddComponent<SpriteRenderer>();
        icon.transform.position = new Vector3(x, 4, 0);
        GameObject outline = FirstScene.Child(icon, "obvodka");
        outline.AddComponent<SpriteRenderer>();
        T classIcon = icon.AddComponent<T>();
        classIcon.picObvodka = outline;
        return classIcon;
    }

    /// <summary>A tagged object with a sprite and a body at x, y.</summary>
    public static GameObject Body(string name, string tag, float x, float y)
    {
        GameObject body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector3(x, y, 0);
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<Rigidbody2D>();
        return body;
    }

    /// <summary>An egg standing at x, y with its parts and sounds.</summary>
    public static Egg Egg(float x, float y)
    {
        GameObject egg = Body("egg", "egg", x, y);
        Egg classEgg = egg.AddComponent<Egg>();
        classEgg.anim = egg.AddComponent<Animator>();
        classEgg.anim.runtimeAnimatorController = new RuntimeAnimatorController();
        classEgg.massCircle = egg.AddComponent<CircleCollider2D>();
        classEgg.biggestCircle = egg.AddComponent<CircleCollider2D>();
        classEgg.tSkelet = FirstScene.Child(egg, "skelet");
        classEgg.tSkelet.AddComponent<SpriteRenderer>();
        classEgg.eggTresch = FirstScene.Child(egg, "tresch");
        classEgg.eggTresch.AddComponent<SpriteRenderer>();
        classEgg.eggTresch.AddComponent<Animator>();
        classEgg.eggTresch.AddComponent<ClassBaseAnimation>();
        classEgg.eggSliz = Host.Prefab(null, new GameObject("eggSliz"));
        classEgg.eggSliz.AddComponent<SpriteRenderer>();
        classEgg.arrBol = new AudioClip[4];
        classEgg.arrIspug = new AudioClip[2];
        classEgg.arrDyh = new AudioClip[2];
        return classEgg;
    }

    /// <summary>A wooden block that can burn.</summary>
    public static ClassWoodFire Wood(float x, float y)
    {
        GameObject wood = Body("wood", "wood", x, y);
        wood.AddComponent<BoxCollider2D>();
        ClassWoodFire classWood = wood.AddComponent<ClassWoodFire>();
        classWood.fireCollider = wood.AddComponent<CircleCollider2D>();
        classWood.particle = FirstScene.Child(wood, "fire").AddComponent<ParticleSystem>();
        classWood.particleBlack = FirstScene.Child(wood, "smoke").AddComponent<ParticleSystem>();
        return classWood;
    }

    /// <summary>A ground block of ClassGround, 10 by 2 units, with a piece prefab to split into.</summary>
    public static ClassGround Ground(GameObject ground, float x, float y)
    {
        ground.tag = "ground";
        ground.transform.position = new Vector3(x, y, 0);
        ground.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(1000, 200), new Rect(0, 0, 1000, 200), new Vector2(0.5f, 0.5f));
        ground.AddComponent<BoxCollider2D>().size = new Vector2(10, 2);
        ground.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        ClassGround classGround = ground.AddComponent<ClassGround>();
        classGround.ground = ground;
        return classGround;
    }

    /// <summary>Screen point of a world point, for the main camera as the level has sized it.</summary>
    public static Vector3 ScreenPoint(float x, float y)
    {
        Camera cam = Camera.main;
        float aspect = (float)Screen.width / Screen.height;
        return new Vector3((x / (cam.orthographicSize * aspect) + 1) / 2 * Screen.width, (y / cam.orthographicSize + 1) / 2 * Screen.height, 0);
    }

    /// <summary>The pointer pressed (or released) at a world point, held for a frame.</summary>
    public static void Press(float x, float y, bool held = true)
    {
        Input.mousePosition = ScreenPoint(x, y);
        Input.MouseHeld = held;
        Host.Frame();
    }

    /// <summary>A tap on a world point: press, then release.</summary>
    public static void Tap(float x, float y)
    {
        Press(x, y);
        Press(x, y, false);
    }

    /// <summary>The engine reporting that other touched this object's trigger.</summary>
    public static void Trigger(Component self, Component other, string message = "OnTriggerEnter2D")
    {
        self.gameObject.SendMessage(message, other.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
    }
}
