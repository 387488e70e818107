// Test helpers: start each test from an empty engine and wire the inspector fields a scene would set.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What a scene holds, built in code as the editor would.</summary>
public static class Scene
{
    /// <summary>An empty engine and empty PlayerPrefs.</summary>
    public static void Fresh()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>Registers one scene with the given objects, loads it and runs its first frame.</summary>
    public static void Load(string name, Action build)
    {
        Engine.AddScene(name, build);
        UnityEngine.SceneManagement.SceneManager.LoadScene(name);
        Engine.Step();
    }

    /// <summary>A new object in the scene, optionally under a parent, with a tag.</summary>
    public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    public static T Make<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    /// <summary>
    /// Gives every unset inspector reference of the component its own object, as a designer would
    /// (arrays get <paramref name="count"/> entries): GameObjects, Buttons, Texts, Images, Sliders, Sprites.
    /// </summary>
    public static T Wire<T>(T component, int count = 4) where T : Component
    {
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type t = f.FieldType;
            object value = f.GetValue(component);
            bool unset = value == null || (value is Array a && a.Length == 0) || (value is UnityEngine.Object o && !o);
            if (!unset) continue;
            if (t.IsArray && Wirable(t.GetElementType()))
            {
                Array array = Array.CreateInstance(t.GetElementType(), count);
                for (int i = 0; i < count; i++) array.SetValue(Piece(t.GetElementType(), f.Name + i), i);
                f.SetValue(component, array);
            }
            else if (Wirable(t)) f.SetValue(component, Piece(t, f.Name));
        }
        return component;
    }

    static bool Wirable(Type t)
    {
        return t == typeof(GameObject) || t == typeof(Sprite) || t == typeof(Button) || t == typeof(Text) || t == typeof(Image) || t == typeof(Slider);
    }

    static object Piece(Type t, string name)
    {
        if (t == typeof(Sprite)) return new Sprite { name = name };
        GameObject go = Make(name);
        return t == typeof(GameObject) ? go : (object)go.AddComponent(t);
    }

    /// <summary>Presses a UI button as a touch would: it answers only while shown and interactable.</summary>
    public static void Click(Button button)
    {
        button.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
    }

    /// <summary>
    /// Arms the hero's PlayerFire with the plain gun (no head): a BulletControl shot of the given
    /// damage from a point ahead of him, with his three attack sprites.
    /// </summary>
    public static void Arm(PlayerController hero, float damage)
    {
        GameObject shot = Engine.Prefab("NormalBullet");
        shot.tag = "bullet";
        shot.AddComponent<CircleCollider2D>().radius = 0.2f;
        var bullet = shot.AddComponent<BulletControl>();
        bullet.speed = 12f;
        bullet.bulletLifeTime = 1f;
        bullet.damageToGive = damage;
        bullet.bulletDestroy = Engine.Prefab("BulletDestroy");
        PlayerFire fire = hero.theFire;
        fire.timeBetweenShots = 0.2f;
        fire.normalBullet = bullet;
        fire.normalFirePoint = Make("FirePoint", hero.gameObject);
        fire.normalFirePoint.transform.localPosition = new Vector3(0.8f, 0f, 0f);
        fire.muzzleAnime = Engine.Prefab("Muzzle");
        fire.muzzleTransform = new[] { fire.normalFirePoint.transform };
        Wire(hero.gameObject.AddComponent<PlayerAttackingEffect>(), 3);
    }

    /// <summary>What the game logs while <paramref name="act"/> runs.</summary>
    public static System.Collections.Generic.List<string> Logged(Action act)
    {
        var lines = new System.Collections.Generic.List<string>();
        Application.LogCallback keep = (condition, stack, type) => lines.Add(condition);
        Application.logMessageReceived += keep;
        try { act(); }
        finally { Application.logMessageReceived -= keep; }
        return lines;
    }

    /// <summary>The objects in the scene that bear <paramref name="name"/>, such as a prefab's clones.</summary>
    public static GameObject[] Named(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == name).ToArray();
    }

    /// <summary>Hides each object, as a scene holds it before the code shows it.</summary>
    public static void Hide(System.Collections.Generic.IEnumerable<GameObject> objects)
    {
        foreach (GameObject go in objects) go.SetActive(false);
    }
}
