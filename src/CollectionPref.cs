/*
 * Stores string collections in PlayerPrefs as a count key plus one indexed key per element, and
 * int arrays through PlayerPrefsX. For key "k", the count goes under "k.Count" and elements under
 * "k[0]", "k[1]" and so on. setPrefsByKey treats the int array as a set: it appends only values
 * that are not already there, then writes the array back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class CollectionPref {
    public static void setPrefsArr(string key, ICollection<string> collection) {
        int size = PlayerPrefs.GetInt(key + ".Count", 0);
        // Deletes every element from the previous save first, so a shorter collection leaves no
        // old entries past its new count.
        for (int i = 0; i < size; i++) {
            PlayerPrefs.DeleteKey(key + "[" + i + "]");
        }
        PlayerPrefs.SetInt(key + ".Count", collection.Count);
        for (int i = 0; i < collection.Count; i++) {
            PlayerPrefs.SetString(key + "[" + i + "]", collection.ElementAt(i));
        }
    }

    public static ICollection<string> getPrefsArr(string key) {
        int size = PlayerPrefs.GetInt(key + ".Count", 0);
        string[] collection = new string[size];
        for (int i = 0; i < size; i++) {
            collection[i] = PlayerPrefs.GetString(key + "[" + i + "]");
        }
        Debug.Log("arr =" + collection);
        return collection;
    }
    public static void setPrefsXArr(string keyPrefsX, int[] prefArr) {
        PlayerPrefsX.SetIntArray(keyPrefsX, prefArr);
    }
    public static int[] getPrefsXArr(string key) {
        return PlayerPrefsX.GetIntArray(key);
    }
    public static void setPrefsByKey(string key, int index) {
        int[] prefArrLocal = getPrefsXArr(key);
        // Example: a stored [0, 2] with index 2 is written back unchanged; with index 3 it becomes
        // [0, 2, 3].
        if (!prefArrLocal.Contains(index)) {
            int[] prefArr = new int[prefArrLocal.Length + 1];
            prefArrLocal.CopyTo(prefArr, 0);
            prefArr[prefArrLocal.Length] = index;
            prefArrLocal = prefArr;
        }
        setPrefsXArr(key, prefArrLocal);
    }
}
