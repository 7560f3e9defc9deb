/*
 * On start, sets the connector sprite's height to the absolute integer y of InfoAnger plus the
 * connector's integer y plus 25. Row3 uses that value minus 150, and Row1 leaves the height
 * unchanged. For example, y values of -200 and 20 give 245 for Row2 and 95 for Row3.
 */
using UnityEngine;

public class TutorialIndicatorSetUp : MonoBehaviour
{
    public GameObject InfoAnger;
    public GameObject EndPoint;
    public GameObject Connector;

    public enum Row
    {
        Row1,
        Row2,
        Row3,
    }

    public Row CurrentRow = Row.Row2;

    void Start()
    {
        int dist = (int)InfoAnger.transform.localPosition.y;
        dist = ((dist > 0) ? dist : dist * -1);
        dist += (int)Connector.transform.localPosition.y;
        dist = dist + 25;
        if (CurrentRow == Row.Row2)
        {
            Connector.GetComponent<UI2DSprite>().height = dist;
        }
        if (CurrentRow == Row.Row3)
        {
            Connector.GetComponent<UI2DSprite>().height = dist - 150;
        }
    }

}
