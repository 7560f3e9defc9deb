/*
 * A Tile that adds nothing to its base class and, like it, requires a SpriteRenderer.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SimpleTile : Tile {
}
