/*
 * Fades the alpha of a set of materials between minTween and maxTween. Show, Hide and HideFully
 * arm Update after a coroutine delay, and Update then moves every material at two alpha units per
 * second until all reach the target. The WithOutDelay variants write the target alpha at once
 * without arming Update.
 */
using UnityEngine;
using System.Collections;

public class MaterialTweenAlpha : MonoBehaviour {
	
	public Material[] 		MaterailList;
	
	[Range(0,1)]
	public float 				maxTween = 1.0f;
	[Range(0,1)]
	public float 				minTween = 0.2f;
	
	
	private float				ForwardDelay = 0.4f;
	private float				ForwardDuration = 0.3f;
	
	private float				ReverseDelay = 0.02f;
	private float				ReverseDuration = 0.3f;
	
	private bool				_isActive;
	private bool				_show;
	

	void Update () {
		
		if(!_isActive) return;
		
		bool allChanged = false;
		
		foreach(Material eachMaterial in MaterailList){
			
			Color CurrentColour = eachMaterial.color;
			
			if(_show){
				// The clamp applies one frame after overshooting: at alpha 0.95 with deltaTime 0.1
				// the value becomes 1.15, the next frame sets it to maxTween, and it then counts
				// as finished.
				CurrentColour.a = (CurrentColour.a > maxTween)?maxTween:CurrentColour.a + Time.deltaTime * 2;
				
				if(CurrentColour.a == maxTween){ eachMaterial.color = CurrentColour; continue; }
			}else{
				CurrentColour.a = (CurrentColour.a < minTween)?minTween:CurrentColour.a - Time.deltaTime * 2;
				
				if(CurrentColour.a == minTween){ eachMaterial.color = CurrentColour; continue; }
				
			}
			
			allChanged = true;
			eachMaterial.color = CurrentColour;
		}
		
		// Stops once no material moved this frame; an empty list stops after the first armed
		// frame.
		if(!allChanged){
			_isActive = false;
		}
	}
	
	protected IEnumerator ShowTween(){
		yield return new WaitForSeconds(ForwardDelay);
		_isActive = true;
		_show = true;
	}
	
	public void Show(){
		StartCoroutine(ShowTween());
	}
	
	public void ShowWithOutDelay(){
		foreach(Material eachMaterial in MaterailList){
			
			Color CurrentColour = eachMaterial.color;
			CurrentColour.a = maxTween;
			eachMaterial.color = CurrentColour;
		}
	}
	
	protected IEnumerator HideTween(){
		yield return new WaitForSeconds(ReverseDelay);
		_isActive = true;
		_show = false;
		
		// Restores the normal floor, since HideFullyTween lowers minTween to zero.
		minTween = 0.2f;
	}
	
	public void Hide(){
		StartCoroutine(HideTween());
	}
	
	public void HideWithOutDelay(){
		foreach(Material eachMaterial in MaterailList){
			
			Color CurrentColour = eachMaterial.color;
			CurrentColour.a = minTween;
			eachMaterial.color = CurrentColour;
		}
	}
	
	protected IEnumerator HideFullyTween(){
		yield return new WaitForSeconds(ReverseDelay);
		_isActive = true;
		_show = false;
		// A zero floor lets Update fade the materials out completely; the next Hide raises it back
		// to 0.2.
		minTween = 0.0f;
	}
	
	public void HideFully(){
		StartCoroutine(HideFullyTween());
	}
	
	public void HideFullyWithOutDelay(){
		foreach(Material eachMaterial in MaterailList){
			
			Color CurrentColour = eachMaterial.color;
			CurrentColour.a = 0.0f;
			eachMaterial.color = CurrentColour;
		}
	}
}
