/*
 * Checks CollectionPref's storage in PlayerPrefs: a shorter list overwrites a longer one and
 * leaves none of the old indexed keys, a value added twice to a set is kept once, and a key never
 * written reads as empty.
 */
using UnityEngine;
using Xunit;

public class CollectionPrefTests
{
    [Fact]
    public void ListsAndSetsAreStoredInPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
        CollectionPref.setPrefsArr("names", new[] { "a", "b", "c" });
        CollectionPref.setPrefsArr("names", new[] { "d" });
        Assert.Equal(new[] { "d" }, CollectionPref.getPrefsArr("names"));
        Assert.False(PlayerPrefs.HasKey("names[1]"));
        Assert.Empty(CollectionPref.getPrefsArr("never"));

        CollectionPref.setPrefsByKey("unlocked", 2);
        CollectionPref.setPrefsByKey("unlocked", 5);
        CollectionPref.setPrefsByKey("unlocked", 2);
        Assert.Equal(new[] { 2, 5 }, CollectionPref.getPrefsXArr("unlocked"));
        Assert.Empty(CollectionPref.getPrefsXArr("never"));
    }
}
