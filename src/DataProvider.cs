/*
 * Supplies the fixed catalogues of dress-up items, one static method per category, each returning
 * a freshly built ArrayList of BaseItem entries. No state is shared between calls, so a caller may
 * add to, remove from or reorder a returned list without affecting the next call. Within a list
 * the id runs from "1" upward in insertion order, and the third string is the lowercased category
 * joined to that id with an underscore.
 */
using System.Collections;
using UnityEngine;

public class DataProvider
{
    /// <summary>
    /// Returns four entries, ids "1" to "4"; ids repeat across categories, so an item is identified
    /// only by its id together with its category string.
    /// </summary>
    public static ArrayList GetCharactersDataList()
    {
		// The non-generic ArrayList holds plain objects, so readers must cast each element back to
		// BaseItem.
		ArrayList arrayList = new ArrayList();
        arrayList.Add(new BaseItem("1", "Character", "character_1", false, 0));
        arrayList.Add(new BaseItem("2", "Character", "character_2", false, 0));
        arrayList.Add(new BaseItem("3", "Character", "character_3", false, 0));
        arrayList.Add(new BaseItem("4", "Character", "character_4", false, 0));

		return arrayList;
    }

	/// <summary>
	/// Nine hats; list order matches id order, so element index i holds id i+1.
	/// </summary>
	public static ArrayList GetHatsDataList()
    {
		ArrayList arrayList = new ArrayList();
        arrayList.Add(new BaseItem("1", "Hat", "hat_1", false, 0));
        arrayList.Add(new BaseItem("2", "Hat", "hat_2", false, 0));
        arrayList.Add(new BaseItem("3", "Hat", "hat_3", false, 0));
        arrayList.Add(new BaseItem("4", "Hat", "hat_4", false, 0));
        arrayList.Add(new BaseItem("5", "Hat", "hat_5", false, 0));
        arrayList.Add(new BaseItem("6", "Hat", "hat_6", false, 0));
        arrayList.Add(new BaseItem("7", "Hat", "hat_7", false, 0));
        arrayList.Add(new BaseItem("8", "Hat", "hat_8", false, 0));
        arrayList.Add(new BaseItem("9", "Hat", "hat_9", false, 0));

		return arrayList;
    }

	/// <summary>
	/// Nine glasses, built the same way as the hats.
	/// </summary>
	public static ArrayList GetGlassesDataList()
    {
		ArrayList arrayList = new ArrayList();
        arrayList.Add(new BaseItem("1", "Glasses", "glasses_1", false, 0));
        arrayList.Add(new BaseItem("2", "Glasses", "glasses_2", false, 0));
        arrayList.Add(new BaseItem("3", "Glasses", "glasses_3", false, 0));
        arrayList.Add(new BaseItem("4", "Glasses", "glasses_4", false, 0));
        arrayList.Add(new BaseItem("5", "Glasses", "glasses_5", false, 0));
        arrayList.Add(new BaseItem("6", "Glasses", "glasses_6", false, 0));
        arrayList.Add(new BaseItem("7", "Glasses", "glasses_7", false, 0));
        arrayList.Add(new BaseItem("8", "Glasses", "glasses_8", false, 0));
        arrayList.Add(new BaseItem("9", "Glasses", "glasses_9", false, 0));

		return arrayList;
    }

	/// <summary>
	/// The longest catalogue at fourteen entries; ids reach two digits, giving names such as
	/// beardstyle_14, whose suffix is not a single character.
	/// </summary>
	public static ArrayList GetBeardStylesDataList()
    {
		ArrayList arrayList = new ArrayList();
        arrayList.Add(new BaseItem("1", "BeardStyle", "beardstyle_1", false, 0));
        arrayList.Add(new BaseItem("2", "BeardStyle", "beardstyle_2", false, 0));
        arrayList.Add(new BaseItem("3", "BeardStyle", "beardstyle_3", false, 0));
        arrayList.Add(new BaseItem("4", "BeardStyle", "beardstyle_4", false, 0));
        arrayList.Add(new BaseItem("5", "BeardStyle", "beardstyle_5", false, 0));
        arrayList.Add(new BaseItem("6", "BeardStyle", "beardstyle_6", false, 0));
        arrayList.Add(new BaseItem("7", "BeardStyle", "beardstyle_7", false, 0));
        arrayList.Add(new BaseItem("8", "BeardStyle", "beardstyle_8", false, 0));
        arrayList.Add(new BaseItem("9", "BeardStyle", "beardstyle_9", false, 0));
        arrayList.Add(new BaseItem("10", "BeardStyle", "beardstyle_10", false, 0));
        arrayList.Add(new BaseItem("11", "BeardStyle", "beardstyle_11", false, 0));
        arrayList.Add(new BaseItem("12", "BeardStyle", "beardstyle_12", false, 0));
        arrayList.Add(new BaseItem("13", "BeardStyle", "beardstyle_13", false, 0));
        arrayList.Add(new BaseItem("14", "BeardStyle", "beardstyle_14", false, 0));

		return arrayList;
    }
}
