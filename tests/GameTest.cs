using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts from a reset engine stand-in and the game's statics as they are
/// at launch, then plays the host: builds objects and prefabs, runs frames.
/// </summary>
public abstract class GameTest
{
    static List<(FieldInfo field, object value, bool emptyCollection)> launchStatics;

    protected GameTest()
    {
        Host.Reset();
        RestoreLaunchStatics();
        FirstScene.Assets();
        Level.Assets();
        Level.Dialog();
    }

    // The game's statics keep their values between tests in one process, as they would between
    // scenes: each test starts from the values they have when the game launches.
    static void RestoreLaunchStatics()
    {
        if (launchStatics == null)
        {
            launchStatics = new List<(FieldInfo, object, bool)>();
            foreach (Type t in typeof(ClassCoins).Assembly.GetTypes())
            {
                if (t.IsGenericTypeDefinition) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral) continue;
                    object v = f.GetValue(null);
                    launchStatics.Add((f, v, v is ICollection c && !(v is Array) && c.Count == 0));
                }
            }
        }
        foreach (var s in launchStatics)
        {
            if (!s.field.IsInitOnly) s.field.SetValue(null, s.value);
            if (s.emptyCollection) (s.value as IList)?.Clear();
            if (s.emptyCollection) (s.value as IDictionary)?.Clear();
        }
    }

    protected static GameObject Child(GameObject parent, string name) { return FirstScene.Child(parent, name); }

    protected static GameObject Prefab(string path) { return FirstScene.Prefab(path); }

    /// <summary>A slider prefab as the menus have them: the slider on the root, a dark panel child.</summary>
    protected static T SliderPrefab<T>(string path) where T : ClassBaseMenuSlider { return Level.Slider<T>(path); }

    /// <summary>The main menu scene with its canvas.</summary>
    protected static ClassCanvasMainMenu OpenMenu()
    {
        ClassCanvasMainMenu menu = null;
        Host.Open("Menu", () =>
        {
            MainCamera();
            GameObject canvas = new GameObject("Canvas");
            menu = canvas.AddComponent<ClassCanvasMainMenu>();
            menu.textSmashEggs = Child(canvas, "smashEggs").AddComponent<Text>();
            menu.textDebug = Child(canvas, "debug").AddComponent<Text>();
            menu.txtVersion = Child(canvas, "version").AddComponent<Text>();
        });
        Host.Frame();
        return menu;
    }

    protected static Camera MainCamera() { return FirstScene.MainCamera(); }

    /// <summary>The objects every "Selector_1" scene holds: its camera and menu canvas.</summary>
    protected static void SelectorScene()
    {
        MainCamera();
        new GameObject("Canvas").AddComponent<ClassSelectorCanvasMenu>();
    }

    protected static void NoErrors() { Assert.True(Host.Errors.Count == 0, string.Join("\n", new HashSet<string>(Host.Errors))); }
}
