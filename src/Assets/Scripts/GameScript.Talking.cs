/*
 * Runs conversations with townsfolk and the player's own thoughts. It also handles the on-screen
 * name keyboard, yes/no mini-questions, going to sleep, appraisal and a day-of-year count. Each
 * Begin*Talk entry sets curTalkType and starts BeginTalk2, which sets up the portrait and name
 * plate and then starts TalkPhase. Each TalkPhase call takes one dialogue line for the current
 * type. It either shows the line or carries out a "#" command and calls itself again for the
 * following line. DoneTalking, DoneTalkingHangout and the cutscene endings hide the talk menu and
 * clear the interacting and talking flags, depending on hangout, date-cutscene and open-menu
 * state. Keyboard prompts save their text by keyboardTag and then call BeginTalk again with the
 * last townsfolk so the conversation carries on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering;
using TMPro;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Maps a townsfolk id to a text: ids 1 to 13 give a hint line, 14 and 15 give an empty string,
	/// and 24 to 34 give a display name. Any id not listed, such as 0, 16 to 23 or 35, falls
	/// through and returns the empty string.
	/// </summary>
	private string GetTownsfolkUnlock(int a)
	{
		string unlockText = string.Empty;
		switch (a)
		{
			case 1:
				unlockText = "这个人已经在我的小镇上了！";
				break;
			case 2:
				unlockText = "这个人已经在我的小镇上了！";
				break;
			case 3:
				unlockText = "如果我盖更多的房子，这个人可能会访问我的小镇！";
				break;
			case 4:
				unlockText = "这个人可能会在第六天来我的小镇！";
				break;
			case 5:
				unlockText = "这个人可能会在第三天访问我的小镇！";
				break;
			case 6:
				unlockText = "我可能会在魔尘洞窟深处找到这个人……";
				break;
			case 7:
				unlockText = "我可以在无尽森林的入口处找到这个人！";
				break;
			case 8:
				unlockText = "我可以在赌场找到这个人！";
				break;
			case 9:
				unlockText = "如果我的小镇美观达到5000点以上，这个人可能会访问我的小镇!";
				break;
			case 10:
				unlockText = "也许我会在港口城市德卢卡的某个地方遇见这个人！";
				break;
			case 11:
				unlockText = "我可以在魔兽塔罗牌店找到这个人！";
				break;
			case 12:
				unlockText = "也许这个人会在一个特殊的随机事件中访问我的小镇……";
				break;
			case 13:
				unlockText = "如果我的小镇至少有12个镇民，我可能会在无尽森林里偶遇这个人！";
				break;
			case 14:
				unlockText = string.Empty;
				break;
			case 15:
				unlockText = string.Empty;
				break;
			case 24:
				unlockText = "Gobby";
				break;
			case 25:
				unlockText = "Gobby Traveler";
				break;
			case 26:
				unlockText = "Gobby Merchant";
				break;
			case 27:
				unlockText = "Mayor Wadsworth";
				break;
			case 28:
				unlockText = "Hamilton";
				break;
			case 29:
				unlockText = "Archmage Fiona";
				break;
			case 30:
				unlockText = "Toad";
				break;
			case 31:
				unlockText = "Olivia";
				break;
			case 32:
				unlockText = "Freddy";
				break;
			case 33:
				unlockText = "Harold Pockets";
				break;
			case 34:
				unlockText = "Beeford";
				break;
		}
		return unlockText;
	}

	/// <summary>
	/// Opens the talk menu with the self panel instead of the NPC panel and clears old text, so the
	/// coroutine starts on a blank box.
	/// </summary>
	private void TalkToSelf(string s)
	{
		txtSelfDialogueText.text = string.Empty;
		menuTalk.SetActive(true);
		panelTalk.SetActive(false);
		panelSelfTalk.SetActive(true);
		menuActiveIngredients.SetActive(false);
		StartCoroutine(TalkToSelf2(s));
	}

	/// <summary>
	/// The arrow is moved to suit the self panel. After a 0.05 s wait SelfShowDialogue starts.
	/// canContinueWithConversation is only set 0.2 s later, so it turns true about 0.25 s after the
	/// call.
	/// </summary>
	private IEnumerator TalkToSelf2(string s) //self conversations
	{
		talkingToSelf = true;
		curDialogueText = s;
		Dialogue_Arrow.GetComponent<RectTransform>().localPosition = new Vector2(0.63f, -0.09f);
		Dialogue_Arrow.SetActive(false);
		yield return new WaitForSeconds(0.05f);
		showDialogueCoroutine = SelfShowDialogue(s);
		StartCoroutine(showDialogueCoroutine);
		yield return new WaitForSeconds(0.2f);
		canContinueWithConversation = true;
	}

	/// <summary>
	/// curTalkType picks the text source in TalkPhase: 0 about town, 1 hangout, 2 compliment, 3
	/// deliver, 4 clover.
	/// </summary>
	private void BeginTalk(string name)
	{
		curTalkType = 0; //about town
		StartCoroutine(BeginTalk2(name));
	}

	private void BeginHangoutTalk(string name)
	{
		// Only the hangout entry sets hangoutTalking, and DoneTalkingHangout clears it.
		curTalkType = 1; //hanging out
		hangoutTalking = true;
		StartCoroutine(BeginTalk2(name));
	}

	private void BeginComplimentTalk(string name)
	{
		curTalkType = 2; //compliment
		StartCoroutine(BeginTalk2(name));
	}

	private void BeginDeliverTalk(string name)
	{
		curTalkType = 3; //deliver
		StartCoroutine(BeginTalk2(name));
	}

	private void BeginCloverTalk(string name)
	{
		curTalkType = 4; //clover
		StartCoroutine(BeginTalk2(name));
	}

	/// <summary>
	/// n may be the variant key "Willow0". Display and ID lookups use "Willow", but the raw n goes
	/// on to TalkPhase so the variant dialogue can be chosen there.
	/// </summary>
	private IEnumerator BeginTalk2(string n)
	{
		Dialogue_Arrow.GetComponent<RectTransform>().localPosition = new Vector2(0.82f, -0.11f);
		string name = n;
		if (n == "Willow0") name = "Willow";
		// Talking to the Stranger for the first time raises townsfolkLevel[13] from 0 to 1. Later
		// talks leave it alone.
		if (n == "Stranger" && townsfolkLevel[13] == 0) {
			townsfolkLevel[13] = 1;
		}
		
		// An unknown name gives id 0, so the sprite arrays below are read at index 0.
		curTalkingNPC = GetTownsfolkID(name);

		// Stops any earlier Blink before starting a new one, so blinkCoroutine always tracks the
		// running instance that DoneTalking stops.
		if (blinkCoroutine != null) StopCoroutine(blinkCoroutine);
		blinkCoroutine = Blink();
		StartCoroutine(blinkCoroutine);

		blinkObj.sprite = blinkSprite[curTalkingNPC];
		portrait.sprite = portraitSprite[curTalkingNPC];
		mouth.sprite = mouthSprite[curTalkingNPC];

		portraitObj.SetActive(true);
		blinkObj.gameObject.SetActive(false);
		mouth.gameObject.SetActive(false);

		curTownsfolkName = name;
		Dialogue_Arrow.SetActive(false);
		menuInteract.SetActive(false);
		txtDialogueName.text = name;

		// A stranger name the player has typed replaces the generic label on the name plate.
		if (n == "Stranger" && MenuScript.strangerName != string.Empty)
		{
			txtDialogueName.text = MenuScript.strangerName;
		}

		txtDialogueText.text = string.Empty;
		menuTalk.SetActive(true);
		panelTalk.SetActive(true);
		panelSelfTalk.SetActive(false);
		menuActiveIngredients.SetActive(false);
		// Waits 0.15 s after the panels are switched on before the first line is fetched.
		yield return new WaitForSeconds(0.15f);
		StartCoroutine(TalkPhase(n));
	}

	/// <summary>
	/// Turns a townsfolk name into the id used to index the level, sprite, romance and
	/// spawned-object arrays. Any name not listed returns 0.
	/// </summary>
	private int GetTownsfolkID(string s)
	{
		int id = 0;
		switch (s)
		{
			case "Willow":
				id = 1;
				break;
			case "Dalton":
				id = 2;
				break;
			case "Dudley":
				id = 3;
				break;
			case "Laura":
				id = 4;
				break;
			case "Bubsy":
				id = 5;
				break;
			case "Ash":
				id = 6;
				break;
			case "Lilith":
				id = 7;
				break;
			case "Zana":
				id = 8;
				break;
			case "Terric":
				id = 9;
				break;
			case "Mel":
				id = 10;
				break;
			case "Maximilian":
				id = 11;
				break;
			case "Iris":
				id = 12;
				break;
			case "Stranger":
				id = 13;
				break;
			case "Gobby":
				id = 24;
				break;
			case "Gobby Traveler":
				id = 25;
				break;
			case "Gobby Merchant":
				id = 26;
				break;
			case "Mayor Wadsworth":
				id = 27;
				break;
			case "Hamilton":
				id = 28;
				break;
			case "Fiona":
				id = 29;
				break;
			case "Toad":
				id = 30;
				break;
			case "Olivia":
				id = 31;
				break;
			case "Freddy":
				id = 32;
				break;
			case "Harold Pockets":
				id = 33;
				break;
			case "Beeford":
				id = 34;
				break;
			case "Corvus":
				id = 35;
				break;
		}
		return id;
	}
	
	/// <summary>
	/// Ends the pre-hangout talk. It clears the talk flags, sets hangingOut, and sends BeginHangout
	/// to the NPC in front and to the player, passing the NPC to the player. It keeps the NPC's
	/// position in lastHangoutObjPos.
	/// </summary>
	private void DoneTalkingHangout()
	{
		hangoutTalking = false;
		talking = false;
		menuOpen = false;
		talkingToSelf = false;
		hangingOut = true;
		adjacentObj[facingDir].SendMessage("BeginHangout");
		playerTransform.gameObject.SendMessage("BeginHangout", adjacentObj[facingDir]);
		lastHangoutObjPos = adjacentObj[facingDir].transform.position;
		menuTalk.SetActive(false);
		talkPhasing = false;
		// The active-ingredients panel comes back only when indoors in house 20. The same check
		// appears in DoneTalking.
		if (curHouse == 20 && isIndoor)
		{
			RefreshActiveIngredients();
			menuActiveIngredients.SetActive(true);
		}
		StartCoroutine(DelayedSetInteracting());
	}

	/// <summary>
	/// Hides the talk UI, stops blinking, resets tdc and refreshes elevation and adjacency. It then
	/// decides whether to clear interacting, based on which kind of talk just ended.
	/// </summary>
	private void DoneTalking()
	{
		print("DoneTalking***");
		menuTalk.SetActive(false);
		if (adjacentObj[facingDir] != null)
		{
			adjacentObj[facingDir].SendMessage("ResumeRandomLooking", SendMessageOptions.DontRequireReceiver);
		}
		tdc = 0;
		if (blinkCoroutine != null) StopCoroutine(blinkCoroutine);
		talkPhasing = false;
		SetElevation();
		AdjacentObjectCheck();
		AdjacentElevationCheck();

		if (adjacentObj[facingDir] != null)
		{
			adjacentObj[facingDir].SendMessage("ResumeRandomLooking", SendMessageOptions.DontRequireReceiver);
		}
		talking = false;
		print("curTalkType: "+curTalkType);
		// A clover talk during a hangout only clears interacting when neither the unlock nor the
		// event-added menu is open. Otherwise the player stays locked until those close.
		if (hangingOut == true && curTalkType == 4) //Clover cutscene
		{
				if (menuUnlock.activeSelf == false && menuEventAdded.activeSelf == false)
				{
					interacting = false;
				}
		}
		else
		{
			// The hangout partner counts as gone when it is inactive or has been moved beyond x
			// 900. In that case the hangout is resumed quickly and input is released.
			if (hangingOut == true && (hangOutObj.activeSelf == false || hangOutObj.transform.position.x > 900))
			{
				QuickResumeHangout();
				interacting = false;
			}
			else if (inDateCutscene)
			{
				inDateCutscene = false;
				StartCoroutine(EndDateCutscene());
			}
			else
			{
				if (menuUnlock.activeSelf == false && menuEventAdded.activeSelf == false)
				{
					interacting = false;
				}

				// Facing Dudley always clears interacting and menuOpen, even when an unlock or
				// event menu is showing.
				if (adjacentObj[facingDir] != null && adjacentObj[facingDir].name == "Dudley")
				{
					interacting = false;
					menuOpen = false;
				}
				print("interacting: "+interacting);
			}
		}
		menuOpen = false;
		talkingToSelf = false;
		if (curHouse == 20 && isIndoor)
		{
			RefreshActiveIngredients();
			menuActiveIngredients.SetActive(true);
		}

		// KeyboardDone makes the same check, so conversations that end in a keyboard prompt still
		// give the heart EXP.
		if (townsfolkToAddHeartEXP != 0) //not 0 means that a mini quest was given by that character
		{
			AddHeartEXP();
		}

		// Reopens the forge menu after talks at the Master Forge location.
		if (curLocation == "Master Forge")
		{
			menuForge.SetActive(true);
		}
		print("interacting: "+interacting);
	}

	/// <summary>
	/// Does a quick fade out, waits 0.3 s and fades back in. It then refreshes adjacency and
	/// releases input.
	/// </summary>
	private IEnumerator EndDateCutscene()
	{
		FadeOutFast();
		yield return new WaitForSeconds(0.3f);
		FadeInFast();
		AdjacentObjectCheck();
		interacting = false;
	}

	/// <summary>
	/// Returns the hangout bonus message for ids 1 to 5. Id 6 and any other id return an empty
	/// string.
	/// </summary>
	private string GetHangoutBonusText(int a)
	{
		string s = string.Empty;
		switch (a)
		{
			case 1:
				s = "薇洛四处寻找备用的露珠！";
				break;
			case 2:
				s = "道顿会帮助你在捕虫过程中获得更多的虫子和经验！";
				break;
			case 3:
				s = "杜德利会帮助你在钓鱼过程中获得更多的鱼和经验！";
				break;
			case 4:
				s = "薇洛四处寻找备用的露珠！";
				break;
			case 5:
				s = "巴布西会帮助你在采集过程中获得更多的水果和经验！";
				break;
			case 6:
				s = string.Empty;
				break;
		}
		return s;
	}

	/// <summary>
	/// Handles one step of a conversation script. Command lines such as #moveLeft or #pause act,
	/// wait, and then start TalkPhase again with curTownsfolkName to get the next line. Plain lines
	/// are shown and wait for the player. "*" or an empty string marks the end.
	/// </summary>
	private IEnumerator TalkPhase (string name)
	{
		talkPhasing = true;

		// In the bed cutscene, dialogue lookups use "Willow0". curTownsfolkName stays "Willow", so
		// later steps only switch to the variant again while willowBedCutscene is still true.
		if (name == "Willow" && willowBedCutscene)
		{
			name = "Willow0";
		}

		txtDialogueText.text = string.Empty;

		if (name == "Willow0")
		{
			lastTownsfolkInteractedWith = "Willow";
			txtDialogueName.text = "Willow";
			curTalkingNPC = GetTownsfolkID ("Willow");
			curTownsfolkName = "Willow";
		}
		else
		{
			lastTownsfolkInteractedWith = name;
			txtDialogueName.text = name;
			
			if (name == "Stranger" && MenuScript.strangerName != string.Empty)
			{
				txtDialogueName.text = MenuScript.strangerName;
			}
			
			curTalkingNPC = GetTownsfolkID(name);
			curTownsfolkName = name;
		}

		// In cutscenes the speaker can change between steps, so the portrait is reset each time.
		if (inCutscene)
		{
			ResetPortrait();
		}
		
		if (curTalkType == 0)
		{
			// Event text is used only when there is an event today (eventNum > 0) and this NPC's
			// level has reached its hangout threshold. Otherwise the normal line is used.
			int eventNum = GetTodaysEvent();
			if (eventNum > 0 && townsfolkLevel[curTalkingNPC] >= GetTownsfolkHangoutThreshold(curTalkingNPC) )
			{
				curDialogueText = dialogue.GetEventText(eventNum, name);
				if (eventNum == 5 && name == "Terric") audio.PlayOneShot(chickenSound, MenuScript.soundEffectsVolume);
			}
			else
			{
				curDialogueText = dialogue.GetDialogueText (name);
			}
		}
		else if (curTalkType == 1)
		{
			curDialogueText = dialogue.GetHangoutText (name);
		}
		else if (curTalkType == 2)
		{
			// A townsfolkCanRomance value of 1 gives flirt text with a bar shake and blush
			// portrait. A value of 2 gives date text. Any other value gives plain compliment text.
			if(townsfolkCanRomance[curTalkingNPC] == 1)
			{
				curDialogueText = dialogue.GetFlirtText(name);
				panelTalkAnimator.Play("barTalkShake");
				portrait.sprite = portraitSpriteBlush[curTalkingNPC];
			}
			else if (townsfolkCanRomance[curTalkingNPC] == 2)
			{
				curDialogueText = dialogue.GetDateText(name);
			}
			else
			{
				curDialogueText = dialogue.GetComplimentText(name);
			}
			
		}
		else if (curTalkType == 3)
		{
			curDialogueText = dialogue.GetDeliverText (name);
		}
		else if (curTalkType == 4)
		{
			print("name: "+name);
			curDialogueText = dialogue.GetCloverText (name);
		}


		// In a hangout talk, "*" or empty text starts the hangout directly, the same way
		// DoneTalkingHangout does, without showing a line.
		if (curTalkType == 1)
		{
			if (curDialogueText == "*" || curDialogueText == string.Empty)
			{
				hangingOut = true;
				adjacentObj[facingDir].SendMessage("BeginHangout");
				playerTransform.gameObject.SendMessage("BeginHangout", adjacentObj[facingDir]);
				menuTalk.SetActive(false);
				StartCoroutine(DelayedSetInteracting());
				talkPhasing = false;
			}
			else
			{
				showDialogueCoroutine = ShowDialogue(curDialogueText);
				StartCoroutine(showDialogueCoroutine);
				yield return new WaitForSeconds(0.4f);
				canContinueWithConversation = true;
			}
		}
		else
		{
			// Outside a cutscene the end marker closes the talk. Inside one it passes the turn to
			// the other speaker: Lilith and Fiona alternate, and so do Hamilton and Zana. Any
			// other speaker gets no next step here.
			if (curDialogueText == "*" || curDialogueText == string.Empty)
			{
				if (!inCutscene)
				{
					DoneTalking();
				}
				else
				{
					ResetPortrait();
					print("Switching talking npc");
					tdc = 0;
					if (curTownsfolkName == "Lilith")
					{
						StartCoroutine(TalkPhase("Fiona"));
					}
					else if (curTownsfolkName == "Fiona")
					{
						StartCoroutine(TalkPhase("Lilith"));
					}
					else if (curTownsfolkName == "Hamilton")
					{
						StartCoroutine(TalkPhase("Zana"));
					}
					else if (curTownsfolkName == "Zana")
					{
						StartCoroutine(TalkPhase("Hamilton"));
					}
				}
			}
			else if (curDialogueText == "#END")
			{
				// inCutscene is cleared before the ending runs. Lilith's ending fades her out
				// first and then calls DoneTalking.
				inCutscene = false;
				if (name == "Lilith")
				{
					StartCoroutine(EndLilithCutscene());
				}
				else
				{
					DoneTalking();
				}
			}
			else if (curDialogueText == "#moveDown")
			{
				// Move is started but not awaited. The 0.25 s wait for moves, or 0.35 s for turns,
				// is what spaces the action before the next line.
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], new string[] { "Down" }));
				yield return new WaitForSeconds(0.25f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#moveLeft")
			{
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], new string[] { "Left" }));
				yield return new WaitForSeconds(0.25f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#moveUp")
			{
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], new string[] { "Up" }));
				yield return new WaitForSeconds(0.25f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#moveRight")
			{
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], new string[] { "Right" }));
				yield return new WaitForSeconds(0.25f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#faceDown")
			{
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], new string[] { "FaceDown" }));
				yield return new WaitForSeconds(0.35f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#faceLeft")
			{
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], new string[] { "FaceLeft" }));
				yield return new WaitForSeconds(0.35f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#faceUp")
			{
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], new string[] { "FaceUp" }));
				yield return new WaitForSeconds(0.35f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#faceRight")
			{
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)],  new string[] { "FaceRight" }));
				yield return new WaitForSeconds(0.35f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#pause")
			{
				// A pause step shows nothing. It only waits 0.25 s before fetching the next line.
				yield return new WaitForSeconds(0.25f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#kiss")
			{
				print("#kiss");
				// The kiss sound plays 0.1 s into the animation, and the next line comes 0.5 s
				// after the sound.
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], new string[] { "Kiss" }));
				yield return new WaitForSeconds(0.1f);
				audio.PlayOneShot(kissSound, MenuScript.soundEffectsVolume);
				yield return new WaitForSeconds(0.5f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#zanaPunch")
			{
				StartCoroutine(Move(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)], new string[] { "ZanaPunch" }));
				yield return new WaitForSeconds(1);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#leaveThroughDoor")
			{
				spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)].SetActive(false);
				audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
				yield return new WaitForSeconds(0.35f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#?")
			{
				// When no spawned object exists for this townsfolk, the marker goes on the object
				// the player is facing.
				if (spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)] != null)
				{
					QuestionMark(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)]);
				}
				else
				{
					QuestionMark (adjacentObj[facingDir]);
				}
				yield return new WaitForSeconds(0.35f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#!")
			{
				if (spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)] != null)
				{
					Exclamation(spawnedTownsfolkObj[GetTownsfolkID(curTownsfolkName)]);
				}
				else
				{
					Exclamation (adjacentObj[facingDir]);
				}
				yield return new WaitForSeconds(0.5f);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#unlock")
			{
				// The unlock step only hides the talk menu. No next step is started, so the
				// conversation stops here.
				menuTalk.SetActive(false);
			}
			else if (curDialogueText == "#input_Littlewood")
			{
				// Each input step hides the talk menu, resets tdc, sets the question and stores
				// keyboardTag so KeyboardDone knows where to save the text. The OpenKeyboard
				// argument is the text already filled in.
				menuTalk.SetActive(false);
				tdc = 0;
				txtInputQuestion.text = "给这座小镇起个什么名字?";
				keyboardTag = "#input_Littlewood";
				OpenKeyboard("Littlewood");
			}
			else if (curDialogueText == "#input_Title")
			{
				menuTalk.SetActive(false);
				tdc = 0;
				txtInputQuestion.text = "给自己起个什么头衔呢?";
				keyboardTag = "#input_Title";
				OpenKeyboard("Mayor");
			}
			else if (curDialogueText == "#input_Stranger")
			{
				menuTalk.SetActive(false);
				tdc = 0;
				txtInputQuestion.text = "这个人叫什么名字呢?";
				keyboardTag = "#input_Stranger";
				OpenKeyboard("Dark");
			}
			else if (curDialogueText == "#input_Poem0")
			{
				// poemString is created with 5 slots the first time it is needed. Only slots 0 to
				// 2 are filled in this code.
				if (poemString == null)
				{
					poemString = new string[5];
				}
				menuTalk.SetActive(false);
				tdc = 0;
				txtInputQuestion.text = "还有什么词能形容\"漂亮\"呢?";
				keyboardTag = curDialogueText;
				OpenKeyboard(string.Empty);
			}
			else if (curDialogueText == "#input_Poem1")
			{
				if (poemString == null)
				{
					poemString = new string[5];
				}
				menuTalk.SetActive(false);
				tdc = 0;
				// This question shows the first poem answer. If that slot is still null, C# string
				// concatenation treats it as empty.
				txtInputQuestion.text = "\"你"+poemString[0]+ " like a ______.\"";
				keyboardTag = curDialogueText;
				OpenKeyboard(string.Empty);
			}
			else if (curDialogueText == "#input_Poem2")
			{
				if (poemString == null)
				{
					poemString = new string[5];
				}
				menuTalk.SetActive(false);
				tdc = 0;
				txtInputQuestion.text = "\"You smell like ______.\"";
				keyboardTag = curDialogueText;
				OpenKeyboard(string.Empty);
			}
			else if (curDialogueText == "#surprised")
			{
				// The next line starts after 0.25 s, and the NPC gets Surprised 0.25 s after that,
				// so the shock overlaps the new line.
				yield return new WaitForSeconds(0.25f);
				StartCoroutine(TalkPhase (curTownsfolkName));
				yield return new WaitForSeconds(0.25f);
				spawnedTownsfolkObj [GetTownsfolkID (curTownsfolkName)].SendMessage ("Surprised"); //shock
			}
			else if (curDialogueText == "#FocusCam")
			{
				// Points the camera back at the player and goes straight on to the next line with
				// no wait.
				Camera.main.SendMessage("SetTarget", playerTransform);
				StartCoroutine(TalkPhase(curTownsfolkName));
			}
			else if (curDialogueText == "#LauraDisappear")
			{
				// The fade starts here, and LauraDisappear later moves her away and fades back in.
				FadeOutFast();
				StartCoroutine(LauraDisappear());
			} 
			else
			{
				// This is a normal line. It is typed out, and continuing is allowed after 0.4 s.
				showDialogueCoroutine = ShowDialogue(curDialogueText);
				StartCoroutine(showDialogueCoroutine);
				yield return new WaitForSeconds(0.4f);
				canContinueWithConversation = true;
			}
		}
		
	}

	/// <summary>
	/// Stops the hangout and places the partner and the player side by side at fixed coordinates
	/// under delucaObj. The static PlayerController.pos, debugSquare and the player transform are
	/// all set so they agree. The two turn to face each other, the camera pans, the romance level
	/// goes up by one, and the talk starts. inDateCutscene makes DoneTalking run EndDateCutscene
	/// afterwards.
	/// </summary>
	private IEnumerator DateCutscene()
	{ 
		inDateCutscene = true;
		menuTalk.SetActive(false);
		hangingOut = false;
		playerController.StopHangout();
		hangOutObj.SendMessage("StopHangout");
		spawnedTownsfolkObj[curTownsfolkHangingOutId].transform.position = new Vector3(-1.6f, 0.9f, 0.0009f);
		spawnedTownsfolkObj[curTownsfolkHangingOutId].transform.SetParent (delucaObj.transform);
		PlayerController.pos = new Vector3(-1.4f, 0.9f, 0.0009f);
		debugSquare.position = PlayerController.pos;
		playerTransform.position = PlayerController.pos;
		yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "FaceLeft" }));
		yield return StartCoroutine(Move(spawnedTownsfolkObj[curTownsfolkHangingOutId], new string[] { "FaceRight" }));
		FadeIn();
		yield return StartCoroutine(PanCameraAroundObj (hangOutObj));
		yield return new WaitForSeconds(0.4f);
		townsfolkRomanceLevel[curTownsfolkHangingOutId]++;
		TalkToSpecificTownsfolk(GetTownsfolkName(curTownsfolkHangingOutId));
	}

	/// <summary>
	/// Under a fade, slot 7 (Lilith's id from GetTownsfolkID) is moved to y 99 and disabled. Any
	/// hangout is resumed, the talk is closed, and the camera goes back to the player. interacting
	/// is set false after DoneTalking, whatever that call decided.
	/// </summary>
	private IEnumerator EndLilithCutscene()
	{
		menuTalk.SetActive(false);
		FadeOutFast();
		yield return new WaitForSeconds(0.5f);
		spawnedTownsfolkObj [7].transform.position = new Vector3 (0, 99, 0);
		spawnedTownsfolkObj [7].SetActive (false);
		if (hangingOut)
		{
			QuickResumeHangout();
		}
		yield return new WaitForSeconds(0.1f);
		FadeInFast();
		DoneTalking();
		Camera.main.SendMessage("SetTarget", playerTransform);
		interacting = false;
	}

	/// <summary>
	/// Relies on the fade out started by the #LauraDisappear step. Slot 4 (Laura's id) is moved to
	/// y 99 between two 0.6 s waits, then the screen fades in and the talk ends.
	/// </summary>
	private IEnumerator LauraDisappear()
	{
		menuTalk.SetActive(false);
		yield return new WaitForSeconds(0.6f);
		spawnedTownsfolkObj[4].transform.position = new Vector3(0, 99, 0);
		yield return new WaitForSeconds(0.6f);
		FadeInFast();
		DoneTalking();
	}

	/// <summary>
	/// Fills the buffer with the default text, draws it, and moves button focus to the delete key.
	/// </summary>
	private void OpenKeyboard(string s)
	{
		menuKeyboard.SetActive(true);
		keyboardString = s;
		RefreshKeyboard();
		SetButton(bKeyboardDelete);
	}

	/// <summary>
	/// Draws keyboardString into 12 letter slots. A one-character string is upper-cased, so the
	/// first letter is always a capital while later letters stay as typed. The cursor block sits at
	/// x = length*10 - 55.5; for example, 3 characters gives -25.5.
	/// </summary>
	private void RefreshKeyboard()
	{
		for (int a = 0; a < 12; a++)
		{
			if (a < keyboardString.Length)
			{
				if (keyboardString.Length == 1)
				{
					keyboardString = keyboardString.ToUpper();
				}
				txtkeyboard[a].text = keyboardString[a].ToString();
			}
			else
			{
				txtkeyboard[a].text = string.Empty;
			}
		}
		int pos = keyboardString.Length;
		keyboardBlock.transform.localPosition = new Vector2(pos * 10 + -55.5f, keyboardBlock.transform.localPosition.y);
	}


	/// <summary>
	/// Does nothing while the buffer is empty, so the keyboard stays open. Otherwise it saves the
	/// text by tag and calls BeginTalk (type 0) with lastTownsfolkInteractedWith, so the script
	/// goes on from the prompt.
	/// </summary>
	public void KeyboardDone() //When you press the Enter key after finished with typing name
	{
		if (keyboardString.Length > 0)
		{
			menuKeyboard.SetActive(false);

			if (townsfolkToAddHeartEXP != 0) //not 0 means that a mini quest was given by that character
			{
                AddHeartEXP();
			}

			if (keyboardTag == "#input_Littlewood")
			{
				MenuScript.townName = keyboardString;
				BeginTalk (lastTownsfolkInteractedWith);
			}
			else if (keyboardTag == "#input_Title")
			{
				MenuScript.title = keyboardString;
				BeginTalk (lastTownsfolkInteractedWith);
			}
			else if (keyboardTag == "#input_Stranger")
			{
				MenuScript.strangerName = keyboardString;
				print("keyboardString: " + keyboardString+ " MenuScript.strangerName: "+ MenuScript.strangerName);
				BeginTalk (lastTownsfolkInteractedWith);
			}
			else if (keyboardTag == "#input_Poem0")
			{
				if (poemString == null)
				{
					poemString = new string[5];
				}
				poemString[0] = keyboardString;
				BeginTalk(lastTownsfolkInteractedWith);
			}
			else if (keyboardTag == "#input_Poem1")
			{
				if (poemString == null)
				{
					poemString = new string[5];
				}
				poemString[1] = keyboardString;
				BeginTalk(lastTownsfolkInteractedWith);
			}
			else if (keyboardTag == "#input_Poem2")
			{
				if (poemString == null)
				{
					poemString = new string[5];
				}
				poemString[2] = keyboardString;
				BeginTalk(lastTownsfolkInteractedWith);
			}
		}
	}

	/// <summary>
	/// Removes the last character and does nothing on an empty buffer.
	/// </summary>
	public void KeyboardBackspace() //when you want to delete a letter
	{
		if (keyboardString.Length > 0)
		{
			keyboardString = keyboardString.Substring(0, keyboardString.Length - 1);
			RefreshKeyboard();
		}
	}

	/// <summary>
	/// Input is capped at 12 characters, the same as the number of slots RefreshKeyboard draws.
	/// </summary>
	public void KeyboardSelect(string c) // push a letter to type it into "keyboardString"
	{
		if (keyboardString.Length < 12)
		{
			keyboardString = keyboardString + c;
			RefreshKeyboard();
		}
	}

	public void Yes(){}
	public void No(){}

	/// <summary>
	/// Carries out the yes answer for the current miniQuestionType: 0 sleeps, 1 removes
	/// objectToDestroy after refunding its build cost, and 2 donates to the museum. Every type
	/// closes the panel and releases input after a short delay.
	/// </summary>
	public void YesToMiniQuestion()
	{
		if (miniQuestionType == 0) //sleep
		{
			interacting = true;
			goodNightsSleep = true;
			StartCoroutine(GoToSleep());
		}
		else if (miniQuestionType == 1) //when you want to destroy something
		{
			audio.PlayOneShot(destroySound, MenuScript.soundEffectsVolume);
			int itemID = GetBuildItemID(objectToDestroy.name);
			RefundMaterials(GetBuildItemCost(itemID));
			// Marketplace, Town Square and Air Balloon Platform are deactivated instead of
			// destroyed, and each marks its own discoverLevel entry. Marketplace also clears
			// townsfolkHouseObj[24].
			if (objectToDestroy.name == "Marketplace")
			{
				discoverLevel[164] = 1;
				objectToDestroy.SetActive(false);
				objectToDestroy = null;
				townsfolkHouseObj[24] = null;
			}
			else if (objectToDestroy.name == "Town Square")
			{
				discoverLevel[170] = 1;
				objectToDestroy.SetActive(false);
				objectToDestroy = null;
			}
			else if (objectToDestroy.name == "Air Balloon Platform")
			{
				discoverLevel[168] = 1;
				objectToDestroy.SetActive(false);
				objectToDestroy = null;
			}
			else
				{
				sayingYesToMiniQuestion = true;
				// For houses and structures the indoor parent is removed too. House 21's interior
				// is only hidden, and that happens only when it exists.
				if (objectToDestroy.tag == "house" || objectToDestroy.tag == "structure")
				{
					int houseNum = GetHouseNum (objectToDestroy.name);
					if (houseNum == 21 && IndoorParentObj [houseNum] != null)
					{
						IndoorParentObj [houseNum].SetActive (false);
					}
					else
					{
						Destroy (IndoorParentObj [houseNum]);
					}
				}
				discoverLevel [itemID] = 1;
				// Removing a Desk clears the desk flag of the house the player is in.
				if (objectToDestroy.name == "Desk") {
					townsfolkHasDesk [curHouse] = 0;
				}
				Destroy (objectToDestroy);
			}
		}
		else if (miniQuestionType == 2) //when you want to donate an item
		{
			sayingYesToMiniQuestion = true; // so it won't reload the creation of the adjacent object
			DonateToMuseum();
		}
		panelMiniQuestion.SetActive (false);
		StartCoroutine (StopAnsweringMiniQuestion ());
	}

	/// <summary>
	/// Each item can be donated once. The first donation takes one from the inventory, marks it
	/// donated, and redraws the front room when in room 0 below y 3, or the current room otherwise.
	/// </summary>
	private void DonateToMuseum()
	{
		if (!museumDonatedItem[potentialDonationID])
		{
			inventory[potentialDonationID]--;
			museumDonatedItem[potentialDonationID] = true;
			audio.PlayOneShot(museumDonateSound, MenuScript.soundEffectsVolume);

			if (curMuseumRoom == 0 && playerTransform.position.y < 3)
			{
				RefreshMuseumFrontRoom();
			}
			else
			{
				RefreshMuseumRoom();
			}
			museumDonations++;
		}
	}

	private void GetTotalMuseumDonations()
	{
	}

	public void NoToMiniQuestion()
	{
		panelMiniQuestion.SetActive (false);
		StartCoroutine (StopAnsweringMiniQuestion ());
	}

	/// <summary>
	/// Waits 0.1 s before clearing answeringMiniQuestion and interacting, instead of clearing them
	/// at once.
	/// </summary>
	private IEnumerator StopAnsweringMiniQuestion()
	{
		yield return new WaitForSeconds (0.1f);
		answeringMiniQuestion = false;
		interacting = false;
	}

	private void CloseAllMenus()
	{
		menuDonate.SetActive(false);
		menuRecipes.SetActive(false);
		menuBuy.SetActive(false);
		menuInventory.SetActive(false);
		menuMail.SetActive(false);
		menuInteract.SetActive(false);
		menuTalk.SetActive(false);
		menuCoffeeShop.SetActive(false);
		menuAirBalloon.SetActive(false);
	}

	/// <summary>
	/// Ends any hangout, closes the menus and fades out. After 0.65 s it starts EndOfDay.
	/// </summary>
	private IEnumerator GoToSleep()
	{
		if (hangingOut)
		{
			StopHangout();
		}
		CloseAllMenus();
		FadeOut();
		yield return new WaitForSeconds(0.65f);
		StartCoroutine(EndOfDay());
	}

	private void SkipEndOfDay() {}

	/// <summary>
	/// Hides the day summary, switches the music to day and starts the new-day menu.
	/// </summary>
	public void EndOfDayNext()
	{
		menuEndOfDay.SetActive (false);
		musicBox.SendMessage ("PlayDay");

		StartCoroutine (NewDayMenu ());
	}

	/// <summary>
	/// While appraising is true, more presses are ignored. The first press plays a sound, clears
	/// button focus, hides the button and starts OldTownBeauty.
	/// </summary>
	public void Appraise()
	{
		if (!appraising)
		{
			appraising = true;
			audio.PlayOneShot(mailSound, MenuScript.soundEffectsVolume);
			SetButton(null);
			bAppraise.SetActive(false);
			StartCoroutine(OldTownBeauty());
		}
	}

	/// <summary>
	/// Counts 7-day weeks and 28-day seasons. For example, day 3, week 1, season 2 gives 3 + 7 + 56
	/// = 66.
	/// </summary>
	private int GetDayOfYear()
	{
		return day + (week * 7) + (season * 28);
	}
}
