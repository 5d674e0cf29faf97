/*
 * Routes the player's action press to whatever lies in the facing direction, using facingDir as
 * the index into doorObj and adjacentObj. The checks run in a fixed priority: a door first, then a
 * fishing session already under way, then a layer 14 object beside water, then townsfolk on layer
 * 9, shop items on layer 26, and last the general interactables on layer 10. Within layer 10 the
 * object's tag picks a handler, and if no tag matches, the object's name picks one. Most handlers
 * set the shared interacting flag before they talk, open a menu or start a coroutine. Branches
 * that end up doing nothing set it back to false themselves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;


public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Only the first matching branch runs. A door in the facing slot therefore wins over
    /// everything else, and while fishing is true a press can never reach an adjacent object, even
    /// when canReelIn is false.
    /// </summary>
    void Interact()
    {
        // Only the slot for the current facingDir is read, so objects on the other sides of the
        // player are ignored until the player turns toward them.
        if (doorObj[facingDir] != null)
        {
            // The air balloon door is left out, so pressing at it does nothing. Every other door
            // name must be an integer string, because int.Parse throws a FormatException on
            // anything else.
            if (doorObj[facingDir].name != "airBalloonDoor")
            {
                // The parsed door ID is used in two ways: as the museum room number inside house
                // 21, or as the argument to OpenDoor everywhere else.
                int doorID = int.Parse(doorObj[facingDir].name);
                // Inside house 21, curMuseumRoom is set before OpenMuseumDoor starts. The museum
                // stand code further down reads curMuseumRoom to decide whether the special
                // bottom-row layout applies.
                if (isIndoor && curHouse == 21)
                {
                    curMuseumRoom = doorID;
                    // SendMessage calls OpenDoor on the door object's own components. With default
                    // options it logs an error if no component has that method. The coroutine
                    // started on the next line then runs alongside it.
                    doorObj[facingDir].SendMessage("OpenDoor");
                    StartCoroutine(OpenMuseumDoor());
                }
                else
                {
                    // This is the same door animation message as in the museum branch, here
                    // followed by the general OpenDoor coroutine with the parsed ID.
                    doorObj[facingDir].SendMessage("OpenDoor");
                    StartCoroutine(OpenDoor(doorID));
                }
            }
        }
        else if (fishing == true)
        {
            // While fishing, a press only counts once canReelIn has been set. Clearing canReelIn
            // before ReelIn starts stops a quick second press from starting another ReelIn.
            if (canReelIn == true)
            {
                // interacting is raised together with the reel-in, matching how the fishing start
                // below raises it together with fishing.
                interacting = true;
                canReelIn = false;
                StartCoroutine(ReelIn());
            }
        }
        else if (adjacentObj[facingDir] != null && adjacentObj[facingDir].layer == 14 && !menuOpen && !building && !inEditMode && doneFading && !fishing && !interacting)
        {
            // This branch needs a free player: no open menu, no building, no edit mode, fading
            // finished, not fishing, and no interaction under way. The layer check alone is not
            // enough; a probe point 0.2 units from the player toward the facing side must also
            // hold water.
            bool canFish = false;
            // facingDir 0 probes 0.2 lower in y, 1 probes 0.2 lower in x, and 2 probes 0.2 higher
            // in y. Any other value probes 0.2 higher in x. For example, a player at (3, 5) facing
            // 1 probes (2.8, 5), and facing 3 probes (3.2, 5). z is always kept.
            if (facingDir == 0)
            {
                Vector3 targetPos = new Vector3(playerTransform.position.x, playerTransform.position.y - .2f, playerTransform.position.z);
                if (HasWaterAtPos(targetPos))
                {
                    canFish = true;
                }
            }
            else if (facingDir == 1)
            {
                Vector3 targetPos = new Vector3(playerTransform.position.x - .2f, playerTransform.position.y, playerTransform.position.z);
                if (HasWaterAtPos(targetPos))
                {
                    canFish = true;
                }
            }
            else if (facingDir == 2)
            {
                Vector3 targetPos = new Vector3(playerTransform.position.x, playerTransform.position.y + .2f, playerTransform.position.z);
                if (HasWaterAtPos(targetPos))
                {
                    canFish = true;
                }
            }
            else
            {
                Vector3 targetPos = new Vector3(playerTransform.position.x + .2f, playerTransform.position.y, playerTransform.position.z);
                if (HasWaterAtPos(targetPos))
                {
                    canFish = true;
                }
            }

            // If no water was found, canFish stays false and the press has no effect at all.
            // interacting is not touched, so the next press is free.
            if (canFish)
            {
                // toolLevel[4] gates fishing. Both outcomes set interacting, but only this one
                // also sets fishing, which sends later presses to the reel-in branch at the top.
                if (toolLevel[4] > 0)
                {
                    interacting = true;
                    fishing = true;
                    StartCoroutine(Fishing());
                }
                else
                {
                    // Without a rod, interacting is still raised and only a remark is shown.
                    interacting = true;
                    TalkToSelf("我还没有钓竿呢！");
                }
            }
        }
        else if ((adjacentObj[facingDir] != null) && (adjacentObj[facingDir].layer == 9)) //Townsfolk
        {
            // townsfolkID is derived from the object's name and used directly as an index into
            // townsfolkLevel and townsfolkCanRomance. Every townsfolk name must therefore map to
            // an ID inside those arrays.
            int townsfolkID = GetTownsfolkID(adjacentObj[facingDir].name);
            txtTalk.text = "Talk"; //Resets this to default in case a shop has "Request"
            // The compliment button is hidden once a compliment has been given today, or for any
            // ID above 20. Otherwise it shows only from level 3 up, and townsfolkCanRomance picks
            // its label: 1 gives Flirt, 2 gives Date, and any other value gives Compliment. At
            // level 2 the button stays hidden.
            if (complimentedToday || townsfolkID > 20)
            {
                bCompliment.SetActive(false);
            }
            else if (townsfolkLevel[townsfolkID] >= 3)
            {
                bCompliment.SetActive(true);
                if (townsfolkCanRomance[townsfolkID] == 1)
                {
                    txtCompliment.text = "Flirt";
                }
                else if (townsfolkCanRomance[townsfolkID] == 2)
                {
                    txtCompliment.text = "Date";
                }
                else
                {
                    txtCompliment.text = "Compliment";
                }
            }
            else
            {
                bCompliment.SetActive(false);
            }

            // A hangout needs the daily flag, an ID below 20, and a level at or above that
            // person's threshold from GetTownsfolkHangoutThreshold. The compliment check uses
            // "above 20" as its cutoff, so ID 20 can show the compliment button but never the
            // hangout button.
            if (canHangOutToday && townsfolkID < 20)
            {
                if (townsfolkLevel[townsfolkID] >= GetTownsfolkHangoutThreshold(townsfolkID))
                {
                    bHangout.SetActive(true);
                }
                else
                {
                    bHangout.SetActive(false);
                }
            }
            else
            {
                bHangout.SetActive(false);
            }

            // The menu-open sound uses the shared sound effects volume from MenuScript, as do the
            // chicken and cow event sounds further down.
            audio.PlayOneShot(inventorySound, MenuScript.soundEffectsVolume);

            // The three Gobby variants are matched by tag rather than by name. Each gets a fixed
            // display name and loses both buttons, which overrides what the two checks above
            // decided.
            if (adjacentObj[facingDir].tag == "gobby")
            {
                txtInteractName.text = "Gobby";
                bHangout.SetActive(false);
                bCompliment.SetActive(false);
            }
            else if (adjacentObj[facingDir].tag == "gobbyTraveler")
            {
                txtInteractName.text = "Gobby Traveler";
                bHangout.SetActive(false);
                bCompliment.SetActive(false);
            }
            else if (adjacentObj[facingDir].tag == "gobbyMerchant")
            {
                txtInteractName.text = "Gobby Merchant";
                bHangout.SetActive(false);
                bCompliment.SetActive(false);
            }
            else
            {
                txtInteractName.text = adjacentObj[facingDir].name;
            }

            // A Stranger whose name has been stored in MenuScript shows that name instead of the
            // object name. While strangerName is empty, the name from the branch above stays.
            if (adjacentObj[facingDir].name == "Stranger" && MenuScript.strangerName != string.Empty)
            {
                txtInteractName.text = MenuScript.strangerName;
            }

            // Setting menuOpen here also blocks the water branch on later presses until something
            // clears it. The townsfolk branch itself does not check menuOpen or interacting.
            menuOpen = true;
            curActionObj.SetActive(false); //Hide the "action" button

            menuInteract.SetActive(true);
            // The forge menu is switched off so that only the interaction menu is visible.
            menuForge.SetActive(false);

            // Quest delivery is checked every time this menu opens, with the ID recomputed from
            // the same object name used above.
            CheckQuestDelivery(GetTownsfolkID(adjacentObj[facingDir].name));

            // bTalk is handed to DelayedSetButton only after menuInteract has been activated, so
            // the menu is already active when the coroutine's first step runs.
            StartCoroutine(DelayedSetButton(bTalk));
        }
        else if ((adjacentObj[facingDir] != null) && (adjacentObj[facingDir].layer == 26)) //Shop items
        {
            // Each shop item carries its item ID as its object name, parsed with int.Parse. The
            // tag chooses between the Deluca catalogues and the regular shop.
            interacting = true;
            //SHOP
            if (adjacentObj[facingDir].tag == "delucaItem") //Deluca items
            {
                // Deluca items and Deluca furniture pass the parsed ID together with their tag
                // string, which tells MenuBuy which catalogue the ID belongs to.
                MenuBuy(int.Parse(adjacentObj[facingDir].name), "delucaItem");
            }
            else if (adjacentObj[facingDir].tag == "delucaFurniture") //Deluca furniture
            {
                MenuBuy(int.Parse(adjacentObj[facingDir].name), "delucaFurniture");
            }
            else if (adjacentObj[facingDir].tag == "delucaAnimal") //Deluca animals
            {
                MenuBuy(0, "delucaAnimal"); //We only have 1 animal, so it will always be id 0
            }
            else //Items and furniture at regular shops
            {
                // Any tag other than the three Deluca tags uses MenuBuy's single-argument form
                // with the parsed name.
                MenuBuy(int.Parse(adjacentObj[facingDir].name));
            }
        }
        else if ((adjacentObj[facingDir] != null) && (adjacentObj[facingDir].layer == 10)) //Interactable
        {
            // Every interactable is ignored while interacting is already true. A running chop,
            // mine or dialogue therefore cannot be restarted or overlapped by another press.
            if (!interacting)
            {
                if (adjacentObj[facingDir].tag == "ore") //Does the player interact with a rock?
                {
                    // interacting is raised before the location checks, so a remark at an entrance
                    // holds input the same way a mining run does.
                    interacting = true;

                    // The two entrance locations only give a remark about the rock. Anywhere else,
                    // toolLevel[1] decides between starting Mine and the no-tool remark.
                    if (curLocation == "Forest Entrance")
                    {
                        TalkToSelf("喔，真是块漂亮的石头！");
                    }
                    else if (curLocation == "Cavern Entrance")
                    {
                        TalkToSelf("喔，真是块漂亮的石头！");
                    }
                    else if (toolLevel[1] > 0)
                    {
                        StartCoroutine(Mine());
                    }
                    else
                    {
                        TalkToSelf("我还没有趁手的工具呢！");
                    }
                }
                else if (adjacentObj[facingDir].tag == "tool")
                {
                    // Each tool pickup maps an object name to a fixed ID for AcquireTool, in
                    // novice, silver, golden order: gloves 720 to 722, pickaxes 723 to 725, axes
                    // 726 to 728, bug nets 729 to 731, and fishing rods 732 to 734. A tool-tagged
                    // object with any other name leaves interacting false.
                    if (adjacentObj[facingDir].name == "Novice Axe")
                    {
                        //So you'll still be able to get them later if you unlock general shop furniture-only
                        if (generalShopItemID[2] == 726)
                        {
                            // The slot is zeroed only while it still holds the novice axe ID. The
                            // same pattern uses slot 1 for the novice pickaxe and slot 0 for the
                            // novice gloves; silver and golden tools never touch the shop slots.
                            generalShopItemID[2] = 0;
                        }

                        interacting = true;
                        AcquireTool(726);
                    }
                    else if (adjacentObj[facingDir].name == "Silver Axe")
                    {
                        interacting = true;
                        AcquireTool(727);
                    }
                    else if (adjacentObj[facingDir].name == "Golden Axe")
                    {
                        interacting = true;
                        AcquireTool(728);
                    }
                    else if (adjacentObj[facingDir].name == "Novice Pickaxe")
                    {
                        //So you'll still be able to get them later if you unlock general shop furniture-only
                        if (generalShopItemID[1] == 723)
                        {
                            generalShopItemID[1] = 0;
                        }

                        interacting = true;
                        AcquireTool(723);
                    }
                    else if (adjacentObj[facingDir].name == "Silver Pickaxe")
                    {
                        interacting = true;
                        AcquireTool(724);
                    }
                    else if (adjacentObj[facingDir].name == "Golden Pickaxe")
                    {
                        interacting = true;
                        AcquireTool(725);
                    }
                    else if (adjacentObj[facingDir].name == "Novice Gloves")
                    {
                        //So you'll still be able to get them later if you unlock general shop furniture-only
                        if (generalShopItemID[0] == 720)
                        {
                            generalShopItemID[0] = 0;
                        }

                        interacting = true;
                        AcquireTool(720);
                    }
                    else if (adjacentObj[facingDir].name == "Silver Gloves")
                    {
                        interacting = true;
                        AcquireTool(721);
                    }
                    else if (adjacentObj[facingDir].name == "Golden Gloves")
                    {
                        interacting = true;
                        AcquireTool(722);
                    }
                    else if (adjacentObj[facingDir].name == "Novice Fishing Rod")
                    {
                        interacting = true;
                        AcquireTool(732);
                    }
                    else if (adjacentObj[facingDir].name == "Silver Fishing Rod")
                    {
                        interacting = true;
                        AcquireTool(733);
                    }
                    else if (adjacentObj[facingDir].name == "Golden Fishing Rod")
                    {
                        interacting = true;
                        AcquireTool(734);
                    }
                    else if (adjacentObj[facingDir].name == "Novice Bug Net")
                    {
                        interacting = true;
                        AcquireTool(729);
                    }
                    else if (adjacentObj[facingDir].name == "Silver Bug Net")
                    {
                        interacting = true;
                        AcquireTool(730);
                    }
                    else if (adjacentObj[facingDir].name == "Golden Bug Net")
                    {
                        interacting = true;
                        AcquireTool(731);
                    }
                }
                else if (adjacentObj[facingDir].tag == "wood") //Does the player interact with a tree/stump?
                {
                    // Trees at the two entrances and in Deluca only give remarks. Chopping
                    // anywhere else needs toolLevel[2] above 0, and interacting is raised in every
                    // outcome.
                    interacting = true;

                    if (curLocation == "Forest Entrance")
                    {
                        TalkToSelf("这棵树真不错。在这片无尽森林里有很多东西可以砍！");
                    }
                    else if (curLocation == "Cavern Entrance")
                    {
                        TalkToSelf("哇，魔尘塔！我可以在魔尘洞窟里开采。");
                    }
                    else if (curLocation == "Deluca")
                    {
                        TalkToSelf("我想这棵树是用来装饰的。我可能不应该砍它……");
                    }
                    else if (toolLevel[2] > 0)
                    {
                        StartCoroutine(ChopWood());
                    }
                    else
                    {
                        TalkToSelf("我还没有趁手的工具呢！");
                    }
                }
                else if (adjacentObj[facingDir].tag == "museumStand") //Does the player donate an item to the museum?
                {
                    // interacting is raised before any lookup, so each of the four outcomes below,
                    // whether a remark or a question, starts with input held.
                    interacting = true;

                    //Find the item based on the stand ID
                    int standID = int.Parse(adjacentObj[facingDir].name);
                    // itemID is built from the stand's numeric name and the player's height. Below
                    // y 0.5 the stand ID is used unchanged; at 0.5 and above it is offset by
                    // GetMuseumStandBaseID().
                    int itemID = 0;

                    //First row is 0
                    if (playerTransform.position.y < 0.5f)
                    {
                        itemID = standID;
                    }
                    else //Second row is 1, curMuseumRoom is 0, etc.
                    {
                        //Goes from +0 to +19
                        itemID = GetMuseumStandBaseID() + standID;
                    }

                    //The Nomad Room still uses +0 to +19, but has a weird layout.Use +20 to +24 for the bottom.
                    if (playerTransform.position.y > 0.8f)
                    {
                        // The shift applies only above y 0.8, only in rooms 0 and 1, and only for
                        // stands 5 and up. Each such stand moves up by 15 on top of the base:
                        // stand 5 becomes base+20 and stand 9 becomes base+24, while stands 0 to 4
                        // stay at base+0 to base+4. Between y 0.5 and 0.8 no shift applies.
                        if (curMuseumRoom == 0 || curMuseumRoom == 1)
                        {
                            if (standID >= 5)
                            {
                                itemID = itemID + 20 - 5;
                            }
                        }
                    }

                    // itemID indexes museumDonatedItem and inventory and is passed to the name and
                    // description lookups, so every stand must resolve to an ID inside those
                    // arrays. The checks run in order: already donated, then held in the
                    // inventory, then the rare-range text, then the generic text.
                    if (museumDonatedItem[itemID] == true)
                    {
                        //Already donated, just show the description
                        TalkToSelf(GetMuseumDesc(itemID));
                    }
                    else if (inventory[itemID] > 0)
                    {
                        // potentialDonationID keeps the chosen item for whatever handles the
                        // answer. 2 is passed as the question's second argument.
                        potentialDonationID = itemID;
                        AskMiniQuestion("\"" + GetItemName(itemID) + "\" goes here. Will you donate one?", 2);
                    }
                    else if (itemID >= 300 && itemID < 320)
                    {
                        // Only IDs 300 to 319 get the rare-item wording. For example, 305 takes
                        // this branch, while 320 falls to the generic text.
                        TalkToSelf("\"" + GetItemName(itemID) + "\" can be donated here. This is a very rare item!");
                    }
                    else
                    {
                        TalkToSelf("\"" + GetItemName(itemID) + "\" can be donated here. I'll find one eventually!");
                    }
                }
                else if (adjacentObj[facingDir].tag == "stand") //Does the player interact with an item stand?
                {
                    interacting = true;
                    // The stand's numeric name is passed to ItemStand, so stand objects must be
                    // named with integer strings.
                    ItemStand(int.Parse(adjacentObj[facingDir].name));
                }
                else if (adjacentObj[facingDir].tag == "tarottChest") //Does the player interact with a treasure chest?
                {
                }
                else if ((adjacentObj[facingDir].tag == "weed" && adjacentObj[facingDir].name != "Heart Clover")) //Does the player interact with a weed? As long as it isn't a clover, of course!
                {
                    // Heart Clover objects share the weed tag but are excluded by name. They fall
                    // through to the name switch below and reach HeartClover instead of being
                    // picked up as weeds.
                    interacting = true;
                    StartCoroutine(PickUpWeeds());
                }
                else if (adjacentObj[facingDir].tag == "chair")
                {
                    interacting = true;
                    // The chair reacts through its own Request method, called by SendMessage.
                    // Nothing in this branch clears interacting again.
                    adjacentObj[facingDir].SendMessage("Request");
                }
                else if ((adjacentObj[facingDir].tag == "tree")) //Does the player interact with a tree?
                {
                    interacting = true;
                    // Shaking trees needs toolLevel[0] above 0. Picking crops and the "web" name
                    // case below use the same index.
                    if (toolLevel[0] > 0)
                    {
                        StartCoroutine(ShakeTree());
                    }
                    else
                    {
                        TalkToSelf("我还没有趁手的工具呢！");
                    }
                }
                else if ((adjacentObj[facingDir].tag == "crop")) //Does the player interact with a crop?
                {
                    interacting = true;
                    if (toolLevel[0] > 0)
                    {
                        StartCoroutine(PickCrop());
                    }
                    else
                    {
                        TalkToSelf("我还没有趁手的工具呢！");
                    }
                }
                else if (adjacentObj[facingDir].tag == "bed") //Player went to sleep
                {
                    interacting = true;
                    // Sleeping only works inside the player's own house. Any other bed gives a
                    // remark, though interacting is raised in both cases.
                    if (inMyHouse)
                    {
                        Bed();
                    }
                    else
                    {
                        TalkToSelf("我怎么在这里谁啊，这又不是我的床！");
                    }
                }
                else if (adjacentObj[facingDir].tag == "chicken")
                {
                    interacting = true;
                    // The animal's name is its index into farmAnimalWant, farmAnimalDrop and
                    // farmAnimalLevel. A pending want is handled first, then a waiting drop. Only
                    // when both are 0 does the level pick a remark: below 10, 10 to 29, or 30 and
                    // up. For example, level 12 gives the middle text with "12" appended.
                    int id = int.Parse(adjacentObj[facingDir].name);
                    if (farmAnimalWant[id] > 0)
                    {
                        GiveAnimalFood(id);
                    }
                    else if (farmAnimalDrop[id] > 0)
                    {
                        StartCoroutine(AnimAcquireAnimalDrop(id));
                    }
                    else
                    {
                        if (farmAnimalLevel[id] < 10)
                        {
                            TalkToSelf("小鸡高兴地在地上啄来啄去。" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                        else if (farmAnimalLevel[id] < 30)
                        {
                            TalkToSelf("这只闪亮的鸡发出柔和的蓝光。也许这个生物有魔力！？" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                        else if (farmAnimalLevel[id] >= 30)
                        {
                            TalkToSelf("鸡王骄傲地站着。真是只雄伟的动物！" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                    }
                }
                else if (adjacentObj[facingDir].tag == "cow")
                {
                    interacting = true;
                    // Cows follow the same order as chickens: feed first, then collect the drop,
                    // then a remark banded by level at 10 and 30.
                    int id = int.Parse(adjacentObj[facingDir].name);
                    if (farmAnimalWant[id] > 0)
                    {
                        GiveAnimalFood(id);
                    }
                    else if (farmAnimalDrop[id] > 0)
                    {
                        StartCoroutine(AnimAcquireAnimalDrop(id));
                    }
                    else
                    {
                        if (farmAnimalLevel[id] < 10)
                        {
                            TalkToSelf("这头奶牛舔了我一大口！我觉得她喜欢我！" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                        else if (farmAnimalLevel[id] < 30)
                        {
                            TalkToSelf("这头闪亮的奶牛发出柔和的绿光。也许这个生物有魔力！？" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                        else if (farmAnimalLevel[id] >= 30)
                        {
                            TalkToSelf("奶牛皇后轻轻地碰了碰我的手，好像要让我知道她是这里的主人。" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                    }
                }
                else if (adjacentObj[facingDir].tag == "pig")
                {
                    interacting = true;
                    // Pigs use the same want, drop and level order and the same band limits as the
                    // other three animals.
                    int id = int.Parse(adjacentObj[facingDir].name);
                    if (farmAnimalWant[id] > 0)
                    {
                        GiveAnimalFood(id);
                    }
                    else if (farmAnimalDrop[id] > 0)
                    {
                        StartCoroutine(AnimAcquireAnimalDrop(id));
                    }
                    else
                    {
                        if (farmAnimalLevel[id] < 10)
                        {
                            TalkToSelf("这头猪整天在泥里滚来滚去，身上脏兮兮的！" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                        else if (farmAnimalLevel[id] < 30)
                        {
                            TalkToSelf("这头闪亮的猪发出柔和的紫光。也许这个生物有魔力！？" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                        else if (farmAnimalLevel[id] >= 30)
                        {
                            TalkToSelf("这只深渊鸡正在嗅着地面寻找稀有物品！" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                    }
                }
                else if (adjacentObj[facingDir].tag == "sheep")
                {
                    interacting = true;
                    // Sheep repeat the want, drop and level-band logic. Only the remark texts
                    // differ from the cases above.
                    int id = int.Parse(adjacentObj[facingDir].name);
                    if (farmAnimalWant[id] > 0)
                    {
                        GiveAnimalFood(id);
                    }
                    else if (farmAnimalDrop[id] > 0)
                    {
                        StartCoroutine(AnimAcquireAnimalDrop(id));
                    }
                    else
                    {
                        if (farmAnimalLevel[id] < 10)
                        {
                            TalkToSelf("这头羊非常平静和放松。它的毛好柔软！" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                        else if (farmAnimalLevel[id] < 30)
                        {
                            TalkToSelf("这头闪亮的羊发出柔和的红光。也许这个生物有魔力！？" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                        else if (farmAnimalLevel[id] >= 30)
                        {
                            TalkToSelf("这只帝王鸡正在抖它蓬松的毛。我想它是想让我爱抚它一下！" + "（等级" + farmAnimalLevel[id] + ")");
                        }
                    }
                }
                else
                {
                    // The fallback raises interacting before the name switch. Cases that should
                    // leave input free set it back to false, as default does for names that match
                    // nothing.
                    interacting = true;

                    switch (adjacentObj[facingDir].name)
                    {
                        case "":
                        //So silly
                        TalkToSelf("哈？这是什么！？");
                        break;
                        // Hobby chest names pair a hobby index with a required level: Gathering 0,
                        // Mining 1, Woodcutting 2, Bug Catching 3, Fishing 4, Farming 5, Cooking
                        // 6, Crafting 7, Merchanting 8, and Tarott Monster 9, each at 50 or 99.
                        // "Fishing 99", for example, calls TryOpeningHobbyChest(4, 99).
                        case "Gathering 50":
                        TryOpeningHobbyChest(0, 50);
                        break;
                        case "Mining 50":
                        TryOpeningHobbyChest(1, 50);
                        break;
                        case "Woodcutting 50":
                        TryOpeningHobbyChest(2, 50);
                        break;
                        case "Bug Catching 50":
                        TryOpeningHobbyChest(3, 50);
                        break;
                        case "Fishing 50":
                        TryOpeningHobbyChest(4, 50);
                        break;
                        case "Farming 50":
                        TryOpeningHobbyChest(5, 50);
                        break;
                        case "Cooking 50":
                        TryOpeningHobbyChest(6, 50);
                        break;
                        case "Crafting 50":
                        TryOpeningHobbyChest(7, 50);
                        break;
                        case "Merchanting 50":
                        TryOpeningHobbyChest(8, 50);
                        break;
                        case "Tarott Monster 50":
                        TryOpeningHobbyChest(9, 50);
                        break;
                        case "Gathering 99":
                        TryOpeningHobbyChest(0, 99);
                        break;
                        case "Mining 99":
                        TryOpeningHobbyChest(1, 99);
                        break;
                        case "Woodcutting 99":
                        TryOpeningHobbyChest(2, 99);
                        break;
                        case "Bug Catching 99":
                        TryOpeningHobbyChest(3, 99);
                        break;
                        case "Fishing 99":
                        TryOpeningHobbyChest(4, 99);
                        break;
                        case "Farming 99":
                        TryOpeningHobbyChest(5, 99);
                        break;
                        case "Cooking 99":
                        TryOpeningHobbyChest(6, 99);
                        break;
                        case "Crafting 99":
                        TryOpeningHobbyChest(7, 99);
                        break;
                        case "Merchanting 99":
                        TryOpeningHobbyChest(8, 99);
                        break;
                        case "Tarott Monster 99":
                        TryOpeningHobbyChest(9, 99);
                        break;
                        case "Heart Clover":
                        // This case is reached through the weed-tag exclusion above, or when a
                        // Heart Clover object carries another tag that matches none of the tag
                        // branches.
                        HeartClover();
                        break;
                        case "Suit of Armor":
                        TalkToSelf("一副锃亮的骑士盔甲！");
                        break;
                        case "Golden Dewdrop":
                        TalkToSelf("腰缠万贯的象征。");
                        break;
                        case "Crossroads Post":
                        TalkToSelf("选择人少走的路。或许能有与众不同的体验！");
                        break;
                        case "Dark Golem":
                        TalkToSelf("黑暗巫师麾下魔兽的雕像。真吓人！");
                        break;
                        case "Pink Orchid":
                        TalkToSelf("代表着优雅和美丽的异国花卉！");
                        break;
                        case "Epic Card Display":
                        TalkToSelf("展示柜上摆满了琳琅满目的珍稀魔兽塔罗牌。");
                        break;
                        case "Candy Case":
                        TalkToSelf("装满美味糖果的盒子。有棒棒糖，酸酸糖和彩虹糖！");
                        break;
                        case "House Crest":
                        TalkToSelf("亮闪闪的皇室徽章。上面甚至还有条三头龙！");
                        break;
                        case "Celestial Slug":
                        TalkToSelf("一只似乎来自异界的鼻涕虫。");
                        break;
                        case "Grandwizard Wand":
                        TalkToSelf("索伦最强法师才能使用的高贵魔杖。");
                        break;
                        case "Dumbbell":
                        TalkToSelf("能增强力量的大型配重物。好重啊！");
                        break;
                        case "Hot Tub":
                        TalkToSelf("热水浴能舒缓人的身心。放松的好方法！");
                        break;
                        case "Dragon Egg":
                        TalkToSelf("我还以为龙都灭绝了！这枚蛋会不会孵出来呢…");
                        break;
                        case "Fisherman Trophy":
                        TalkToSelf("赏赐给最强渔夫的礼物。");
                        break;
                        case "Sword of Legend":
                        TalkToSelf("据说斩杀黑暗巫师的就是这把剑。");
                        break;
                        case "Mighty Ficus":
                        TalkToSelf("坚不可摧且永远会生长的小小植物！");
                        break;
                        case "Pet Cave Spider":
                        TalkToSelf("蜘蛛淘气地跳着舞。我得小心点，这些小东西会咬人！");
                        break;
                        case "Princess Wardrobe":
                        TalkToSelf("公主用的衣柜。上面刻着狮子和女巫！");
                        break;
                        case "Fire Chest":
                        TalkToSelf("我想打开看看，但太烫手了！");
                        break;
                        case "Arts and Crafts":
                        TalkToSelf("培养创造性的制作台。有好多各式各样的东西！");
                        break;
                        case "Glowing Rock":
                        TalkToSelf("散发着美丽光芒的奇怪石头。或许是珍稀矿石？");
                        break;
                        case "Deluca Circus Ball":
                        TalkToSelf("德卢卡流动马戏团用的球。好大！");
                        break;
                        case "Hammock":
                        TalkToSelf("适合慵懒日子的放松家具。");
                        break;
                        case "Fancy Piano":
                        TalkToSelf("为音乐家准备的精密乐器。可拆卸的零件就有10000多个！");
                        break;
                        case "Living Lamp":
                        TalkToSelf("哇，在发光唉！肯定是稀有植物！");
                        break;
                        case "Weird Wardrobe":
                        TalkToSelf("用极其稀有的怪怪木制成的衣柜。");
                        break;
                        case "Paper Plane":
                        TalkToSelf("什么是\"飞机\"？某种新飞空艇吗？");
                        break;
                        case "Odd Mask":
                        TalkToSelf("这到底是什么东西？看起来怪怪的！");
                        break;
                        case "Kokonut Statue":
                        TalkToSelf("可爱狗狗可可的雕像！");
                        break;
                        case "Little Sprout":
                        TalkToSelf("小小的树苗总有长成参天大树的一天！");
                        break;
                        case "Golden Harp":
                        TalkToSelf("能演奏出舒缓乐曲的美丽乐器！");
                        break;
                        case "Stack of Donuts":
                        TalkToSelf("毛绒绒的破败巨塔。");
                        break;
                        case "Glamorous Mirror":
                        TalkToSelf("一面澄澈的镜子，另一面有个面容俊美的人。");
                        break;
                        case "Obsidian Shrine":
                        TalkToSelf("一堆黑曜石砖块。用手破坏至少要250秒！");
                        break;
                        case "Blue Pansy":
                        TalkToSelf("代表智慧的蓝色花朵！");
                        break;
                        case "Yellow Pansy":
                        TalkToSelf("代表热情的黄色花朵！");
                        break;
                        case "Red Pansy":
                        TalkToSelf("代表力量的红色花朵！");
                        break;
                        case "Desert Cactus":
                        TalkToSelf("啊！刺到手指了！");
                        break;
                        case "Onion Plush":
                        TalkToSelf("可爱柔软的绒毛玩具。不过有股怪味…");
                        break;
                        case "Slime Plush":
                        TalkToSelf("哇，太现实了！甚至还裹上了软泥！");
                        break;
                        case "Toy Bear":
                        TalkToSelf("柔软的毛绒玩具。好想抱抱它！");
                        break;
                        case "Fish Tank":
                        TalkToSelf("成群的可爱小鱼游来游去！");
                        break;
                        case "Plant Research Set":
                        TalkToSelf("各式各样的植物和种子。对大自然有浓厚兴趣的人肯定喜欢这里！");
                        break;
                        case "Alchemy Set":
                        TalkToSelf("药剂，各种配料，还有…那些难道是虫子！？");
                        break;
                        case "Solemn Clock":
                        TalkToSelf("漂亮的时钟！它曾经的主人是为乐于助人的小伙子。");
                        break;
                        case "Nightstand":
                        TalkToSelf("普通的床头柜。");
                        break;
                        case "Dresser":
                        TalkToSelf("任何潮流人士都必备的家具！");
                        break;
                        case "Coming Soon":
                        TalkToSelf("\"This Content is not available yet.Coming soon!\"");
                        break;
                        case "Deluca Sign":
                        TalkToSelf("\"欢迎来到港口城市德卢卡！商人们会在双休日出售各种各样的新商品和家具。祝旅途顺利！\"");
                        break;
                        case "Shop Sign":
                        // TownName() is read when the sign is read, so both store signs show the
                        // current town name.
                        TalkToSelf("\"欢迎来到" + TownName() + "杂货铺！周二和周四本店会出售各种新商品和家具。\"");
                        break;
                        case "Decor Sign":
                        TalkToSelf("\"欢迎来到" + TownName() + "的装饰店！周二和周四本店会出售各种新商品和家具。\"");
                        break;
                        case "Item Merchant":
                        TalkToSelf("道具商人翩翩起舞，希望能吸引来新的顾客。");
                        break;
                        case "Furniture Merchant":
                        TalkToSelf("家具商人纵情扭动，希望能比过道具商人。");
                        break;
                        case "Animal Merchant":
                        TalkToSelf("动物商人的电臀前后摇摆—常见的销售策略。");
                        break;
                        case "chickenEvent":
                        // While headChicken is already visible, the press does nothing and frees
                        // input. Otherwise the pressed chicken is destroyed, adjacency is
                        // rechecked, headChicken is shown, and DelayedSetInteracting is started.
                        // Unity carries out Destroy at the end of the frame, so the object still
                        // exists during this call.
                        if (headChicken.activeSelf)
                        {
                            interacting = false;
                        }
                        else
                        {
                            audio.PlayOneShot(chickenSound, MenuScript.soundEffectsVolume);
                            Destroy(adjacentObj[facingDir]);
                            AdjacentObjectCheck();
                            headChicken.SetActive(true);
                            StartCoroutine(DelayedSetInteracting());
                        }
                        break;
                        case "Cow Event":
                        // Cow Event has no guard like chickenEvent. Each Cow Event object plays
                        // the sound and calls AddScoreEvent once, because it is destroyed on that
                        // press.
                        audio.PlayOneShot(cowSound, MenuScript.soundEffectsVolume);
                        Destroy(adjacentObj[facingDir]);
                        AdjacentObjectCheck();
                        AddScoreEvent();
                        StartCoroutine(DelayedSetInteracting());
                        break;
                        case "Cow Rancher":
                        TalkToSelf("牧场主着急了！他的牛都躲着他。");
                        break;
                        case "Cow Sassy":
                        TalkToSelf("而牧场主只抓到了一头牛。麻烦大了！");
                        break;
                        case "Chicken Traveler":
                        TalkToSelf("鸡禽旅行者在寻找开拓殖民地的新地方。千万别来我的镇子！");
                        break;
                        case "Traveler Sack":
                        TalkToSelf("装满鸡饲料和物资的袋子。他们打算去哪呢？");
                        break;
                        case "Event Sign":
                        EventSign();
                        break;
                        case "Event Rewards":
                        EventRewards();
                        break;
                        case "Museum Poster":
                        MuseumPoster();
                        break;
                        case "Gobby Card":
                        TalkToSelf("怪客戈哔似乎有点害羞。他可能不想和我说话！");
                        break;
                        case "Card Binder":
                        // Only an error message appears here, so interacting is released straight
                        // away.
                        ErrorMessage("This content will be implemented in a future update!");
                        interacting = false;
                        break;
                        case "Card Case Large":
                        TalkToSelf("展示柜上摆满了琳琅满目的魔兽塔罗牌。看起来酷毙了！");
                        break;
                        case "Card Case":
                        TalkToSelf("这里有好多魔兽塔罗牌！哇，那张还亮闪闪的呢！");
                        break;
                        case "Dew Orb":
                        TalkToSelf("能让我的商品在集市卖出更多露珠的神奇水晶球！");
                        break;
                        case "Moonstone":
                        TalkToSelf("一块蕴含着魔力的石头。居民现在能在采石场发现珍稀飞龙石了！");
                        break;
                        case "Sunstone":
                        TalkToSelf("一块蕴含着魔力的石头。居民现在能在采石场发现珍稀龙石了！");
                        break;
                        case "White Lodestone":
                        TalkToSelf("一块蕴含着魔力的石头。居民现在能在采石场发现更多矿藏了！");
                        break;
                        case "Leif Totem":
                        TalkToSelf("只要小镇里有这个珍稀图腾，即使树桩也有长成雷夫树的可能。");
                        break;
                        case "Alm Totem":
                        TalkToSelf("只要小镇里有这个珍稀图腾，即使树桩也有长成艾姆树的可能。");
                        break;
                        case "Quarry":
                        TalkToSelf("这里是" + TownName() + "采石场。开采矿藏的好去处！");
                        break;
                        case "Casino Note":
                        TalkToSelf("\"欢迎来到德卢卡赌场。请理智赌博！\"");
                        break;
                        case "Gobby Fisherman":
                        TalkToSelf("戈哔渔夫紧紧盯着水面。");
                        break;
                        case "Wither Weed":
                        TalkToSelf("是凋零草！或许几天后就枯萎了…");
                        break;
                        case "Auction House Note":
                        TalkToSelf("\"欢迎来到拍卖行，购买高端家具和商品的好去处！\"");
                        break;
                        case "Cavern Note":
                        // 724 is the same ID the Pickaxe Chest case passes to Unlock. The note's
                        // text therefore depends on discoverLevel at that index: 0 shows the hint,
                        // and anything else shows the congratulation.
                        if (discoverLevel[724] == 0)
                        {
                            TalkToSelf("\"附近有秘密宝藏。在墙后和墙里找找看！\"\n-托德");
                        }
                        else
                        {
                            TalkToSelf("\"恭喜找到宝藏的人！\"\n-托德");
                        }
                        break;
                        // Unlock runs only while that ID's discoverLevel is still 0. The chest is
                        // hidden and adjacency is rechecked either way, so an already discovered
                        // ID is not unlocked again. The pickaxe and axe chests follow the same
                        // pattern with 724 and 727.
                        case "Fishing Pole Chest":
                        if (discoverLevel[733] == 0)
                        {
                            Unlock(733);
                        }
                        adjacentObj[facingDir].SetActive(false);
                        AdjacentObjectCheck();
                        break;
                        case "Pickaxe Chest":
                        if (discoverLevel[724] == 0)
                        {
                            Unlock(724);
                        }
                        adjacentObj[facingDir].SetActive(false);
                        AdjacentObjectCheck();
                        break;
                        case "Axe Chest":
                        if (discoverLevel[727] == 0)
                        {
                            Unlock(727);
                        }
                        adjacentObj[facingDir].SetActive(false);
                        AdjacentObjectCheck();
                        break;
                        case "Spin Machine":
                        SpinMachine();
                        break;
                        case "Slot Machine":
                        SlotMachine();
                        break;
                        case "Casino Tree":
                        TalkToSelf("德卢卡的众多海洋植物之一。闻起来有海洋的味道！");
                        break;
                        case "Clover Statue":
                        TalkToSelf("一座能吸引稀有爱心三叶草的美丽雕像！");
                        break;
                        case "Fossil Statue":
                        TalkToSelf("美丽的雕像，能让矿石在集市的售价翻倍！");
                        break;
                        case "Log Statue":
                        TalkToSelf("美丽的雕像，能让木头在集市的售价翻倍！");
                        break;
                        case "Bee Statue":
                        TalkToSelf("美丽的雕像，增加捕捉稀有昆虫的几率！");
                        break;
                        case "Anchor Statue":
                        TalkToSelf("美丽的雕像，增加捕捉稀有鱼类的几率！");
                        break;
                        case "Carrot Statue":
                        TalkToSelf("美丽的雕像，拔萝卜的时候有几率获得黄金萝卜！");
                        break;
                        case "Slimeapple Statue":
                        TalkToSelf("美丽的雕像，摘黏黏果的时候有几率获得完美黏黏果！");
                        break;
                        case "Hammer Statue":
                        TalkToSelf("美丽的雕像，能让砖块和木板在集市的售价翻倍！");
                        break;
                        case "Dewdrop Statue":
                        TalkToSelf("美丽的雕像，市民闲逛时找到的露珠增加10。");
                        break;
                        case "Monster Statue":
                        TalkToSelf("一座美丽的雕像。");
                        break;
                        case "Crate":
                        TalkToSelf("装满东西的木箱！里面会有什么呢…");
                        break;
                        case "Barrel":
                        TalkToSelf("空空的木桶。真酷！");
                        break;
                        case "Chest":
                        // The chest object itself is handed to the coroutine. The fancy, forest
                        // and cavern chest cases below do the same with their own coroutines.
                        StartCoroutine(OpenChest(adjacentObj[facingDir]));
                        break;
                        case "Bug":
                        interacting = true;
                        // interacting is already true from the fallback. The location checks come
                        // before the tool check, so the entrances and Deluca give a remark even
                        // when a net is owned. Elsewhere, toolLevel[3] gates CatchBug.
                        if (curLocation == "Forest Entrance")
                        {
                            TalkToSelf("小虫儿嗡嗡地四处玩耍。我不想抓它！");
                        }
                        else if (curLocation == "Cavern Entrance")
                        {
                            TalkToSelf("小虫儿嗡嗡地四处玩耍。我不想抓它！");
                        }
                        else if (curLocation == "Deluca")
                        {
                            TalkToSelf("小虫儿嗡嗡地四处玩耍。我不想抓它！");
                        }
                        else if (toolLevel[3] > 0)
                        {
                            StartCoroutine(CatchBug());
                        }
                        else
                        {
                            TalkToSelf("我还没有趁手的工具呢！");
                        }
                        break;
                        case "Dust Pile":
                        TalkToSelf("一堆魔尘。难怪这里叫魔尘洞窟！");
                        break;
                        case "Dust Barrel":
                        TalkToSelf("装满魔尘的木桶。看来辛勤采矿的还有别人啊！");
                        break;
                        case "Farmer Sign":
                        TalkToSelf("\"农民节快乐！今日购买蔬菜和收割粮食能获得双倍经验。\"");
                        break;
                        case "Mystery Sign":
                        TalkToSelf("\"小心树木和矿石里的黑暗物质。全都给我吧！\"");
                        break;
                        case "Farmer Sack":
                        TalkToSelf("一袋泥土。臭烘烘的。");
                        break;
                        case "Weird Hieroglyph":
                        TalkToSelf("其他世界的符号。看久了感觉有刺痛感。");
                        break;
                        case "Chicken Lord":
                        TalkToSelf("画里一只不详的鸡紧紧地盯着我。这让我感到心绪不宁。");
                        break;
                        case "Sassy Cow":
                        TalkToSelf("画里是一头有情绪的牛。她可真凶猛！");
                        break;
                        case "Pondering Piggy":
                        TalkToSelf("一头似乎在眺望远方的猪。它到底在想些什么呢。");
                        break;
                        case "Fluffy Sheep":
                        TalkToSelf("这只羊浑身毛绒绒的，甚至背景都看不到了。好想摸摸它！");
                        break;
                        case "Dark Orchid":
                        TalkToSelf("来自其他世界的美丽的珍惜花朵。散发着一股馥郁的芬芳。");
                        break;
                        case "Wamagotchi":
                        // The text depends on how close dayEXP is to maxDayEXP, checked from the
                        // top band down. With maxDayEXP 100: dayEXP 85 meets the first check (80
                        // or more), 65 the second (60 or more), 45 the third (40 or more), and 30
                        // falls to the last text.
                        if (dayEXP >= maxDayEXP - 20)
                        {
                            TalkToSelf("一种魔法虚拟宠物生活在这里。快看，它正惬意地躺在床上呢！");
                        }
                        else if (dayEXP >= maxDayEXP - 40)
                        {
                            TalkToSelf("一种魔法虚拟宠物生活在这里。快看，它在舔自己！");
                        }
                        else if (dayEXP >= maxDayEXP - 60)
                        {
                            TalkToSelf("一种魔法虚拟宠物生活在这里。快看，它在便便！");
                        }
                        else
                        {
                            TalkToSelf("一种魔法虚拟宠物生活在这里。快看，它在吃早饭！");
                        }
                        break;
                        case "Abyssal Shroomcap":
                        TalkToSelf("来自其他世界的巨大蘑菇。很有弹性！");
                        break;
                        case "Heart Shroomcap":
                        TalkToSelf("分泌信息素的巨大蘑菇！真浪漫啊！");
                        break;
                        case "Golden Shroomcap":
                        TalkToSelf("如果踩到黄金菇帽的话会爆炸。我得小心点！");
                        break;
                        case "Blue Lily":
                        TalkToSelf("充满活力的蓝色花朵！");
                        break;
                        case "Red Lily":
                        TalkToSelf("充满活力的红色花朵！");
                        break;
                        case "Yellow Lily":
                        TalkToSelf("充满活力的黄色花朵！");
                        break;
                        case "Treasure Chest":
                        TalkToSelf("亮晶晶的宝箱。里面会有什么呢！？");
                        break;
                        case "Bookshelf":
                        TalkToSelf("书架上摆满了索伦历史相关的有趣书籍。");
                        break;
                        case "Purple Bookshelf":
                        TalkToSelf("书架上摆满了爱情小说！");
                        break;
                        case "Mysterious Merchant":
                        TalkToSelf("神秘商人无视了我的存在，继续发出古怪的噪音。");
                        break;
                        case "Spirit Saxophone":
                        TalkToSelf("能招来灵魂的魔法乐器。");
                        break;
                        case "Barrel Veggies":
                        TalkToSelf("装满各式各样蔬菜的木桶。");
                        break;
                        case "Cavern Block":
                        //Cavern block
                        if (knockedOutToday)
                        {
                            // Only knockedOutToday chooses between the two closure texts. Both are
                            // plain remarks, and neither opens the cavern.
                            TalkToSelf("\"因维护和落石暂停开放。请明日再来！\"");
                        }
                        else
                        {
                            TalkToSelf("\"小心！因球球怪肆虐暂停开放。请明日再来！\"");
                        }
                        break;
                        case "Whirlybug":
                        // The ride is refused once exploredForestToday is set. Otherwise the
                        // whirlybug object is passed to RideWhirlybug.
                        if (exploredForestToday)
                        {
                            TalkToSelf("回转虫不想工作了啊。明天再说吧！");
                        }
                        else
                        {
                            StartCoroutine(RideWhirlybug(adjacentObj[facingDir]));
                        }
                        break;
                        case "WaterWithDragon":
                        TalkToSelf("泥犬！无尽森林还会有其他什么生物呢…");
                        break;
                        case "Fancy Chest":
                        StartCoroutine(OpenFancyChest(adjacentObj[facingDir]));
                        break;
                        case "Forest Chest":
                        StartCoroutine(OpenForestChest(adjacentObj[facingDir]));
                        break;
                        case "Cavern Chest":
                        StartCoroutine(OpenCavernChest(adjacentObj[facingDir]));
                        break;
                        case "ResearcherChest":
                        OpenResearcherChest();
                        break;
                        case "Card Shop Ruin":
                        TalkToSelf("这里以前是家卡牌店。或许我们能重建！");
                        break;
                        case "Auction House Ruin":
                        TalkToSelf("这里以前是拍卖行。或许我们能重建！");
                        break;
                        case "Pet Rescue Ruin":
                        TalkToSelf("这里以前是宠物急救中心。或许我们能重建！");
                        break;
                        case "Recipes":
                        RecipeMenu();
                        break;
                        case "DonationStand":
                        DonationMenu();
                        break;
                        case "Pantry":
                        FoodPantry();
                        break;
                        case "Laura's Notebook":
                        StartCoroutine(PickUpLauraNotebook());
                        break;
                        case "Womper Whistle":
                        StartCoroutine(WomperWhistle());
                        break;
                        case "Forest Sprite":
                        StartCoroutine(ForestSprite());
                        break;
                        case "Ingredients":
                        // The four kitchen station names, Ingredients, Bubble, Sizzle and Chop,
                        // all start the same Kitchen coroutine with the pressed object. The
                        // coroutine can tell the stations apart from the object it receives.
                        StartCoroutine(Kitchen(adjacentObj[facingDir]));
                        break;
                        case "Bubble":
                        StartCoroutine(Kitchen(adjacentObj[facingDir]));
                        break;
                        case "Sizzle":
                        StartCoroutine(Kitchen(adjacentObj[facingDir]));
                        break;
                        case "Chop":
                        StartCoroutine(Kitchen(adjacentObj[facingDir]));
                        break;
                        case "CoffeeOwner":
                        // Coffee is limited to three a day. coffeesHadToday values 0, 1 and 2 open
                        // the shop, and 3 or more gives a refusal remark.
                        if (coffeesHadToday < 3)
                        {
                            CoffeeShop();
                        }
                        else
                        {
                            TalkToSelf("我有点胃痛…就不该吃那么多的。");
                        }
                        break;
                        case "Town Beauty":
                        TownBeauty();
                        break;
                        case "Town Beauty 2":
                        TownBeauty2();
                        break;
                        case "Desk":
                        // In house 0 the desk opens the personal goals while curPersonalGoalPage
                        // is below 15; from page 15 on it shows an error and frees input. In any
                        // other house it sets animatingPersonalGoals and calls TownsfolkRequest.
                        if (curHouse == 0)
                        {
                            if (curPersonalGoalPage < 15)
                            {
                                interacting = true;
                                MyPersonalGoals();
                            }
                            else
                            {
                                interacting = false;
                                ErrorMessage("我得等游戏添加更多的个人目标了！");
                            }
                        }
                        else
                        {
                            interacting = true;
                            animatingPersonalGoals = true;
                            TownsfolkRequest();
                        }
                        break;
                        case "Mailbox":
                        // The mailbox menu opens only when mailList has at least one entry. An
                        // empty list gives a remark instead.
                        if (mailList.Count > 0)
                        {
                            Mailbox();
                        }
                        else
                        {
                            TalkToSelf("邮箱空荡荡的。希望能收到邮件！");
                        }
                        break;
                        case "Well":
                        TalkToSelf("这口井的下面会有什么呢…");
                        break;
                        case "web":
                        // Webs are cleared with the same ShakeTree coroutine as trees and need the
                        // same toolLevel[0].
                        if (toolLevel[0] > 0)
                        {
                            StartCoroutine(ShakeTree());
                        }
                        else
                        {
                            TalkToSelf("我还没有趁手的工具呢！");
                        }
                        break;
                        case "Calendar":
                        Calendar();
                        break;
                        case "Quest Board":
                        QuestBoard();
                        break;
                        case "Museum Block":
                        TalkToSelf("标记上写着：\n\"东区施工中。\"");
                        break;
                        case "Bench":
                        // Sitting is refused when facingDir is 0, the direction whose water probe
                        // checks 0.2 lower in y. In that case the press only frees input.
                        if (facingDir != 0)
                        {
                            interacting = true;
                            SitOnBench();
                        }
                        else
                        {
                            interacting = false;
                        }
                        break;
                        case "My Chair":
                        // The chair object must carry an Animation component, because Play is
                        // called on GetComponent's result without a check, before SitInMayorsChair
                        // runs.
                        adjacentObj[facingDir].GetComponent<Animation>().Play();
                        interacting = true;
                        SitInMayorsChair();
                        break;
                        case "Fountain":
                        TalkToSelf("凉爽的水花四溅。这喷泉真美！");
                        break;
                        case "Beachy Sunset":
                        TalkToSelf("碧海夕阳的美景。这幅画真是舒缓人心！");
                        break;
                        case "Heroic Punch":
                        TalkToSelf("这幅画是著名戏剧\"深港英雄\"的宣传画。");
                        break;
                        case "Fisherman's Tale":
                        TalkToSelf("一幅描绘硕大剑嘴鱼的画。它有着闪亮的鳞片和锋利的牙齿！");
                        break;
                        case "Statue":
                        // The statue text joins MenuScript.playerName and GetPersonalityText at
                        // reading time, so it follows any later change to either.
                        TalkToSelf("屹立于此的事" + MenuScript.playerName + ", " + GetPersonalityText());
                        break;
                        case "Meteorite":
                        StartCoroutine(PickUpMeteorite());
                        break;
                        case "Saw0":
                        // The digit at the end of each station name is the station index passed to
                        // its coroutine. Saws and smelters use 0 to 2, and forges use 0 to 3.
                        StartCoroutine(Saw(0));
                        break;
                        case "Saw1":
                        StartCoroutine(Saw(1));
                        break;
                        case "Saw2":
                        StartCoroutine(Saw(2));
                        break;
                        case "Smelter0":
                        StartCoroutine(Smelt(0));
                        break;
                        case "Smelter1":
                        StartCoroutine(Smelt(1));
                        break;
                        case "Smelter2":
                        StartCoroutine(Smelt(2));
                        break;
                        case "Forge0":
                        StartCoroutine(Forge(0));
                        break;
                        case "Forge1":
                        StartCoroutine(Forge(1));
                        break;
                        case "Forge2":
                        StartCoroutine(Forge(2));
                        break;
                        case "Forge3":
                        StartCoroutine(Forge(3));
                        break;
                        case "balloonTable":
                        // The balloon table opens its menu directly, without a coroutine.
                        AirBalloonMenu();
                        break;
                        default:
                        // Names that match no case free input again, so pressing an unrecognised
                        // layer 10 object does not leave interacting stuck at true.
                        interacting = false;
                        break;
                    }
                }
            }
        }
    }
}
