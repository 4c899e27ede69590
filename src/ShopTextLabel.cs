using UnityEngine;

public class ShopTextLabel : MonoBehaviour
{
    public int id;
    private UILabel label;

    // Use this for initialization
    void Start ()
    {
        label = GetComponent<UILabel>();
    }
	
    // Update is called once per frame
    void Update ()
    {
        // Shows the store's localized price only while online; otherwise a generic buy word.
        if (InternetChecker.internetOn)
        {
            // id indexes the product list directly, so it must match the product's position there.
            label.text = Purchaser.m_Controller.products.all[id].metadata.localizedPriceString;
        }
        else
        {
            label.text = Words.buy;
        }
    }
}
