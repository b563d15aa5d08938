// Does Unity's part for the piano: loads the scene's objects and the values that its inspector
// would hold (art blank), then runs a frame for each line typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Piano
{
    static void Main()
    {
        Load();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    // Empties the scene, lays out its objects, then calls Awake and Start on each script.
    public static void Load()
    {
        // Each Load starts from an empty scene, so a test that calls Load again does not see the
        // objects of the last one.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            UnityEngine.Object.Destroy(t.gameObject);

        GameObject camera = new GameObject("Main Camera");
        // Camera.main finds the camera by this tag.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 0f, -10f);
        // One pixel is then 10 / 1080 world units, so a click at 960 500 lands at x 0, y about
        // -0.37.
        camera.AddComponent<Camera>().orthographicSize = 5f;

        arrangekeys keys = new GameObject("Piano").AddComponent<arrangekeys>();
        keys.prefab = Prefab("whiteKey", new Vector3(0.5f, 2f, 1f));
        keys.bprefab = Prefab("blackKey", new Vector3(0.3f, 1.2f, 2f));
        keys.lever = new Transform[] { Prefab("lever0", null), Prefab("lever1", null), Prefab("lever2", null) };
        keys.notes = Sounds();

        new GameObject("Player").AddComponent<playNote>().notes = Sounds();

        GameObject canvas = new GameObject("Text");
        canvas.AddComponent<UpdateNote>().note = canvas.AddComponent<Text>();

        // Every script gets Awake before any gets Start, as in Unity.
        Call("Awake");
        Call("Start");
    }

    // A prefab is an asset, not an object of the scene. A key is known by its tag and has a box.
    static Transform Prefab(string name, Vector3? size)
    {
        GameObject prefab = new GameObject(name);
        if (size != null)
        {
            // State tells pressed keys apart by this tag. Levers get no tag and no box, so a ray
            // never hits them.
            prefab.tag = name;
            prefab.AddComponent<BoxCollider>().size = size.Value;
        }
        // Destroying the prefab takes it out of the scene, so only its clones are found.
        // Instantiate can still copy its components.
        UnityEngine.Object.Destroy(prefab);
        return prefab.transform;
    }

    // Note n sounds the clip named n.
    static Sound[] Sounds()
    {
        // The clips are named "1" to "61". Each call builds a fresh array, so the keys and the
        // player do not share one.
        return Enumerable.Range(1, 61).Select(n => new Sound { clip = new AudioClip { name = n.ToString() } }).ToArray();
    }

    // Unity calls a script's Awake, Start, FixedUpdate and Update by name, private or not.
    static void Call(string method)
    {
        // Scripts without the method are skipped. The scene is read again on each call, so objects
        // added in Awake still get Start.
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }

    static void Frame()
    {
        Call("FixedUpdate");
        Call("Update");
        // A press counts for a single frame, as GetKeyDown does in Unity.
        Input.keysDown.Clear();
        Input.keysUp.Clear();
        Input.mouseButtonDown = -1;
    }

    // "click X Y" clicks at a screen pixel, "play N" plays note N as a UI button would,
    // any other line holds key names pressed together: down in one frame, up in the next.
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "click" && words.Length == 3)
        {
            Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
            Input.mouseButtonDown = 0;
            Frame();
        }
        else if (words[0] == "play" && words.Length == 2)
            UnityEngine.Object.FindObjectsOfType<playNote>()[0].Play(int.Parse(words[1]));
        else
        {
            Input.keysDown.UnionWith(words);
            Frame();
            // The state is printed between the down and up frames, so the keys still stand
            // pressed.
            Console.WriteLine(State());
            Input.keysUp.UnionWith(words);
            Frame();
        }
    }

    // The Text's text, the lever on screen, and the keys that stand pressed.
    static string State()
    {
        Transform[] all = UnityEngine.Object.FindObjectsOfType<Transform>();
        // The && binds before the ||. A key at rest sits at y 0 (white) or 0.36 (black), above
        // these limits.
        IEnumerable<string> pressed = all.Where(t => t.gameObject.tag == "whiteKey" && t.position.y < -0.1f || t.gameObject.tag == "blackKey" && t.position.y < 0.26f)
            .Select(t => t.gameObject.tag + " " + t.gameObject.name);
        return UnityEngine.Object.FindObjectsOfType<Text>()[0].text + " | " + all.First(t => t.gameObject.name.StartsWith("lever")).gameObject.name + " | " + string.Join(", ", pressed);
    }
}
