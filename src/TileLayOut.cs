using UnityEngine;

/// <summary>
/// Size of the board: its rows and columns, and its height in UI units for the layout helpers.
/// </summary>
public class TileLayOut : MonoBehaviour {
	
	public int				NumberOfRows;
	public int				NumberOfCols;
	
	public TileSprite		TileSprite;
	
	/// <summary>
	/// Rows times the tile size, at 100 UI units to a world unit; e.g. 3 rows of 1.2-unit tiles
	/// give 360.
	/// </summary>
	public float GetTotalHeightOfGameArea(){
		return NumberOfRows * TileSprite.TileWidthInUnit * 100f;
	}
}
