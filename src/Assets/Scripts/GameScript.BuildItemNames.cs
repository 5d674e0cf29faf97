/*
 * Maps an integer build-item id to its display string through a single switch, with nothing else
 * in the file. Named ids sit in blocks that begin at multiples of 20, and many blocks are followed
 * by cases that set an empty string. Any id that no case lists, including negative numbers and
 * anything above 734, falls to the default and also returns string.Empty. An empty result
 * therefore cannot tell an explicitly blank id from one that is not listed. The method reads and
 * writes no field, so calls need no particular order relative to the rest of the partial class.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Tilemaps;
using TMPro;
using System.Collections.Generic;

public partial class GameScript : MonoBehaviour {
    /// <summary>
    /// Returns the display text for id, or string.Empty when there is none, and never null. The
    /// lookup matches exact values only and does no range arithmetic. For example, 41 and 61 share
    /// no logic even though each is one past the start of its block. Each case assigns name and
    /// then breaks, so nothing falls through from one case to the next. A new id must not reuse an
    /// existing case label, because C# rejects duplicate labels in one switch.
    /// </summary>
    private string GetBuildItemName(int id)
    {
        // Starting from string.Empty lets the default branch, which assigns nothing, still return
        // a non-null value. It also makes name definitely assigned at the return. Without this
        // initial value the method would not compile, since the default path never writes the
        // variable.
        string name = string.Empty;
        // The switch is on a plain int, so every case label is a constant. The order of the cases
        // does not change the result: only the label that equals id runs. Here the labels are
        // written in ascending order, which keeps the gaps between blocks easy to see when an
        // entry is added.
        switch (id)
        {
            // The first block names three entries at 0, 1 and 2: two roads and tilled soil. An id
            // of 0 is a real entry here, not a sentinel. A caller that treats 0 as "nothing
            // selected" would still get the text "Dirt Road" back.
            case 0:
                name = "Dirt Road";
                break;
            case 1:
                name = "Tilled Soil";
                break;
            case 2:
                name = "Cobblestone Road";
                break;
            // Cases 3 to 5 assign an empty string, which is the same value the default produces.
            // For example, GetBuildItemName(4) and GetBuildItemName(10) both return string.Empty,
            // even though 4 is listed and 10 is not. Giving one of these ids a name only means
            // replacing its empty literal.
            case 3:
                name = "";
                break;
            case 4:
                name = "";
                break;
            case 5:
                name = "";
                break;
            // Ids 40 to 49 are ten consecutive named trees. No empty cases follow them, so 50 to
            // 59 reach the default. For example, GetBuildItemName(49) returns "Perfect Tree",
            // while GetBuildItemName(50) returns string.Empty.
            case 40:
                name = "Slimeapple Tree";
                break;
            case 41:
                name = "Plumberry Tree";
                break;
            case 42:
                name = "Peachot Tree";
                break;
            case 43:
                name = "Goldenbell Tree";
                break;
            case 44:
                name = "Sourpuck Tree";
                break;
            case 45:
                name = "Goop Tree";
                break;
            case 46:
                name = "Papayapa Tree";
                break;
            case 47:
                name = "Crescent Tree";
                break;
            case 48:
                name = "Ghost Tree";
                break;
            case 49:
                name = "Perfect Tree";
                break;
            // Ids 60 to 65 name three stumps (60 to 62) and then three deposits (63 to 65). Cases
            // 66 to 69 assign an empty string, which closes this block before the crops begin at
            // 80. Ids 70 to 79 are not listed at all and reach the default.
            case 60:
                name = "Tree Stump";
                break;
            case 61:
                name = "Magic Stump";
                break;
            case 62:
                name = "Golden Stump";
                break;
            case 63:
                name = "Stone Deposit";
                break;
            case 64:
                name = "Magicite Deposit";
                break;
            case 65:
                name = "Orichalcum Deposit";
                break;
            // These four cases end the stump and deposit block. Each returns the same empty string
            // that an unlisted id would produce, so callers cannot use the result to tell whether
            // the id is known.
            case 66:
                name = "";
                break;
            case 67:
                name = "";
                break;
            case 68:
                name = "";
                break;
            case 69:
                name = "";
                break;
            // Ids 80 to 89 name ten crops. Ids 90 to 119 are not listed and fall to the default.
            // For example, GetBuildItemName(100) returns string.Empty, while GetBuildItemName(89)
            // returns "Golden Carrot".
            case 80:
                name = "Carrot";
                break;
            case 81:
                name = "Cabbage";
                break;
            case 82:
                name = "Potato";
                break;
            case 83:
                name = "Corn";
                break;
            case 84:
                name = "Motato";
                break;
            case 85:
                name = "Eggplant";
                break;
            case 86:
                name = "Onion";
                break;
            case 87:
                name = "Kacoomba";
                break;
            case 88:
                name = "Bloccoli";
                break;
            case 89:
                name = "Golden Carrot";
                break;
            // Ids 120 to 133 are fourteen named houses. The first of them, 120, is the player's
            // own house. The block is followed by six blank cases, 134 to 139, and then by
            // unlisted ids 140 to 159 before the next block at 160.
            case 120:
                name = "My House";
                break;
            case 121:
                name = "Willow's House";
                break;
            case 122:
                name = "Dalton's House";
                break;
            case 123:
                name = "Dudley's House";
                break;
            case 124:
                name = "Laura's House";
                break;
            case 125:
                name = "Bubsy's House";
                break;
            case 126:
                name = "Ash's House";
                break;
            case 127:
                name = "Lilith's House";
                break;
            case 128:
                name = "Zana's House";
                break;
            case 129:
                name = "Terric's House";
                break;
            case 130:
                name = "Mel's House";
                break;
            case 131:
                name = "Maximilian's House";
                break;
            case 132:
                name = "Iris's House";
                break;
            case 133:
                name = "Stranger's House";
                break;
            // Cases 134 to 139 return an empty string, so any house id past 133 currently yields
            // no text. This is the same result as for ids 140 to 159, which have no case at all.
            case 134:
                name = "";
                break;
            case 135:
                name = "";
                break;
            case 136:
                name = "";
                break;
            case 137:
                name = "";
                break;
            case 138:
                name = "";
                break;
            case 139:
                name = "";
                break;
            // Ids 160 to 175 are sixteen named buildings and pastures, the longest contiguous run
            // before the decor blocks. The four pastures sit at 172 to 175 in the order chicken,
            // cow, pig, sheep. The same animal order appears later at 621 to 624.
            case 160:
                name = "Tavern";
                break;
            case 161:
                name = "Museum";
                break;
            case 162:
                name = "Lumber Mill";
                break;
            case 163:
                name = "My Office";
                break;
            case 164:
                name = "Marketplace";
                break;
            case 165:
                name = "General Shop";
                break;
            case 166:
                name = "Quarry";
                break;
            case 167:
                name = "Smelter";
                break;
            case 168:
                name = "Air Balloon Platform";
                break;
            case 169:
                name = "Coffee Shop";
                break;
            case 170:
                name = "Town Square";
                break;
            case 171:
                name = "Decor Shop";
                break;
            case 172:
                name = "Chicken Pasture";
                break;
            case 173:
                name = "Cow Pasture";
                break;
            case 174:
                name = "Pig Pasture";
                break;
            case 175:
                name = "Sheep Pasture";
                break;
            // Cases 176 to 179 assign an empty string and close the building block. Ids 180 to 199
            // are unlisted and reach the default.
            case 176:
                name = "";
                break;
            case 177:
                name = "";
                break;
            case 178:
                name = "";
                break;
            case 179:
                name = "";
                break;
            // Ids 200 to 214 name five fences (200 to 204) followed by ten single objects (205 to
            // 214). Cases 215 to 219 assign an empty string, so this block ends at 219 and the
            // statues can start exactly at 220.
            case 200:
                name = "Wood Fence";
                break;
            case 201:
                name = "Magic Fence";
                break;
            case 202:
                name = "Golden Fence";
                break;
            case 203:
                name = "Dark Fence";
                break;
            case 204:
                name = "Picket Fence";
                break;
            case 205:
                name = "Mailbox";
                break;
            case 206:
                name = "Well";
                break;
            case 207:
                name = "Calendar";
                break;
            case 208:
                name = "Quest Board";
                break;
            case 209:
                name = "Dew Orb";
                break;
            case 210:
                name = "Alm Totem";
                break;
            case 211:
                name = "Leif Totem";
                break;
            case 212:
                name = "Moonstone";
                break;
            case 213:
                name = "Sunstone";
                break;
            case 214:
                name = "White Lodestone";
                break;
            // These five blank cases keep the fence and object block running up to 219. Removing
            // them would not change any return value, because the default also yields
            // string.Empty.
            case 215:
                name = "";
                break;
            case 216:
                name = "";
                break;
            case 217:
                name = "";
                break;
            case 218:
                name = "";
                break;
            case 219:
                name = "";
                break;
            // Ids 220 to 229 are ten named statues. No blank cases follow them: 230 to 239 are
            // simply not listed. The default still returns string.Empty for those ids, so from the
            // caller's side they behave the same as an explicit blank.
            case 220:
                name = "Clover Statue";
                break;
            case 221:
                name = "Fossil Statue";
                break;
            case 222:
                name = "Log Statue";
                break;
            case 223:
                name = "Bee Statue";
                break;
            case 224:
                name = "Anchor Statue";
                break;
            case 225:
                name = "Carrot Statue";
                break;
            case 226:
                name = "Slimeapple Statue";
                break;
            case 227:
                name = "Hammer Statue";
                break;
            case 228:
                name = "Dewdrop Statue";
                break;
            case 229:
                name = "Monster Statue";
                break;
            // The "Plain" entries open six blocks spaced 40 apart: 240 wallpaper, 280 flooring,
            // 320 bed, 360 table, 400 chair and 440 lamp. Each of these blocks holds fourteen
            // named ids, from its start to start + 13. For example, 240 + 40 = 280 gives Plain
            // Flooring, and 280 + 40 = 320 gives Plain Bed.
            case 240:
                name = "Plain Wallpaper";
                break;
            case 241:
                name = "Elfwood Wallpaper";
                break;
            case 242:
                name = "Blue Sky Wallpaper";
                break;
            case 243:
                name = "Ship's Hull Wallpaper";
                break;
            case 244:
                name = "Historical Wallpaper";
                break;
            case 245:
                name = "Contemporary Wallpaper";
                break;
            case 246:
                name = "Soft Clay Wallpaper";
                break;
            case 247:
                name = "Wizard Staircase Wallpaper";
                break;
            case 248:
                name = "Moonlight Wallpaper";
                break;
            case 249:
                name = "Stalwart Wallpaper";
                break;
            // Wallpapers run from 240 to 253, the same fourteen-entry span as the floorings, beds,
            // tables, chairs and lamps at later steps of 40.
            case 250:
                name = "Maple Wallpaper";
                break;
            case 251:
                name = "Minimalist Wallpaper";
                break;
            case 252:
                name = "Dreamy Wallpaper";
                break;
            case 253:
                name = "Edgy Wallpaper";
                break;
            // Cases 254 to 259 assign an empty string, which fills the gap between the last
            // wallpaper at 253 and the second wallpaper block at 260.
            case 254:
                name = "";
                break;
            case 255:
                name = "";
                break;
            case 256:
                name = "";
                break;
            case 257:
                name = "";
                break;
            case 258:
                name = "";
                break;
            case 259:
                name = "";
                break;
            // Ids 260 to 269 open a second series that repeats in a fixed order: Traveler,
            // Merchant, Heroic, Townsfolk, Researcher, Deciduous, Grotto, Affluent at offsets 0 to
            // 7. Offsets 8 and 9 add a chicken-coop entry and a cow-barn entry. That extra pair
            // appears only in the wallpaper and carpet series.
            case 260:
                name = "Traveler Wallpaper";
                break;
            case 261:
                name = "Merchant Wallpaper";
                break;
            case 262:
                name = "Heroic Wallpaper";
                break;
            case 263:
                name = "Townsfolk Wallpaper";
                break;
            case 264:
                name = "Researcher Wallpaper";
                break;
            case 265:
                name = "Deciduous Wallpaper";
                break;
            case 266:
                name = "Grotto Wallpaper";
                break;
            case 267:
                name = "Affluent Wallpaper";
                break;
            case 268:
                name = "Chicken Coop Wallpaper";
                break;
            case 269:
                name = "Cow Barn Wallpaper";
                break;
            // Ten blank cases, 270 to 279, separate the second wallpaper series from the floorings
            // at 280. Each of them returns string.Empty.
            case 270:
                name = "";
                break;
            case 271:
                name = "";
                break;
            case 272:
                name = "";
                break;
            case 273:
                name = "";
                break;
            case 274:
                name = "";
                break;
            case 275:
                name = "";
                break;
            case 276:
                name = "";
                break;
            case 277:
                name = "";
                break;
            case 278:
                name = "";
                break;
            case 279:
                name = "";
                break;
            // Floorings and carpets run from 280 to 293. This is 240 + 40, so each id here sits at
            // the same offset inside its block as the wallpaper 40 below it. For example, 281 is
            // offset 1, just as 241 is.
            case 280:
                name = "Plain Flooring";
                break;
            case 281:
                name = "Grassy Green Carpet";
                break;
            case 282:
                name = "Aqua Carpet";
                break;
            case 283:
                name = "Shanty Flooring";
                break;
            case 284:
                name = "Dainty Carpet";
                break;
            case 285:
                name = "Artsy Carpet";
                break;
            case 286:
                name = "Pebblestone Carpet";
                break;
            case 287:
                name = "Lavender Carpet";
                break;
            case 288:
                name = "Turquiose Carpet";
                break;
            case 289:
                name = "Knight's Court Flooring";
                break;
            case 290:
                name = "Patchwork Carpet";
                break;
            case 291:
                name = "Competitor Carpet";
                break;
            case 292:
                name = "Pink Dot Carpet";
                break;
            case 293:
                name = "Shadow Carpet";
                break;
            // Cases 294 to 299 assign an empty string, ending the first flooring block six short
            // of the next series at 300.
            case 294:
                name = "";
                break;
            case 295:
                name = "";
                break;
            case 296:
                name = "";
                break;
            case 297:
                name = "";
                break;
            case 298:
                name = "";
                break;
            case 299:
                name = "";
                break;
            // Ids 300 to 309 repeat the 260 series one step of 40 higher, in the same order and
            // including the coop and barn pair. For example, 305 is Deciduous Carpet, and 305 - 40
            // = 265 is Deciduous Wallpaper.
            case 300:
                name = "Traveler Carpet";
                break;
            case 301:
                name = "Merchant Carpet";
                break;
            case 302:
                name = "Heroic Carpet";
                break;
            case 303:
                name = "Townsfolk Carpet";
                break;
            case 304:
                name = "Researcher Carpet";
                break;
            case 305:
                name = "Deciduous Carpet";
                break;
            case 306:
                name = "Grotto Carpet";
                break;
            case 307:
                name = "Affluent Carpet";
                break;
            case 308:
                name = "Chicken Coop Flooring";
                break;
            case 309:
                name = "Cow Barn Flooring";
                break;
            // Cases 310 to 319 assign an empty string, so the carpet series ends at 309 and the
            // beds begin at 320.
            case 310:
                name = "";
                break;
            case 311:
                name = "";
                break;
            case 312:
                name = "";
                break;
            case 313:
                name = "";
                break;
            case 314:
                name = "";
                break;
            case 315:
                name = "";
                break;
            case 316:
                name = "";
                break;
            case 317:
                name = "";
                break;
            case 318:
                name = "";
                break;
            case 319:
                name = "";
                break;
            // Beds run from 320 to 333, which is 240 + 2 × 40. For example, 325 is offset 5 and
            // holds Vibrant Bed.
            case 320:
                name = "Plain Bed";
                break;
            case 321:
                name = "Leafy Bed";
                break;
            case 322:
                name = "Ocean Bed";
                break;
            case 323:
                name = "Wayfarer Bed";
                break;
            case 324:
                name = "Teacup Bed";
                break;
            case 325:
                name = "Vibrant Bed";
                break;
            case 326:
                name = "Furnace Bed";
                break;
            case 327:
                name = "Lightning Bed";
                break;
            case 328:
                name = "Moody Bed";
                break;
            case 329:
                name = "Knight's Bed";
                break;
            case 330:
                name = "Spirit Bed";
                break;
            case 331:
                name = "Airship Bed";
                break;
            case 332:
                name = "Fluffy Bed";
                break;
            case 333:
                name = "Dark Bed";
                break;
            // Cases 334 to 339 assign an empty string, closing the first bed block.
            case 334:
                name = "";
                break;
            case 335:
                name = "";
                break;
            case 336:
                name = "";
                break;
            case 337:
                name = "";
                break;
            case 338:
                name = "";
                break;
            case 339:
                name = "";
                break;
            // Ids 340 to 347 repeat the eight-name series (260 + 2 × 40) but without the coop and
            // barn pair. For example, offset 8 gives 268 Chicken Coop Wallpaper and 308 Chicken
            // Coop Flooring, but 348 has an empty name.
            case 340:
                name = "Traveler Bed";
                break;
            case 341:
                name = "Merchant Bed";
                break;
            case 342:
                name = "Heroic Bed";
                break;
            case 343:
                name = "Townsfolk Bed";
                break;
            case 344:
                name = "Researcher Bed";
                break;
            case 345:
                name = "Deciduous Bed";
                break;
            case 346:
                name = "Grotto Bed";
                break;
            case 347:
                name = "Affluent Bed";
                break;
            // Twelve blank cases, 348 to 359, follow the eight named beds. They cover the two ids
            // that the wallpaper and carpet series use for coop and barn, plus the usual trailing
            // gap.
            case 348:
                name = "";
                break;
            case 349:
                name = "";
                break;
            case 350:
                name = "";
                break;
            case 351:
                name = "";
                break;
            case 352:
                name = "";
                break;
            case 353:
                name = "";
                break;
            case 354:
                name = "";
                break;
            case 355:
                name = "";
                break;
            case 356:
                name = "";
                break;
            case 357:
                name = "";
                break;
            case 358:
                name = "";
                break;
            case 359:
                name = "";
                break;
            // Tables run from 360 to 373, which is 240 + 3 × 40, with fourteen named ids like the
            // other Plain blocks.
            case 360:
                name = "Plain Table";
                break;
            case 361:
                name = "Dainty Table";
                break;
            case 362:
                name = "Cobalt Table";
                break;
            case 363:
                name = "Shanty Table";
                break;
            case 364:
                name = "Historian Table";
                break;
            case 365:
                name = "Birdnest Table";
                break;
            case 366:
                name = "Stone Table";
                break;
            case 367:
                name = "Wizard Table";
                break;
            case 368:
                name = "Modern Table";
                break;
            case 369:
                name = "Round Table";
                break;
            case 370:
                name = "Windswept Table";
                break;
            case 371:
                name = "Duel Table";
                break;
            case 372:
                name = "Princess Table";
                break;
            case 373:
                name = "Grayscale Table";
                break;
            // Cases 374 to 379 assign an empty string and close the first table block.
            case 374:
                name = "";
                break;
            case 375:
                name = "";
                break;
            case 376:
                name = "";
                break;
            case 377:
                name = "";
                break;
            case 378:
                name = "";
                break;
            case 379:
                name = "";
                break;
            // Ids 380 to 387 are the eight-name series for tables (260 + 3 × 40). The blank cases
            // that follow run to 399.
            case 380:
                name = "Traveler Table";
                break;
            case 381:
                name = "Merchant Table";
                break;
            case 382:
                name = "Heroic Table";
                break;
            case 383:
                name = "Townsfolk Table";
                break;
            case 384:
                name = "Researcher Table";
                break;
            case 385:
                name = "Deciduous Table";
                break;
            case 386:
                name = "Grotto Table";
                break;
            case 387:
                name = "Affluent Table";
                break;
            // Cases 388 to 399 give an empty string for the twelve ids between the last named
            // table and the chairs at 400.
            case 388:
                name = "";
                break;
            case 389:
                name = "";
                break;
            case 390:
                name = "";
                break;
            case 391:
                name = "";
                break;
            case 392:
                name = "";
                break;
            case 393:
                name = "";
                break;
            case 394:
                name = "";
                break;
            case 395:
                name = "";
                break;
            case 396:
                name = "";
                break;
            case 397:
                name = "";
                break;
            case 398:
                name = "";
                break;
            case 399:
                name = "";
                break;
            // Chairs run from 400 to 413, which is 240 + 4 × 40. For example, 409 is offset 9 and
            // holds the knight's chair. Offset 9 is also the knight's entry in the floorings (289)
            // and beds (329).
            case 400:
                name = "Plain Chair";
                break;
            case 401:
                name = "Grand Oak Chair";
                break;
            case 402:
                name = "Adventurer's Chair";
                break;
            case 403:
                name = "Zen Chair";
                break;
            case 404:
                name = "Petal Chair";
                break;
            case 405:
                name = "Olive Chair";
                break;
            case 406:
                name = "Rocket Chair";
                break;
            case 407:
                name = "Lemon Chair";
                break;
            case 408:
                name = "Obsidian Chair";
                break;
            case 409:
                name = "Knight's Chair";
                break;
            case 410:
                name = "Creativity Chair";
                break;
            case 411:
                name = "Fireball Chair";
                break;
            case 412:
                name = "Cotton Candy Chair";
                break;
            case 413:
                name = "Grayscale Chair";
                break;
            // Cases 414 to 419 assign an empty string, closing the first chair block.
            case 414:
                name = "";
                break;
            case 415:
                name = "";
                break;
            case 416:
                name = "";
                break;
            case 417:
                name = "";
                break;
            case 418:
                name = "";
                break;
            case 419:
                name = "";
                break;
            // Ids 420 to 427 are the eight-name series for chairs (260 + 4 × 40). They are
            // followed by twelve blank cases, as with the beds and tables.
            case 420:
                name = "Traveler Chair";
                break;
            case 421:
                name = "Merchant Chair";
                break;
            case 422:
                name = "Heroic Chair";
                break;
            case 423:
                name = "Townsfolk Chair";
                break;
            case 424:
                name = "Researcher Chair";
                break;
            case 425:
                name = "Deciduous Chair";
                break;
            case 426:
                name = "Grotto Chair";
                break;
            case 427:
                name = "Affluent Chair";
                break;
            // Cases 428 to 439 return an empty string up to the lamps at 440.
            case 428:
                name = "";
                break;
            case 429:
                name = "";
                break;
            case 430:
                name = "";
                break;
            case 431:
                name = "";
                break;
            case 432:
                name = "";
                break;
            case 433:
                name = "";
                break;
            case 434:
                name = "";
                break;
            case 435:
                name = "";
                break;
            case 436:
                name = "";
                break;
            case 437:
                name = "";
                break;
            case 438:
                name = "";
                break;
            case 439:
                name = "";
                break;
            // Lamps run from 440 to 453, the last Plain block, at 240 + 5 × 40.
            case 440:
                name = "Plain Lamp";
                break;
            case 441:
                name = "Rose Lamp";
                break;
            case 442:
                name = "Aqua Lamp";
                break;
            case 443:
                name = "Mahogany Lamp";
                break;
            case 444:
                name = "Candy Lamp";
                break;
            case 445:
                name = "Tranquil Lamp";
                break;
            case 446:
                name = "Lava Lamp";
                break;
            case 447:
                name = "Tower Lamp";
                break;
            case 448:
                name = "Tribal Lamp";
                break;
            case 449:
                name = "Heirloom Lamp";
                break;
            case 450:
                name = "Elegant Lamp";
                break;
            case 451:
                name = "Victory Lamp";
                break;
            case 452:
                name = "Bubblegum Lamp";
                break;
            case 453:
                name = "Monotone Lamp";
                break;
            // Cases 454 to 459 assign an empty string, closing the first lamp block.
            case 454:
                name = "";
                break;
            case 455:
                name = "";
                break;
            case 456:
                name = "";
                break;
            case 457:
                name = "";
                break;
            case 458:
                name = "";
                break;
            case 459:
                name = "";
                break;
            // Ids 460 to 467 are the last copy of the eight-name series, at 260 + 5 × 40. For
            // example, 460 is Traveler Lamp, exactly 200 above Traveler Wallpaper at 260.
            case 460:
                name = "Traveler Lamp";
                break;
            case 461:
                name = "Merchant Lamp";
                break;
            case 462:
                name = "Heroic Lamp";
                break;
            case 463:
                name = "Townsfolk Lamp";
                break;
            case 464:
                name = "Researcher Lamp";
                break;
            case 465:
                name = "Deciduous Lamp";
                break;
            case 466:
                name = "Grotto Lamp";
                break;
            case 467:
                name = "Affluent Lamp";
                break;
            // Cases 468 to 479 give an empty string, ending the lamp series before the
            // free-standing items at 480.
            case 468:
                name = "";
                break;
            case 469:
                name = "";
                break;
            case 470:
                name = "";
                break;
            case 471:
                name = "";
                break;
            case 472:
                name = "";
                break;
            case 473:
                name = "";
                break;
            case 474:
                name = "";
                break;
            case 475:
                name = "";
                break;
            case 476:
                name = "";
                break;
            case 477:
                name = "";
                break;
            case 478:
                name = "";
                break;
            case 479:
                name = "";
                break;
            // Ids 480 to 512 are one unbroken run of 33 named items. It crosses the multiple of 20
            // at 500, so the 20-wide spacing seen elsewhere does not hold inside it. Adding an
            // entry here means checking the run end at 512, not the next multiple of 20.
            case 480:
                name = "Bookshelf";
                break;
            case 481:
                name = "Nightstand";
                break;
            case 482:
                name = "Dresser";
                break;
            case 483:
                name = "Desk";
                break;
            case 484:
                name = "Solemn Clock";
                break;
            case 485:
                name = "Alchemy Set";
                break;
            case 486:
                name = "Plant Research Set";
                break;
            case 487:
                name = "Fish Tank";
                break;
            case 488:
                name = "Toy Bear";
                break;
            case 489:
                name = "Slime Plush";
                break;
            case 490:
                name = "Onion Plush";
                break;
            case 491:
                name = "Desert Cactus";
                break;
            case 492:
                name = "Red Pansy";
                break;
            case 493:
                name = "Yellow Pansy";
                break;
            case 494:
                name = "Blue Pansy";
                break;
            case 495:
                name = "Obsidian Shrine";
                break;
            case 496:
                name = "Glamorous Mirror";
                break;
            case 497:
                name = "Stack of Donuts";
                break;
            case 498:
                name = "Golden Harp";
                break;
            case 499:
                name = "Little Sprout";
                break;
            // Case 500 is a named entry in the middle of the run, not the start of a new block. A
            // search for free ids that assumed every multiple of 20 opens an empty block would be
            // wrong here.
            case 500:
                name = "Kokonut Statue";
                break;
            case 501:
                name = "Odd Mask";
                break;
            case 502:
                name = "Paper Plane";
                break;
            case 503:
                name = "Weird Wardrobe";
                break;
            case 504:
                name = "Living Lamp";
                break;
            case 505:
                name = "Fancy Piano";
                break;
            case 506:
                name = "Hammock";
                break;
            case 507:
                name = "Deluca Circus Ball";
                break;
            case 508:
                name = "Glowing Rock";
                break;
            case 509:
                name = "Arts and Crafts";
                break;
            case 510:
                name = "Fire Chest";
                break;
            case 511:
                name = "Princess Wardrobe";
                break;
            case 512:
                name = "White Pillar";
                break;
            // Cases 513 to 519 assign an empty string and close the 480 run.
            case 513:
                name = "";
                break;
            case 514:
                name = "";
                break;
            case 515:
                name = "";
                break;
            case 516:
                name = "";
                break;
            case 517:
                name = "";
                break;
            case 518:
                name = "";
                break;
            case 519:
                name = "";
                break;
            // Ids 520 to 533 are fourteen more named items. They are followed by six blank cases,
            // 534 to 539.
            case 520:
                name = "Pet Cave Spider";
                break;
            case 521:
                name = "Mighty Ficus";
                break;
            case 522:
                name = "Sword of Legend";
                break;
            case 523:
                name = "Fisherman Trophy";
                break;
            case 524:
                name = "Dragon Egg";
                break;
            case 525:
                name = "Hot Tub";
                break;
            case 526:
                name = "Dumbbell";
                break;
            case 527:
                name = "Grandwizard Wand";
                break;
            case 528:
                name = "Celestial Slug";
                break;
            case 529:
                name = "House Crest";
                break;
            case 530:
                name = "Candy Case";
                break;
            case 531:
                name = "Epic Card Display";
                break;
            case 532:
                name = "Pink Orchid";
                break;
            case 533:
                name = "Dark Golem";
                break;
            // These blank cases end the 520 block, so 540 opens the next named group.
            case 534:
                name = "";
                break;
            case 535:
                name = "";
                break;
            case 536:
                name = "";
                break;
            case 537:
                name = "";
                break;
            case 538:
                name = "";
                break;
            case 539:
                name = "";
                break;
            // Ids 540 to 547 are eight named items, and cases 548 to 559 assign an empty string.
            // For example, GetBuildItemName(547) returns "Tree of Riches", while
            // GetBuildItemName(548) returns string.Empty.
            case 540:
                name = "Crossroads Post";
                break;
            case 541:
                name = "Golden Dewdrop";
                break;
            case 542:
                name = "Suit of Armor";
                break;
            case 543:
                name = "Calm Bonsai";
                break;
            case 544:
                name = "Sparkly Geode";
                break;
            case 545:
                name = "Forest Fairy";
                break;
            case 546:
                name = "Sealed Dust";
                break;
            case 547:
                name = "Tree of Riches";
                break;
            // Twelve blank cases follow the 540 block, reaching 559 before the next group at 560.
            case 548:
                name = "";
                break;
            case 549:
                name = "";
                break;
            case 550:
                name = "";
                break;
            case 551:
                name = "";
                break;
            case 552:
                name = "";
                break;
            case 553:
                name = "";
                break;
            case 554:
                name = "";
                break;
            case 555:
                name = "";
                break;
            case 556:
                name = "";
                break;
            case 557:
                name = "";
                break;
            case 558:
                name = "";
                break;
            case 559:
                name = "";
                break;
            // Ids 560 to 563 are four named items, and 564 to 579 are sixteen blank cases. Ids 580
            // to 599 are not listed, so every id from 564 to 599 yields string.Empty, whether or
            // not it has a case.
            case 560:
                name = "Dark Orchid";
                break;
            case 561:
                name = "Wamagotchi";
                break;
            case 562:
                name = "Purple Bookshelf";
                break;
            case 563:
                name = "Spirit Saxophone";
                break;
            // Sixteen blank cases, 564 to 579, finish the 560 block.
            case 564:
                name = "";
                break;
            case 565:
                name = "";
                break;
            case 566:
                name = "";
                break;
            case 567:
                name = "";
                break;
            case 568:
                name = "";
                break;
            case 569:
                name = "";
                break;
            case 570:
                name = "";
                break;
            case 571:
                name = "";
                break;
            case 572:
                name = "";
                break;
            case 573:
                name = "";
                break;
            case 574:
                name = "";
                break;
            case 575:
                name = "";
                break;
            case 576:
                name = "";
                break;
            case 577:
                name = "";
                break;
            case 578:
                name = "";
                break;
            case 579:
                name = "";
                break;
            // Ids 600 to 613 are fourteen titled entries, and cases 614 to 619 assign an empty
            // string.
            case 600:
                name = "Beachy Sunset";
                break;
            case 601:
                name = "Blossoming Tulips";
                break;
            case 602:
                name = "Scroll of Victory";
                break;
            case 603:
                name = "Fisherman's Tale";
                break;
            case 604:
                name = "Solemn Map";
                break;
            case 605:
                name = "Abstract Art";
                break;
            case 606:
                name = "Ore Guide";
                break;
            case 607:
                name = "Magic Spell";
                break;
            case 608:
                name = "Peaceful Sky";
                break;
            case 609:
                name = "Pillar of Light";
                break;
            case 610:
                name = "Cute Rabbit";
                break;
            case 611:
                name = "Fire Tarott Card";
                break;
            case 612:
                name = "Cherry Blossom";
                break;
            case 613:
                name = "A Dark Soul";
                break;
            // These six blank cases close the 600 block before the next group at 620.
            case 614:
                name = "";
                break;
            case 615:
                name = "";
                break;
            case 616:
                name = "";
                break;
            case 617:
                name = "";
                break;
            case 618:
                name = "";
                break;
            case 619:
                name = "";
                break;
            // Ids 620 to 624 are five named entries: one glyph, then the four farm animals in the
            // same chicken, cow, pig, sheep order as the pastures at 172 to 175. Cases 625 to 639
            // are blank.
            case 620:
                name = "Weird Hieroglyph";
                break;
            case 621:
                name = "Chicken Lord";
                break;
            case 622:
                name = "Sassy Cow";
                break;
            case 623:
                name = "Pondering Piggy";
                break;
            case 624:
                name = "Fluffy Sheep";
                break;
            // Fifteen blank cases fill out the 620 block, so the next named group starts at 640.
            case 625:
                name = "";
                break;
            case 626:
                name = "";
                break;
            case 627:
                name = "";
                break;
            case 628:
                name = "";
                break;
            case 629:
                name = "";
                break;
            case 630:
                name = "";
                break;
            case 631:
                name = "";
                break;
            case 632:
                name = "";
                break;
            case 633:
                name = "";
                break;
            case 634:
                name = "";
                break;
            case 635:
                name = "";
                break;
            case 636:
                name = "";
                break;
            case 637:
                name = "";
                break;
            case 638:
                name = "";
                break;
            case 639:
                name = "";
                break;
            // Ids 640 to 651 are twelve named statues, plants and containers, and cases 652 to 659
            // assign an empty string. Ids 660 to 679 have no case and reach the default.
            case 640:
                name = "Wizard Statue";
                break;
            case 641:
                name = "Cleric Statue";
                break;
            case 642:
                name = "Frog Statue";
                break;
            case 643:
                name = "Abyssal Shroomcap";
                break;
            case 644:
                name = "Heart Shroomcap";
                break;
            case 645:
                name = "Golden Shroomcap";
                break;
            case 646:
                name = "Blue Lily";
                break;
            case 647:
                name = "Red Lily";
                break;
            case 648:
                name = "Yellow Lily";
                break;
            case 649:
                name = "Treasure Chest";
                break;
            case 650:
                name = "Barrel";
                break;
            case 651:
                name = "Crate";
                break;
            // Eight blank cases, 652 to 659, close the 640 block.
            case 652:
                name = "";
                break;
            case 653:
                name = "";
                break;
            case 654:
                name = "";
                break;
            case 655:
                name = "";
                break;
            case 656:
                name = "";
                break;
            case 657:
                name = "";
                break;
            case 658:
                name = "";
                break;
            case 659:
                name = "";
                break;
            // Ids 680 to 685 are six named plants and hedges, followed by fourteen blank cases,
            // 686 to 699. Ids 700 to 719 are not listed.
            case 680:
                name = "Dew Palm";
                break;
            case 681:
                name = "Goldfern";
                break;
            case 682:
                name = "Blue Coral";
                break;
            case 683:
                name = "Red Coral";
                break;
            case 684:
                name = "Square Hedge";
                break;
            case 685:
                name = "Round Hedge";
                break;
            // These blank cases run to 699. Ids 700 to 719 have no case and reach the default.
            case 686:
                name = "";
                break;
            case 687:
                name = "";
                break;
            case 688:
                name = "";
                break;
            case 689:
                name = "";
                break;
            case 690:
                name = "";
                break;
            case 691:
                name = "";
                break;
            case 692:
                name = "";
                break;
            case 693:
                name = "";
                break;
            case 694:
                name = "";
                break;
            case 695:
                name = "";
                break;
            case 696:
                name = "";
                break;
            case 697:
                name = "";
                break;
            case 698:
                name = "";
                break;
            case 699:
                name = "";
                break;
            // Ids 720 to 734 are five tools with three tiers each, so id = 720 + 3 × tool + tier.
            // The tools are gloves, pickaxe, axe, bug net and fishing rod, and the tiers are
            // Novice, Silver and Golden. For example, 727 - 720 = 7, and 7 / 3 = 2 picks the axe
            // while 7 % 3 = 1 picks Silver. Likewise 734 = 720 + 3 × 4 + 2 gives the Golden
            // Fishing Rod.
            case 720:
                name = "Novice Gloves";
                break;
            case 721:
                name = "Silver Gloves";
                break;
            case 722:
                name = "Golden Gloves";
                break;
            case 723:
                name = "Novice Pickaxe";
                break;
            case 724:
                name = "Silver Pickaxe";
                break;
            case 725:
                name = "Golden Pickaxe";
                break;
            case 726:
                name = "Novice Axe";
                break;
            case 727:
                name = "Silver Axe";
                break;
            case 728:
                name = "Golden Axe";
                break;
            case 729:
                name = "Novice Bug Net";
                break;
            case 730:
                name = "Silver Bug Net";
                break;
            case 731:
                name = "Golden Bug Net";
                break;
            case 732:
                name = "Novice Fishing Rod";
                break;
            case 733:
                name = "Silver Fishing Rod";
                break;
            case 734:
                name = "Golden Fishing Rod";
                break;
            // Any id without a case lands here and assigns nothing, so name keeps the string.Empty
            // it started with. Examples are -1, 50, 735 and int.MaxValue. The method does not
            // throw on these ids.
            default:
                break;
        }
        // This is the only exit from the method, so every path returns name. Name is either a
        // literal from a case or its initial string.Empty, and never null.
        return name;

    }
}
