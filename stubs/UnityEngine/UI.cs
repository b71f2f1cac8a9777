// A plain stand-in for the Unity engine, written from what the game's scripts call:
// UI texts and buttons.

namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

public class Button : Component
{
}
