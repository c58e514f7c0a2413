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

        // The spacing run is shared out between the cells: width 900, 3 cells, spacing 10 gives
        // (900 - 20) / 3 = 293.3.
        float horizontal = (rect.rect.width - spaceX) / horizontalAmount;
        float vertical = (rect.rect.height - spaceY) / verticalAmount;

        myGrid.cellSize = new Vector2(horizontal, vertical);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
