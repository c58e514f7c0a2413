using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sizes grid cells so horizontalAmount x verticalAmount cells fill the rect; runs once in Start.
/// </summary>
public class UIGridCellSize : MonoBehaviour
{
    public GridLayoutGroup myGrid;
    public float horizontalAmount;
    public float verticalAmount;

    RectTransform rect;

    // Use this for initialization
    void Start()
    {
        rect = GetComponent<RectTransform>();

        float spaceX = myGrid.spacing.x * (horizontalAmount - 1);
        float spaceY = myGrid.spacing.y * (verticalAmount - 1);

        // Subtracts the whole spacing run from each cell: width 900, 3 cells, spacing 10 gives 300
        // - 20 = 280.
        float horizontal = (rect.rect.width / horizontalAmount) - spaceX;
        float vertical = (rect.rect.height / verticalAmount) - spaceY;

        myGrid.cellSize = new Vector2(horizontal, vertical);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
