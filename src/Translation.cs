/// <summary>
/// Rows of Resources/Translations.csv: each member's value is its row, the number in its name.
/// </summary>
public enum Translation
{
	badges_1 = 1,
	showAll_6 = 6,
	packs_7 = 7,
	brands_8 = 8,
	levelPacks_10 = 10,
	funPacks_11 = 11,
	teamPacks_12 = 12,
	storyPacks_13 = 13,
	starterPack_14 = 14,
	collected_15 = 15,
	myCollection_20 = 20,
	myWishList_27 = 27,
	addToCollection_56 = 56,
	addToWishList_57 = 57,
	shareCollection_73 = 73,
	shareWishlist_74 = 74,
	RemoveFromCollection_94 = 94,
	RemoveFromWishlist_95 = 95
}
