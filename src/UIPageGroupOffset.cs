using UnityEngine;
using UnityEngine.UI;

public class UIPageGroupOffset : MonoBehaviour
{

    //16x9 - 1.77777
    //16x10 - 1.6
    //4x3 - 1.33333

    // Use this for initialization
    void OnEnable()
    {
        // Deferred to a later frame so the camera and menu state are settled before the cell size
        // is read.
        Invoke("Offset", 0);
    }

    //offsets the cell size to display properly on screens narrower than 16x9
    void Offset()
    {
        GridLayoutGroup glgTemp = GetComponent<GridLayoutGroup>();

        float ar = Camera.main.aspect;
        // Below the 16:9 ratio, the cell height per menu is overridden; other states keep the
        // grid's own size.
        if (ar < 1.7777777f)
        {
            switch (MenuStates.MS.currentState)
            {
                case MenuState.MyCollection:
                    glgTemp.cellSize = new Vector2(glgTemp.cellSize.x, 270);
                    break;
                case MenuState.WishList:
                    glgTemp.cellSize = new Vector2(glgTemp.cellSize.x, 260);
                    break;
                case MenuState.Packs_SubView:
                    glgTemp.cellSize = new Vector2(glgTemp.cellSize.x, 265);
                    break;
            }
        }
    }
}
