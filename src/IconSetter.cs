/*
 * Copies a sprite, a price string and an insufficient-funds flag from the ShopLink's shop FSM
 * variables into an Image and a price text. Each string field gives the name of one of those FSM
 * variables.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class IconSetter : MonoBehaviour
{
	public ShopLink shopLink;
	public Image icon;
	public TextMeshProUGUI priceText;
	public string spriteFsmString;
	public string priceFsmString;
	public string reddenFsmBool; 
	private Color priceColor;

	void Awake()
	{
		// The text's starting colour is cached here so that ChangePrice can restore it after
		// showing the insufficient-funds colour.
		priceColor = priceText.color;
	}
	
	void OnEnable()
	{
		// Falls back to the first ShopLink in the scene. If there is none, both Change methods do
		// nothing.
		if (shopLink == null)
			shopLink = FindObjectOfType<ShopLink>();
	}

	public void ChangeIcon()
	{
		if (shopLink != null)
		{
			Debug.Log("changing icon");
			// A value that is not a Sprite makes the `as` cast return null and leaves the image
			// with no sprite.
			icon.sprite = shopLink.shopFsm.FsmVariables.FindFsmObject(spriteFsmString).Value as Sprite;
		}
	}

	public void ChangePrice()
	{
		if (shopLink != null)
		{
			Debug.Log("changing price");
			priceText.text = shopLink.shopFsm.FsmVariables.FindFsmString(priceFsmString).Value;
			var redden = shopLink.shopFsm.FsmVariables.FindFsmBool(reddenFsmBool).Value;
			// Red while the funds fall short, the text's own colour again once they cover the price.
			if (redden)
			{
				priceText.color = shopLink.insuffFundsColor;
			}
			else
			{
				priceText.color = priceColor;
			}
		}
	}
}
