/*
 * Turns text commands into engine input: Launch fixes a 1600 by 960 screen, registers the scenes
 * and loads scene 0, and Run then parses one command per line. Click finds the first active
 * component of a named type and invokes one of its public methods by reflection, converting a
 * single argument string for each parameter. Key, drag and click each end with one Engine.Frame so
 * the game sees the input, while wait steps frames at 60 per requested second. Show lists active
 * objects by hierarchy path with position, rotation and a short state for each component.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for a player at a terminal: a click calls a script's handler as a UI
/// button wired to it would, a key or a drag goes to the next frame, and show prints the scene.
/// </summary>
public static class Host
{
    /// <summary>The right half of the screen, where a touch aims.</summary>
    public static readonly Rect AimArea = new Rect(800f, 0f, 800f, 960f);

    public static void Launch()
    {
        // AimArea spans x 800 to 1600 over the full 960 height, which is the right half of this
        // screen.
        Screen.width = 1600;
        Screen.height = 960;
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame();
    }

    public static void Run(string line, TextWriter output)
    {
        // The split keeps at most three words, and the third keeps any further spaces. So "click
        // Type.Method a b" passes "a b" as the argument, and "show Canvas/Info Panel" keeps the
        // name with its space.
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "click":
                Click(words[1], words.Length > 2 ? words[2] : null, output);
                Engine.Frame();
                break;
            case "key":
                Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Engine.Frame();
                break;
            case "drag":
                // The touch starts at the middle of AimArea, (1200, 480), which lies inside the
                // rect TouchScreenVal checks. The two numbers are the touch's movement.
                Vector2 center = new Vector2(AimArea.x + AimArea.width / 2f, AimArea.y + AimArea.height / 2f);
                Engine.Touch(center, new Vector2(Number(words[1]), Number(words[2])));
                Engine.Frame();
                break;
            case "wait":
                // Seconds become frames at 60 a second: "wait 1.5" rounds to 90 and runs 90
                // frames, stopping early once Engine.quit is set. Zero or a negative number runs
                // none.
                for (int i = (int)Math.Round(Number(words[1]) * 60f); i > 0 && !Engine.quit; i--)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                // The two split words are rejoined so a path whose last name contains a space
                // still matches. With no words, null lists the whole scene.
                Show(words.Length > 1 ? words[1] + (words.Length > 2 ? " " + words[2] : "") : null, output);
                break;
            case "gizmos":
                // Sends OnDrawGizmos to every active object, with no frame run afterwards.
                foreach (GameObject g in Engine.All().Where(o => o.activeInHierarchy))
                {
                    Engine.Send(g, "OnDrawGizmos");
                }
                break;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Click(string target, string arg, TextWriter output)
    {
        string[] names = target.Split('.');
        // The text before the first dot names a type in GameUI's assembly, and the text after it
        // names a public method.
        Type type = typeof(GameUI).Assembly.GetType(names[0]);
        // The call goes to the first active component that is an instance of the type, subclasses
        // included.
        Component script = type == null ? null : Engine.All().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => type.IsInstanceOfType(c));
        MethodInfo method = type == null ? null : type.GetMethod(names[1]);
        if (script == null || method == null)
        {
            output.WriteLine("no active " + target);
            return;
        }
        // Every parameter gets the same argument string, converted by Argument. A method with no
        // parameters ignores it.
        object[] args = method.GetParameters().Select(p => Argument(p.ParameterType, arg)).ToArray();
        try
        {
            method.Invoke(script, args);
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown inside the handler arrives wrapped, so only the inner exception
            // is printed to standard error, and Run still runs the frame.
            Console.Error.WriteLine(e.InnerException);
        }
    }

    /// <summary>An int or a string as given; a component from the object of that name.</summary>
    static object Argument(Type type, string arg)
    {
        if (type == typeof(int))
        {
            return int.Parse(arg);
        }
        if (type == typeof(string))
        {
            return arg;
        }
        // Any other parameter type gets the first component of that type on an object named
        // exactly arg. This search skips the active filter that Click uses, and it gives null when
        // nothing matches.
        return Engine.All().Where(g => g.name == arg).SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => type.IsInstanceOfType(c));
    }

    static string PathOf(GameObject g)
    {
        Transform parent = g.transform.parent;
        // Builds the path from the root down, e.g. "Canvas/Every Panel/EnemyCount".
        return parent == null ? g.name : PathOf(parent.gameObject) + "/" + g.name;
    }

    static void Show(string under, TextWriter output)
    {
        output.WriteLine("scene " + Engine.scene);
        foreach (GameObject g in Engine.All().Where(o => o.activeInHierarchy))
        {
            string path = PathOf(g);
            // Matches only the named object and its descendants, so "Canvas/Every" does not match
            // "Canvas/Every Panel".
            if (under != null && path != under && !path.StartsWith(under + "/"))
            {
                continue;
            }
            StringBuilder line = new StringBuilder(path + " " + g.transform.position);
            Vector3 angles = g.transform.rotation.eulerAngles;
            // Rotation is printed only when it is not zero, so unrotated objects show just their
            // path and position.
            if (angles.magnitude > 0f)
            {
                line.Append(" rot=" + angles);
            }
            foreach (Component c in g.GetComponents<Component>())
            {
                line.Append(Describe(c));
                Behaviour b = c as Behaviour;
                // A disabled behaviour is flagged by its type name after its description.
                if (b != null && !b.enabled)
                {
                    line.Append(" disabled:" + c.GetType().Name);
                }
            }
            output.WriteLine(line);
        }
    }

    static string Describe(Component c)
    {
        if (c is Text)
        {
            return " text=\"" + ((Text)c).text.Replace("\n", "\\n") + "\"";
        }
        if (c is Image)
        {
            return string.Format(CultureInfo.InvariantCulture, " fill={0:F2}", ((Image)c).fillAmount);
        }
        if (c is Button)
        {
            return " interactable=" + ((Button)c).interactable;
        }
        // An Animation shows a clip only while one is current, and otherwise adds nothing.
        if (c is Animation && ((Animation)c).current != null)
        {
            return " clip=" + ((Animation)c).current;
        }
        if (c is AudioSource)
        {
            return string.Format(CultureInfo.InvariantCulture, " volume={0:F2}", ((AudioSource)c).volume);
        }
        if (c is GUITexture)
        {
            return " inset=" + ((GUITexture)c).pixelInset;
        }
        if (c is GUIText)
        {
            return " offset=" + ((GUIText)c).pixelOffset + " fontSize=" + ((GUIText)c).fontSize;
        }
        return "";
    }
}
