// Stand-in for NGUI's UI2DSprite widget: it only holds the sprite it shows, and draws nothing.
using UnityEngine;

public class UI2DSprite : MonoBehaviour {
    public Sprite sprite2D;
}
