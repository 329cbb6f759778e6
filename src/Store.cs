/*
 * Store panel that slides in through its tween on Start and fills the gold-pack price labels. Each
 * label uses IntegrationManager's localized price for its SKU, or falls back to the PriceVales
 * entry plus ".99$". The buttons close the panel or pass a pack id to IntegrationManager as a
 * consumable purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {

   


    public TweenPosition tweenPos;
    public Text[] goldPrices;

    public int[] PriceVales = new int[3] { 3, 5, 7};
    public string[] SKU = new string[3] { "gp_1", "gp_2", "gp_3" };

    void Start()
    {

        tweenPos.enabled = true;

        tweenPos.ResetToBeginning();

        tweenPos.PlayForward();

        SetServerValues();
    }

    void SetServerValues()
    {
        print("server values");

        // Loops over PriceVales, so SKU and goldPrices need at least as many entries. For example,
        // an empty price for "gp_2" shows "5.99$".
        for (int i = 0; i < PriceVales.Length; i++)
        {

            string p = IntegrationManager.Instance.getLocalizePrice(SKU[i]);

            if (p != string.Empty)
            {
                goldPrices[i].text = p;
            }
            else
            {

                goldPrices[i].text = PriceVales[i] + ".99$";
            }
        }

    }


    public void BackBtnClicked()
    {

        // In MainMenu the panel is destroyed; in any other scene it is only hidden.
        if(SceneManager.GetActiveScene().name == "MainMenu")
        {
            Destroy(this.gameObject);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
        
    }
    public void Back_BtnClicked()
    {

            this.gameObject.SetActive(false);

    }

    // Currency pack buy 
    public void CurrencyPack(string val)
    {
        IntegrationManager.Instance.Purchase_Consumable(val);
    }
}
