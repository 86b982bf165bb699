/*
 * Checks the static string table in JsonReader, the name-based lookups in Helper and the
 * screen-based platform choice in Constants. JsonReader.init reloads the table, so each table test
 * calls it first, and the add-and-remove test ends with a reload that leaves the saved table as it
 * was found.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void JsonReaderLooksUpTheStringTable()
    {
        JsonReader.init();
        Assert.Equal("Play", JsonReader.word(0));
        // An index equal to the table length is one past the end, and the lookup answers with an
        // error text instead of throwing.
        Assert.Equal("Array Index Out of Bounds", JsonReader.word(JsonReader.words().Length));
        Assert.Equal("Shop", JsonReader.wordByKey("shop"));
        Assert.Equal("Key No Found:nope", JsonReader.wordByKey("nope"));
        Assert.Equal(new[] { "Mission Complete" }, JsonReader.wordsWithSubString("Miss").Select(w => w.content));
    }

    [Fact]
    public void JsonReaderAddsSavesAndRemoves()
    {
        JsonReader.init();
        int count = JsonReader.words().Length;
        StringWrapper added = new StringWrapper { content = "Armory" };
        added.RegenerateKey();
        JsonReader.Add(added);
        JsonReader.SaveToTxt();
        JsonReader.init();
        Assert.Equal("Armory", JsonReader.wordByKey(added.key));

        JsonReader.Remove(count);
        JsonReader.SaveToTxt();
        // This removal is never saved, so the reload below brings the first word back and the
        // count matches the one taken before the add.
        JsonReader.Remove(0);
        Assert.Equal("Shop", JsonReader.word(0));
        Assert.Equal("Key No Found:play", JsonReader.wordByKey("play"));
        JsonReader.init();
        Assert.Equal(count, JsonReader.words().Length);
    }

    [Fact]
    public void HelperFindsObjectsAndComponentsUnderARoot()
    {
        GameObject root = new GameObject("Root");
        GameObject child = new GameObject("Child");
        child.transform.parent = root.transform;
        // With the child inactive, the grandchild is still found through it, so the lookups reach
        // objects below an inactive parent.
        child.SetActive(false);
        GameObject grandchild = new GameObject("Grandchild");
        grandchild.transform.parent = child.transform;
        UILabel rootLabel = root.AddComponent<UILabel>();
        UILabel deepLabel = grandchild.AddComponent<UILabel>();

        Assert.Same(root, Helper.GetGameObject(root, "Root"));
        Assert.Same(grandchild, Helper.GetGameObject(root, "Grandchild"));
        Assert.Null(Helper.GetGameObject(root, "Nobody"));
        Assert.Same(deepLabel, Helper.GetComponent(root, "Grandchild", typeof(UILabel)));
        // Components come back with the root's label ahead of the deeper one.
        Assert.Equal(new Component[] { rootLabel, deepLabel }, Helper.GetComponents(root, typeof(UILabel)));
        Component none = rootLabel;
        string errors = Scene.Errors(() => none = Helper.GetComponent(root, "Child", typeof(UILabel)));
        Assert.Null(none);
        Assert.Contains("no component under Root with name:Child", errors);
    }

    [Fact]
    public void ConstantsPicksThePlatformNearestTheScreenOnce()
    {
        Screen.width = 1024;
        Screen.height = 768;
        Assert.Equal(Constants.IPad, Constants.Platform);
        Screen.width = 1136;
        Screen.height = 640;
        // The 1136 by 640 screen still gives IPad, so the platform chosen by the first read is
        // kept.
        Assert.Equal(Constants.IPad, Constants.Platform);
        Assert.True(Constants.WeaponAssetIsLocal("Swift"));
        Assert.False(Constants.WeaponAssetIsLocal("swift"));
    }
}
