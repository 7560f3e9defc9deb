/*
 * Drives a row of level-select buttons from GameData. RefreshLockedButtons rebuilds each slot's
 * two-digit number, button index and icon. The unlock methods hide icons and start an effect, then
 * schedule that full refresh two seconds later through a coroutine. Slots are addressed by
 * zero-based array position, which maps to the one-based level index GameData uses.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DynamicNumber{
	[SerializeField]
	public UIButton 		CurrentButton;
	
	[SerializeField]
	public ButtonHelper 	ButtonHelper;
	
	[SerializeField]
	public UI2DSprite 		Icon;
	
	[SerializeField]
	public UI2DSprite 		SingleDigit;

	[SerializeField]
	public UI2DSprite 		DualDigit;

	[SerializeField]
	public GameObject 		EffectPoint;
}


public class LockedLevelController : MonoBehaviour {
	
	public Sprite 			UnLockedIcon;
	public Sprite 			LockedIcon;
	public Sprite 			DeadEndIcon;
	
	public Sprite[] 		DigitSprites;
	
	public DynamicNumber[] 	Numbers;
	
	/// <summary>
	/// Icon choice per slot: a level above GameData.MaximumLevel gets DeadEndIcon, slots before the
	/// opened index show no icon, the slot at that index gets UnLockedIcon and later slots get
	/// LockedIcon.
	/// </summary>
	public void RefreshLockedButtons(){
		
		
		
		for( int count = 0; count < Numbers.Length; count++){
			int Level = Singleton<GameData>.Instance.GetLevelAtIndex(count + 1);
			Numbers[count].DualDigit.enabled 	= true;	
			Numbers[count].SingleDigit.enabled 	= true;	
			
			// Splits the level into tens and ones, so Level / 10 and Level % 10 must both index
			// DigitSprites; for level 27, DualDigit shows DigitSprites[2] and SingleDigit shows
			// DigitSprites[7].
			Numbers[count].DualDigit.sprite2D 	= DigitSprites[ Level / 10] ;
			Numbers[count].SingleDigit.sprite2D = DigitSprites[	Level % 10] ;
			
			Numbers[count].ButtonHelper.ButtonIndex = Level;
			Numbers[count].ButtonHelper.Refresh();
			
			
			// Clears any effect left on by an earlier unlock animation.
			Numbers[count].EffectPoint.SetActive(false);
			
			if(Level > GameData.MaximumLevel){
				
				Numbers[count].Icon.gameObject.SetActive(true);
				Numbers[count].Icon.sprite2D = DeadEndIcon;
				Numbers[count].CurrentButton.isEnabled = true;
				
			}else if(count < Singleton<GameData>.Instance.GetIndexForOpenedLevel()){
				
				Numbers[count].Icon.gameObject.SetActive(false);
				Numbers[count].CurrentButton.isEnabled = true;
				
			}else if(count == Singleton<GameData>.Instance.GetIndexForOpenedLevel()){
				
				Numbers[count].Icon.gameObject.SetActive(true);
				Numbers[count].Icon.sprite2D = UnLockedIcon;
				Numbers[count].CurrentButton.isEnabled = true;
				
			}else{
				Numbers[count].Icon.gameObject.SetActive(true);
				Numbers[count].Icon.sprite2D = LockedIcon;
				Numbers[count].CurrentButton.isEnabled = true;
			}
		}
	}
	
	void Awake(){
		RefreshLockedButtons();
	}
	
	IEnumerator ShowNextUnLockLevelIndicator(float delayTime){
		yield return new WaitForSeconds(delayTime);
		RefreshLockedButtons();
	}
	
	
	
	public void UnLockCurrentLevel(){
		int CurrentLevel 			= Singleton<GameData>.Instance.GetCurrentLevel();
		int CurrentIndex			= Singleton<GameData>.Instance.GetIndexForCurrentLevel(CurrentLevel);
		
		UnLockLevelIndex(CurrentIndex);
		
	}
	
	/// <summary>
	/// levelIndex is one-based, so index 3 touches Numbers[2]. The icon is hidden and the effect
	/// started now; the refresh two seconds later redraws every icon from GameData.
	/// </summary>
	public void UnLockLevelIndex(int levelIndex){
		
		Numbers[levelIndex - 1].Icon.gameObject.SetActive(false);
		Numbers[levelIndex - 1].EffectPoint.SetActive(true);
		
		StartCoroutine(ShowNextUnLockLevelIndicator(2f));
	}
	
	public void UnLockAllLevelIndex(){
		
		for( int count = 0; count < Numbers.Length; count++){
			
			int Level = Singleton<GameData>.Instance.GetLevelAtIndex(count + 1);
			
			if(Level > GameData.MaximumLevel){
				continue;
			}
			
			// Only slots still showing an icon get the effect; dead-end slots are skipped above,
			// so their icon stays.
			if(Numbers[count].Icon.gameObject.activeSelf){
				Numbers[count].Icon.gameObject.SetActive(false);
				Numbers[count].EffectPoint.SetActive(true);
			}
		}
		
		StartCoroutine(ShowNextUnLockLevelIndicator(2f));
	}

}
