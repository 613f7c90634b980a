// Stand-in for the NGUI widgets the game's scripts use: a label's text, and a sprite and an alpha
// tween that the scripts switch on and off. Not NGUI itself.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
}

public class TweenAlpha : MonoBehaviour
{
}
