/*
 * Sizes the cells of a grid layout from this object's rect so that a set number fit across. Change
 * runs on enable, on start and whenever the rect's dimensions change, but the resize path runs
 * only after Change has cached the rect.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicCellSize : MonoBehaviour
{
    public GridLayoutGroup gridLayoutGroup;
    RectTransform rect;

    public float height;
    public int horizontalAmount;
    public int verticalAmount;
    public Vector2 spacing;

    public bool bUseRectHeight;
    public bool bUseCellHeight;
    public bool bSingleRow;

    public int cellCount = 2;


    private void OnEnable()
    {
        Change();
    }

    // Use this for initialization
    void Start()
    {
        Change();
    }

    void Change()
    {
        rect = GetComponent<RectTransform>();

        if (bSingleRow)
        {
            gridLayoutGroup.constraint = GridLayoutGroup.Constraint.FixedRowCount;
            gridLayoutGroup.constraintCount = 1; 
        }
        

        // Example: a rect 1000 wide with horizontalAmount 4 and spacing.x 10 gives cells 240 wide;
        // a horizontalAmount of 0 makes the width infinite.
        float _width = rect.rect.width / horizontalAmount - spacing.x;
        gridLayoutGroup.spacing = spacing;

        if (!bUseRectHeight)
        {
            gridLayoutGroup.cellSize = new Vector2(_width, _width);
        }
        else if (bUseRectHeight)
        {
            float _height = rect.rect.height;
            gridLayoutGroup.cellSize = new Vector2(_width, _height);
        }

        // This mode is checked after the others, so when set it overrides their height with the
        // rect height split into verticalAmount rows.
        if (bUseCellHeight)
        {
            float _height = rect.rect.height / verticalAmount;
            gridLayoutGroup.cellSize = new Vector2(_width, _height);
        }

        // The count includes this object's own RectTransform and those of active descendants at
        // any depth, not only the direct cells.
        cellCount = GetComponentsInChildren<RectTransform>().Length;
    }

    void OnRectTransformDimensionsChange()
    {
        if (gridLayoutGroup != null && rect != null)
        {
            // On resize the cells are sized again as in Change, with spacing and height mode.
            Change();
        }
    }
}
