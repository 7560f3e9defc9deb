/*
 * Shows the target-colour marker for a level. Awake reads the colour from the scene's
 * TileController, and SetTileColour does the same for a given colour. Each hides every TargetSet
 * entry, enables the one at the colour's enum value and updates the optional label.
 */
using UnityEngine;
using Puralax.TileColour;

public class TargetColourSetUp : MonoBehaviour {
	
	public GameObject[]		TargetSet;
	public UILabel  		InfoLabel;
	
	private TileController	TileController;
	
	void Awake(){
		TileController = (TileController)FindObjectOfType(typeof(TileController));
		
		// Without a TileController in the scene, the targets and label keep their editor state.
		if(TileController != null){
			foreach(GameObject obj in TargetSet){
				obj.SetActive(false);
			}
			TileColour tilecolour = TileController.TargetTileColour;
			
			// TargetSet must follow TileColour's enum order and cover every value.
			TargetSet[(int)tilecolour].SetActive(true);
			
			if(InfoLabel != null){
				InfoLabel.text = "Paint all candy with " + tilecolour.ToString();	
			}
		}
	}
	
	public void SetTileColour(TileColour tilecolour){
		foreach(GameObject obj in TargetSet){
			obj.SetActive(false);
		}
		TargetSet[(int)tilecolour].SetActive(true);
		
		if(InfoLabel != null){
			InfoLabel.text = "Paint all candy with " + tilecolour.ToString();
		}
	}
}
