/*
 * Sets up a purchase pop-up each time it is enabled. With isPurchase set, it asks for confirmation
 * with yes and no buttons. Otherwise it warns of too little gold and offers the store instead. Yes
 * asks the scene's VehicleSelection to buy the active vehicle or the active colour, depending on
 * PurchasingType, then hides the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchasingPopUp : MonoBehaviour {

    public bool isPurchase;
    public bool PurchasingType;

    public Text msg, title;


    public GameObject noBtn,yesBtn,backBtn,storeBtn,storePop;

    /// <summary>
    /// OnEnable reads isPurchase, so callers must set it before activating the object.
    /// </summary>
    private void OnEnable()
    {
        PopUpInit();
        print("isPurchasing " + isPurchase);
    }

    void PopUpInit()
    {
        

        if (isPurchase)
        {
            noBtn.SetActive(true);
            yesBtn.SetActive(true);
            backBtn.SetActive(false);
            storeBtn.SetActive(false);
            msg.text = "Are You Sure ?";
            title.text = "Confirmation";

        }
        else {

            noBtn.SetActive(false);
            yesBtn.SetActive(false);
            backBtn.SetActive(true);
            storeBtn.SetActive(true);
            msg.text = "Not Enough Gold To Buy This \n Go To Store";
            title.text = "Warning";
        }

        

    }

    public void NoBtnClicked()
    {
        BackBtnClicked();
    }

    public void YesBtnClicked()
    {
        if(PurchasingType)
              FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
        else
             FindObjectOfType<VehicleSelection>().PurchaseActiveColor();

        BackBtnClicked();
    }

    public void BackBtnClicked()
    {
         this.gameObject.SetActive(false);
    }

    public void StoreBtnClicked()
    {
        storePop.SetActive(true);
    }
}
