/*
 * Tests the skin shop items and the money text, each on a scene newly built by GameScene.Load.
 * Each test moves time with GameScene.Run or Time.RunFrame, or sets PlayerWarehouse.PlayerMoney,
 * and then reads what the scene shows. Clicks go straight to SkinItem.OnPointerClick, so no event
 * system is involved. Item indexes are fixed by the scene: 0 is the ball, 1 is the striped skin
 * and 6 is gold.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The skin shop and the money text, each through a newly loaded scene.
/// </summary>
public class SkinShopTests
{
    [Fact]
    public void SkinItemsShowLabelsIconsPreviewsAndFlashOncePaid()
    {
        var scene = GameScene.Load();
        var items = scene.SkinItems;
        PlayerWarehouse.PlayerMoney = 50;
        GameScene.Run(0.3f);

        // Expected label per item index: item 0 shows none because it is unlocked, items 2 and 3
        // ask for a share, item 4 asks for a video ad, and the rest show the plain locked label.
        var labels = new[] { null, "LockLabelLocked", "LockLabelShareToSns", "LockLabelShareToSns", "LockLabelVideoAd", "LockLabelLocked", "LockLabelLocked" };
        Assert.Equal(labels, items.ConvertAll(GameScene.ShownLabel));
        // Item 5 shows the plain locked label, yet its lock state is DownloadGame.
        Assert.Equal(GameSkinItemBase.LockState.DownloadGame, items[5].SkinLockState);
        Assert.Equal(new[] { "Facebook", "Twitter" }, items.GetRange(2, 2).ConvertAll(item => item.GetComponentInChildren<LockLabelShareToSns>().ShareIconName));
        // Of the icons under item 3's share label, exactly one may be active.
        Assert.Single(GameScene.Children(items[3].transform.Find("LockLabelShareToSns")), icon => icon.gameObject.activeSelf);
        // Only the first two items have a preview; item 2, a share-locked item, has none.
        Assert.Equal(new[] { true, true, false }, items.GetRange(0, 3).ConvertAll(item => item.GetSkinItemPreview() != null));
        Assert.Equal(new Color(1, 1, 1), items[1].GetComponent<Image>().color);

        // At 50 money item 1 stays plain white. After money rises to 100, both items are refreshed
        // and 0.3 s of frames pass. Item 1's image then differs from white, while item 6's image
        // stays white.
        PlayerWarehouse.PlayerMoney = 100;
        items[1].Refresh();
        items[6].Refresh();
        GameScene.Run(0.3f);
        Assert.NotEqual(new Color(1, 1, 1), items[1].GetComponent<Image>().color);
        Assert.Equal(new Color(1, 1, 1), items[6].GetComponent<Image>().color);
    }

    [Fact]
    public void ClickingSkinItemsSelectsUnlockedAndReportsLocked()
    {
        var scene = GameScene.Load();
        // One zero-length frame runs every Start before any click.
        Time.RunFrame(0);
        var (ball, striped, gold) = (scene.SkinItems[0], scene.SkinItems[1], scene.SkinItems[6]);
        GameSkinItemBase clicked = null;
        GameSkinItemBase unlocked = null;
        // The handlers store the item that raised each event, so Assert.Same can check the sender.
        gold.onLockedSkinItemClick += item => clicked = item;
        striped.onSkinItemUnlocked += item => unlocked = item;

        Click(ball);
        Assert.True(ball.transform.Find("Checked").gameObject.activeSelf);
        Assert.Equal("Ball", Player(scene).name);
        Click(gold);
        // Item 5 is locked too. Only gold has a handler, so clicked must still hold gold, and
        // neither locked item becomes selected.
        Click(scene.SkinItems[5]);
        Assert.Same(gold, clicked);
        Assert.False(gold.GetComponent<SkinItem>().Selected || scene.SkinItems[5].GetComponent<SkinItem>().Selected);

        // Unlocking raises onSkinItemUnlocked, hides the lock label and drops the preview before
        // any click.
        striped.Unlock();
        Assert.Same(striped, unlocked);
        Assert.Null(GameScene.ShownLabel(striped));
        Assert.Null(striped.GetSkinItemPreview());
        Click(striped);
        Assert.True(striped.GetComponent<SkinItem>().Selected);
        // Selecting striped deselects the ball and hides its Checked mark, so at most one item is
        // selected at a time.
        Assert.False(ball.GetComponent<SkinItem>().Selected || ball.transform.Find("Checked").gameObject.activeSelf);
        Assert.Equal("Striped", Player(scene).name);
    }

    [Fact]
    public void MoneyTextFollowsPlayerMoneyWhileEnabled()
    {
        var scene = GameScene.Load();
        var text = scene.MoneyText.GetComponent<Text>();
        // Nothing sets the money here, so 120 is what the scene shows straight after Load.
        Assert.Equal("120", text.text);

        PlayerWarehouse.PlayerMoney = 300;
        Assert.Equal("300", text.text);
        // While its object is inactive, the text ignores changes. On reactivation it shows the
        // current 400, not the last value it saw, 300.
        scene.MoneyText.gameObject.SetActive(false);
        PlayerWarehouse.PlayerMoney = 400;
        Assert.Equal("300", text.text);
        scene.MoneyText.gameObject.SetActive(true);
        Assert.Equal("400", text.text);
    }

    private static void Click(GameSkinItemBase item)
    {
        // An empty PointerEventData is enough, since the handler is called directly.
        item.GetComponent<SkinItem>().OnPointerClick(new PointerEventData());
    }

    /// <summary>
    /// The one player under the main game controller, active.
    /// </summary>
    private static GameObject Player(GameScene scene)
    {
        // Exactly one child of the main controller may be active. The player's name, such as Ball
        // or Striped, tells which skin was chosen.
        Assert.Single(GameScene.Children(scene.Main.transform), player => player.gameObject.activeSelf);
        return scene.Main.transform.GetChild(0).gameObject;
    }
}
