/*
 * Tests for the store screen. Store() builds a StoreHandler, wires its button fields to scene
 * objects and loads the scene. One test checks that a click does nothing until SoomlaStore.paid is
 * set. The other checks that owned upgrades start hidden and that a remove-ads purchase hides its
 * button and silences ads.
 */
using System.Linq;
using System.Reflection;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StoreTests : SceneTest
{
    StoreHandler Store()
    {
        scene.Sound();
        var store = scene.Add<StoreHandler>("Store");
        // Reflection fills every public GameObject field with an object of the same name, so a
        // button field added to StoreHandler is wired without changing this helper.
        foreach (var field in typeof(StoreHandler).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(store, scene.Obj(field.Name));
        }
        scene.Load();
        return store;
    }

    [Fact]
    public void UnpaidPurchaseChangesNothingAndAPaidOneSavesTheUpgrade()
    {
        var store = Store();
        store.InAppClicked("double_time");
        Assert.True(store.doubleTimeButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime, 0));

        SoomlaStore.paid = true;
        store.InAppClicked("double_time");
        Assert.False(store.doubleTimeButton.activeSelf);
        Assert.False(store.doubleTimeButtonLevelFail.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime, 0));
    }

    [Fact]
    public void OwnedUpgradesStayHiddenAndRemovedAdsShowNoMore()
    {
        PlayerPrefs.SetInt(MyPlayerPrefs.doubleTime, 1);
        PlayerPrefs.SetInt(MyPlayerPrefs.doubleStamina, 1);
        PlayerPrefs.SetInt(MyPlayerPrefs.doubleHealth, 1);
        var store = Store();
        Assert.False(store.doubleTimeButton.activeSelf || store.doubleStaminaButton.activeSelf || store.doubleHealthButton.activeSelf);
        Assert.True(store.removeAdsButton.activeSelf);

        // The product id is read from the private removeAds field, so the test passes whatever id
        // the handler keeps there.
        store.PurchaseSuccessful((string)typeof(StoreHandler).GetField("removeAds", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(store));
        Assert.False(store.removeAdsButton.activeSelf);
        // Clearing the log first means the Empty check sees only what showAd and showBanner log
        // after the purchase.
        Host.Log.Clear();
        ConsoliGSSUtills.showAd(2);
        ConsoliGSSUtills.showBanner();
        Assert.Empty(Host.Log);

        store.BackButtonClicked();
        Assert.Equal("GamePlayBackUp 2", SceneManager.GetActiveScene().name);
    }
}
