/*
 * On each enable it sets the grid's cell height to 50 in the Share state, and otherwise restores
 * the height first seen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharePacksUIFix : MonoBehaviour 
{
	void OnEnable()
	{
		// Running Offset through Invoke puts it after the enable, not inside it.
		Invoke("Offset", 0.00f);
	}

	// The grid's own cell height, given back outside Share.
	float fCellHeight = -1;

	void Offset()
	{
		GridLayoutGroup myGroup = GetComponent<GridLayoutGroup>();
		// The -1 sentinel makes sure the original height is recorded only on the first run.
		if(fCellHeight < 0)
			fCellHeight = myGroup.cellSize.y;

		if(MenuStates.MS.currentState == MenuState.Share) 
		{
			myGroup.cellSize = new Vector2(myGroup.cellSize.x, 50.0f);

		}
		else
			myGroup.cellSize = new Vector2(myGroup.cellSize.x, fCellHeight);
	}

}
