// The start. No engine runs here, so this plays the engine's part for the first scene and no
// more: it builds the scene "Preloader" (build index 0) and the prefabs that scene loads, then
// runs the frame loop until the game has faded to "Menu".
using System;
using UnityEngine;
using UnityEngine.UI;

public static class FirstScene
{
    /// <summary>The first scene, as the engine would load it, with the prefabs its path loads.</summary>
    public static void Build()
    {
        Host.BuildScenes.Add("Preloader");
        Assets();
        Host.Open("Preloader", () =>
        {
            MainCamera();
            GameObject preloader = new GameObject("Preloader");
            preloader.AddComponent<ClassPreloader>().textDebug = Child(preloader, "textDebug").AddComponent<Text>();
        });
    }

    /// <summary>The prefabs that the start loads by path: the menu ad and the fade.</summary>
    public static void Assets()
    {
        GameObject adMobeMenu = Prefab("adMobeMenu");
        adMobeMenu.AddComponent<ClassAdMobeMenu>().consol = Child(adMobeMenu, "consol").AddComponent<Text>();

        GameObject sliderFade = Prefab("sliderFade");
        ClassFade fade = sliderFade.AddComponent<ClassFade>();
        fade.picBlack = Child(sliderFade, "picBlack");
        fade.picClock = Child(sliderFade, "picClock");
        fade.picRenvivan = Child(sliderFade, "picRenvivan");
        foreach (GameObject pic in new[] { fade.picBlack, fade.picClock, fade.picRenvivan }) pic.AddComponent<Image>();
    }

    /// <summary>An empty prefab registered under its Resources path.</summary>
    public static GameObject Prefab(string path) { return Host.Prefab(path, new GameObject(path)); }

    /// <summary>The scene's camera, tagged "MainCamera".</summary>
    public static Camera MainCamera()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        return camera.AddComponent<Camera>();
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}

public static class Program
{
    public static int Main()
    {
        Host.Reset();
        Host.SceneLoaded = scene => Console.WriteLine("scene loaded: " + scene.name);
        FirstScene.Build();
        Console.WriteLine("scene loaded: Preloader");
        for (int frame = 0; frame < 3000 && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Menu"; frame++)
            Host.Frame();
        Console.WriteLine("launches counted: " + ClassPreloader.GetCountGameLoaded() + ", for the rate dialog: " + ClassPreloader.GetCountGameLoadedForRate());
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Menu" ? 0 : 1;
    }
}
