/*
 * A store screen sells the in-app products. A product button calls InAppClicked with a suffix,
 * which is joined to the prefix to form a SKU and handed to PurchaseItem along with this handler.
 * PurchaseSuccessful matches the returned id against the full product ids. On a match it hides
 * that product's buttons, and for the three boosts it stores 1 in PlayerPrefs. OnEnable reads
 * those stored flags so that already-bought products stay hidden each time the store is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class StoreHandler : MonoBehaviour
{

    public GameObject removeAdsButton, doubleTimeButton, doubleStaminaButton, doubleHealthButton, doubleTimeButtonLevelFail, doubleHealthButtonLevelFail;
    /// <summary>
    /// These full ids are what PurchaseSuccessful compares with, so the suffix given to
    /// InAppClicked must produce exactly one of them.
    /// </summary>
    string removeAds = "com.pelderix.futuristic.airplane.robot.transform.war.remove_ads";
    string doubleTime = "com.pelderix.flying.robot.grand.city.wars.double_time";
    string doubleStamina = "com.pelderix.flying.robot.grand.city.wars.double_stamina";
    string doubleHealth = "com.pelderix.flying.robot.grand.city.wars.double_health";
    string prefix = "com.pelderix.flying.robot.grand.city.wars.";

    void OnEnable()
    {
        HideButtons();
    }

    //------------IN APP PURCHASES------------

    public void InAppClicked(string postfix)
    {
        SoundManager.instance.PlayButtonClickSound();

        // For example, the suffix "double_time" yields the doubleTime id.
        string SKU = prefix + postfix;
        Debug.Log("Going to Purchase " + SKU);
        // This handler is passed along, so the purchase result is expected to come back through
        // PurchaseSuccessful or PurchaseFailed.
        PELDERIXInAppPurchases.PurchaseItem(SKU, this);
    }


    public void PurchaseSuccessful(string id)
    {
        // An id that matches none of the four products changes nothing.
        if (id.Equals(removeAds))
        {
            
            removeAdsButton.SetActive(false);
            // Ad removal goes through removeAds(). This branch writes no PlayerPrefs flag itself.
            ConsoliGSSUtills.removeAds();
            ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Remove Ads Purchased");
            Debug.Log("Remove Ads Purchased");
        }

        else if (id.Equals(doubleTime))
        {
            doubleTimeButton.SetActive(false);
            doubleTimeButtonLevelFail.SetActive(false);
            // Storing 1 is the value HideButtons checks when the store is next enabled.
            PlayerPrefs.SetInt(MyPlayerPrefs.doubleTime, 1);
            ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Double Time Purchased");
            Debug.Log("Double Time Purchased");
        }

        else if (id.Equals(doubleStamina))
        {
            doubleStaminaButton.SetActive(false);
            PlayerPrefs.SetInt(MyPlayerPrefs.doubleStamina, 1);
            ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Double Stamina Purchased");
            Debug.Log("Double Stamina Purchased");

        }

        else if (id.Equals(doubleHealth))
        {
            doubleHealthButton.SetActive(false);
            doubleHealthButtonLevelFail.SetActive(false);
            PlayerPrefs.SetInt(MyPlayerPrefs.doubleHealth, 1);
            ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Double Health Purchased");
            Debug.Log("Double Health Purchased");
        }
    }

    public void PurchaseFailed(string id)
    {
    }


    void HideButtons()
    {
        // Missing keys read as 0, meaning not bought. Only the main buttons are hidden here, not
        // the level-fail copies.
        if (PlayerPrefs.GetInt(MyPlayerPrefs.removeAds, 0) == 1)
        {
            removeAdsButton.SetActive(false);
        }

        if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime, 0) == 1)
        {
            doubleTimeButton.SetActive(false);
        }

        if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleStamina, 0) == 1)
        {
            doubleStaminaButton.SetActive(false);
        }

        if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleHealth, 0) == 1)
        {
            doubleHealthButton.SetActive(false);
        }
    }
    public void BackButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        // Leaves the store by loading the gameplay scene by name.
        Application.LoadLevel("GamePlayBackUp 2");
    }
}
