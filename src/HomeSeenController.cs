/*
 * Runs the home scene: hides banner ads, shows the main menu, and loads the next build index when
 * Play is clicked, while other buttons are only logged. The click handler is attached in Start and
 * removed in OnDestroy.
 */
using UnityEngine;



public class HomeSeenController : MonoBehaviour 
{
    public MainMenuScreenController MainMenuScreenController;

	void Start () 
    {
        Singleton<AddHelper>.Instance.HideBannerAdds();
        TweeenHelper.IsActive = true;
        MainMenuScreenController.Show();
        MainMenuScreenController.ButtonClickEvent +=  ButtonClickEventListener;
	}

    void OnDestroy()
    {
        MainMenuScreenController.ButtonClickEvent -= ButtonClickEventListener;
    }

    protected void ButtonClickEventListener(object sender , ButtonClickEventArgs eventArgs)
    {
        switch (eventArgs.CurrentButton)
        {
            case DallaTec.PanelButton.iButton.Play:
                Application.LoadLevel(Application.loadedLevel + 1);
                break;
            default:

                Debug.Log("Clicked On Other Button ");
                break;
        }
    }

}
