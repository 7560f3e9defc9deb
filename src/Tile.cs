/*
 * A grid tile that shows a colour sprite and a wrapped set of link indicators, plus plain data
 * records for solutions, player input and target groups. Awake snapshots the starting colour and
 * link count so that ResetTile can restore them. Every link-count change destroys the indicators
 * and rebuilds them through GenerateLink.
 */
using UnityEngine;
using System.Collections.Generic;
using Puralax.TileColour;

[System.Serializable]
public class SolutionData{
	
	[SerializeField]
	public Tile				Tile;
	
	[SerializeField]
	public SwipeDirection	SwipeDirection;
	
	public SolutionData(){
		Tile = null;
		SwipeDirection = SwipeDirection.SwipeRight;	
	}
	
	public SolutionData(Tile tile, SwipeDirection direction){
		Tile = tile;
		SwipeDirection = direction;
	}
}

[System.Serializable]
public class UserPlayingData{
	
	[SerializeField]
	public Tile				SelectedTile;
	
	[SerializeField]
	public TileColour		SelectedTileColour;
	
	[SerializeField]
	public int				SelectedTileLinkCount;
	
	[SerializeField]
	public SwipeDirection	SwipeDirection;
	
	[SerializeField]
	public TileColour		TargetTileColour;

	[SerializeField]
	public List<Tile>		TargetTileList = new List<Tile>();
}

public class TargetTileGroupData{
	public Tile FromTile;
	public Tile ToTile;
	public int	ExeOrder;
	
	public TargetTileGroupData(Tile fromTile, Tile toTile, int order){
		FromTile = fromTile;
		ToTile = toTile;
		ExeOrder = order;
	}
}

[RequireComponent(typeof(SpriteRenderer))]
public class Tile : MonoBehaviour {
	
	public TileSprite				TileSprite;
	
	public TileColour				TileColour;
	
	[Range(0,10)]
	public int						LinkCount;
	
	public List<GameObject>			LinkIndicatorList = new List<GameObject>();
	
	public Tile						RightTile;
	public Tile						LeftTile;
	public Tile						TopTile;
	public Tile						BottomTile;
	
	private SpriteRenderer			spriteRenderer;
	
	/// <summary>
	/// Captured once in Awake and read only by ResetTile.
	/// </summary>
	private TileColour				initalTileColour;
	private int						initalLinkCount;
	
	void Awake(){
		spriteRenderer = GetComponent<SpriteRenderer>();
		
		spriteRenderer.sprite	= TileSprite.GetTileSprite(TileColour);
		
		initalTileColour 		= TileColour;
		initalLinkCount			= LinkCount;
		
		// Rebuilds only when the serialized indicators don't match LinkCount.
		if(LinkIndicatorList.Count != LinkCount){
			foreach(GameObject link in LinkIndicatorList){
				Destroy(link);
			}
			LinkIndicatorList.Clear();
			
			GenerateLink(0 , LinkCount);
		}
	}
	
	/// <summary>
	/// The first indicator sits half a tile width from the tile position, minus IndicatorStartX and
	/// IndicatorStartY, and each later one moves IndicatorDeltaX to the left. When startLinkCount
	/// is above zero, placement starts one step left of the last existing indicator, at first-row
	/// height.
	/// </summary>
	public void GenerateLink(int startLinkCount , int endLinkCount){
		
		float xPos;
		float yPos;
		
		if(startLinkCount == 0){
			xPos = transform.position.x + this.TileSprite.TileWidthInUnit/2 - this.TileSprite.IndicatorStartX;
			yPos = transform.position.y + this.TileSprite.TileWidthInUnit/2 - this.TileSprite.IndicatorStartY;
		}else{
			xPos = LinkIndicatorList[startLinkCount-1].transform.position.x - this.TileSprite.IndicatorDeltaX;
			yPos = transform.position.y + this.TileSprite.TileWidthInUnit/2 - this.TileSprite.IndicatorStartY;
		}
		
		float originalXPos = xPos;
			
		for(int count = startLinkCount ; count < endLinkCount ; count ++){
			GameObject link = Instantiate(this.TileSprite.LinkIndicator, new Vector3(xPos,yPos,0), Quaternion.identity) as GameObject;
			
			link.transform.parent = transform;
			
			LinkIndicatorList.Add(link);
			
			xPos = xPos - this.TileSprite.IndicatorDeltaX;
			
			// Wraps after absolute counts divisible by IndicatorBreak - 1. With IndicatorBreak 4,
			// the rows hold indicators 0–3, 4–6 and 7–9, so the first row has one more than later
			// rows. IndicatorBreak must be at least 2 once LinkCount exceeds 1, since count % 0
			// throws.
			if(count != 0 && count % ( this.TileSprite.IndicatorBreak - 1) == 0){
				
				xPos = originalXPos;
				yPos = yPos - this.TileSprite.IndicatorDeltaY;
			}
		}
	}
	
	public void ChangeColour(TileColour newColour){
		TileColour = newColour;
		spriteRenderer.sprite = TileSprite.GetTileSprite(TileColour);
	}
	
	public void ChangeLinkCount(int newLinkCount){
		
		// Destroy takes effect at the end of the frame, while the list is cleared at once and
		// refilled below.
		foreach(GameObject link in LinkIndicatorList){
			Destroy(link);
		}
		
		LinkCount = newLinkCount;
		
		LinkIndicatorList.Clear();
		
		GenerateLink(0 , LinkCount);
	}
	
	public void RefreshTile(TileColour newColour, int newLinkCount){
		
		TileColour = newColour;
		spriteRenderer.sprite = TileSprite.GetTileSprite(TileColour);
		
		foreach(GameObject link in LinkIndicatorList){
			Destroy(link);
		}
		
		LinkCount = newLinkCount;
		
		LinkIndicatorList.Clear();
		
		GenerateLink(0 , LinkCount);
	}
	
	/// <summary>
	/// Restores the colour and link count captured in Awake.
	/// </summary>
	public void ResetTile(){
		RefreshTile(initalTileColour, initalLinkCount);
	}
	
}
