/*
 * Runs each shop, the marketplace, the lumber mill and the tavern kitchen from a continued save,
 * then checks both the screen text and the save written on quitting or sleeping. With builds a
 * save whose map holds one structure and puts the player outside it or in its room. ContinueWith
 * then makes the structure's prefab and room content solid, including a door child named after the
 * house number, before the menu continues the save, so the loaded scene sees them. Tests that use
 * scene objects instead continue first and then place those objects with Lay. Keys, Quit and Sleep
 * wrap common command runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Shops, the marketplace, the lumber mill, the kitchen and its pantry.</summary>
public class ShopsTests : PlayerSession
{
    // a save with a structure on the map (cell 1677, at 0.3, 0.8) and the player below it or in a room (house n at 10 + n * 5)
    static GameData With(string structure, Vector2 pos)
    {
        GameData save = PlayedSave();
        // 1677 "0/" cells, the structure, and 822 more make 2500 cells, the length PlayedSave's
        // map object string has, with the structure at index 1677.
        save.mapObjectString = string.Concat(Enumerable.Repeat("0/", 1677)) + structure + "/" + string.Concat(Enumerable.Repeat("0/", 822));
        // Rooms sit at x = 10 + n × 5, so 134.5 gives round(124.5 / 5) = 25 and 110.3 gives
        // round(20.06) = 20; an x of 9 or less means outdoors, with house 0.
        save.curHouse = pos.x > 9 ? Mathf.RoundToInt((pos.x - 10) / 5) : 0;
        save.playerPos = pos;
        return save;
    }

    // continues the save; the structure's prefab (with its door) and its room hold what the scene and prefabs would hold
    void ContinueWith(GameData save, string structure, int house, params (string name, Vector2 at)[] inRoom)
    {
        // The prefab setup comes after Start and before the menu continues the save.
        WriteSave(1, save);
        Start();
        GameObject building = Solid(Resources.Load<GameObject>("Object/" + structure), "structure", 10);
        // The child on layer 16 is the structure's door, named by its house number.
        Solid(new GameObject(house.ToString()), "Untagged", 16).transform.SetParent(building.transform, false);
        foreach (var (name, at) in inRoom)
        {
            GameObject g = Solid(new GameObject(name), "Untagged", 10);
            // Room content goes into the room prefab, with positions local to the room.
            g.transform.SetParent(Resources.Load<GameObject>("Indoor/" + structure + " Indoor").transform, false);
            g.transform.localPosition = at;
        }
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 1", "wait 2.2");
    }

    // a scene object of the play scene laid out on the map
    static GameObject Lay(GameObject g, string name, string tag, int layer, GameObject parent, Vector3 pos)
    {
        // Unlike ContinueWith, this works on objects already in the running scene, so it is used
        // after Continue.
        Solid(g, tag, layer).name = name;
        g.transform.SetParent(parent.transform);
        g.transform.position = pos;
        return g;
    }

    void Keys(params string[] keys)
    {
        // Submit waits 0.6 s, twice the wait used after the other keys.
        foreach (string k in keys) Do("press " + k, k == "Submit" ? "wait 0.6" : "wait 0.3");
    }

    GameData Quit()
    {
        // Quitting writes slot 1, which is then read back.
        Do("click GameScript.QuitGame", "wait 1");
        return Saved(1);
    }

    /// <summary>
    /// Answers yes to the sleep question, goes through the end-of-day screen and waits for the next
    /// day; slot 1 is written along the way.
    /// </summary>
    void Sleep() => Do("click GameScript.YesToMiniQuestion", "wait 2", "click GameScript.EndOfDayNext", "wait 5");

    [Fact]
    public void TheGeneralShopSellsWhatIsOnItsShelfForDew()
    {
        GameData save = With("General Shop", new Vector2(134.5f, 0.2f));
        save.generalShopLevel = 1;
        // Only entries 282 and 1 are stocked, and -1 entries are empty.
        save.generalShopItemID = new[] { -1, -1, -1, 282, 1, -1 };
        save.generalShopType = new int[6];
        ContinueWith(save, "General Shop", 25);
        Keys("UpArrow", "Submit");
        // Animal Food costs 150 and the save holds 120 dew, so the purchase fails.
        Assert.Contains("txtMenuBuyName: Animal Food x1", Screen());
        Assert.Contains("txtMenuBuyCost: 150", Screen());
        Do("click GameScript.Purchase", "wait 0.3");
        Assert.Contains("txtErrorMessage: 我没有足够的露珠！", Screen());

        Keys("Cancel", "RightArrow", "RightArrow", "UpArrow", "Submit");
        // The other stocked entry, item 1, costs 15.
        Assert.Contains("txtMenuBuyCost: 15", Screen());
        Do("click GameScript.Purchase", "wait 1");
        // 120 − 15 = 105.
        Assert.Contains("txtDew: 105", Screen());
        GameData saved = Quit();
        // inventory[1] goes from 7 to 8, and none of item 282 was bought.
        Assert.Equal((8, 0), (saved.inventory[1], saved.inventory[282]));
        // The sold shelf entry turns to -1, while the unbought 282 stays.
        Assert.Equal(new[] { -1, -1, -1, 282, -1, -1 }, saved.generalShopItemID);
        NoExceptions();
    }

    [Fact]
    public void TheDecorShopStocksUnlockableDecorAndABoughtBlueprintIsUnlocked()
    {
        GameData save = With("Decor Shop", new Vector2(164.5f, 0.4f));
        save.dew = 400;
        // A fresh six-entry array; after loading and buying, the saved shop holds ids 640 to 651,
        // as the checks below show.
        save.decorShopItemID = new int[6];
        ContinueWith(save, "Decor Shop", 31);
        Keys("UpArrow", "Submit");
        Do("click GameScript.Purchase", "wait 1");
        // Buying a blueprint shows the unlock screen.
        Assert.Contains("txtUnlock: 新蓝图！", Screen());
        Keys("Submit");
        GameData saved = Quit();
        // The bought entry turns to -1, the rest stay in range, and exactly one of the twelve ids
        // is unlocked.
        Assert.Equal(-1, saved.decorShopItemID[0]);
        Assert.All(saved.decorShopItemID.Skip(1), id => Assert.InRange(id, 640, 651));
        Assert.Equal(1, Enumerable.Range(640, 12).Count(id => saved.discoverLevel[id] == 1));
        NoExceptions();
    }

    [Fact]
    public void DelucasMerchantsSellItemsAtFiveTimesTheirValueAndAnimals()
    {
        GameData save = PlayedSave();
        save.dew = 600;
        save.structureUpgradeEXP = new int[60];
        save.structureUpgradeEXP[28] = 6;
        save.delucaItemShopId = new[] { 284, -1, -1, -1, -1 };
        Continue(save);
        // the balloon's door that the player steps out of, the item merchant's first stand below, the animal merchant's pen right
        var game = Script<GameScript>();
        Lay(new GameObject(), "airBalloonDoor", "Untagged", 16, game.delucaObj, new Vector3(2.4f, 1.1f, 0f));
        Lay(game.delucaItemObj[0], "0", "delucaItem", 26, game.delucaObj, new Vector3(2.4f, 0.9f, 0f));
        Lay(game.delucaAnimalObj, "Animal Merchant", "delucaAnimal", 26, game.delucaObj, new Vector3(2.5f, 1f, 0f));
        // Destination 1 brings the player out at the balloon door placed at (2.4, 1.1).
        Do("click GameScript.SelectDestination 1", "wait 3");
        Keys("Submit");
        // The item costs 250.
        Assert.Contains("txtMenuBuyCost: 250", Screen());
        Do("click GameScript.Purchase", "wait 0.5");
        Keys("RightArrow", "Submit");
        Assert.Contains("txtMenuBuyCost: 250", Screen());
        Do("click GameScript.Purchase", "wait 2");
        Assert.Contains("txtUnlockName: Chicken", Screen());
        // 600 − 250 − 250 leaves 100.
        Assert.Contains("txtDew: 100", Screen());
        // Both sold stands are hidden.
        Assert.False(game.delucaItemObj[0].activeSelf || game.delucaAnimalObj.activeSelf);
        Do("press Submit", "wait 1", "click GameScript.Inventory", "click GameScript.HoverTopInventoryButton 7");
        // Page 7 now holds the one item bought.
        Assert.Contains("inventorySlotObj[0]/1: 1", Screen());
        NoExceptions();
    }

    [Fact]
    public void TheFirstCoffeeOfTheDayIsFreeThenOneCostsDewAndThreeAreTheLimit()
    {
        GameData save = With("Coffee Shop", new Vector2(155f, 0.1f));
        save.passiveBonusIds = new[] { -1, -1, -1 };
        save.passiveBonusExp = new int[3];
        ContinueWith(save, "Coffee Shop", 29, ("CoffeeOwner", new Vector2(0f, 0.2f)));
        Keys("UpArrow", "Submit");
        // With no coffees had today, the first one is free.
        Assert.Contains("txtCoffeeCost: Free", Screen());
        Do("click GameScript.SelectCoffee 3", "wait 0.5");
        Keys("Submit");
        Assert.Contains("txtCoffeeCost: 200", Screen());
        Do("click GameScript.SelectCoffee 4", "wait 0.3");
        Assert.Contains("txtErrorMessage: 我没有足够的露珠！", Screen());
        Do("press Cancel", "wait 1");
        GameData saved = Quit();
        // The free coffee fills the first bonus slot with 3. The second costs 200 against 120 dew
        // and fails, so the dew stays and only one coffee counts.
        Assert.Equal(new[] { 3, -1, -1 }, saved.passiveBonusIds);
        Assert.Equal((1, 120), (saved.coffeesHadToday, saved.dew));

        // Continuing the quit save again with three coffees reaches the daily limit.
        saved.coffeesHadToday = 3;
        ContinueWith(saved, "Coffee Shop", 29, ("CoffeeOwner", new Vector2(0f, 0.2f)));
        Do("press UpArrow", "wait 0.3", "press Submit", "wait 2");
        // The refusal text appears and the coffee menu never opens.
        Assert.Contains("我有点胃痛…就不该吃那么多的。", Screen());
        Assert.DoesNotContain("menuCoffeeShop", Screen());
        NoExceptions();
    }

    [Fact]
    public void AnItemPutOnAMarketStandIsSoldAtTheEndOfTheDayForItsSellQuest()
    {
        GameData save = With("Marketplace", new Vector2(0.3f, 0.5f));
        (save.questType, save.questId, save.questQ) = (new[] { 3, 0, 0 }, new[] { 1, 0, 0 }, new[] { 1, 0, 0 });
        (save.questQCompleted, save.questTownsfolk, save.questNeedToActivate) = (new int[3], new[] { 1, 0, 0 }, new int[3]);
        // Continue is used here rather than ContinueWith, because the stand is a scene object
        // placed afterwards.
        Continue(save);
        var game = Script<GameScript>();
        // Up walks the player from y 0.5 to 0.6, one tile below the stand at 0.7.
        Lay(game.itemStandObj[0], "0", "stand", 10, game.MarketplaceObj, new Vector3(0.3f, 0.7f, 0f)).SetActive(true);
        Keys("UpArrow", "Submit");
        Assert.Contains("menuInventory", Screen());
        // Slot 0 holds item 1; placing it closes the inventory and shows it on the stand.
        Do("click GameScript.SelectInventorySlot 0", "wait 0.3");
        Assert.DoesNotContain("menuInventory", Screen());
        Assert.True(game.itemStandSpriteObj[0].activeSelf);
        Do("press Submit", "wait 2");
        Assert.Contains("这里摆着我的Dirt，售价5露珠。", Screen());
        SubmitUntil(() => !GameScript.interacting);
        Sleep();
        GameData saved = Saved(1);
        // After sleeping, 120 + 5 = 125 dew, one of the 7 is gone and the stand is cleared.
        Assert.Equal((125, 6, -1), (saved.dew, saved.inventory[1], saved.itemStand[0]));
        // The sale counts toward quest slot 0.
        Assert.Equal((1, 1), (saved.questQCompleted[0], saved.questNeedToActivate[0]));
        NoExceptions();
    }

    [Fact]
    public void TheLumberMillSawsTwoLogsIntoAPlank()
    {
        GameData save = With("Lumber Mill", new Vector2(0.3f, 0.6f));
        save.inventory[40] = 3;
        ContinueWith(save, "Lumber Mill", 22, ("Saw0", new Vector2(0f, 0.2f)));
        Do("press UpArrow", "wait 1");
        // The saw counter shows the three logs of item 40.
        Assert.Contains("txtSawQ[0]: 3", Screen());
        Do("press Submit", "wait 1");
        // One saw uses two logs, 3 → 1; the second Submit, with one log left, changes nothing in
        // the save.
        Assert.Contains("txtSawQ[0]: 1", Screen());
        Do("press Submit", "wait 1");
        GameData saved = Quit();
        Assert.Equal(1, saved.inventory[40]);
        // The plank count is only bounded to 1–2.
        Assert.InRange(saved.inventory[60], 1, 2);
        NoExceptions();
    }

    // the tavern's kitchen in a row: the ingredient box (its left end takes one back), the bubble pot, the sizzle pan, the pantry
    static readonly (string, Vector2)[] Kitchen = { ("Ingredients", new Vector2(0.1f, 0.2f)), ("Ingredients", new Vector2(0.3f, 0.2f)),
        ("Bubble", new Vector2(0.5f, 0.2f)), ("Sizzle", new Vector2(0.7f, 0.2f)), ("Pantry", new Vector2(0.9f, 0.2f)) };

    [Fact]
    public void IngredientsOnTheCounterCookNewRecipesIntoThePantry()
    {
        // Room 20 starts at x 110, so 110.3 stands under the ingredient box's right end at local
        // 0.3.
        GameData save = With("Tavern", new Vector2(110.3f, 0.1f));
        save.structureUpgradeEXP = new int[60];
        // Without this, the sizzle pan asks for an upgraded tavern, as the next test shows.
        save.structureUpgradeEXP[20] = 6;
        (save.inventory[120], save.inventory[140], save.inventory[160]) = (1, 1, 2);
        ContinueWith(save, "Tavern", 20, Kitchen);
        Keys("UpArrow", "Submit");
        // Slot 0 is picked twice on each page, moving four ingredients onto the counter: both
        // single items of page 3 and the two of page 4.
        Do("click GameScript.HoverTopInventoryButton 3", "click GameScript.SelectInventorySlot 0", "click GameScript.SelectInventorySlot 0",
            "click GameScript.HoverTopInventoryButton 4", "click GameScript.SelectInventorySlot 0", "click GameScript.SelectInventorySlot 0");
        // Two steps right from 0.3 reach the bubble pot at 0.5.
        Keys("Cancel", "RightArrow", "RightArrow", "UpArrow", "Submit");
        // The first pair cooks a newly unlocked recipe.
        Assert.Contains("txtPickupNotification[3]: Bubbly Dragon", Screen());
        Assert.Contains("panelNewRecipeUnlocked", Screen());
        // Two more steps reach the sizzle pan, which cooks the remaining pair.
        Keys("RightArrow", "RightArrow", "UpArrow", "Submit");
        Assert.Contains("txtPickupNotification[3]: Flaky Fillets", Screen());
        GameData saved = Quit();
        // The pantry receives dishes 1 and 40 in the order they were cooked.
        Assert.Equal(new[] { 1, 40, -1 }, saved.pantryItem.Take(3));
        Assert.Equal((1, 1), (saved.bubblePotRecipeUnlocked[1], saved.sizzlePanRecipeUnlocked[0]));
        Assert.Equal((1, 1), (saved.recipeTimesCooked[1], saved.recipeTimesCooked[40]));
        // The counter is empty again and all four ingredients are used.
        Assert.Equal(new int[9], saved.activeIngredients);
        Assert.Equal((0, 0, 0), (saved.inventory[120], saved.inventory[140], saved.inventory[160]));
        NoExceptions();
    }

    [Fact]
    public void TheKitchenWantsARecipesTwoIngredientsRoomInThePantryAndAnUpgradedTavern()
    {
        // 110.5 is right under the bubble pot.
        GameData save = With("Tavern", new Vector2(110.5f, 0.1f));
        save.activeIngredients = new[] { 120, 0, 0, 0, 0, 0, 0, 0, 0 };
        // Eighteen filled entries leave the pantry no room.
        save.pantryItem = Enumerable.Repeat(5, 18).ToArray();
        (save.inventory[140], save.inventory[160]) = (1, 1);
        ContinueWith(save, "Tavern", 20, Kitchen);
        Keys("UpArrow", "Submit");
        // One ingredient on the counter is not enough to cook.
        Assert.Contains("txtErrorMessage: 我没有足够的烹饪材料！", Screen());

        // From the pot, two lefts reach the box at 0.3, an item from the page goes on the counter,
        // and two rights return the player to the pot.
        void AddFromPageAndCook(int page)
        {
            Keys("LeftArrow", "LeftArrow", "UpArrow", "Submit");
            Do("click GameScript.HoverTopInventoryButton " + page, "click GameScript.SelectInventorySlot 0");
            Keys("Cancel", "RightArrow", "RightArrow", "UpArrow", "Submit");
        }
        AddFromPageAndCook(4);
        // The counter now holds 120 and page 4's item, which match no recipe.
        Assert.Contains("txtErrorMessage: 我不能用这些材料制作出食谱！我该试试其他组合……", Screen());
        AddFromPageAndCook(3);
        // The added ingredient makes a cookable set, but the full pantry blocks it.
        Assert.Contains("txtErrorMessage: The pantry is full!", Screen());
        Keys("RightArrow", "RightArrow", "UpArrow", "Submit");
        // The sizzle pan at 0.7 refuses, since this save sets no tavern upgrade EXP.
        Assert.Contains("txtErrorMessage: 我得先升级酒馆才行！", Screen());

        // the box's left end gives back the last ingredient put on the counter
        Keys("LeftArrow", "LeftArrow", "LeftArrow", "LeftArrow", "LeftArrow", "LeftArrow", "UpArrow", "Submit");
        // Six lefts from 0.7 reach the box's left end at 0.1; the Submit there returned the
        // last-added 140 to the inventory, while 120 and 160 stay.
        GameData saved = Quit();
        Assert.Equal(new[] { 120, 160, 0, 0, 0, 0, 0, 0, 0 }, saved.activeIngredients);
        Assert.Equal(1, saved.inventory[140]);
        NoExceptions();
    }

    [Fact]
    public void TheRecipeBookCooksAKnownRecipeFromTheInventory()
    {
        // The player stands under the recipe book at local 0.3.
        GameData save = With("Tavern", new Vector2(110.3f, 0.1f));
        save.bubblePotRecipeUnlocked = new int[40];
        // Only recipe 1 is known, hence 1/40.
        save.bubblePotRecipeUnlocked[1] = 1;
        save.recipeTimesCooked = new int[120];
        save.recipeMasterpiecesCooked = new int[120];
        (save.inventory[120], save.inventory[140]) = (1, 1);
        ContinueWith(save, "Tavern", 20, ("Recipes", new Vector2(0.3f, 0.2f)));
        Keys("UpArrow", "Submit");
        Assert.Contains("txtRecipesUnlocked: 1/40", Screen());
        // Instant cooking takes the ingredients from the inventory and puts the dish in the
        // pantry.
        Do("click GameScript.HoverRecipeButton 1", "click GameScript.InstantlyCookRecipe 1", "wait 0.5");
        Assert.Contains("txtTimesCooked: 1", Screen());
        Keys("Cancel");
        // Cancel leads back to the active-ingredients menu.
        Assert.Contains("menuActiveIngredients", Screen());
        GameData saved = Quit();
        // Dish 1 is in the first pantry entry and both ingredients are used.
        Assert.Equal((1, 0, 0), (saved.pantryItem[0], saved.inventory[120], saved.inventory[140]));
        NoExceptions();
    }

    [Fact]
    public void ThePantrysSoldDishesGiveDewAMasterpieceFourTimesAsMuch()
    {
        // The player stands under the pantry at local 0.9.
        GameData save = With("Tavern", new Vector2(110.9f, 0.1f));
        save.pantryItem = Enumerable.Repeat(-1, 18).ToArray();
        (save.pantryItem[0], save.pantryItem[1], save.pantryItem[2]) = (999, 999, 5);
        save.isMasterpiece = new bool[18];
        save.isMasterpiece[0] = true;
        ContinueWith(save, "Tavern", 20, Kitchen);
        Keys("UpArrow", "Submit");
        Assert.Contains("menuPantryStock", Screen());
        // First sale: 120 → 170, a gain of 50.
        Do("press Submit", "wait 1");
        Assert.Contains("txtDew: 170", Screen());
        Do("press Submit", "wait 2");
        // The second sale adds 200, four times the first.
        Assert.Contains("txtDew: 370", Screen());
        Keys("Cancel");
        Assert.DoesNotContain("menuPantryStock", Screen());
        Assert.False(GameScript.interacting);
        // Both 999 dishes are sold and cleared to -1, while dish 5 stays.
        Assert.Equal(new[] { -1, -1, 5, -1 }, Quit().pantryItem.Take(4));
        NoExceptions();
    }
}
