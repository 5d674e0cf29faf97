public partial class GameScript : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Maps an id to a cost array through one switch, with no other state. Every branch, including
    /// the default, builds a new six-element int array, so the method never returns null and
    /// callers never share an array between calls. The six slots read as three (first value, second
    /// value) pairs at indexes 0-1, 2-3 and 4-5, filled from the front. Slots past the used pairs
    /// hold -1. For example, id 220 returns { 60, 5, 100, 5, 255, 1 }, which uses all three pairs.
    /// </summary>
    private int[] GetBuildItemCost(int id)
    {
        // Assigned in every case and in the default, so it is definitely assigned at the return
        // and the compiler needs no initializer here.
        int[] cost;
        // Case labels come in runs that start at multiples of 20: 0, 40, 60, 80, 120, 160, 200,
        // 220, 320 and so on up to 680. Ids in the gaps between runs, such as 3, 50, 150 or 300,
        // match no label and reach the default branch, as do negative ids and anything above 685.
        switch (id)
        {

		// In ids 0 to 2, slot 0 is the id plus 1 and slot 1 is 1. For example, id 2 gives { 3, 1,
		// -1, ... }. Id 0 has its own label, so it gets { 1, 1, ... } and not the default's { 0,
		// 1, ... }.
		case 0:
			cost = new int[] { 1, 1, -1, -1, -1, -1 };
            break;
		case 1:
			cost = new int[] { 2, 1, -1, -1, -1, -1 };
            break;
		case 2:
			cost = new int[] { 3, 1, -1, -1, -1, -1 };
            break;
		// In ids 40 to 48, slot 0 is the id plus 80 and slot 1 is 1. For example, 40 gives 120 and
		// 48 gives 128. Only the first pair is used in this run.
		case 40:
			cost = new int[] { 120, 1, -1, -1, -1, -1 };
            break;
		case 41:
			cost = new int[] { 121, 1, -1, -1, -1, -1 };
            break;
		case 42:
			cost = new int[] { 122, 1, -1, -1, -1, -1 };
            break;
		case 43:
			cost = new int[] { 123, 1, -1, -1, -1, -1 };
            break;
		case 44:
			cost = new int[] { 124, 1, -1, -1, -1, -1 };
            break;
		case 45:
			cost = new int[] { 125, 1, -1, -1, -1, -1 };
            break;
		case 46:
			cost = new int[] { 126, 1, -1, -1, -1, -1 };
            break;
		case 47:
			cost = new int[] { 127, 1, -1, -1, -1, -1 };
            break;
		case 48:
			cost = new int[] { 128, 1, -1, -1, -1, -1 };
            break;
		// Id 49 keeps the id-plus-80 rule for slot 0 (129) but breaks the run's count of 1: slot 1
		// is 99.
		case 49:
			cost = new int[] { 129, 99, -1, -1, -1, -1 };
            break;
		// Ids 60 to 62 map to 40, 41 and 42, and ids 63 to 65 map to 80, 81 and 82. All six have a
		// count of 5 in slot 1.
		case 60:
			cost = new int[] { 40, 5, -1, -1, -1, -1 };
            break;
		case 61:
			cost = new int[] { 41, 5, -1, -1, -1, -1 };
            break;
		case 62:
			cost = new int[] { 42, 5, -1, -1, -1, -1 };
            break;
		case 63:
			cost = new int[] { 80, 5, -1, -1, -1, -1 };
            break;
		case 64:
			cost = new int[] { 81, 5, -1, -1, -1, -1 };
            break;
		case 65:
			cost = new int[] { 82, 5, -1, -1, -1, -1 };
            break;
		// In ids 80 to 88, slot 0 is the id plus 60, so 80 gives 140 and 88 gives 148. Each has a
		// count of 1.
		case 80:
			cost = new int[] { 140, 1, -1, -1, -1, -1 };
            break;
		case 81:
			cost = new int[] { 141, 1, -1, -1, -1, -1 };
            break;
		case 82:
			cost = new int[] { 142, 1, -1, -1, -1, -1 };
            break;
		case 83:
			cost = new int[] { 143, 1, -1, -1, -1, -1 };
            break;
		case 84:
			cost = new int[] { 144, 1, -1, -1, -1, -1 };
            break;
		case 85:
			cost = new int[] { 145, 1, -1, -1, -1, -1 };
            break;
		case 86:
			cost = new int[] { 146, 1, -1, -1, -1, -1 };
            break;
		case 87:
			cost = new int[] { 147, 1, -1, -1, -1, -1 };
            break;
		case 88:
			cost = new int[] { 148, 1, -1, -1, -1, -1 };
            break;
		// Like id 49, id 89 keeps its run's offset (149) but has a count of 99.
		case 89:
			cost = new int[] { 149, 99, -1, -1, -1, -1 };
            break;
		// Ids 120 to 133 use two pairs. Most give { 60, 10, 100, 10 }. Others change only the pair
		// values within 60-62 and 100-102. For example, 129 gives { 61, 10, 102, 10 }. The counts
		// stay at 10 in both pairs.
		case 120:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 121:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 122:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 123:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 124:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 125:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 126:
			cost = new int[] { 60, 10, 101, 10, -1, -1 };
            break;
		case 127:
			cost = new int[] { 61, 10, 100, 10, -1, -1 };
            break;
		case 128:
			cost = new int[] { 61, 10, 101, 10, -1, -1 };
            break;
		// Several ids in this run return identical contents, such as 120 to 125 and 133. Editing
		// one case does not change the others, because each label builds its own array.
		case 129:
			cost = new int[] { 61, 10, 102, 10, -1, -1 };
            break;
		case 130:
			cost = new int[] { 62, 10, 101, 10, -1, -1 };
            break;
		case 131:
			cost = new int[] { 62, 10, 102, 10, -1, -1 };
            break;
		case 132:
			cost = new int[] { 62, 10, 102, 10, -1, -1 };
            break;
		case 133:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		// Ids 160 to 175 follow the same two-pair shape as the 120 run but vary the counts. Id 165
		// uses 5 and 5, and id 168 uses 1 and 1.
		case 160:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 161:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 162:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 163:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 164:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 165:
			cost = new int[] { 60, 5, 100, 5, -1, -1 };
            break;
		case 166:
			cost = new int[] { 60, 10, 101, 10, -1, -1 };
            break;
		case 167:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 168:
			cost = new int[] { 60, 1, 100, 1, -1, -1 };
            break;
		case 169:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 170:
			cost = new int[] { 60, 10, 100, 10, -1, -1 };
            break;
		case 171:
			cost = new int[] { 61, 10, 102, 10, -1, -1 };
            break;
		// Ids 172 to 175 put 0 as the second pair's first value, with a count of 40. So 0 appears
		// here as a real entry, unlike the -1 used for empty slots.
		case 172:
			cost = new int[] { 60, 5, 0, 40, -1, -1 };
            break;
		case 173:
			cost = new int[] { 60, 5, 0, 40, -1, -1 };
            break;
		case 174:
			cost = new int[] { 60, 5, 0, 40, -1, -1 };
            break;
		case 175:
			cost = new int[] { 60, 5, 0, 40, -1, -1 };
            break;
		// In ids 200 to 204, slot 0 is the id minus 160, so 200 gives 40 and 204 gives 44, with a
		// count of 1. From 205 onward the run no longer follows that offset.
		case 200:
			cost = new int[] { 40, 1, -1, -1, -1, -1 };
            break;
		case 201:
			cost = new int[] { 41, 1, -1, -1, -1, -1 };
            break;
		case 202:
			cost = new int[] { 42, 1, -1, -1, -1, -1 };
            break;
		case 203:
			cost = new int[] { 43, 1, -1, -1, -1, -1 };
            break;
		case 204:
			cost = new int[] { 44, 1, -1, -1, -1, -1 };
            break;
		case 205:
			cost = new int[] { 60, 1, 100, 1, -1, -1 };
            break;
		case 206:
			cost = new int[] { 60, 2, 100, 3, -1, -1 };
            break;
		// Ids 207 and 208 use a single pair with a count of 4. Id 209 uses two pairs of count 8.
		case 207:
			cost = new int[] { 60, 4, -1, -1, -1, -1 };
            break;
		// Ids 212 to 214 return the same single pair, { 102, 10 }. Ids 210 and 211 also share a
		// value, { 62, 10 }.
		case 208:
			cost = new int[] { 61, 4, -1, -1, -1, -1 };
            break;
		case 209:
			cost = new int[] { 63, 8, 103, 8, -1, -1 };
            break;
		case 210:
			cost = new int[] { 62, 10, -1, -1, -1, -1 };
            break;
		case 211:
			cost = new int[] { 62, 10, -1, -1, -1, -1 };
            break;
		case 212:
			cost = new int[] { 102, 10, -1, -1, -1, -1 };
            break;
		case 213:
			cost = new int[] { 102, 10, -1, -1, -1, -1 };
            break;
		case 214:
			cost = new int[] { 102, 10, -1, -1, -1, -1 };
            break;
		// Ids 220 to 229 are the one run where every case fills all six slots. The first two pairs
		// cycle through 60/100, 61/101 and 62/102 with count 5. The third pair differs per id and
		// always has count 1.
		case 220:
			cost = new int[] { 60, 5, 100, 5, 255, 1 };
            break;
		case 221:
			cost = new int[] { 61, 5, 101, 5, 287, 1 };
            break;
		case 222:
			cost = new int[] { 62, 5, 102, 5, 288, 1 };
            break;
		case 223:
			cost = new int[] { 60, 5, 100, 5, 254, 1 };
            break;
		case 224:
			cost = new int[] { 61, 5, 101, 5, 285, 1 };
            break;
		case 225:
			cost = new int[] { 62, 5, 102, 5, 140, 1 };
            break;
		case 226:
			cost = new int[] { 60, 5, 100, 5, 120, 1 };
            break;
		case 227:
			cost = new int[] { 61, 5, 101, 5, 284, 1 };
            break;
		case 228:
			cost = new int[] { 62, 5, 102, 5, 252, 1 };
            break;
		case 229:
			cost = new int[] { 60, 5, 100, 5, 283, 1 };
            break;
		// Ids 320 to 347 each use one pair with a count of 2. The first value is between 60 and
		// 63, and 347 is the only one using 63.
		case 320:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 321:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 322:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 323:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 324:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 325:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 326:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 327:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 328:
			cost = new int[] { 62, 2, -1, -1, -1, -1 };
            break;
		case 329:
			cost = new int[] { 62, 2, -1, -1, -1, -1 };
            break;
		case 330:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 331:
			cost = new int[] { 62, 2, -1, -1, -1, -1 };
            break;
		case 332:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 333:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 340:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 341:
			cost = new int[] { 62, 2, -1, -1, -1, -1 };
            break;
		case 342:
			cost = new int[] { 62, 2, -1, -1, -1, -1 };
            break;
		case 343:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 344:
			cost = new int[] { 62, 2, -1, -1, -1, -1 };
            break;
		case 345:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 346:
			cost = new int[] { 62, 2, -1, -1, -1, -1 };
            break;
		case 347:
			cost = new int[] { 63, 2, -1, -1, -1, -1 };
            break;
		// Ids 360 to 373 mostly use one pair of count 1. Ids 363 and 366 add a second pair, and id
		// 371 uses a count of 2.
		case 360:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 361:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 362:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 363:
			cost = new int[] { 60, 1, 40, 1, -1, -1 };
            break;
		case 364:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 365:
			cost = new int[] { 63, 1, -1, -1, -1, -1 };
            break;
		// Id 366 pairs a count of 1 with a second pair of count 10, so the two pairs in one array
		// need not share a count.
		case 366:
			cost = new int[] { 60, 1, 80, 10, -1, -1 };
            break;
		case 367:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 368:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 369:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 370:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 371:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 372:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 373:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		// Ids 380 to 387 use one pair with counts from 1 to 3.
		case 380:
			cost = new int[] { 60, 3, -1, -1, -1, -1 };
            break;
		case 381:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 382:
			cost = new int[] { 61, 3, -1, -1, -1, -1 };
            break;
		case 383:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 384:
			cost = new int[] { 61, 3, -1, -1, -1, -1 };
            break;
		case 385:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 386:
			cost = new int[] { 60, 3, -1, -1, -1, -1 };
            break;
		case 387:
			cost = new int[] { 63, 2, -1, -1, -1, -1 };
            break;
		// Ids 400 to 413 use a single pair with a count of 1, except 401, which uses 3.
		case 400:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 401:
			cost = new int[] { 60, 3, -1, -1, -1, -1 };
            break;
		case 402:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 403:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 404:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 405:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 406:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 407:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 408:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 409:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 410:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 411:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 412:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 413:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		// Every id from 420 to 427 uses a count of 3 in its single pair.
		case 420:
			cost = new int[] { 60, 3, -1, -1, -1, -1 };
            break;
		case 421:
			cost = new int[] { 62, 3, -1, -1, -1, -1 };
            break;
		case 422:
			cost = new int[] { 61, 3, -1, -1, -1, -1 };
            break;
		case 423:
			cost = new int[] { 60, 3, -1, -1, -1, -1 };
            break;
		case 424:
			cost = new int[] { 61, 3, -1, -1, -1, -1 };
            break;
		case 425:
			cost = new int[] { 62, 3, -1, -1, -1, -1 };
            break;
		case 426:
			cost = new int[] { 62, 3, -1, -1, -1, -1 };
            break;
		case 427:
			cost = new int[] { 63, 3, -1, -1, -1, -1 };
            break;
		// Ids 440 to 453 mix one-pair and multi-pair entries. For example, 441 gives { 60, 2, 240,
		// 3 }, and 453 fills all three pairs with count 1.
		case 440:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 441:
			cost = new int[] { 60, 2, 240, 3, -1, -1 };
            break;
		case 442:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 443:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 444:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 445:
			cost = new int[] { 60, 1, 103, 1, -1, -1 };
            break;
		case 446:
			cost = new int[] { 60, 1, 104, 1, -1, -1 };
            break;
		case 447:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 448:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 449:
			cost = new int[] { 64, 1, -1, -1, -1, -1 };
            break;
		case 450:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 451:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 452:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		// Id 453 is the only entry in the 440 run whose third pair is used.
		case 453:
			cost = new int[] { 61, 1, 284, 1, 290, 1 };
            break;
		// Ids 460 to 467 use counts of 1 to 3, and 465 and 466 add a second pair.
		case 460:
			cost = new int[] { 61, 1, -1, -1, -1, -1 };
            break;
		case 461:
			cost = new int[] { 63, 1, -1, -1, -1, -1 };
            break;
		case 462:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 463:
			cost = new int[] { 60, 3, -1, -1, -1, -1 };
            break;
		case 464:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 465:
			cost = new int[] { 61, 1, 292, 1, -1, -1 };
            break;
		case 466:
			cost = new int[] { 62, 1, 252, 1, -1, -1 };
            break;
		case 467:
			cost = new int[] { 64, 2, -1, -1, -1, -1 };
            break;
		case 480:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 481:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		// Id 482 is the only array here with -1 in slot 2 but a non-negative count (1) in slot 3.
		// Code that reads pairs by checking slot 2 and code that checks slot 3 would disagree on
		// whether this second pair is present.
		case 482:
			cost = new int[] { 61, 2, -1, 1, -1, -1 };
            break;
		case 483:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 484:
			cost = new int[] { 60, 2, -1, -1, -1, -1 };
            break;
		case 485:
			cost = new int[] { 62, 2, 283, 3, -1, -1 };
            break;
		case 486:
			cost = new int[] { 60, 2, 255, 3, -1, -1 };
            break;
		case 487:
			cost = new int[] { 61, 2, 252, 3, -1, -1 };
            break;
		// From id 488 onward, first values are no longer limited to the low ranges used earlier.
		// Values from 240 to 298 appear often, sometimes as the only pair, as in 488 with { 247, 3
		// }.
		case 488:
			cost = new int[] { 247, 3, -1, -1, -1, -1 };
            break;
		case 489:
			cost = new int[] { 248, 1, -1, -1, -1, -1 };
            break;
		// The counts in one array can differ widely. Id 490 gives { 247, 1, 146, 99 }.
		case 490:
			cost = new int[] { 247, 1, 146, 99, -1, -1 };
            break;
		case 491:
			cost = new int[] { 240, 10, -1, -1, -1, -1 };
            break;
		case 492:
			cost = new int[] { 240, 1, 295, 1, -1, -1 };
            break;
		case 493:
			cost = new int[] { 240, 1, 254, 3, -1, -1 };
            break;
		case 494:
			cost = new int[] { 240, 1, 245, 3, -1, -1 };
            break;
		case 495:
			cost = new int[] { 284, 3, 290, 3, -1, -1 };
            break;
		case 496:
			cost = new int[] { 61, 2, -1, -1, -1, -1 };
            break;
		case 497:
			cost = new int[] { 61, 2, 241, 10, -1, -1 };
            break;
		case 498:
			cost = new int[] { 62, 10, -1, -1, -1, -1 };
            break;
		case 499:
			cost = new int[] { 256, 1, -1, -1, -1, -1 };
            break;
		case 500:
			cost = new int[] { 100, 4, 248, 1, -1, -1 };
            break;
		case 501:
			cost = new int[] { 101, 2, 253, 5, -1, -1 };
            break;
		case 502:
			cost = new int[] { 249, 3, 288, 1, -1, -1 };
            break;
		case 503:
			cost = new int[] { 61, 3, -1, -1, -1, -1 };
            break;
		case 504:
			cost = new int[] { 61, 3, 285, 3, 251, 3 };
            break;
		// Id 505 fills all three pairs, each with a count of 2, and its first values are 60, 61
		// and 62.
		case 505:
			cost = new int[] { 60, 2, 61, 2, 62, 2 };
            break;
		case 506:
			cost = new int[] { 60, 2, 291, 3, 247, 3 };
            break;
		case 507:
			cost = new int[] { 297, 1, -1, -1, -1, -1 };
            break;
		case 508:
			cost = new int[] { 298, 1, -1, -1, -1, -1 };
            break;
		case 509:
			cost = new int[] { 60, 5, 285, 3, 286, 3 };
            break;
		case 510:
			cost = new int[] { 170, 1, 287, 3, -1, -1 };
            break;
		case 511:
			cost = new int[] { 62, 3, 251, 3, -1, -1 };
            break;
		case 512:
			cost = new int[] { 62, 3, 284, 3, -1, -1 };
            break;
		// Ids 520 to 533 all use at least two pairs. Id 526 pairs two counts of 99, and id 533
		// uses a count of 50.
		case 520:
			cost = new int[] { 60, 2, 294, 3, -1, -1 };
            break;
		case 521:
			cost = new int[] { 40, 99, 255, 3, -1, -1 };
            break;
		case 522:
			cost = new int[] { 104, 1, 103, 1, -1, -1 };
            break;
		case 523:
			cost = new int[] { 82, 10, 250, 1, -1, -1 };
            break;
		case 524:
			cost = new int[] { 102, 2, 295, 1, -1, -1 };
            break;
		case 525:
			cost = new int[] { 289, 3, 252, 1, -1, -1 };
            break;
		case 526:
			cost = new int[] { 80, 99, 81, 99, -1, -1 };
            break;
		case 527:
			cost = new int[] { 61, 10, 219, 1, -1, -1 };
            break;
		case 528:
			cost = new int[] { 178, 1, 298, 1, -1, -1 };
            break;
		case 529:
			cost = new int[] { 100, 2, 101, 2, 285, 1 };
            break;
		case 530:
			cost = new int[] { 252, 3, 124, 99, -1, -1 };
            break;
		case 531:
			cost = new int[] { 248, 1, 246, 1, 244, 1 };
            break;
		case 532:
			cost = new int[] { 255, 3, 286, 3, -1, -1 };
            break;
		case 533:
			cost = new int[] { 294, 50, 290, 3, -1, -1 };
            break;
		// Ids 540 and 541 return identical contents. Id 544 uses a single pair with a count of 99.
		case 540:
			cost = new int[] { 60, 2, 294, 3, -1, -1 };
            break;
		case 541:
			cost = new int[] { 60, 2, 294, 3, -1, -1 };
            break;
		case 542:
			cost = new int[] { 100, 5, 281, 3, -1, -1 };
            break;
		case 543:
			cost = new int[] { 40, 10, 288, 5, -1, -1 };
            break;
		case 544:
			cost = new int[] { 296, 99, -1, -1, -1, -1 };
            break;
		case 545:
			cost = new int[] { 292, 1, 293, 1, -1, -1 };
            break;
		case 546:
			cost = new int[] { 296, 50, 289, 5, -1, -1 };
            break;
		case 547:
			cost = new int[] { 62, 10, 102, 10, 246, 1 };
            break;
		// Ids 560 to 563 mix two-pair entries with a single pair for 562.
		case 560:
			cost = new int[] { 253, 3, 251, 3, -1, -1 };
            break;
		case 561:
			cost = new int[] { 293, 1, 287, 3, -1, -1 };
            break;
		case 562:
			cost = new int[] { 61, 5, -1, -1, -1, -1 };
            break;
		case 563:
			cost = new int[] { 61, 1, 286, 3, -1, -1 };
            break;
		// In ids 600 to 613, the three-pair entries are 604, 606 and 613. Id 606 uses descending
		// counts of 50, 25 and 10.
		case 600:
			cost = new int[] { 286, 3, 251, 3, -1, -1 };
            break;
		case 601:
			cost = new int[] { 251, 2, 292, 1, -1, -1 };
            break;
		case 602:
			cost = new int[] { 281, 5, 291, 3, -1, -1 };
            break;
		case 603:
			cost = new int[] { 285, 3, 286, 3, -1, -1 };
            break;
		case 604:
			cost = new int[] { 247, 3, 248, 1, 291, 1 };
            break;
		case 605:
			cost = new int[] { 121, 99, 245, 20, -1, -1 };
            break;
		case 606:
			cost = new int[] { 80, 50, 81, 25, 82, 10 };
            break;
		case 607:
			cost = new int[] { 103, 1, 296, 20, -1, -1 };
            break;
		case 608:
			cost = new int[] { 249, 3, 255, 3, -1, -1 };
            break;
		case 609:
			cost = new int[] { 292, 1, 244, 3, -1, -1 };
            break;
		case 610:
			cost = new int[] { 248, 1, 255, 1, -1, -1 };
            break;
		case 611:
			cost = new int[] { 61, 4, 213, 1, -1, -1 };
            break;
		case 612:
			cost = new int[] { 254, 2, 284, 2, -1, -1 };
            break;
		case 613:
			cost = new int[] { 294, 25, 296, 50, 290, 3 };
            break;
		// In ids 621 to 624, the second pair's first value is the first pair's first value plus 1.
		// For example, 621 gives { 241, 10, 242, 1 }. Each has counts of 10 and 1. Id 620 does not
		// follow this pattern.
		case 620:
			cost = new int[] { 283, 10, 293, 1, -1, -1 };
            break;
		case 621:
			cost = new int[] { 241, 10, 242, 1, -1, -1 };
            break;
		case 622:
			cost = new int[] { 243, 10, 244, 1, -1, -1 };
            break;
		case 623:
			cost = new int[] { 245, 10, 246, 1, -1, -1 };
            break;
		case 624:
			cost = new int[] { 247, 10, 248, 1, -1, -1 };
            break;
		// Ids 640 to 651 use one or two pairs. Ids 646 to 648 share { 240, 3 }, and 650 and 651
		// share { 60, 1 }.
		case 640:
			cost = new int[] { 101, 3, -1, -1, -1, -1 };
            break;
		case 641:
			cost = new int[] { 100, 3, -1, -1, -1, -1 };
            break;
		case 642:
			cost = new int[] { 100, 6, -1, -1, -1, -1 };
            break;
		case 643:
			cost = new int[] { 253, 3, 255, 1, -1, -1 };
            break;
		case 644:
			cost = new int[] { 286, 3, 255, 1, -1, -1 };
            break;
		case 645:
			cost = new int[] { 250, 3, 255, 1, -1, -1 };
            break;
		case 646:
			cost = new int[] { 240, 3, -1, -1, -1, -1 };
            break;
		case 647:
			cost = new int[] { 240, 3, -1, -1, -1, -1 };
            break;
		case 648:
			cost = new int[] { 240, 3, -1, -1, -1, -1 };
            break;
		case 649:
			cost = new int[] { 62, 1, -1, -1, -1, -1 };
            break;
		case 650:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		case 651:
			cost = new int[] { 60, 1, -1, -1, -1, -1 };
            break;
		// Ids 680 to 685 all end with the pair { 240, 2 }. The first pair is { 40, 3 } except for
		// 681, which uses 42.
		case 680:
			cost = new int[] { 40, 3, 240, 2, -1, -1 };
            break;
		case 681:
			cost = new int[] { 42, 3, 240, 2, -1, -1 };
            break;
		case 682:
			cost = new int[] { 40, 3, 240, 2, -1, -1 };
            break;
		case 683:
			cost = new int[] { 40, 3, 240, 2, -1, -1 };
            break;
		case 684:
			cost = new int[] { 40, 3, 240, 2, -1, -1 };
            break;
		case 685:
			cost = new int[] { 40, 3, 240, 2, -1, -1 };
            break;


            // Reached by any id without a label, including the gaps between runs, negative ids and
            // any id above 685. Those ids all get { 0, 1, -1, -1, -1, -1 }, which has a count of 1
            // in its first pair. A caller cannot tell this result apart from a real entry that
            // happens to hold the same values.
            default:
                cost = new int[] { 0, 1, -1, -1, -1, -1 };
                break;
        }


        // The single return point sits after the switch. Each branch ends in break rather than
        // return, and each one leaves a fresh array in cost.
        return cost;

    }

}
