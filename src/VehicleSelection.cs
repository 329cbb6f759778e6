/*
 * Keeps the chosen vehicle and colour indices and prices them from the arrays. Buying opens the
 * purchasing pop-up, told whether the Gold pref covers the price; purchasing subtracts the price
 * from Gold and marks the item owned in PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// Main menu: the active vehicle and colour, and their purchase with gold through the purchasing
/// pop-up.
/// </summary>
public class VehicleSelection : MonoBehaviour {

    public int[] vehiclePrices, colorPrices;
    public PurchasingPopUp purchasingPopUp;

    int activeVehicle, activeColor;

    public void SelectVehicle(int index)
    {
        activeVehicle = index;
    }

    public void SelectColor(int index)
    {
        activeColor = index;
    }

    public void BuyVehicle()
    {
        PopUpShow(true, vehiclePrices[activeVehicle]);
    }

    public void BuyColor()
    {
        PopUpShow(false, colorPrices[activeColor]);
    }

    void PopUpShow(bool purchasingType, int price)
    {
        purchasingPopUp.PurchasingType = purchasingType;
        purchasingPopUp.isPurchase = PlayerPrefs.GetInt("Gold") >= price;
        purchasingPopUp.gameObject.SetActive(true);
    }

    public void PurchaseActiveVehicle()
    {
        Purchase(vehiclePrices[activeVehicle], "Vehicle" + activeVehicle);
    }

    public void PurchaseActiveColor()
    {
        // The key names the active vehicle too, so colour 1 on vehicle 2 is owned as Color2_1.
        Purchase(colorPrices[activeColor], "Color" + activeVehicle + "_" + activeColor);
    }

    void Purchase(int price, string owned)
    {
        PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - price);
        PlayerPrefs.SetInt(owned, 1);
    }
}
