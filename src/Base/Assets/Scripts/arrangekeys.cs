/*
 * Builds a playable on-screen keyboard of 36 white and 25 black key objects at startup, gives each
 * Sound its own AudioSource, and maps 37 computer keys onto a window of 37 consecutive notes. The
 * fields start, wstart and bstart hold the first note, first white key and first black key of that
 * window. The arrow keys move a lever index between 0 and 2, and changeOctaves recomputes the
 * three fields from it. Pressing a mapped key plays its note, lowers its key object and writes the
 * note name to the static notename, which UpdateNote copies into a Text every frame. Releasing the
 * key raises the key object again, and left mouse clicks are raycast so the tag of the hit object
 * can be logged.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class arrangekeys : MonoBehaviour
{

    /// <summary>
    /// Prefab cloned once for every white key in Start.
    /// </summary>
    public Transform prefab;
    /// <summary>
    /// Prefab cloned once for every black key in Start.
    /// </summary>
    public Transform bprefab;
    
    /// <summary>
    /// Lever prefabs, one for each octave position. The index runs from 0 to 2, so this array needs
    /// at least three entries.
    /// </summary>
    public Transform[] lever;

    /// <summary>
    /// It is static so UpdateNote can read it without a reference. It keeps this text until the
    /// first key press, then holds the last name set by updateNote.
    /// </summary>
    public static string notename = "P L A Y";

    /// <summary>
    /// Both lists are ordered left to right, and each list index equals the key object's name.
    /// </summary>
    List<Transform> whites;
    List<Transform> blacks;

    /// <summary>
    /// Update reads indices from start to start+36. At lever position 2 start is 24, so this array
    /// must hold at least 61 entries.
    /// </summary>
    public Sound[] notes;

    /// <summary>
    /// The lever instance currently on screen. It is destroyed and replaced whenever
    /// currentSwitchIndex changes.
    /// </summary>
    GameObject currentSwitchMode;
    int currentSwitchIndex;
    // Start is called before the first frame update
    void Start()
    {
        int keyindex = 0;
        whites = new List<Transform>();
        blacks = new List<Transform>();
        int bid;
        int noteid;
        //white keys
        for (float i = -9f; i < 9; i += 0.5f)
        {
            // The loop runs for x = -9, -8.5, …, 8.5, which gives 36 white keys spaced 0.5 apart.
            // Index 0 sits at the far left.
            whites.Add(Instantiate(prefab, new Vector2(i, 0), Quaternion.identity));
            whites[keyindex].gameObject.name = keyindex.ToString();
            keyindex++;
        }

        Debug.Log(Screen.width);
        // keyindex is reused here to number the black-key slots, not to index a list.
        keyindex = 0;
        bid = 0;
        //black keys
        for (float i = -8.75f; i < 8.75f; i += 0.5f)
        {
            // keyindex is incremented before the test, so the slots are numbered 1 to 35. Slot k
            // sits at x = -9.25 + 0.5k, between white keys k-1 and k; slot 1, for example, sits at
            // -8.75, between whites 0 and 1.
            keyindex++;
            // Slots whose number leaves remainder 3 or 0 when divided by 7 are skipped: 3, 7, 10,
            // 14, …, 35. This leaves no black key after whites 2 and 6 of every seven, so the
            // black keys fall into groups of two and three. Ten of the 35 slots are skipped,
            // leaving 25 black keys. For slot 1, (1-3)%7 is -2 in C#, not 0, so that slot is kept.
            if ((keyindex-3) % 7 != 0 && (keyindex-7) % 7 != 0)
            {
                // The y value of 0.36 places the black keys above the white row.
                blacks.Add(Instantiate(bprefab, new Vector2(i, 0.36f), Quaternion.identity));
                // bid counts only the keys actually placed, so black names and list indices run
                // contiguously from 0 to 24.
                blacks[bid].gameObject.name = bid.ToString();
                bid++;
            }
        }

        //assign id to controls
        noteid = 1;
        // Sounds get mid values 1, 2, 3… in array order. Each Sound gets its own AudioSource on
        // this object, so several notes can sound at once.
        foreach(Sound s in notes)
        {
            s.mid = noteid;
            noteid++;
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
        }

        // Start shows the middle lever, index 1. This matches the field initialisers start=12,
        // wstart=7 and bstart=5.
        currentSwitchMode = Instantiate(lever[1], new Vector2(8.5f, 5f), Quaternion.identity).gameObject;
        currentSwitchIndex = 1;
    }
    //SWITCH
    void changeOctaves()
    {
        // Each lever step moves the window by one octave: 7 white keys, 5 black keys and 12 notes.
        // Index 0 gives 0/0/0, index 1 gives 7/5/12, and index 2 gives 14/10/24.
        wstart = 7 * currentSwitchIndex;
        bstart = 5 * currentSwitchIndex;
        start = bstart + wstart;
    }

    void updateNote(int note)
    {
        // The argument is a 0-based notes index, while the cases below count from 1.
        note++;
        // Names repeat every 12 cases, and case n belongs to octave 2 + (n-1)/12. For example,
        // start 12 plus offset 2 gives index 14, which becomes 15, "D3". The default branch covers
        // 61 ("C7") and any value outside 1..60.
        switch (note)
        {
            case 1: notename = "C2"; break;
            case 2: notename = "C#2"; break;
            case 3: notename = "D2"; break;
            case 4: notename = "D#2"; break;
            case 5: notename = "E2"; break;
            case 6: notename = "F2"; break;
            case 7: notename = "F#2"; break;
            case 8: notename = "G2"; break;
            case 9: notename = "G#2"; break;
            case 10: notename = "A2"; break;
            case 11: notename = "A#2"; break;
            case 12: notename = "B2"; break;
            case 13: notename = "C3"; break;
            case 14: notename = "C#3"; break;
            case 15: notename = "D3"; break;
            case 16: notename = "D#3"; break;
            case 17: notename = "E3"; break;
            case 18: notename = "F3"; break;
            case 19: notename = "F#3"; break;
            case 20: notename = "G3"; break;
            case 21: notename = "G#3"; break;
            case 22: notename = "A3"; break;
            case 23: notename = "A#3"; break;
            case 24: notename = "B3"; break;
            case 25: notename = "C4"; break;
            case 26: notename = "C#4"; break;
            case 27: notename = "D4"; break;
            case 28: notename = "D#4"; break;
            case 29: notename = "E4"; break;
            case 30: notename = "F4"; break;
            case 31: notename = "F#4"; break;
            case 32: notename = "G4"; break;
            case 33: notename = "G#4"; break;
            case 34: notename = "A4"; break;
            case 35: notename = "A#4"; break;
            case 36: notename = "B4"; break;
            case 37: notename = "C5"; break;
            case 38: notename = "C#5"; break;
            case 39: notename = "D5"; break;
            case 40: notename = "D#5"; break;
            case 41: notename = "E5"; break;
            case 42: notename = "F5"; break;
            case 43: notename = "F#5"; break;
            case 44: notename = "G5"; break;
            case 45: notename = "G#5"; break;
            case 46: notename = "A5"; break;
            case 47: notename = "A#5"; break;
            case 48: notename = "B5"; break;
            case 49: notename = "C6"; break;
            case 50: notename = "C#6"; break;
            case 51: notename = "D6"; break;
            case 52: notename = "D#6"; break;
            case 53: notename = "E6"; break;
            case 54: notename = "F6"; break;
            case 55: notename = "F#6"; break;
            case 56: notename = "G6"; break;
            case 57: notename = "G#6"; break;
            case 58: notename = "A6"; break;
            case 59: notename = "A#6"; break;
            case 60: notename = "B6"; break;
            default: notename = "C7"; break;
        }
    }
    /// <summary>
    /// Only logs which key colour was clicked, based on the tag. It returns 0 on every path.
    /// </summary>
    public int CurrentClickedGameObject(GameObject gameObject)
    {
        if (gameObject.tag == "blackKey")
        {
            Debug.Log("Clicked on black key");
            return 0;
        }
        else if (gameObject.tag == "whiteKey")
        {
            Debug.Log("Clicked on white key");
        }
         return 0;
    }


    /// <summary>
    /// These initial values equal what changeOctaves computes for lever index 1, which Start
    /// selects.
    /// </summary>
    int start = 12;
    int wstart = 7;
    int bstart = 5;
    /// <summary>
    /// How far a key object moves: it is added on key down and subtracted on key up with the same
    /// index, so the key returns to its rest position.
    /// </summary>
    Vector3 offset = new Vector3(0f, -.2f, 0f);
    void Update()
    { 
        // Each key-down block plays notes[start+k], lowers the matching key object and sets the
        // name, with k running from 0 to 36. The white and black key objects are interleaved in
        // piano order, for example Tab, 1, q, 2, w, e. At lever 1, pressing q plays notes[14],
        // lowers whites[8] and shows "D3".
        if (Input.GetKeyDown(KeyCode.Tab))//KEY 1
        {
            notes[start].source.Play();
            whites[wstart].position += offset;
            updateNote(start);
        }

        if (Input.GetKeyDown("1"))//KEY 2
        {
            notes[start + 1].source.Play();
            blacks[bstart].position += offset;
            updateNote(start + 1);
        }
        if (Input.GetKeyDown("q"))//KEY 3
        {
            notes[start + 2].source.Play();
            whites[wstart + 1].position += offset;
            updateNote(start + 2);
        }
        if (Input.GetKeyDown("2"))//KEY 4
        {
            notes[start + 3].source.Play();
            blacks[bstart + 1].position += offset;
            updateNote(start + 3);
        }
        if (Input.GetKeyDown("w"))//KEY 5
        {
            notes[start + 4].source.Play();
            whites[wstart + 2].position += offset;
            updateNote(start + 4);
        }
        if (Input.GetKeyDown("e"))//KEY 6
        {
            notes[start + 5].source.Play();
            whites[wstart + 3].position += offset;
            updateNote(start + 5);
        }
        if (Input.GetKeyDown("4"))//KEY 7
        {
            notes[start + 6].source.Play();
            blacks[bstart + 2].position += offset;
            updateNote(start + 6);
        }
        if (Input.GetKeyDown("r"))//KEY 8
        {
            notes[start + 7].source.Play();
            whites[wstart + 4].position += offset;
            updateNote(start + 7);
        }
        if (Input.GetKeyDown("5"))//KEY 9
        {
            notes[start + 8].source.Play();
            blacks[bstart + 3].position += offset;
            updateNote(start + 8);
        }
        if (Input.GetKeyDown("t"))//KEY 10
        {
            notes[start + 9].source.Play();
            whites[wstart + 5].position += offset;
            updateNote(start + 9);
        }
        if (Input.GetKeyDown("6"))//KEY 11
        {
            notes[start + 10].source.Play();
            blacks[bstart + 4].position += offset;
            updateNote(start + 10);
        }
        if (Input.GetKeyDown("y"))//KEY 12
        {
            notes[start + 11].source.Play();
            whites[wstart + 6].position += offset;
            updateNote(start + 11);
        }
        if (Input.GetKeyDown("u"))//KEY 13
        {
            notes[start + 12].source.Play();
            whites[wstart + 7].position += offset;
            updateNote(start + 12);
        }
        if (Input.GetKeyDown("8"))//KEY 14
        {
            notes[start + 13].source.Play();
            blacks[bstart + 5].position += offset;
            updateNote(start + 13);
        }
        if (Input.GetKeyDown("i"))//KEY 15
        {
            notes[start + 14].source.Play();
            whites[wstart + 8].position += offset;
            updateNote(start + 14);
        }
        if (Input.GetKeyDown("9"))//KEY 16
        {
            notes[start + 15].source.Play();
            blacks[bstart + 6].position += offset;
            updateNote(start + 15);
        }
        if (Input.GetKeyDown("o"))//KEY 17
        {
            notes[start + 16].source.Play();
            whites[wstart + 9].position += offset;
            updateNote(start + 16);
        }
        if (Input.GetKeyDown("p"))//KEY 18
        {
            notes[start + 17].source.Play();
            whites[wstart + 10].position += offset;
            updateNote(start + 17);
        }
        if (Input.GetKeyDown("a"))//KEY 19
        {
            notes[start + 18].source.Play();
            blacks[bstart + 7].position += offset;
            updateNote(start + 18);
        }
        if (Input.GetKeyDown("z"))//KEY 20
        {
            notes[start + 19].source.Play();
            whites[wstart + 11].position += offset;
            updateNote(start + 19);
        }
        if (Input.GetKeyDown("s"))//KEY 21
        {
            notes[start + 20].source.Play();
            blacks[bstart + 8].position += offset;
            updateNote(start + 20);
        }
        if (Input.GetKeyDown("x"))//KEY 22
        {
            notes[start + 21].source.Play();
            whites[wstart + 12].position += offset;
            updateNote(start + 21);
        }
        if (Input.GetKeyDown("d"))//KEY 23
        {
            notes[start + 22].source.Play();
            blacks[bstart + 9].position += offset;
            updateNote(start + 22);
        }
        if (Input.GetKeyDown("c"))//KEY 24
        {
            notes[start + 23].source.Play();
            whites[wstart + 13].position += offset;
            updateNote(start + 23);
        }
        if (Input.GetKeyDown("v"))//KEY 25
        {
            notes[start + 24].source.Play();
            whites[wstart + 14].position += offset;
            updateNote(start + 24);
        }
        if (Input.GetKeyDown("g"))//KEY 26
        {
            notes[start + 25].source.Play();
            blacks[bstart + 10].position += offset;
            updateNote(start + 25);
        }
        if (Input.GetKeyDown("b"))//KEY 27
        {
            notes[start + 26].source.Play();
            whites[wstart + 15].position += offset;
            updateNote(start + 26);
        }
        if (Input.GetKeyDown("h"))//KEY 28
        {
            notes[start + 27].source.Play();
            blacks[bstart + 11].position += offset;
            updateNote(start + 27);
        }
        if (Input.GetKeyDown("n"))//KEY 29
        {
            notes[start + 28].source.Play();
            whites[wstart + 16].position += offset;
            updateNote(start + 28);
        }
        if (Input.GetKeyDown("m"))//KEY 30
        {
            notes[start + 29].source.Play();
            whites[wstart + 17].position += offset;
            updateNote(start + 29);
        }
        if (Input.GetKeyDown("k"))//KEY 31
        {
            notes[start + 30].source.Play();
            blacks[bstart + 12].position += offset;
            updateNote(start + 30);
        }
        if (Input.GetKeyDown(","))//KEY 32
        {
            notes[start + 31].source.Play();
            whites[wstart + 18].position += offset;
            updateNote(start + 31);
        }
        if (Input.GetKeyDown("l"))//KEY 33
        {
            notes[start + 32].source.Play();
            blacks[bstart + 13].position += offset;
            updateNote(start + 32);
        }
        if (Input.GetKeyDown("."))//KEY 34
        {
            notes[start + 33].source.Play();
            whites[wstart + 19].position += offset;
            updateNote(start + 33);
        }
        if (Input.GetKeyDown(";"))//KEY 35
        {
            notes[start + 34].source.Play();
            blacks[bstart + 14].position += offset;
            updateNote(start + 34);
        }
        if (Input.GetKeyDown("/"))//KEY 36
        {
            notes[start + 35].source.Play();
            whites[wstart + 20].position += offset;
            updateNote(start + 35);
        }
        // At lever index 2, this uses the top of every range: notes[60], whites[35] (the last
        // white) and the name "C7". The highest black key used is blacks[bstart+14] = blacks[24],
        // the last of the 25.
        if (Input.GetKeyDown(KeyCode.RightShift))//KEY 37
        {
            notes[start + 36].source.Play();
            whites[wstart + 21].position += offset;
            updateNote(start + 36);
        }
        // The key-up blocks mirror the key-down blocks. They use the same key names and index
        // expressions but subtract offset, so each key object rises back to where it was.
        if (Input.GetKeyUp(KeyCode.Tab))//KEY 1
        {
            whites[wstart].position -= offset;
        }
        if (Input.GetKeyUp("1"))//KEY 2
        {
            blacks[bstart].position -= offset;
        }
        if (Input.GetKeyUp("q"))//KEY 3
        {
            whites[wstart + 1].position -= offset;
        }
        if (Input.GetKeyUp("2"))//KEY 4
        {
            blacks[bstart + 1].position -= offset;
        }
        if (Input.GetKeyUp("w"))//KEY 5
        {
            whites[wstart + 2].position -= offset;
        }
        if (Input.GetKeyUp("e"))//KEY 6
        {
            whites[wstart + 3].position -= offset;
        }
        if (Input.GetKeyUp("4"))//KEY 7
        {
            blacks[bstart + 2].position -= offset;
        }
        if (Input.GetKeyUp("r"))//KEY 8
        {
            whites[wstart + 4].position -= offset;
        }
        if (Input.GetKeyUp("5"))//KEY 9
        {
            blacks[bstart + 3].position -= offset;
        }
        if (Input.GetKeyUp("t"))//KEY 10
        {
            whites[wstart + 5].position -= offset;
        }
        if (Input.GetKeyUp("6"))//KEY 11
        {
            blacks[bstart + 4].position -= offset;
        }
        if (Input.GetKeyUp("y"))//KEY 12
        {
            whites[wstart + 6].position -= offset;
        }
        if (Input.GetKeyUp("u"))//KEY 13
        {
            whites[wstart + 7].position -= offset;
        }
        if (Input.GetKeyUp("8"))//KEY 14
        {
            blacks[bstart + 5].position -= offset;
        }
        if (Input.GetKeyUp("i"))//KEY 15
        {
            whites[wstart + 8].position -= offset;
        }
        if (Input.GetKeyUp("9"))//KEY 16
        {
            blacks[bstart + 6].position -= offset;
        }
        if (Input.GetKeyUp("o"))//KEY 17
        {
            whites[wstart + 9].position -= offset;
        }
        if (Input.GetKeyUp("p"))//KEY 18
        {
            whites[wstart + 10].position -= offset;
        }
        if (Input.GetKeyUp("a"))//KEY 19
        {
            blacks[bstart + 7].position -= offset;
        }
        if (Input.GetKeyUp("z"))//KEY 20
        {
            whites[wstart + 11].position -= offset;
        }

        if (Input.GetKeyUp("s"))//KEY 21
        {
            blacks[bstart + 8].position -= offset;
        }
        if (Input.GetKeyUp("x"))//KEY 22
        {
            whites[wstart + 12].position -= offset;
        }
        if (Input.GetKeyUp("d"))//KEY 23
        {
            blacks[bstart + 9].position -= offset;
        }
        if (Input.GetKeyUp("c"))//KEY 24
        {
            whites[wstart + 13].position -= offset;
        }
        if (Input.GetKeyUp("v"))//KEY 25
        {
            whites[wstart + 14].position -= offset;
        }
        if (Input.GetKeyUp("g"))//KEY 26
        {
            blacks[bstart + 10].position -= offset;
        }
        if (Input.GetKeyUp("b"))//KEY 27
        {
            whites[wstart + 15].position -= offset;
        }
        if (Input.GetKeyUp("h"))//KEY 28
        {
            blacks[bstart + 11].position -= offset;
        }
        if (Input.GetKeyUp("n"))//KEY 29
        {
            whites[wstart + 16].position -= offset;
        }
        if (Input.GetKeyUp("m"))//KEY 30
        {
            whites[wstart + 17].position -= offset;
        }
        if (Input.GetKeyUp("k"))//KEY 31
        {
            blacks[bstart + 12].position -= offset;
        }
        if (Input.GetKeyUp(","))//KEY 32
        {
            whites[wstart + 18].position -= offset;
        }
        if (Input.GetKeyUp("l"))//KEY 33
        {
            blacks[bstart + 13].position -= offset;
        }
        if (Input.GetKeyUp("."))//KEY 34
        {
            whites[wstart + 19].position -= offset;
        }
        if (Input.GetKeyUp(";"))//KEY 35
        {
            blacks[bstart + 14].position -= offset;
        }
        if (Input.GetKeyUp("/"))//KEY 36
        {
            whites[wstart + 20].position -= offset;
        }
        if (Input.GetKeyUp(KeyCode.RightShift))//KEY 37
        {
            whites[wstart + 21].position -= offset;
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // The lower bound keeps the index at 0 or above. The old lever object is destroyed
            // before its replacement appears at the same point.
            if(currentSwitchIndex != 0)
            {
                Destroy(currentSwitchMode);
                currentSwitchIndex--;
                //SWITCH OCTAVES
                changeOctaves();

                currentSwitchMode = Instantiate(lever[currentSwitchIndex], new Vector2(8.5f, 5f), Quaternion.identity).gameObject;
            }
        }
        
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            // The upper bound of 2 matches the three lever prefabs. It is also the highest
            // position at which whites[35], blacks[24] and notes[60] exist.
            if (currentSwitchIndex != 2)
            {
                Destroy(currentSwitchMode);
                currentSwitchIndex++;
                //SWITCH OCTAVES
                changeOctaves();

                currentSwitchMode = Instantiate(lever[currentSwitchIndex], new Vector2(8.5f, 5f), Quaternion.identity).gameObject;
            }
        }
    }


    void FixedUpdate()
    {
        // Only the frame the left button goes down is checked here.
        if (Input.GetMouseButtonDown(0))
        {//if left button pressed...
            RaycastHit hit;

            // The ray goes from the main camera through the mouse position, up to 100 units. It
            // uses 3D physics, so only objects with 3D colliders can be hit.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100))
            {
                if (hit.transform != null)
                {
                    //The RayCast hit this object
                    CurrentClickedGameObject(hit.transform.gameObject);
                }
            }
        }
    }
    
}
