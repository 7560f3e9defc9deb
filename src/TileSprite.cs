using UnityEngine;
using Puralax.TileColour;

/// <summary>
/// Shared look of the board tiles: a sprite for each colour, the tile size in world units and the
/// layout of the link pips that Tile lays out from its top-right corner.
/// </summary>
public class TileSprite : MonoBehaviour {
	
	/// <summary>
	/// One sprite for each TileColour, in the enum's order: Red, Green, Blue, Yellow, Blank.
	/// </summary>
	public Sprite[]			TileSpriteList;
	
	public float			TileWidthInUnit;
	
	public float			IndicatorStartX;
	public float			IndicatorStartY;
	public float			IndicatorDeltaX;
	public float			IndicatorDeltaY;
	
	public int				IndicatorBreak;
	
	public GameObject		LinkIndicator;
	
	public Sprite GetTileSprite(TileColour tileColour){
		return TileSpriteList[(int)tileColour];
	}
}
