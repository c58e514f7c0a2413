/*
 * Builds a row of page-indicator icons and highlights the one for the current page. StartView
 * sizes the RectTransform to amountToSpawn × objectWidth and spawns that many icons into
 * icons[1..n], leaving icons[0] unused, so page p maps to icons[p + 1]. ChangePage is subscribed
 * to the PageScroll's page delegate in Start and swaps the sprites to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageView : MonoBehaviour 
{
    public PageScroll scroll;                            
    public float objectWidth;
    public float width;
    public int amountOfObjectsToSpawn;
    public GameObject goSpawnObject;
	public Sprite pageDot;                                
    public Sprite pageCircle;
    
	public Image[] icons;
	public Image img;                            
	
	void Start()
    {
		img.enabled = false;
		
		if (scroll != null)
			scroll.dOnChangePage += ChangePage;
    }

    void ChangePage(int page)
    {
        for (int i = 0; i < icons.Length; i++)
        {
            if (icons[i] != null)
            {
                if (i == page + 1)
                {
                    icons[i].sprite = pageDot;
                }
                else
                {
                    icons[i].sprite = pageCircle;
                }
            }
        }
    }

    public void ClearIcons()
    {
        for (int i = 0; i < icons.Length; i++)
        {
            if (icons[i] != null)
                Destroy(icons[i].gameObject);
        }
    }

    public void StartView(int amountToSpawn)
    {
        amountOfObjectsToSpawn = amountToSpawn;
        width = amountOfObjectsToSpawn * objectWidth;
        RectTransform rt = GetComponent<RectTransform>();
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);

        SpawnObjects();
        
		// The first page is marked straight away because no page change has been announced yet.
		if (icons[1] != null)
            icons[1].sprite = pageDot;
    }

    void SpawnObjects()
    {
        for (int i = 1; i < amountOfObjectsToSpawn + 1; i++)
        {
            GameObject newObject = (GameObject)Instantiate(goSpawnObject, transform.position, goSpawnObject.transform.rotation);
            icons[i] = newObject.GetComponent<Image>();
            newObject.transform.SetParent(transform);
            float space = width / amountOfObjectsToSpawn;
            // Icon i is centred at -width/2 + space·i - objectWidth/2. With 3 icons 20 wide, width
            // is 60 and the icons sit at -20, 0 and 20.
            float pos = -(width / 2) + (space * i) - (objectWidth / 2);
            RectTransform thisRect = newObject.GetComponent<RectTransform>();
            thisRect.anchoredPosition = new Vector2(pos, 0);                        
        }
    }
}
