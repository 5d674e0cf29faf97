/*
 * Handles the settings menu's resolution and fullscreen toggles, the brief question/exclamation
 * marker over an object, the coffee shop and the mailbox. Resolution and fullscreen choices are
 * written to PlayerPrefs and applied at once. The coffee shop fills the first free slot of the
 * three-slot passive bonus array, charging nothing for the first coffee of the day. The mailbox
 * always works on the front of mailList: SelectUnreadMail shows it, and AcceptMailReward grants
 * its reward and removes it.
 */
using System.Collections;
using TMPro;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// An a of 0 steps back through resolutions and any other value steps forward, wrapping at both
	/// ends; with four entries, stepping back from 0 gives 3 and stepping forward from 3 gives 0.
	/// </summary>
	public void ChangeResolution(int a) {
		audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
		if(a == 0) {
			curResolution -= 1;
			if(curResolution < 0) {
				curResolution = resolutions.Length-1;
			}
		}
		else {
			curResolution += 1;
			if(curResolution == resolutions.Length) {
				curResolution = 0;
			}
		}
		resolutionX = resolutions[curResolution].width;
		resolutionY = resolutions[curResolution].height;

		PlayerPrefs.SetInt("resolutionX", resolutionX);
		PlayerPrefs.SetInt("resolutionY", resolutionY);

		txtResolution.text = resolutionX + "x" + resolutionY;
		// The current fullscreen state is kept, so only the size changes.
		Screen.SetResolution(resolutionX, resolutionY, Screen.fullScreen);
	}

	/// <summary>
	/// The argument is unused; the toggle reads the saved FullScreen preference rather than
	/// Screen.fullScreen, and since a missing key reads as 0, the first call switches fullscreen
	/// on.
	/// </summary>
	public void ChangeFullScreen(int a) {
		audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);

		if(PlayerPrefs.GetInt("FullScreen") == 1) {
			Screen.fullScreen = false;
			txtFullscreen.text = "全屏：关";
			Screen.SetResolution(resolutionX, resolutionY, false);
			PlayerPrefs.SetInt("FullScreen", 0);
		}
		else {
			Screen.fullScreen = true;
			txtFullscreen.text = "全 屏 ： 开 ";
			Screen.SetResolution(resolutionX, resolutionY, true);
			PlayerPrefs.SetInt("FullScreen", 1);
		}
	}

	/// <summary>
	/// A null g skips placing the marker, but the sound still plays and the hide timer still
	/// restarts.
	/// </summary>
	void QuestionMark(GameObject g) {
		if(g != null) {
			exclamationBox.transform.position = g.transform.position;
			exclamationBoxChildImage.sprite = questionMarkSprite;
			exclamationBox.SetActive(true);		
		}

		audio.PlayOneShot(pingSound, MenuScript.soundEffectsVolume);
		// Stopping the earlier timer keeps it from hiding a marker that has just been shown again.
		if(disableExclamationCoroutine != null) StopCoroutine(disableExclamationCoroutine);
		disableExclamationCoroutine = DisableExclamation();
		StartCoroutine(disableExclamationCoroutine);
	}

	void Exclamation(GameObject g) {
		if(g != null) {
			exclamationBox.transform.position = g.transform.position;
			exclamationBoxChildImage.sprite = exclamationSprite;
			exclamationBox.SetActive(true);	
		}

		audio.PlayOneShot(pingSound, MenuScript.soundEffectsVolume);
		if(disableExclamationCoroutine != null) StopCoroutine(disableExclamationCoroutine);
		disableExclamationCoroutine = DisableExclamation();
		StartCoroutine(disableExclamationCoroutine);
	}

	IEnumerator DisableExclamation() {
		yield return new WaitForSeconds(1);
		exclamationBox.SetActive(false);
	}
		
	void Start () {
		// Needs a scene object named SaveDataObj that carries a SaveDataObj component.
		SetData(GameObject.Find("SaveDataObj").GetComponent<SaveDataObj>().gameData);
	}

	void RestoreMapDataFromMenuScript() {
		mapDataObjectString = MenuScript.mapDataObjectString;
		indoorMapDataObjectString = MenuScript.indoorMapDataObjectString;
	}

	void CoffeeShop() {
		int passiveCounter = 0;

		// An id of -1 marks an empty bonus slot, so three filled slots means no room for another
		// item.
		for(int i=0; i<3; i++) {
			if(passiveBonusArray[i].id != -1) {
				passiveCounter += 1;
			}
		}

		if(passiveCounter == 3) {
			TalkToSelf("My stomach kind of hurts... I probably shouldn't have any more donuts or coffee.");
		}
		else {
			audio.PlayOneShot(coffeeShopSound, MenuScript.soundEffectsVolume);
			menuCoffeeShop.SetActive(true);

			// This price matches the one SelectCoffee charges: free while coffeesHadToday is 0,
			// otherwise 200.
			if(coffeesHadToday == 0) {
				coffeeDewdropAnim.Play("coffeeFree");
				txtCoffeeCost.text = "Free";
			}
			else {
				coffeeDewdropAnim.Play("coffeeNormal");
				txtCoffeeCost.text = "200";
			}

			SetButton(bFirstCoffee);
		}
	}

	public void HoverCoffee(int a) {
		HoverAudio();
		SetPointerOnButton(bCoffee[a].GetComponent<RectTransform>());
		txtCoffeeDesc.text = GetCoffeeShopMenuOptionDesc(a);
	}

	public void SelectCoffee(int a) {
		int price = 0;

		if(coffeesHadToday > 0) {
			price = 200;
		}

		// Stays -1 when every slot is full, which blocks the purchase below.
		int index = -1;
		for(int i=0; i<3; i++) {
			if(passiveBonusArray[i].id == -1) {
				index = i;
				break;
			}
		}

		if(actualDew >= price && index != -1) {
			coffeesHadToday += 1;

			RemoveDewdrops(price);
			RefreshDew();

			// Options 0 to 2 play the eating sound and 3 to 5 the drinking sound, each storing a
			// different PassiveBonus id.
			switch(a) {
				case 0:
					passiveBonusArray[index] = new PassiveBonus(1, 0);
					audio.PlayOneShot(eatSound, MenuScript.soundEffectsVolume);
					break;
				case 1:
					passiveBonusArray[index] = new PassiveBonus(5, 0);
					audio.PlayOneShot(eatSound, MenuScript.soundEffectsVolume);
					break;
				case 2:
					passiveBonusArray[index] = new PassiveBonus(0, 0);
					audio.PlayOneShot(eatSound, MenuScript.soundEffectsVolume);
					break;
				case 3:
					passiveBonusArray[index] = new PassiveBonus(3, 0);
					audio.PlayOneShot(drinkSound, MenuScript.soundEffectsVolume);
					break;
				case 4:
					passiveBonusArray[index] = new PassiveBonus(4, 0);
					audio.PlayOneShot(drinkSound, MenuScript.soundEffectsVolume);
					break;
				case 5:
					passiveBonusArray[index] = new PassiveBonus(2, 0);
					audio.PlayOneShot(drinkSound, MenuScript.soundEffectsVolume);
					break;
			}

			RefreshPassiveBonuses();
			menuCoffeeShop.SetActive(false);

			StartCoroutine(DelayedSetInteracting());
		}
		else {
			ErrorMessage("我没有足够的露珠！");
		}
	}

	void Mailbox() {
		audio.PlayOneShot(mailboxSound, MenuScript.soundEffectsVolume);
		mailNotif.SetActive(true);
		txtMailNotif.text = mailList.Count.ToString();

		panelReadMail.SetActive(false);
		menuMail.SetActive(true);
		SetButton(bUnreadMail);
	}

	public void SelectUnreadMail() {
		if(mailList.Count > 0) {
			audio.PlayOneShot(mailSound, MenuScript.soundEffectsVolume);
			// The badge shows how many letters remain after this one: three letters show 2, and a
			// single letter hides the badge.
			if(mailList.Count-1 > 0) {
				txtMailNotif.text = (mailList.Count-1).ToString();
			}
			else {
				mailNotif.SetActive(false);
			}
			txtMailDesc.text = "亲爱的" + Name() + ",\n\n" + GetMailDesc(mailList[0].senderId, mailList[0].type, mailList[0].indexI, mailList[0].indexA) + "\n\n-" + GetTownsfolkName(mailList[0].senderId);
			// A rewardId of 9999 means a dewdrop reward rather than an index into itemSprite.
			if(mailList[0].rewardId == 9999) {
				mailRewardImage.sprite = dewdrop12;
				txtMailRewardName.text = "Dewdrops";
			}
			else {
				mailRewardImage.sprite = itemSprite[mailList[0].rewardId];
				txtMailRewardName.text = GetItemName(mailList[0].rewardId);
			}
			txtMailRewardQ.text = mailList[0].rewardQ.ToString();
			panelReadMail.SetActive(true);
			SetButton(bAcceptMail);
		}
	}

	/// <summary>
	/// Expects SelectUnreadMail to have shown a letter first, since it reads mailList[0] without
	/// checking that the list is non-empty.
	/// </summary>
	public void AcceptMailReward() {
		audio.PlayOneShot(acceptMailSound, MenuScript.soundEffectsVolume);
		if(mailList[0].rewardId == 9999) {
			AddDewdrops(mailList[0].rewardQ);
		}
		else {
			AddItem(mailList[0].rewardId, mailList[0].rewardQ);
		}
		mailList.RemoveAt(0);
		AddToPersonalGoals("Read_Mail");

		if(mailList.Count == 0) {
			menuMail.SetActive(false);
			StartCoroutine(DelayedSetInteracting());
			// DontRequireReceiver keeps the call from raising an error when the mailbox object has
			// no DisableExcla handler.
			mailboxObj.SendMessage("DisableExcla", SendMessageOptions.DontRequireReceiver);
		}
		else {
			// With letters left, the menu returns to the unread-mail button so the next one can be
			// opened.
			panelReadMail.SetActive(false);
			SetButton(bUnreadMail);
		}
	}
}
