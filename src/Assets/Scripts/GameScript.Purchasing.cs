/*
 * Reads the tiles and objects around the player and runs the shop purchase flow.
 * AdjacentElevationCheck probes four points around the player's feet with zero-length 2D raycasts
 * on layers 11, 20 and 19. It fills adjacentElevation, adjacentElevationSprite and hasAdjacent,
 * then calls AdjacentObjectCheck and clears blocking flags for walkable edge sprites and stairs.
 * MenuBuy fills the shared cur* fields and the buy dialog from the current house, location, event
 * or shelf tag. Purchase then reads those fields to charge dewdrops or an inventory item, grant
 * the goods, empty the shelf slot and rerun the adjacency checks.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;

public partial class GameScript : MonoBehaviour{

  //---------------------------------------------------------------------------------------------
  //---------------------------------------------------------------------------------------------
  // Adjacent Elevation
  //---------------------------------------------------------------------------------------------
  //---------------------------------------------------------------------------------------------
  private void AdjacentElevationCheck(){

    // The probe origin sits 0.05 below the player's pivot, and each of the four probes below is
    // offset 0.1 from it.
    Vector2 origin = new Vector2(playerTransform.position.x, playerTransform.position.y-.05f);

    // Despite its name, "direction" holds a probe point. A Raycast with a zero direction and zero
    // distance acts as a point query at that position. Array index 0 is down, 1 is left, 2 is up
    // and 3 is right.
    Vector2 direction = new Vector2(origin.x,origin.y-.1f); // down
    // The 1 << 11 mask limits the query to layer 11. The hit object's name then decides whether
    // the edge counts as elevation 1 or 2.
    RaycastHit2D hit = Physics2D.Raycast(direction, Vector2.zero, 0f, 1 << 11);
    if(hit){
      // If the layer 11 hit carries neither name, adjacentElevation[0] and its sprite keep their
      // values from the previous call.
      if(hit.transform.gameObject.name == "ElevationEdges1"){
        adjacentElevation[0] = 1;
        Vector3Int gridPosition = tilemapElevationEdges1.WorldToCell(new Vector3(direction.x,direction.y,0));
        // Stores the edge tile's sprite at that cell so the walkable-sprite test further down can
        // compare it against walkableElevation1 or walkableElevation2.
        adjacentElevationSprite[0] = tilemapElevationEdges1.GetSprite(gridPosition);
      } else if(hit.transform.gameObject.name == "ElevationEdges2"){
        adjacentElevation[0] = 2;
        Vector3Int gridPosition = tilemapElevationEdges1.WorldToCell(new Vector3(direction.x,direction.y,0));
        adjacentElevationSprite[0] = tilemapElevationEdges2.GetSprite(gridPosition);
      }
    } else {
      // Fallback when no edge tile is found. Layer 20 is tested before layer 19, so a point
      // covered by both reads as elevation 2.
      RaycastHit2D hit1 = Physics2D.Raycast(new Vector2(origin.x,origin.y-.1f), Vector2.zero, 0f, 1 << 20);
      if(hit1){
        adjacentElevation[0] = 2;
        adjacentElevationSprite[0] = null;
      } else {
        RaycastHit2D hit2 = Physics2D.Raycast(new Vector2(origin.x,origin.y-.1f), Vector2.zero, 0f, 1 << 19);
        if(hit2){
          adjacentElevation[0] = 1;
          adjacentElevationSprite[0] = null;
        } else {
          // Nothing found on any of the three layers means ground level 0 with no edge sprite.
          adjacentElevation[0] = 0;
          adjacentElevationSprite[0] = null;
        }
      }
    }

    // Same three-layer probe for the left side, stored at index 1.
    direction = new Vector2(origin.x-.1f,origin.y); // left
    hit = Physics2D.Raycast(direction, Vector2.zero, 0f, 1 << 11);
    if(hit){
      if(hit.transform.gameObject.name == "ElevationEdges1"){
        adjacentElevation[1] = 1;
        Vector3Int gridPosition = tilemapElevationEdges1.WorldToCell(new Vector3(direction.x,direction.y,0));
        adjacentElevationSprite[1] = tilemapElevationEdges1.GetSprite(gridPosition);
      } else if(hit.transform.gameObject.name == "ElevationEdges2"){
        adjacentElevation[1] = 2;
        Vector3Int gridPosition = tilemapElevationEdges1.WorldToCell(new Vector3(direction.x,direction.y,0));
        adjacentElevationSprite[1] = tilemapElevationEdges2.GetSprite(gridPosition);
      }
    } else {
      RaycastHit2D hit1 = Physics2D.Raycast(new Vector2(origin.x-.1f,origin.y), Vector2.zero, 0f, 1 << 20);
      if(hit1){
        adjacentElevation[1] = 2;
        adjacentElevationSprite[1] = null;
      } else {
        RaycastHit2D hit2 = Physics2D.Raycast(new Vector2(origin.x-.1f,origin.y), Vector2.zero, 0f, 1 << 19);
        if(hit2){
          adjacentElevation[1] = 1;
          adjacentElevationSprite[1] = null;
        } else {
          adjacentElevation[1] = 0;
          adjacentElevationSprite[1] = null;
        }
      }
    }

    // Same probe for the upper side, stored at index 2.
    direction = new Vector2(origin.x,origin.y+.1f); // up
    hit = Physics2D.Raycast(direction, Vector2.zero, 0f, 1 << 11);
    if(hit){
      if(hit.transform.gameObject.name == "ElevationEdges1"){
        adjacentElevation[2] = 1;
        Vector3Int gridPosition = tilemapElevationEdges1.WorldToCell(new Vector3(direction.x,direction.y,0));
        adjacentElevationSprite[2] = tilemapElevationEdges1.GetSprite(gridPosition);
      } else if(hit.transform.gameObject.name == "ElevationEdges2"){
        adjacentElevation[2] = 2;
        Vector3Int gridPosition = tilemapElevationEdges2.WorldToCell(new Vector3(direction.x,direction.y,0));
        adjacentElevationSprite[2] = tilemapElevationEdges2.GetSprite(gridPosition);
      }
    } else {
      RaycastHit2D hit1 = Physics2D.Raycast(new Vector2(origin.x,origin.y+.1f), Vector2.zero, 0f, 1 << 20);
      if(hit1){
        adjacentElevation[2] = 2;
        adjacentElevationSprite[2] = null;
      } else {
        RaycastHit2D hit2 = Physics2D.Raycast(new Vector2(origin.x,origin.y+.1f), Vector2.zero, 0f, 1 << 19);
        if(hit2){
          adjacentElevation[2] = 1;
          adjacentElevationSprite[2] = null;
        } else {
          adjacentElevation[2] = 0;
          adjacentElevationSprite[2] = null;
        }
      }
    }

    // Same probe for the right side, stored at index 3.
    direction = new Vector2(origin.x+.1f,origin.y); // right
    hit = Physics2D.Raycast(direction, Vector2.zero, 0f, 1 << 11);
    if(hit){
      if(hit.transform.gameObject.name == "ElevationEdges1"){
        adjacentElevation[3] = 1;
        Vector3Int gridPosition = tilemapElevationEdges1.WorldToCell(new Vector3(direction.x,direction.y,0));
        adjacentElevationSprite[3] = tilemapElevationEdges1.GetSprite(gridPosition);
      } else if(hit.transform.gameObject.name == "ElevationEdges2"){
        adjacentElevation[3] = 2;
        Vector3Int gridPosition = tilemapElevationEdges1.WorldToCell(new Vector3(direction.x,direction.y,0));
        adjacentElevationSprite[3] = tilemapElevationEdges2.GetSprite(gridPosition);
      }
    } else {
      RaycastHit2D hit1 = Physics2D.Raycast(new Vector2(origin.x+.1f,origin.y), Vector2.zero, 0f, 1 << 20);
      if(hit1){
        adjacentElevation[3] = 2;
        adjacentElevationSprite[3] = null;
      } else {
        RaycastHit2D hit2 = Physics2D.Raycast(new Vector2(origin.x+.1f,origin.y), Vector2.zero, 0f, 1 << 19);
        if(hit2){
          adjacentElevation[3] = 1;
          adjacentElevationSprite[3] = null;
        } else {
          adjacentElevation[3] = 0;
          adjacentElevationSprite[3] = null;
        }
      }
    }

    // These checks only raise flags. A side whose elevation matches the player's keeps whatever
    // hasAdjacent value it already had.
    if(adjacentElevation[0] != elevation){
      hasAdjacent[0] = true;
    }

    if(adjacentElevation[1] != elevation){
      hasAdjacent[1] = true;
    }

    if(adjacentElevation[2] != elevation){
      hasAdjacent[2] = true;
    }

    if(adjacentElevation[3] != elevation){
      hasAdjacent[3] = true;
    }

    // Runs after the elevation probes because the steps below read adjacentObj and adjacentStairs
    // together with the fresh elevation data.
    AdjacentObjectCheck();


    // Only left, up and right (indexes 1 to 3) are tested; down is not. A side counts as passable
    // when its object is on layer 11 and its edge sprite equals one of the six walkable sprites
    // for the player's elevation. In that case the object is dropped and the flag cleared.
    // Example: at elevation 1, an up probe that read walkableElevation1[3] sets adjacentObj[2] to
    // null and hasAdjacent[2] to false.
    if(elevation == 1){
      if(adjacentObj[1] != null && adjacentObj[1].layer == 11 && adjacentElevationSprite[1] != null){
        if(adjacentElevationSprite[1] == walkableElevation1[0] || adjacentElevationSprite[1] == walkableElevation1[1] || adjacentElevationSprite[1] == walkableElevation1[2] || adjacentElevationSprite[1] == walkableElevation1[3] || adjacentElevationSprite[1] == walkableElevation1[4] || adjacentElevationSprite[1] == walkableElevation1[5]){
          adjacentObj[1] = null;
          hasAdjacent[1] = false;
        }
      }
      if(adjacentObj[2] != null && adjacentObj[2].layer == 11 && adjacentElevationSprite[2] != null){
        if(adjacentElevationSprite[2] == walkableElevation1[0] || adjacentElevationSprite[2] == walkableElevation1[1] || adjacentElevationSprite[2] == walkableElevation1[2] || adjacentElevationSprite[2] == walkableElevation1[3] || adjacentElevationSprite[2] == walkableElevation1[4] || adjacentElevationSprite[2] == walkableElevation1[5]){
          adjacentObj[2] = null;
          hasAdjacent[2] = false;
        }
      }
      if(adjacentObj[3] != null && adjacentObj[3].layer == 11 && adjacentElevationSprite[3] != null){
        if(adjacentElevationSprite[3] == walkableElevation1[0] || adjacentElevationSprite[3] == walkableElevation1[1] || adjacentElevationSprite[3] == walkableElevation1[2] || adjacentElevationSprite[3] == walkableElevation1[3] || adjacentElevationSprite[3] == walkableElevation1[4] || adjacentElevationSprite[3] == walkableElevation1[5]){
          adjacentObj[3] = null;
          hasAdjacent[3] = false;
        }
      }
    } else if(elevation == 2){
      if(adjacentObj[1] != null && adjacentObj[1].layer == 11 && adjacentElevationSprite[1] != null){
        if(adjacentElevationSprite[1] == walkableElevation2[0] || adjacentElevationSprite[1] == walkableElevation2[1] || adjacentElevationSprite[1] == walkableElevation2[2] || adjacentElevationSprite[1] == walkableElevation2[3] || adjacentElevationSprite[1] == walkableElevation2[4] || adjacentElevationSprite[1] == walkableElevation2[5]){
          adjacentObj[1] = null;
          hasAdjacent[1] = false;
        }
      }
      if(adjacentObj[2] != null && adjacentObj[2].layer == 11 && adjacentElevationSprite[2] != null){
        if(adjacentElevationSprite[2] == walkableElevation2[0] || adjacentElevationSprite[2] == walkableElevation2[1] || adjacentElevationSprite[2] == walkableElevation2[2] || adjacentElevationSprite[2] == walkableElevation2[3] || adjacentElevationSprite[2] == walkableElevation2[4] || adjacentElevationSprite[2] == walkableElevation2[5]){
          adjacentObj[2] = null;
          hasAdjacent[2] = false;
        }
      }
      if(adjacentObj[3] != null && adjacentObj[3].layer == 11 && adjacentElevationSprite[3] != null){
        if(adjacentElevationSprite[3] == walkableElevation2[0] || adjacentElevationSprite[3] == walkableElevation2[1] || adjacentElevationSprite[3] == walkableElevation2[2] || adjacentElevationSprite[3] == walkableElevation2[3] || adjacentElevationSprite[3] == walkableElevation2[4] || adjacentElevationSprite[3] == walkableElevation2[5]){
          adjacentObj[3] = null;
          hasAdjacent[3] = false;
        }
      }
    }

    // Stairs on a side unblock it whatever was decided above. This runs last so it overrides the
    // elevation and walkable results.
    if(adjacentStairs[2]){
      hasAdjacent[2] = false;
    }

    if(adjacentStairs[1]){
      hasAdjacent[1] = false;
    }

    if(adjacentStairs[3]){
      hasAdjacent[3] = false;
    }
  }

  //---------------------------------------------------------------------------------------------
  //---------------------------------------------------------------------------------------------
  // Menu
  //---------------------------------------------------------------------------------------------
  //---------------------------------------------------------------------------------------------

  //**************** Coffee Shopping ****************
  private string GetCoffeeShopMenuOptionDesc(int a){
    // An index outside 0 to 5 returns the empty string. Cases 0 to 2 describe doughnuts and cases
    // 3 to 5 coffees, each tied to a different skill.
    string curMenuOptionDesc = string.Empty;
    switch(a){
      case 0:
        curMenuOptionDesc = "一只润泽饱满的甜甜圈。吃这个会促进我的采矿！";
        break;
      case 1:
        curMenuOptionDesc = "一只松软的甜甜圈，又甜又香。吃这个会促进我的农务！";
        break;
      case 2:
        curMenuOptionDesc = "一只美味的甜甜圈，满是奶油，光滑闪亮。吃这个会促进我的采集！";
        break;
      case 3:
        curMenuOptionDesc = "一杯浓咖啡。喝这个会促进我的捕虫技能！";
        break;
      case 4:
        curMenuOptionDesc = "一杯甜甜的咖啡。喝这个会促进我的钓鱼技能！！";
        break;
      case 5:
        curMenuOptionDesc = "温和芬芳的咖啡。喝这个会促进我的伐木技能！";
        break;
    }

    return curMenuOptionDesc;
  }

  //**************** Menu Buy *******************
  private void MenuBuy(int shopIndex){
    // Places the arrow over the object the player faces, so adjacentObj[facingDir] must be set
    // before this call.
    verticalArrow.transform.position = adjacentObj[facingDir].transform.position;
    verticalArrow.SetActive(true);
    // Defaults the price to dewdrops. Only the event 2 branch changes the currency.
    curShopCurrency = 0;

    // The first matching branch wins, and indoor houses are checked before town events. If nothing
    // matches, curBuyId, curBuyType and curShopIndex keep their values from the previous call.
    if(isIndoor && curHouse == 25){
      curBuyId = generalShopItemID[shopIndex];
      curBuyType = generalShopType[shopIndex];
      curShopIndex = shopIndex;
    } else if(isIndoor && curHouse == 31){
      curBuyId = decorShopItemID[shopIndex];
      curBuyType = decorShopType[shopIndex];
      curShopIndex = shopIndex;
    } else if(isIndoor && curHouse == 43){
      curBuyId = auctionHouseId[shopIndex];
      // Auction house entries are always treated as build items (type 1).
      curBuyType = 1;
      curShopIndex = shopIndex;
    } else if(GetTodaysEvent() == 1 && curLocation == "Town"){
      curBuyId = eventInfoInt[shopIndex];
      curBuyType = 0;
      curShopIndex = shopIndex;
    } else if(GetTodaysEvent() == 2 && curLocation == "Town"){
      curBuyId = eventInfoInt[shopIndex];
      curBuyType = eventInfoInt2[shopIndex];
      curShopIndex = shopIndex;
      // During event 2 the price is paid in inventory item 294 instead of dewdrops. Purchase then
      // checks inventory[294] against the cost.
      curShopCurrency = 294;
    }

    // Type 0 is an inventory item priced at three times GetItemValue, so an item worth 40 costs
    // 120. Any other type uses the build icon and GetBuildItemValue.
    if(curBuyType == 0){
      menuBuyItemObj.SetActive(true);
      menuBuyBuildItemObj.SetActive(false);
      menuBuyAnimalObj.SetActive(false);
      txtMenuBuyName.text = GetItemName(curBuyId) + " x1";
      menuBuyItemImage.sprite = itemSprite[curBuyId];
      curBuyCost = GetItemValue(curBuyId) * 3;
      txtMenuBuyCost.text = "" + curBuyCost;
    } else {
      menuBuyItemObj.SetActive(false);
      menuBuyBuildItemObj.SetActive(true);
      menuBuyAnimalObj.SetActive(false);
      txtMenuBuyName.text = GetBuildItemName(curBuyId);
      menuBuyBuildItemImage.sprite = buildIconSprite[curBuyId];
      curBuyCost = GetBuildItemValue(curBuyId);
      txtMenuBuyCost.text = "" + curBuyCost;
    }

    // Shows the dewdrop icon for dewdrop prices, otherwise the currency item's own sprite.
    if(curShopCurrency == 0){
      menuBuyDewdropImage.sprite = dewdrop12;
    } else {
      menuBuyDewdropImage.sprite = itemSprite[curShopCurrency];
    }

    menuBuy.SetActive(true);
    // Selects the purchase button so keyboard or controller confirm goes straight to it.
    eventSystem.SetSelectedGameObject(bPurchase);
  }

  /// <summary>
  /// Overload for shelves that are identified by tag rather than by house or event. Items here cost
  /// five times GetItemValue instead of three times.
  /// </summary>
  private void MenuBuy(int shopIndex, string tag){
    verticalArrow.transform.position = adjacentObj[facingDir].transform.position;
    verticalArrow.SetActive(true);
    curShopCurrency = 0;

    if(tag == "delucaItem"){
      curBuyId = delucaItemShopId[shopIndex];
      curBuyType = 0;
      curShopIndex = shopIndex;
      curShopCurrency = 0;
    } else if(tag == "delucaFurniture"){
      curBuyId = delucaFurnitureShopId[shopIndex];
      curBuyType = 1;
      curShopIndex = shopIndex;
      curShopCurrency = 0;
    } else if(tag == "delucaAnimal"){
      // The animal shelf holds a single id, not indexed by shopIndex. Ids below 100 are farm
      // animals (type 2) and ids of 100 or more are build items (type 1).
      curBuyId = delucaAnimalShopId;
      if(curBuyId < 100){
        curBuyType = 2;
      } else {
        curBuyType = 1;
      }
      curShopIndex = shopIndex;
      curShopCurrency = 0;
    }

    if(curBuyType == 0){
      menuBuyItemObj.SetActive(true);
      menuBuyBuildItemObj.SetActive(false);
      menuBuyAnimalObj.SetActive(false);
      print("curBuyId: " + curBuyId);
      txtMenuBuyName.text = GetItemName(curBuyId) + " x1";
      menuBuyItemImage.sprite = itemSprite[curBuyId];
      curBuyCost = GetItemValue(curBuyId) * 5;
      txtMenuBuyCost.text = "" + curBuyCost;
    } else if(curBuyType == 2){
      menuBuyItemObj.SetActive(false);
      menuBuyBuildItemObj.SetActive(false);
      menuBuyAnimalObj.SetActive(true);
      // Animal ids map to sprites in groups of three: 0–2 give 0, 3–5 give 1, 6–8 give 2 and 9 or
      // more give 3. Example: id 4 gives sprite 1.
      int animalType = 0;
      if(curBuyId < 3){
        animalType = 0;
      } else if(curBuyId < 6){
        animalType = 1;
      } else if(curBuyId < 9){
        animalType = 2;
      } else {
        animalType = 3;
      }
      txtMenuBuyName.text = GetFarmAnimalName(curBuyId);
      menuBuyAnimalImage.sprite = animalSprite[animalType];
      // Every animal has the same flat price of 250.
      curBuyCost = 250;
      txtMenuBuyCost.text = "" + curBuyCost;
    } else {
      menuBuyItemObj.SetActive(false);
      menuBuyBuildItemObj.SetActive(true);
      menuBuyAnimalObj.SetActive(false);
      txtMenuBuyName.text = GetBuildItemName(curBuyId);
      menuBuyBuildItemImage.sprite = buildIconSprite[curBuyId];
      curBuyCost = GetBuildItemValue(curBuyId);
      txtMenuBuyCost.text = "" + curBuyCost;
    }

    if(curShopCurrency == 0){
      menuBuyDewdropImage.sprite = dewdrop12;
    } else {
      menuBuyDewdropImage.sprite = itemSprite[curShopCurrency];
    }

    menuBuy.SetActive(true);
    eventSystem.SetSelectedGameObject(bPurchase);
  }

  /// <summary>
  /// Starts from 200 and applies modulus tiers. Multiples of 4 are tested first, so 8 and 12 get
  /// 350. Other even ids get 250 (10 gives 250), odd multiples of 3 get 300 (9 gives 300), and the
  /// rest stay at 200 (7 gives 200).
  /// </summary>
  private int GetBuildItemValue(int id){
    int value = 200;

    if(id % 4 == 0){
      value = 350;
    } else if(id % 2 == 0){
      value = 250;
    } else if (id % 3 == 0){
      value = 300;
    }

    // Explicit prices replace the tier price for the listed ids. Example: 520 is a multiple of 4
    // and first gets 350, then this case sets it to 1200.
    switch(id){
      case 172:
      {
        value = 500;
        break;
      }
      case 173:
      {
        value = 500;
        break;
      }
      case 174:
      {
        value = 500;
        break;
      }
      case 175:
      {
        value = 500;
        break;
      }

      case 520:
      {
        value = 1200;
        break;
      }
      case 521:
      {
        value = 1100;
        break;
      }
      case 522:
      {
        value = 1300;
        break;
      }
      case 523:
      {
        value = 1100;
        break;
      }
      case 524:
      {
        value = 1300;
        break;
      }
      case 525:
      {
        value = 950;
        break;
      }
      case 526:
      {
        value = 900;
        break;
      }
      case 527:
      {
        value = 1100;
        break;
      }
      case 528:
      {
        value = 1200;
        break;
      }
      case 529:
      {
        value = 1100;
        break;
      }
      case 530:
      {
        value = 1350;
        break;
      }
      case 531:
      {
        value = 1200;
        break;
      }
      case 532:
      {
        value = 1100;
        break;
      }
      case 533:
      {
        value = 1200;
        break;
      }
      case 534:
      {
        value = 950;
        break;
      }
      case 600:
      {
        value = 750;
        break;
      }
      case 601:
      {
        value = 600;
        break;
      }
      case 602:
      {
        value = 750;
        break;
      }
      case 603:
      {
        value = 600;
        break;
      }
      case 604:
      {
        value = 750;
        break;
      }
      case 605:
      {
        value = 900;
        break;
      }
      case 606:
      {
        value = 750;
        break;
      }
      case 607:
      {
        value = 600;
        break;
      }
      case 608:
      {
        value = 750;
        break;
      }
      case 609:
      {
        value = 600;
        break;
      }
      case 610:
      {
        value = 750;
        break;
      }
      case 611:
      {
        value = 900;
        break;
      }
      case 612:
      {
        value = 750;
        break;
      }
      case 613:
      {
        value = 600;
        break;
      }
      case 614:
      {
        value = 750;
        break;
      }
      case 680:
      {
        value = 450;
        break;
      }
      case 681:
      {
        value = 500;
        break;
      }
      case 682:
      {
        value = 450;
        break;
      }
      case 683:
      {
        value = 500;
        break;
      }
      case 684:
      {
        value = 450;
        break;
      }
      case 685:
      {
        value = 450;
        break;
      }
    }
    // Any id not listed above keeps its tier price.
    return value;
  }

  /// <summary>
  /// Depends on curShopCurrency, curBuyCost, curBuyType, curBuyId and curShopIndex having been set
  /// by a preceding MenuBuy call.
  /// </summary>
  public void Purchase(){
    bool canPurchase = false;

    if(curShopCurrency == 0){
      if(actualDew >= curBuyCost){
        canPurchase = true;
      }
    } else {
      // With an item currency, the player's count of that item must cover the cost.
      if(inventory[curShopCurrency] >= curBuyCost){
        canPurchase = true;
      }
    }

    if(canPurchase){
      verticalArrow.SetActive(false);

      // The sound plays only once affordability has been confirmed.
      audio.PlayOneShot(purchaseSound, MenuScript.soundEffectsVolume);
      if(curShopCurrency == 0){
        RemoveDewdrops(curBuyCost);
      } else {
        inventory[curShopCurrency] -= curBuyCost;
      }
      menuBuy.SetActive(false);

      // The branch order mirrors MenuBuy's house and event checks, then falls through to the shelf
      // tags on the faced object. House shelves are destroyed outright; the other sellers' objects
      // are only deactivated.
      if(curHouse == 25 && isIndoor){
        Destroy(generalShopObj[curShopIndex]);
        if(curBuyType == 1){
          // Build items are marked as discovered and unlocked rather than added to the inventory.
          // In that case interacting is not cleared here.
          discoverLevel[curBuyId] = 1;
          Unlock(curBuyId);
        } else {
          AddItem(generalShopItemID[curShopIndex], 1);
          interacting = false;
        }
        // A value of -1 marks the slot as sold. The adjacency checks rerun because the object the
        // player was facing is gone.
        generalShopItemID[curShopIndex] = -1;
        AdjacentObjectCheck();
        AdjacentElevationCheck();
        // The second AddEXP argument varies by seller: 2 for houses and Deluca shelves, 20 for the
        // auction and 6 for events.
        AddEXP(8, 2);
      } else if(curHouse == 31 && isIndoor){
        Destroy(decorShopObj[curShopIndex]);
        if(curBuyType == 1){
          discoverLevel[curBuyId] = 1;
          Unlock(curBuyId);
        } else {
          AddItem(decorShopItemID[curShopIndex], 1);
          interacting = false;
        }
        decorShopItemID[curShopIndex] = -1;
        AdjacentObjectCheck();
        AdjacentElevationCheck();
        AddEXP(8, 2);
      } else if(curHouse == 43 && isIndoor){
        adjacentObj[facingDir].SetActive(false);
        discoverLevel[curBuyId] = 1;
        Unlock(curBuyId);
        auctionHouseId[curShopIndex] = -1;
        AdjacentObjectCheck();
        AdjacentElevationCheck();
        AddEXP(8, 20);
      } else if(GetTodaysEvent() == 1 && curLocation == "Town"){
        adjacentObj[facingDir].SetActive(false);
        AddItem(eventInfoInt[curShopIndex], 1);
        // Event slots are emptied with 0 rather than -1.
        eventInfoInt[curShopIndex] = 0;
        interacting = false;
        AdjacentObjectCheck();
        AdjacentElevationCheck();
        AddEXP(8, 6);
      } else if(GetTodaysEvent() == 2 && curLocation == "Town"){
        adjacentObj[facingDir].SetActive(false);
        if(curBuyType == 1){
          discoverLevel[eventInfoInt[curShopIndex]] = 1;
          Unlock(eventInfoInt[curShopIndex]);
        } else {
          AddItem(eventInfoInt[curShopIndex], 1);
          interacting = false;
        }
        // Both event arrays are zeroed so the slot shows neither an id nor a type.
        eventInfoInt[curShopIndex] = 0;
        eventInfoInt2[curShopIndex] = 0;
        interacting = false;
        AdjacentObjectCheck();
        AdjacentElevationCheck();
        AddEXP(8, 6);
      } else if(adjacentObj[facingDir].tag == "delucaItem"){
        delucaItemObj[curShopIndex].SetActive(false);
        AddItem(delucaItemShopId[curShopIndex], 1);
        interacting = false;
        delucaItemShopId[curShopIndex] = -1;
        AdjacentObjectCheck();
        AddEXP(8, 2);
      } else if(adjacentObj[facingDir].tag == "delucaFurniture"){
        delucaFurnitureObj[curShopIndex].SetActive(false);
        discoverLevel[curBuyId] = 1;
        Unlock(curBuyId);
        delucaFurnitureShopId[curShopIndex] = -1;
        AdjacentObjectCheck();
        AddEXP(8, 2);
      } else if(adjacentObj[facingDir].tag == "delucaAnimal"){
        // Ids of 100 or more are build items. Lower ids are animals: their level is set and Unlock
        // receives the id plus 5000, so animal 4 unlocks 5004.
        if(curBuyId >= 100){
          delucaBuildItemObj.SetActive(false);
          discoverLevel[curBuyId] = 1;
          Unlock(curBuyId);
          delucaAnimalShopId = -1;
          AdjacentObjectCheck();
          AddEXP(8, 2);
        } else {
          delucaAnimalObj.SetActive(false);
          farmAnimalLevel[curBuyId] = 1;
          Unlock(curBuyId+5000);
          delucaAnimalShopId = -1;
          AdjacentObjectCheck();
          AddEXP(8, 2);
        }
      }
    } else {
      // When the player cannot pay, the buy menu stays open and nothing is charged.
      if(curShopCurrency == 0){
        ErrorMessage("我没有足够的露珠！");
      } else {
        ErrorMessage("I don't have enough " + GetItemName(curShopCurrency) + "!");
      }
    }
  }

  //---------------------------------------------------------------------------------------------
  //---------------------------------------------------------------------------------------------
  // Cast Ray
  //---------------------------------------------------------------------------------------------
  //---------------------------------------------------------------------------------------------
  private bool OnStairs(){
    // Point query on layer 21 at the same foot position used by AdjacentElevationCheck.
    Vector2 origin = new Vector2(playerTransform.position.x, playerTransform.position.y-.05f);

    RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, 1 << 21);


    if(hit){
      return true;
    }

    return false;
  }

  private bool HitElevationEdge1(Vector2 p){
    Vector2 direction = p;

    // The zero direction makes this a point query at p, so the 10 distance has no effect. The mask
    // 2048 equals 1 << 11, the same layer the edge probes use.
    RaycastHit2D hit = Physics2D.Raycast(direction, Vector2.zero, 10f, 2048);

    bool adjacentGround1 = false;
    // True only for the object named ElevationEdges1; a hit on ElevationEdges2 returns false.
    if(hit && hit.transform.gameObject.name == "ElevationEdges1"){
      adjacentGround1 = true;
    }

    return adjacentGround1;
  }
}
