/*
 * At launch, starts the game's services in a fixed order, starts looping music and enables screen
 * input through TweeenHelper.IsActive. It then loads the next scene in build order after
 * DelayToLoad seconds.
 */
using UnityEngine;
using System.Collections;
using Audio.AudioClips;

public class SplashSceenController : MonoBehaviour {
	
	
	[Range(0,10)]
	public float	DelayToLoad = 0;

	
	void Start () {
		Singleton<LevelDataHelper>.Instance.Initalise();
		Singleton<AudioPlayerController>.Instance.Load();
		
		Singleton<InAppPurchaseHelper>.Instance.Initalise();
		
		Singleton<FacebookHelper>.Instance.Initalise();
		
		Singleton<AddHelper>.Instance.InitaliseBannerAdds();
		Singleton<AddHelper>.Instance.InitaliseInterstitialAdds();
		Singleton<AddHelper>.Instance.InitaliseVideoAdds();
		Singleton<AddHelper>.Instance.HideBannerAdds();
		
		Singleton<AudioPlayerController>.Instance.PlayClip(AudioClipRef.GameMusic, 0.1f, true);
		
		
		// ScreenHelper and its subclasses ignore button clicks and dismissals until this static
		// flag is set.
		TweeenHelper.IsActive = true;
		StartCoroutine(LoadNextScene());
	}
	
	IEnumerator LoadNextScene(){
		yield return new WaitForSeconds(DelayToLoad);
		
		// Loads the scene whose build index follows the current one.
		Application.LoadLevel( Application.loadedLevel + 1 );	
	}
}
