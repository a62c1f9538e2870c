// Stand-in for 2D Toolkit, the engine's 2D plug-in: text meshes, sprites and UI items, only what the game calls.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);

    // name of the sprite shown
    public string spriteName { get; private set; }

    public void SetSprite(string name) { spriteName = name; }
}

// A tapped button; the host sends it with "OnClick" to the popup's object.
public class tk2dUIItem : MonoBehaviour { }
