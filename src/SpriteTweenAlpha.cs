/*
 * Fades sprite renderers the way MaterialTweenAlpha fades materials, but at one alpha unit per
 * second through each renderer's material, skipping null entries. Show records each renderer's
 * shared material before fading in. When a fade-out finishes, Update puts those materials back.
 */
using UnityEngine;

public class SpriteTweenAlpha : MonoBehaviour {
	
	public SpriteRenderer[] 	SpriteList;
	
	public bool					NeverHide = false;
	
	[Range(0,1)]
	public float 				maxTween = 1.0f;
	[Range(0,1)]
	public float 				minTween = 0.2f;
	
	
	private bool				_show;
	private bool				_isActive;
	private Material[]			orginalMaterial;

	void Start () {
		// Sized to SpriteList, so Show must not run before Start.
		orginalMaterial = new Material[SpriteList.Length];
	}
	
	void Update () {
		if(!_isActive) return;
		
		bool allChanged = false;
		
		foreach(SpriteRenderer eachSprite in SpriteList){
			
			// Null entries are skipped here and in Show.
			if(eachSprite == null)continue;
			
			Color CurrentColour = eachSprite.material.color;
			
			if(_show){
				CurrentColour.a = (CurrentColour.a > maxTween)?maxTween:CurrentColour.a + Time.deltaTime * 1;
				
				if(CurrentColour.a == maxTween){ eachSprite.material.color = CurrentColour; continue; }
			}else{
				CurrentColour.a = (CurrentColour.a < minTween)?minTween:CurrentColour.a - Time.deltaTime * 1;
				
				if(CurrentColour.a == minTween){ eachSprite.material.color = CurrentColour; continue; }
				
			}
			
			allChanged = true;
			eachSprite.material.color = CurrentColour;
		}
		
		if(!allChanged){
			_isActive = false;
			
			// Only a finished hide restores the recorded materials, replacing the per-renderer
			// copies that Unity's renderer.material access created during the fade.
			if(!_show){
				for(int count = 0; count < SpriteList.Length; count++){
					SpriteRenderer eachSprite = SpriteList[count];
					if(eachSprite == null)continue;
					
					eachSprite.material = orginalMaterial[count];
				}
			}
		}
	}
	
	public void Show(){
		for(int count = 0; count < SpriteList.Length; count++){
			if(SpriteList[count] == null)continue;
			orginalMaterial[count] = SpriteList[count].sharedMaterial;
		}
		
		_isActive = true;
		_show = true;
	}
	
	public void Hide(){
		// With NeverHide set, the sprites stay at their shown alpha.
		if(NeverHide) return;
		
		_isActive = true;
		_show = false;
	}

}
