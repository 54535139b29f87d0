// Stands in for NGUI's UIAtlas (NGUI is an Asset Store package that is not here): the sprite sheet a
// UISprite names its sprite in. No sprite data is held.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
