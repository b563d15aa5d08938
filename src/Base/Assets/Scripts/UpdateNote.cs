using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the shared note name into the UI text every frame, so it reads "P L A Y" until the first
/// note is played.
/// </summary>
public class UpdateNote : MonoBehaviour
{
    public Text note;

    // Update is called once per frame
    void Update()
    {
        note.text = arrangekeys.notename;
    }
}
