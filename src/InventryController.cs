/*
 * Panel screen that shows exactly one of eight prebuilt layouts, picked by which free unlock
 * options GameData marks as already used. Each Show method first deactivates every layout, then
 * activates one through an if-else chain over the used flags, and finally shows the screen through
 * ScreenHelper.
 */
using UnityEngine;

public class InventryController : ScreenHelper 
{
	public GameObject Upgrade_Only;
	public GameObject Upgrade_FB;
	public GameObject Upgrade_Review;
	public GameObject Upgrade_Add;
	public GameObject Upgrade_FB_Review;
	public GameObject Upgrade_FB_Add;
	public GameObject Upgrade_Review_Add;
	public GameObject Upgrade_FB_Review_Add;
	
	public void ShowLevelSelectionInventry()
	{
		// All eight layouts are cleared first, so one left active by an earlier call cannot stay
		// visible.
		Upgrade_Only.SetActive(false);
		Upgrade_FB.SetActive(false);
		Upgrade_Review.SetActive(false);
		Upgrade_Add.SetActive(false);
		Upgrade_FB_Review.SetActive(false);
		Upgrade_FB_Add.SetActive(false);
		Upgrade_Review_Add.SetActive(false);
		Upgrade_FB_Review_Add.SetActive(false);
		
		// The checks run from most options used to fewest, and the first full match wins. If only
		// GameReview is used, every earlier test fails and Upgrade_FB_Add is chosen.
		if(Singleton<GameData>.Instance.IsInventry(InventryType.FBLike) && Singleton<GameData>.Instance.IsInventry(InventryType.GameReview) && Singleton<GameData>.Instance.IsInventry(InventryType.Advertisment) )
		{
			Upgrade_Only.SetActive(true);
		}
		else if(Singleton<GameData>.Instance.IsInventry(InventryType.GameReview) && Singleton<GameData>.Instance.IsInventry(InventryType.Advertisment) )
		{
			Upgrade_FB.SetActive(true);
		}
		else if(Singleton<GameData>.Instance.IsInventry(InventryType.FBLike) && Singleton<GameData>.Instance.IsInventry(InventryType.Advertisment) )
		{
			Upgrade_Review.SetActive(true);
		}
		
		else if(Singleton<GameData>.Instance.IsInventry(InventryType.FBLike) && Singleton<GameData>.Instance.IsInventry(InventryType.GameReview) )
		{
			Upgrade_Add.SetActive(true);
		}
		else if(Singleton<GameData>.Instance.IsInventry(InventryType.Advertisment) )
		{
			Upgrade_FB_Review.SetActive(true);
		}
		else if(Singleton<GameData>.Instance.IsInventry(InventryType.GameReview) )
		{
			Upgrade_FB_Add.SetActive(true);
		}
		else if(Singleton<GameData>.Instance.IsInventry(InventryType.FBLike) )
		{
			Upgrade_Review_Add.SetActive(true);
		}
		else
		{
			Upgrade_FB_Review_Add.SetActive(true);
		}
		this.Show();
		
	}
	/// <summary>
	/// Only the Facebook and review flags are checked here, so the choice falls among four layouts
	/// and the other four stay off.
	/// </summary>
	public void ShowUnLockInventry()
	{
		
		Upgrade_Only.SetActive(false);
		Upgrade_FB.SetActive(false);
		Upgrade_Review.SetActive(false);
		Upgrade_Add.SetActive(false);
		Upgrade_FB_Review.SetActive(false);
		Upgrade_FB_Add.SetActive(false);
		Upgrade_Review_Add.SetActive(false);
		Upgrade_FB_Review_Add.SetActive(false);
		
		if(Singleton<GameData>.Instance.IsInventry(InventryType.FBLike) && Singleton<GameData>.Instance.IsInventry(InventryType.GameReview))
		{
			Upgrade_Only.SetActive(true);
		}
		else if(Singleton<GameData>.Instance.IsInventry(InventryType.GameReview) )
		{
			Upgrade_FB.SetActive(true);
		}
		else if(Singleton<GameData>.Instance.IsInventry(InventryType.FBLike))
		{
			Upgrade_Review.SetActive(true);
		}
		else
		{
			Upgrade_FB_Review.SetActive(true);
		}
		this.Show();
	}
	
	public override void Hide()
	{
		base.Hide();
	}

}
