// Stand-in for the Facebook SDK for Unity's example menus (Facebook.Unity.Example): the menu base,
// its log view and constants. A menu draws its buttons each frame from OnGUI; a press made through
// Press(label) is taken by that label's button on the next frame.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
        private List<string> drawing = new List<string>();
        private List<string> drawn = new List<string>();
        private string pressed;

        /// <summary>
        /// The labels of the buttons drawn on the last frame.
        /// </summary>
        public IList<string> Labels
        {
            get { return drawn.AsReadOnly(); }
        }

        public string Status { get; protected set; } = "Ready";

        /// <summary>
        /// The text of the last result handled.
        /// </summary>
        public string LastResponse { get; private set; } = string.Empty;

        /// <summary>
        /// Presses the button with this label; a label not drawn on the next frame is not pressed.
        /// </summary>
        public void Press(string label)
        {
            pressed = label;
        }

        protected abstract void GetGui();

        protected bool Button(string label)
        {
            drawing.Add(label);
            if (label == pressed)
            {
                pressed = null;
                return true;
            }
            return false;
        }

        protected void HandleResult(IResult result)
        {
            if (!string.IsNullOrEmpty(result.Error))
            {
                Status = "Error";
                LastResponse = "Error Response: " + result.Error;
            }
            else if (result.Cancelled)
            {
                Status = "Cancelled";
                LastResponse = "Cancelled Response: " + result.RawResult;
            }
            else if (!string.IsNullOrEmpty(result.RawResult))
            {
                Status = "Success";
                LastResponse = "Success Response: " + result.RawResult;
            }
            else
            {
                Status = "Empty";
                LastResponse = "Empty Response";
            }
            LogView.AddLog(LastResponse);
        }

        void OnGUI()
        {
            drawing.Clear();
            GetGui();
            List<string> last = drawn;
            drawn = drawing;
            drawing = last;
            pressed = null;
        }
    }

    public static class LogView
    {
        public static void AddLog(string log)
        {
            Debug.Log(log);
        }
    }

    public static class Constants
    {
        /// <summary>
        /// The stand-in platform is a phone.
        /// </summary>
        public static bool IsMobile
        {
            get { return true; }
        }
    }
}
