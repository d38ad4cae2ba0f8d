// The host's part for the Unity stand-in (stubs/): in Unity the engine loads each scene from its scene file and runs
// frames. No scene file is written here, so this builds each scene's objects with the real scripts, prefabs and
// blank placeholder art (clips with names only), registers them by scene name, loads MainMenu and runs frames from
// typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects on demand through builders registered by scene name, then drives the
/// game one command at a time: each command that succeeds is followed by one engine frame and a
/// printout of the visible objects.
/// </summary>
public static class Program
{
    /// <summary>
    /// Printed once at start and again whenever a command cannot be parsed or fails before its
    /// frame runs.
    /// </summary>
    const string Usage = "commands: load <scene> | click <Component>.<method> [int] | wait <seconds>";

    // The buttons whose OnClick calls each method, as the scenes wire them: a hidden button takes no click.
    static readonly Dictionary<string, string[]> OnClick = new Dictionary<string, string[]>
    {
        ["Armory.buyHead"] = new[] { "headB" }, ["Armory.buyWing"] = new[] { "wingB" }, ["Armory.buyTail"] = new[] { "tailB" },
        ["Armory.buyBombs"] = new[] { "bombB" }, ["Armory.buyFreezes"] = new[] { "freezesB" },
        ["Armory.boolHead"] = new[] { "headBoolB", "headBoolNB" }, ["Armory.boolWing"] = new[] { "wingBoolB", "wingBoolNB" },
        ["Armory.boolTail"] = new[] { "tailBoolB", "tailBoolNB" },
        ["ArmoryTowers.buyPTowers"] = new[] { "pTowersB" }, ["ArmoryTowers.buyFTowers"] = new[] { "fTowersB" },
        ["ArmoryTowers.buyLasers"] = new[] { "lasersB" },
        ["ArmoryTowers.boolPTowers"] = new[] { "pTowersBoolB", "pTowersBoolNB" },
        ["ArmoryTowers.boolFTowers"] = new[] { "fTowersBoolB", "fTowersBoolNB" },
        ["ArmoryTowers.boolLasers"] = new[] { "lasersBoolB", "lasersBoolNB" },
        ["bomb.bombPress"] = new[] { "bombB" }, ["freezes.freezesPress"] = new[] { "freezesB" },
        ["PR.pause"] = new[] { "Pause" }, ["PR.resume"] = new[] { "Resume" },
    };

    // The coin packs' buttons are the store's (Unity IAP), which is not here: only a paid purchase reaches them.
    static readonly string[] StorePacks = { "Armory.buySmallCoins", "Armory.buyLargeCoins" };

    public static void Main()
    {
        // Registration comes before the first load so that the MainMenu builder is already known
        // when it is loaded.
        Register();
        Console.WriteLine(Usage);
        Run("load MainMenu");
        // Reads commands until the input ends, when ReadLine returns null.
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless; a blank line yields no
        // words, words[0] throws, and the usage line is printed.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "load": SceneManager.LoadScene(words[1]); break;
                // The optional third word is passed as the argument, or null when it is absent.
                case "click": Click(words[1], words.Skip(2).FirstOrDefault()); break;
                case "wait": // all but the last frame here; every command ends with one
                    // The frame count is the duration divided by the step and rounded; with a step
                    // of 0.1 s, say, "wait 1" runs 9 frames here and the tenth after the switch,
                    // and "wait 0" runs none here but still gets that final frame.
                    for (int frames = (int)Math.Round(float.Parse(words[1]) / Engine.Step); frames > 1; frames--) Engine.Frame();
                    break;
                // An unknown verb is handled like any other parse failure.
                default: throw new FormatException();
            }
        }
        catch (Exception)
        {
            // Any exception from the switch (missing word, bad number, no matching component or
            // method) skips the frame and the printout, so a failed command leaves the game state
            // untouched.
            Console.WriteLine(Usage);
            return;
        }
        Engine.Frame();
        Screen();
    }

    // As a UI button's OnClick does: a public method of a component in the scene.
    static void Click(string target, string argument)
    {
        if (StorePacks.Contains(target))
        {
            // Reported and refused before any component lookup happens.
            Console.WriteLine("[store] the coin packs are sold only through the store, which is not here");
            return;
        }
        // Only targets listed in OnClick are checked; the click is refused when none of the listed
        // button names is found, and any other target goes straight through.
        if (OnClick.TryGetValue(target, out var buttons) && buttons.All(b => GameObject.Find(b) == null))
        {
            Console.WriteLine($"[click] {string.Join(" or ", buttons)} is not shown");
            return;
        }
        var names = target.Split('.');
        // Takes the first object, in Engine.Objects order, that carries a component of that type
        // name; if none does, First throws and Run prints the usage line.
        var component = Engine.Objects.Select(o => o.GetComponent(names[0])).First(c => c != null);
        // GetMethod finds only public methods; a missing name returns null, which throws on the
        // next line and falls back to the usage line.
        var method = component.GetType().GetMethod(names[1]);
        // A method with a parameter gets the argument parsed as one int, and a missing argument
        // makes int.Parse throw; a method without parameters ignores any argument given.
        var arguments = method.GetParameters().Length == 0 ? null : new object[] { int.Parse(argument) };
        try { method.Invoke(component, arguments); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
    }

    static void Screen()
    {
        Console.WriteLine($"== {SceneManager.GetActiveScene().name} ==");
        // Inactive objects are left out; text objects print their text, and all others print name,
        // tag and position, formatted with the invariant culture so the decimal separator is
        // always a point.
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var text = o.GetComponent<Text>();
            var position = o.transform.position;
            Console.WriteLine(text != null ? $"{o.name}: {text.text}" : FormattableString.Invariant($"{o.name} {o.tag} ({position.x:0.00}, {position.y:0.00})"));
        }
    }

    public static void Register()
    {
        // Each builder runs when its scene is loaded; the Canvas carries the scene's scripts.
        SceneManager.Register("MainMenu", () => Make("Canvas").AddComponent<Buttons>());
        SceneManager.Register("Results", () =>
        {
            Texts("totalCoinsCollectedT", "totalXPCollectedT");
            var canvas = Make("Canvas");
            canvas.AddComponent<CollectablesConnect>();
            canvas.AddComponent<Buttons>();
        });
        SceneManager.Register("Armory", () =>
        {
            Texts("coinsT", "headArmorT", "wingArmorT", "tailArmorT", "bombsT", "freezesT");
            foreach (var name in new[] { "smallCoinB", "largeCoinB", "headB", "wingB", "tailB", "bombB", "freezesB", "MAX",
                "headBoolB", "wingBoolB", "tailBoolB", "headBoolNB", "wingBoolNB", "tailBoolNB" }) Make(name);
            var canvas = Make("Canvas");
            canvas.AddComponent<Armory>();
            canvas.AddComponent<Buttons>();
        });
        SceneManager.Register("ArmoryTowers", () =>
        {
            Texts("coinsT", "pTowersT", "fTowersT", "lasersT");
            foreach (var item in new[] { "pTowers", "fTowers", "lasers" })
            {
                Make(item + "B");
                Make(item + "BoolB");
                Make(item + "BoolNB");
            }
            var canvas = Make("Canvas");
            canvas.AddComponent<ArmoryTowers>();
            canvas.AddComponent<Buttons>();
        });
        // The Game scene is large enough to need its own builder method.
        SceneManager.Register("Game", BuildGame);
    }

    static void BuildGame()
    {
        // Left of, right of and below the play area; the sides reach high enough for arrows shot from towers above it.
        Destroyer(-7, 10, 2, 34);
        Destroyer(7, 10, 2, 34);
        Destroyer(0, -7, 11.5f, 2);

        // Registered first, so that at 20 s, 30 s, ... the old special towers go before the new ones come.
        Make("DeactivateSpecials").AddComponent<DeactivateSpecials>();

        // Tower prefabs get a collider of size 1; the coin and spike prefabs also fall through a
        // Rigidbody2D.
        var pooler = Make("TowerPooler").AddComponent<TowerPooler>();
        pooler.leftTower = Prefab("leftTower", "towerL", 1);
        pooler.rightTower = Prefab("rightTower", "tower", 1);
        pooler.poisonTower = Prefab("poisonTower", "pTower", 1);
        pooler.freezingTower = Prefab("freezingTower", "fTower", 1);
        pooler.coin = Falling("coin", "coin");
        pooler.spike1 = Falling("spike1", "spike");
        pooler.spike2 = Falling("spike2", "spike");
        pooler.spike3 = Falling("spike3", "spike");

        var left = Sounding<TowerLeftFire>("TowerLeftFire");
        left.towerFire = Clip("towerFire");
        left.arrowLeft = Prefab("arrowLeft", "arrowLeft");
        left.arrowLeftUp = Prefab("arrowLeftUp", "arrowLeftUp");
        left.arrowLeftDown = Prefab("arrowLeftDown", "arrowLeftDown");

        var right = Sounding<TowerRightFire>("TowerRightFire");
        right.towerFire = Clip("towerFire");
        right.arrow = Prefab("arrow", "arrow");
        right.arrowUp = Prefab("arrowUp", "arrowUp");
        right.arrowDown = Prefab("arrowDown", "arrowDown");

        var ice = Sounding<SpecialFireIce>("SpecialFireIce");
        ice.shootIce = Clip("shootIce");
        ice.iceBallLeft = Prefab("iceBallLeft", "iceLeft");
        ice.iceBallRight = Prefab("iceBallRight", "ice");

        var poison = Sounding<SpecialFirePoison>("SpecialFirePoison");
        poison.poison = Clip("poison");
        poison.poisonBallLeft = Prefab("poisonBallLeft", "poisonLeft");
        poison.poisonBallRight = Prefab("poisonBallRight", "poison");

        // The four projectile movers share one object.
        var movers = Make("Movers");
        movers.AddComponent<ArrowsLeft>();
        movers.AddComponent<ArrowsRight>();
        movers.AddComponent<Ice>();
        movers.AddComponent<Poison>();

        var lasers = Sounding<LaserNNetz>("LaserNNetz");
        lasers.laser = Clip("laser");
        // The mark prefab carries the mark script, and LaserNNetz receives only its transform.
        var markPrefab = Prefab("mark", "Untagged");
        markPrefab.AddComponent<mark>();
        lasers.mark = markPrefab.transform;
        // Five beams sit at x = -2 to 2 and are named laser1 to laser5 by x + 3; each is a 0.5 ×
        // 20 child collider of LaserNNetz with an Animator.
        for (int x = -2; x <= 2; x++)
        {
            var beam = Make("laser" + (x + 3), "laser", x, 0);
            beam.transform.parent = lasers.transform;
            beam.AddComponent<Animator>();
            beam.AddComponent<Collider2D>().size = new Vector2(0.5f, 20);
        }

        var canvas = Make("Canvas");
        canvas.AddComponent<PR>();
        canvas.AddComponent<bomb>();
        canvas.AddComponent<freezes>();
        // Pause, Resume, bombB and freezesB are the buttons whose presence OnClick checks before
        // the PR, bomb and freezes methods are called.
        Make("Pause");
        Make("Resume");
        Make("BombAnim").AddComponent<Animator>();
        Make("bombB");
        Make("freezesB");
        Texts("bombsT", "freezesT");
    }

    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        // Every object built here gets its tag and a position with z = 0.
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    static void Texts(params string[] names)
    {
        // Each name becomes its own object with a Text component, which Screen prints by its text.
        foreach (var name in names) Make(name).AddComponent<Text>();
    }

    static void Destroyer(float x, float y, float width, float height)
    {
        // All three destroyers share the name Destroyer and differ only in position and collider
        // size.
        var destroyer = Make("Destroyer", "Untagged", x, y);
        destroyer.AddComponent<Collider2D>().size = new Vector2(width, height);
        destroyer.AddComponent<Destroyer>();
    }

    static T Sounding<T>(string name) where T : MonoBehaviour, new()
    {
        var made = Make(name);
        // The AudioSource is added before the script, so it is already on the object when the
        // script is added.
        made.AddComponent<AudioSource>();
        return made.AddComponent<T>();
    }

    /// <summary>
    /// The clip carries only its name.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static GameObject Prefab(string name, string tag, float size = 0.5f)
    {
        var prefab = Engine.Prefab(name);
        prefab.tag = tag;
        // The collider is square; the 0.5 default fits arrows and balls, while towers and falling
        // objects pass 1.
        prefab.AddComponent<Collider2D>().size = new Vector2(size, size);
        return prefab;
    }

    static GameObject Falling(string name, string tag)
    {
        var prefab = Prefab(name, tag, 1);
        // The Rigidbody2D is what separates falling prefabs from the others.
        prefab.AddComponent<Rigidbody2D>();
        return prefab;
    }
}
