// Does the engine's part for the game with the stand-in of the Unity engine: builds the scenes "SelectPJ"
// and "Forest" from the project's classes with blank placeholder art, turns each command typed on standard
// input into the player's input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Example
{
    /// <summary>
    /// The default is one second, so an order's effects and any short waits it starts are over
    /// before the screen is printed.
    /// </summary>
    const int Settle = 60; // frames tras cada orden: un segundo
    /// <summary>
    /// Every key press, click and drag starts with the mouse at this screen midpoint.
    /// </summary>
    static readonly Vector3 centre = new Vector3(EngineHost.ScreenWidth / 2f, EngineHost.ScreenHeight / 2f, 0);
    /// <summary>
    /// Holds one Attack component per skill class, so every creature that asks for the same skill
    /// gets the same instance. For example, Suxiris and the Minotaur share one Punishment.
    /// </summary>
    static readonly Dictionary<Type, Attack> skills = new Dictionary<Type, Attack>();

    public static void Main(string[] args)
    {
        // With no argument the game opens on the hero selection scene.
        Start(args.Length > 0 ? args[0] : "SelectPJ");
        Console.WriteLine(Screen() + "\n");
        // Each typed line runs one command and then prints the screen, until standard input ends
        // and ReadLine gives null.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
            Console.WriteLine(Screen() + "\n");
        }
    }

    public static void Start(string scene)
    {
        EngineHost.Reset();
        // Cleared together with the engine reset, so a second Start makes new skill components
        // instead of reusing ones from the previous world.
        skills.Clear();
        GameObject[] heroes = {
            Prefab<Aredhel>(Skill<DefaultAredhel>(), Skill<Haste>(), Skill<MirrorImage>()),
            Prefab<Brodjoc>(Skill<DefaultBrodjoc>(), Skill<DivineSmite>(), Skill<LayOnHands>()),
            Prefab<Indigo>(Skill<DefaultIndigo>(), Skill<Dodge>(), Skill<Disengage>()),
            Prefab<PenPen>(Skill<WitchBolt>(), Skill<Sniper>(), Skill<AuditiveProjectile>()),
            Prefab<Rhia>(Skill<TollTheDead>(), Skill<CureWounds>(), Skill<ShieldOfFaith>()),
            Prefab<Ug>(Skill<DefaultUg>(), Skill<Rage>(), Skill<RecklessAttack>()),
            Prefab<Honoka>(Skill<ViciousMockery>(), Skill<BardicInspiration>(), Skill<Seduction>()),
            Prefab<Joe>(Skill<DefaultJoe>(), Skill<HuntersMark>()),
            Prefab<Isodoro>(Skill<DefaultIsodoro>(), Skill<ActionSurge>(), Skill<SecondWind>()),
            Prefab<Jondalar>(Skill<Firebolt>(), Skill<Fireball>(), Skill<IceKnife>()),
            Prefab<Suxiris>(Skill<Punishment>(), Skill<Shatter>(), Skill<Persuasion>(), Skill<PerfectShelter>()),
        };
        // Both scene builders close over this one heroes array, so both scenes use the same hero
        // prefabs.
        EngineHost.RegisterScene("SelectPJ", () => SelectPJ(heroes));
        EngineHost.RegisterScene("Forest", () => Forest(heroes));
        SceneManager.LoadScene(scene);
        // Runs Settle frames after loading, so the first screen shows the scene after it has had
        // time to run.
        EngineHost.Frames(Settle);
    }

    static Attack Skill<T>() where T : Attack
    {
        if (!skills.TryGetValue(typeof(T), out var skill))
            skills[typeof(T)] = skill = EngineHost.Prefab().AddComponent<T>();
        return skill;
    }

    static GameObject Prefab<T>(params Attack[] loadSkills) where T : Creature
    {
        var art = EngineHost.Prefab();
        art.AddComponent<SpriteRenderer>().sprite = new Sprite();
        art.AddComponent<BoxCollider2D>();
        // The skill list goes into the creature's field named loadSkills by name through
        // EngineHost.Set, rather than through a public member.
        EngineHost.Set(art.AddComponent<T>(), "loadSkills", loadSkills);
        return art;
    }

    static void SelectPJ(GameObject[] heroes)
    {
        var camc = new GameObject().AddComponent<cameraController>();
        camc.camera = camc.gameObject.AddComponent<Camera>();
        var start = new GameObject().AddComponent<Button>();
        // OnScreen checks only this x against EngineHost.ScreenWidth, so the Start button counts
        // as visible only while its x is below the screen width.
        start.transform.position = new Vector3(1100, 100, 0);
        var finalButton = start.gameObject.AddComponent<buttonController>();
        finalButton.btx = start;
        EngineHost.Set(finalButton, "sv", EngineHost.Prefab().AddComponent<Saver>());
        var m = new GameObject().AddComponent<menu>();
        // This is a shallow copy: the menu gets its own array, but it holds the same prefab
        // objects.
        m.characters = (GameObject[])heroes.Clone();
        m.camc = camc;
        m.wrtext = new GameObject().AddComponent<Text>();
        m.finalButton = finalButton;
    }

    static void Forest(GameObject[] heroes)
    {
        var resize = new GameObject().AddComponent<CameraResizeScript>();
        resize.m_OrthographicCamera = resize.gameObject.AddComponent<Camera>();
        new GameObject().AddComponent<Canvas>();
        // CharacterList receives the Creature of every hero, in the order of the heroes array.
        new GameObject().AddComponent<CharacterList>().ldr = heroes.Select(h => h.GetComponent<Creature>()).ToArray();
        var boto = EngineHost.Prefab().AddComponent<Button>();
        boto.gameObject.AddComponent<ButtonScript>().boto = boto;
        // The Text is a child of the button prefab, and Screen reads the label of each skill
        // button from it with GetComponentInChildren.
        EngineHost.Prefab().AddComponent<Text>().transform.SetParent(boto.transform);
        var gc = EngineHost.Prefab().AddComponent<GameController>();
        EngineHost.Set(gc, "botoPref", boto);
        // Indices 1, 4 and 9 of the heroes array pick Brodjoc, Rhia and Jondalar as the party.
        gc.charactersImport = new[] { 1, 4, 9 }.Select(i => heroes[i].GetComponent<Character>()).ToArray();
        var minotaur = Prefab<Minotaur>(Skill<Punishment>());
        minotaur.AddComponent<AudioSource>();
        // The array holds the same Enemy component three times, not three separate copies.
        gc.enemiesImport = Enumerable.Repeat(minotaur.GetComponent<Enemy>(), 3).ToArray();
        gc.hitClip = new AudioClip();
        var loader = new GameObject().AddComponent<Loader>();
        loader.gc = gc;
        loader.loader = loader.gameObject;
    }

    public static void Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // N is the second word as an integer, or 0 when it is missing or not a number. For
        // example, "drag" alone gives 0 and acts as a click, and "skill 2" gives 2.
        int n = words.Length > 1 && int.TryParse(words[1], out var k) ? k : 0;
        switch (words.FirstOrDefault())
        {
            case "right": Press(KeyCode.RightArrow); break;
            case "left": Press(KeyCode.LeftArrow); break;
            case "click": Drag(0); break;
            case "drag": Drag(n); break;
            case "start":
                var b = Object.FindObjectOfType<buttonController>();
                // The Start button is clicked only when it exists and lies on the screen;
                // otherwise the command only lets the frames pass.
                if (b != null && OnScreen(b)) EngineHost.Click(b.btx);
                break;
            case "skill": Click(SkillButtons(), n, EngineHost.Click); break;
            case "enemy": Click(GameController.enemies, n, c => EngineHost.Click(c.gameObject)); break;
            case "ally": Click(GameController.characters, n, c => EngineHost.Click(c.gameObject)); break;
            // This returns before the settle step, so "wait 30" advances exactly 30 frames; the
            // usage message also skips settling.
            case "wait": EngineHost.Frames(n); return;
            default: Console.WriteLine("commands: right, left, click, drag N, start, skill N, enemy N, ally N, wait N"); return;
        }
        // Every other command is followed by a full second of frames.
        EngineHost.Frames(Settle);
    }

    static void Press(KeyCode key)
    {
        EngineHost.SetInput(centre, held: key);
        EngineHost.Frame();
    }

    // Pulsa en el centro, mueve el raton dx pixeles y suelta: con dx 0 es un clic.
    static void Drag(int dx)
    {
        EngineHost.SetInput(centre, fire1Down: true);
        EngineHost.Frame();
        var end = centre + new Vector3(dx, 0, 0);
        // With dx 0 the loop is skipped. With dx 50, the mouse moves in ten steps of 5 pixels, one
        // per frame, and is released at centre plus 50.
        for (int i = 1; i <= 10 && dx != 0; i++)
        {
            EngineHost.SetInput(centre + new Vector3(dx * i / 10f, 0, 0));
            EngineHost.Frame();
        }
        EngineHost.SetInput(end, fire1Up: true);
        EngineHost.Frame();
    }

    static void Click<T>(IList<T> items, int n, Action<T> click)
    {
        // N counts from 1. A value of 0, a value past the end or an empty slot does nothing. For
        // example, "enemy 4" with three enemies is ignored.
        if (n >= 1 && n <= items.Count && items[n - 1] != null) click(items[n - 1]);
    }

    static bool OnScreen(buttonController b) => b.btx.transform.position.x < EngineHost.ScreenWidth;

    public static List<Button> SkillButtons()
    {
        var canvas = Object.FindObjectOfType<Canvas>();
        if (canvas == null) return new List<Button>();
        // Only direct children of the canvas are checked. Where(x => x) uses Object's bool
        // conversion, which drops null and destroyed buttons.
        return canvas.transform.Cast<Transform>().Select(t => t.GetComponent<Button>()).Where(x => x).ToList();
    }

    public static string Screen()
    {
        var s = new StringBuilder();
        var m = Object.FindObjectOfType<menu>();
        // A menu in the world means the selection scene is showing, so the battle part is not
        // printed.
        if (m != null)
        {
            s.AppendLine(m.wrtext.text);
            s.AppendLine("Picked: " + string.Join(", ", m.selected.Where(g => g != null).Select(g => g.GetComponent<Creature>().GetType().Name)));
            s.Append("Start button: " + (OnScreen(Object.FindObjectOfType<buttonController>()) ? "on the screen" : "off the screen"));
            return s.ToString();
        }
        // Neither a menu nor a GameController exists yet, so the scene is still being built.
        if (Object.FindObjectOfType<GameController>() == null) return "(loading)";
        // The round is shown counting from 1, so getRound() returning 0 prints "Round 1".
        s.AppendLine($"Round {GameController.getRound() + 1}, turn of {GameController.turnOrder[GameController.actualTurn].chara.GetType().Name}");
        Team(s, "Party", GameController.characters);
        Team(s, "Enemies", GameController.enemies);
        // While a target is being chosen, the skill list is replaced by the prompt, because skill
        // buttons are not the expected input then.
        s.Append(GameController.searchingTarget ? "Click a target: enemy N or ally N"
            : "Skills:" + string.Concat(SkillButtons().Select((b, i) => $"  [{i + 1}] {b.GetComponentInChildren<Text>().text}")));
        return s.ToString();
    }

    static void Team(StringBuilder s, string title, Creature[] team)
    {
        s.AppendLine(title + ":");
        for (int i = 0; i < team.Length; i++)
        {
            var c = team[i];
            var front = GameController.turnOrder.First(t => t.chara == c).frontline;
            // Lists each buff with a count above zero, except DEAD. A count of 2 prints as the
            // buff name followed by "x2", and a count of 1 prints as the bare name.
            var buffs = Enum.GetValues(typeof(Attack.Buff)).Cast<Attack.Buff>().Where(x => x != Attack.Buff.DEAD && c.hasBuff(x) > 0)
                .Select(x => c.hasBuff(x) > 1 ? $"{x} x{c.hasBuff(x)}" : x.ToString());
            var dead = c.hasBuff(Attack.Buff.DEAD) > 0 ? new[] { "DEAD" } : new string[0];
            // Each line shows the number, class name, hp/maxhp, front or back, then the buffs,
            // with DEAD last.
            s.AppendLine(string.Join(" ", new[] { $"  {i + 1}. {c.GetType().Name}", $"{c.hp}/{c.maxhp}", front ? "front" : "back" }.Concat(buffs).Concat(dead)));
        }
    }
}
