/*
 * Fills a set of two or three character buttons from a Product and plays the chosen character's
 * video. Each SetCharacters method shows one set and hides the other. It then copies names, video
 * URLs and sprites into the matching arrays. The Choose methods play the stored video and send an
 * analytics event with the character name.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoChooseCharacter : MonoBehaviour
{
    public static VideoChooseCharacter VCC;

    public GameObject goSetOf2;
    public GameObject goSetOf3;

    public Character[] characterSetOf2;
    public Character[] characterSetOf3;

    public Image[] imageSetOf2;
    public Image[] imageSetOf3;

    void Awake()
    {
        VCC = this;
    }

    public void ChooseCharacterSetOf2(int i)
    {
        YoutubeVideo_Old.Instance.PlayVideo(characterSetOf2[i].VideoName);

        // The event name is "video_viewed_" followed by the stored character name.
        AnalyticsManager.AM.SendEvent("video_viewed_" + characterSetOf2[i].Name);
    }

    public void ChooseCharacterSetOf3(int i)
    {
        YoutubeVideo_Old.Instance.PlayVideo(characterSetOf3[i].VideoName);

        AnalyticsManager.AM.SendEvent("video_viewed_" + characterSetOf3[i].Name);
    }

    public void SetCharacters2(Product myPack)
    {
        print("SetCharacters2");

        goSetOf2.SetActive(true);
        goSetOf3.SetActive(false);

        // Character names start at index 1 but URLs start at 0, so characters[1] pairs with
        // videoURL[0]. The product needs at least three names and two URLs.
        characterSetOf2[0].Name = myPack.characters[1];
        characterSetOf2[0].VideoName = myPack.videoURL[0];

        string charName = myPack.characters[1];
        // The sprite is loaded from a Resources path built from the lowercased name.
        // Resources.Load returns null if no sprite is found there.
        imageSetOf2[0].sprite = Resources.Load<Sprite>("Characters/" + charName.ToLower());

        characterSetOf2[1].Name = myPack.characters[2];
        characterSetOf2[1].VideoName = myPack.videoURL[1];

        string charName1 = myPack.characters[2];
        imageSetOf2[1].sprite = Resources.Load<Sprite>("Characters/" + charName1.ToLower());
    }

    public void SetCharacters2Story(Product myPack)
    {
        print("SetCharacters2Story");

        goSetOf2.SetActive(true);
        goSetOf3.SetActive(false);

        // Unlike SetCharacters2, names start at index 0 here, so two names and two URLs are
        // enough.
        characterSetOf2[0].Name = myPack.characters[0];
        characterSetOf2[0].VideoName = myPack.videoURL[0];

        string charName = myPack.characters[0];
        imageSetOf2[0].sprite = Resources.Load<Sprite>("Characters/" + charName.ToLower());

        characterSetOf2[1].Name = myPack.characters[1];
        characterSetOf2[1].VideoName = myPack.videoURL[1];

        string charName1 = myPack.characters[1];
        imageSetOf2[1].sprite = Resources.Load<Sprite>("Characters/" + charName1.ToLower());
    }

    public void SetCharacters3(Product myPack)
    {
        goSetOf2.SetActive(false);
        goSetOf3.SetActive(true);

        // Again names are one ahead of URLs, so the product needs four names and three URLs.
        characterSetOf3[0].Name = myPack.characters[1];
        characterSetOf3[0].VideoName = myPack.videoURL[0];

        string charName = myPack.characters[1];
        imageSetOf3[0].sprite = Resources.Load<Sprite>("Characters/" + charName.ToLower());

        characterSetOf3[1].Name = myPack.characters[2];
        characterSetOf3[1].VideoName = myPack.videoURL[1];

        string charName1 = myPack.characters[2];
        imageSetOf3[1].sprite = Resources.Load<Sprite>("Characters/" + charName1.ToLower());

        characterSetOf3[2].Name = myPack.characters[3];
        characterSetOf3[2].VideoName = myPack.videoURL[2];

        string charName2 = myPack.characters[3];
        imageSetOf3[2].sprite = Resources.Load<Sprite>("Characters/" + charName2.ToLower());
    }
}
