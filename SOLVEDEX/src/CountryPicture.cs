using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Change the picture of a country depending on the country code
/// If the asset for a country don't exist, it sets US as default
/// </summary>
public class CountryPicture : MonoBehaviour
{
    public void RefreshForCountry(string country)
    {
        Image image = GetComponent<Image>();
        Sprite pictureSprite = Resources.Load<Sprite>("CountryPictures/" + country);

        if (pictureSprite != null)
        {
            image.sprite = pictureSprite;
        }
        else
        {
            pictureSprite = Resources.Load<Sprite>("CountryPictures/US");
            image.sprite = pictureSprite;
        }
    }
}
