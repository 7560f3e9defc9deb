/*
 * Shows a single-digit count sprite for one inventory type. Refresh hides the effect and picks the
 * sprite from GameData or a fixed value. RefreshSolutionIndicator plays the effect at the
 * indicator and then calls Refresh two seconds later.
 */
using UnityEngine;
using System.Collections;

public class SolutionIndicator : MonoBehaviour {
	
	public UI2DSprite		Indicator;
	
	public InventryType		CurrentInventryType;
	
	public Animator 		Effect;

	/// <summary>
	/// Index 10 serves the upgrade case, so the array needs at least eleven entries.
	/// </summary>
	public Sprite[]			DigitSprites;
	
	private int	indicatorCount = 0 ;


	void Awake(){
		Refresh();
	}
	
	public void Refresh(){
		
		// Effect is optional here, but RefreshSolutionIndicator requires it.
		if(Effect != null)
			Effect.gameObject.SetActive(false);
		
		switch(CurrentInventryType){
		
        	case InventryType.Default:

        		if(Singleton<GameData>.Instance.IsInventry(InventryType.Upgrade)){
					Indicator.sprite2D = DigitSprites[10];
				}else{
					indicatorCount = Singleton<GameData>.Instance.GetCurrentLevelSolutionsCount();
					
					// Negative counts show digit 0; the count must still be below
					// DigitSprites.Length.
					indicatorCount = indicatorCount < 0 ? 0 : indicatorCount;
					
					Indicator.sprite2D = DigitSprites[indicatorCount];
				}

        		break;
        
        	case InventryType.FBLike: 	indicatorCount = 1;
					    				indicatorCount = indicatorCount < 0 ? 0 : indicatorCount;
				
										Indicator.sprite2D = DigitSprites[indicatorCount];
										break;
        
        	case InventryType.GameReview: 	indicatorCount = 1;
					    					indicatorCount = indicatorCount < 0 ? 0 : indicatorCount;
				
											Indicator.sprite2D = DigitSprites[indicatorCount];
											break;
        
			case InventryType.Advertisment: indicatorCount = 1;
											indicatorCount = indicatorCount < 0 ? 0 : indicatorCount;
				
											Indicator.sprite2D = DigitSprites[indicatorCount];
											break;

			case InventryType.Upgrade: 		Indicator.sprite2D = DigitSprites[10];
											break;
        }
	}
	
	IEnumerator ShowIndicator(float delayTime){
		yield return new WaitForSeconds(delayTime);
		Refresh();
	}
	
	
	public void RefreshSolutionIndicator(){
		// Moves the effect onto the indicator and shows it; the Refresh two seconds later hides it
		// again.
		Effect.transform.position = transform.position;
		Effect.gameObject.SetActive(true);
		StartCoroutine(ShowIndicator(2f));
	}
}
