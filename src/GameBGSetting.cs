/*
 * Scales the top and bottom background overlays to suit the board size read from the scene's
 * TileLayOut at Awake. The row count picks the case and, for 5 to 8 rows, the column count picks
 * within it; each match sets a vertical scale of 1.25 or 1.4 on both overlays. Board sizes not
 * listed below leave both overlay scales as they were.
 */
using UnityEngine;

public class GameBGSetting : MonoBehaviour
{
    /// <summary>
    /// Both overlays must be assigned before Awake; TopOverLay always gets the negated vertical
    /// scale of BottomOverLay, so it is mirrored top to bottom.
    /// </summary>
    public Transform TopOverLay;
    public Transform BottomOverLay;
    // Use this for initialization

    void Awake()
    {
        // Needs exactly one TileLayOut in the scene by Awake; if none is found, tileLayOut is null
        // and the next line throws.
        TileLayOut tileLayOut = (TileLayOut)FindObjectOfType(typeof(TileLayOut));
        int rows = tileLayOut.NumberOfRows;
        int col = tileLayOut.NumberOfCols;
        // There is no default case: rows outside 3 to 8 change nothing. For example rows 9 leaves
        // both scales untouched.
        switch (rows)
        {
            // Any 3- or 4-row board uses 1.25 whatever its column count.
            case 3:
                TopOverLay.localScale = new Vector3(2f, -1.25f, 1f);
                BottomOverLay.localScale = new Vector3(2f, 1.25f, 1f);
                break;
            case 4:
                TopOverLay.localScale = new Vector3(2f, -1.25f, 1f);
                BottomOverLay.localScale = new Vector3(2f, 1.25f, 1f);
                break;
            // 5 rows uses 1.4 for 4 columns and 1.25 for 5 columns; any other column count leaves
            // the scale unchanged.
            case 5:
                if (col == 4)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 5)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.25f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.25f, 1f);
                }
                break;
            // 6 rows uses 1.4 for 3 to 5 columns and 1.25 only when there are 6 columns, e.g. a
            // 6x6 board gets 1.25 and a 6x4 board gets 1.4.
            case 6:
                if (col == 3)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 4)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 5)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 6)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.25f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.25f, 1f);
                }
                break;
            // 7 and 8 rows use 1.4 for every column count from 3 to 6; other column counts leave
            // the scale unchanged.
            case 7:
                if (col == 3)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 4)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 5)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 6)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                break;
            case 8:
                if (col == 3)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 4)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 5)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                if (col == 6)
                {
                    TopOverLay.localScale = new Vector3(2f, -1.4f, 1f);
                    BottomOverLay.localScale = new Vector3(2f, 1.4f, 1f);
                }
                break;
        }


    }
}
