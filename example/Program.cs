// Plays the engine's part: builds the scene that the scripts expect and turns typed commands into
// frames, clicks, touches and collisions, printing the live objects after each.
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

Host.Build();
while (Console.ReadLine() is { } line) Host.Run(line);

public static class Host
{
    // The scripts' statics as the first load leaves them; each new game starts from these.
    static readonly Dictionary<FieldInfo, object> loaded = typeof(Fire).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .ToDictionary(field => field, field => field.GetValue(null));

    public static void Build()
    {
        // Restores every static field of the types in the scripts' assembly to the value it had
        // when Host was first loaded, so a rebuilt game keeps no choices or counters from the
        // previous one. Clearing live and the frame count then does the same for the scene.
        foreach (var (field, value) in loaded) field.SetValue(null, value);
        GameObject.live.Clear();
        Time.renderedFrameCount = 0;

        // Lays the four buttons left to right along y 4, at x -8, -6, -4 and -2 for i 0 to 3, each
        // showing a sprite named after itself. Shooter gets them in that order.
        var buttons = new[] { "paperclip", "stapler", "tape", "fireExtinguisher" }.Select((name, i) =>
        {
            var button = Make(name, -8 + 2 * i, 4);
            button.AddComponent<buttonHandler>();
            return Show(button, name);
        }).ToArray();
        // Starts on the paperclip button's spot; the tests expect it to follow the chosen button.
        Make("border", -8, 4).AddComponent<buttonHandler>();
        Make("mainchar", -8, 0).AddComponent<Fire>();

        // Sits one unit right of mainchar and first shows the paperclip sprite. SendMessage runs
        // its scripts in the order added: Fire, then Projectile, then Shooter.
        var launcher = Make("paperclipshooter", -7, 0);
        Show(launcher, "paperclip");
        launcher.AddComponent<Fire>();
        var projectile = launcher.AddComponent<Projectile>();
        // Prefabs never enter live, so they get no Start or Update and are not printed.
        // Instantiate puts copies named with "(Clone)" into live.
        projectile.paperClip = Prefab("paperclipprojectile");
        projectile.stapler = Prefab("stapleProj 1");
        projectile.tape = Prefab("tape");
        projectile.fireExtinguisher = Prefab("fireProj");
        var shooter = launcher.AddComponent<Shooter>();
        (shooter.paperClip1, shooter.stapler1, shooter.tape1, shooter.fireExtinguisher1) = (buttons[0], buttons[1], buttons[2], buttons[3]);

        Make("divider", -3, 0).AddComponent<CollisionEvents>();

        var chair = Make("origChair", -5, -2.6f);
        var body = chair.AddComponent<Rigidbody2D>();
        Show(chair, "origChair");
        var stages = chair.AddComponent<chairScript>();
        // The stage objects are not in live; chairScript only reads them.
        stages.perfect = Show(new GameObject("perfect"), "origChair");
        stages.lessPerfect = Show(new GameObject("lessPerfect"), "chairDamage0point5");
        stages.evenLessPerfect = Show(new GameObject("evenLessPerfect"), "chairDamage1");
        stages.broken = Show(new GameObject("broken"), "broken");
        Make("chairButton", -8, -4).AddComponent<addChair>().chair = body;

        var waves = Make("waves", 0, 0).AddComponent<initer>();
        (waves.carnival, waves.adam, waves.david) = (Enemy("carnival"), Enemy("adam"), Enemy("david"));

        // Iterates a snapshot because Start may Instantiate into live. Objects outside live, such
        // as prefabs and stage objects, get no Start here.
        foreach (var live in GameObject.live.ToList()) live.SendMessage("Start");
    }

    /// <summary>
    /// Make is the only helper that adds to live, so only what it builds is driven and printed from
    /// the outset.
    /// </summary>
    static GameObject Make(string name, float x, float y)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector2(x, y);
        GameObject.live.Add(made);
        return made;
    }

    static SpriteRenderer Show(GameObject shown, string sprite)
    {
        var renderer = shown.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = sprite };
        return renderer;
    }

    static Rigidbody2D Prefab(string name) => new GameObject(name).AddComponent<Rigidbody2D>();

    static Rigidbody2D Enemy(string name)
    {
        var enemy = Prefab(name);
        enemy.gameObject.AddComponent<CollisionEvents>();
        return enemy;
    }

    /// <summary>
    /// The first object with that name wins. A miss throws ArgumentException, which Run reports as
    /// a message instead of a crash.
    /// </summary>
    public static GameObject Find(string name) =>
        GameObject.live.Find(live => live.name == name) ?? throw new ArgumentException($"no object named {name}");

    public static void Run(string line)
    {
        // A quoted run stays one word with its quotes trimmed, so `hit 800 "stapleProj 1(Clone)"`
        // gives ["hit", "800", "stapleProj 1(Clone)"].
        var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(word => word.Value.Trim('"')).ToArray();
        try
        {
            // The list patterns match on word count too, which is how the two forms of touch are
            // told apart.
            switch (words)
            {
                case ["frames", var count]:
                    for (var i = int.Parse(count); i > 0; i--) Frame();
                    break;
                case ["click", var name]:
                    Find(name).SendMessage("OnMouseDown");
                    break;
                case ["drag", var x, var y]:
                    // The Moved touch at that pixel lasts for exactly one frame. It is cleared
                    // afterwards so that later frames see no touch.
                    Input.touches = [new Touch { phase = TouchPhase.Moved, position = new Vector2(float.Parse(x), float.Parse(y)) }];
                    Frame();
                    Input.touches = [];
                    break;
                case ["hit", var a, var b]:
                    Collide("OnCollisionEnter2D", a, b, Vector2.zero);
                    break;
                case ["touch", var a, var b]:
                    Collide("OnCollisionStay2D", a, b, Vector2.zero);
                    break;
                case ["touch", var a, var b, var vx, var vy]:
                    Collide("OnCollisionStay2D", a, b, new Vector2(float.Parse(vx), float.Parse(vy)));
                    break;
                default:
                    throw new ArgumentException($"unknown command: {line}");
            }
        }
        catch (Exception e) when (e is ArgumentException or FormatException)
        {
            // Bad names, unknown commands and unparsable numbers print one line and skip the scene
            // dump. A script's own exceptions are printed by SendMessage instead.
            Console.WriteLine(e.Message);
            return;
        }
        foreach (var live in GameObject.live)
        {
            // Names with spaces are quoted, as a command would need them, so the printed name can
            // be pasted back. rotation.z is in degrees.
            var shown = $"{(live.name.Contains(' ') ? $"\"{live.name}\"" : live.name)} at {Print(live.transform.position)} turned {live.transform.rotation.z}";
            if (live.GetComponent<SpriteRenderer>() is { } renderer) shown += $" showing {renderer.sprite.name}";
            if (live.GetComponent<Rigidbody2D>() is { } body) shown += $" moving {Print(body.velocity)}";
            Console.WriteLine(shown);
        }
    }

    static string Print(Vector2 vector) => $"({vector.x}, {vector.y})";

    static void Frame()
    {
        // Counts before Update, so scripts see 1 on the first frame.
        Time.renderedFrameCount++;
        // A snapshot is needed because Update may Instantiate or Destroy.
        foreach (var live in GameObject.live.ToList()) live.SendMessage("Update");
    }

    static void Collide(string message, string a, string b, Vector2 relativeVelocity)
    {
        // Both names are found before any message is sent, so an unknown name sends nothing. Each
        // side gets a Collision2D naming the other, with the same relativeVelocity.
        GameObject first = Find(a), second = Find(b);
        first.SendMessage(message, new Collision2D { gameObject = second, relativeVelocity = relativeVelocity });
        second.SendMessage(message, new Collision2D { gameObject = first, relativeVelocity = relativeVelocity });
    }
}
