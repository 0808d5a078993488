/*
 * Shows one-time tutorial panels and locks or unlocks the lantern, stats, mastery and map buttons
 * according to the stage values in DataManager.Instance. Each tutorial has its own boolean flag on
 * DataManager.Instance, set as soon as the panel is shown, so a panel appears at most once per
 * stored flag. Start runs the item tutorial and the four lock checks, then fills the
 * unlock-requirement labels; the remaining public methods run only when called from elsewhere.
 * Text is chosen by SaveAndLoad.languageNum, where 1 gives Korean and any other value English.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Lanvabex;

public class TutorialManager : MonoBehaviour {
	public GameObject itemTutorialPanel;
	public GameObject lanternLockImage;
	public GameObject lanternTutorialPanel;
	public GameObject statsLockImage;
	public GameObject statsTutorialPanel;
	public GameObject masteryLockImage;
	public GameObject masteryTutorialPanel;
	public GameObject rubyTutorial;
	public GameObject rebornTutorial;
	public GameObject runeGetTutorial;
	public GameObject runeButtonTutorial;
	public GameObject mapLockImage;

	public Text itemTutorialText;
	public Text lanternTutorialText;
	public Text statsTutorialText;
	public Text masteryTutorialText;
	public Text rubyTutorialText;
	public Text rebornTutorialText;
	public Text runeGetTutotrialText;
	public Text runeButtonTutorialText;

	public Button lanternButton;
	public Button statsButton;
	public Button masteryButton;
	public Button mapButton;

	public Text lanternMinStageText;
	public Text statsMinStageText;
	public Text masteryMinStageText;
	public Text mapMinStageText;

	/// <summary>
	/// The lock checks run on every scene start, so button state follows the stage values present
	/// at load, and the stats and mastery checks may also open their tutorial panels here.
	/// </summary>
	private void Start() {
        ItemTutorialPanel();
        LanternLockImage();
        StatsLockImage();
        MasteryLockImage();
        MapLockImage();
        SetLanguage();
    }

	private void SetLanguage() {
		// Fills the unlock labels; the thresholds 3 and 30 match the stage checks in the lock
		// methods.
		if (SaveAndLoad.languageNum == 1) {
			lanternMinStageText.text = "스테이지 3\n완료";
			statsMinStageText.text = "스테이지 3\n완료";
			masteryMinStageText.text = "스테이지 30\n완료";
			mapMinStageText.text = "스테이지 30\n완료";
		} else {
			lanternMinStageText.text = "Clear\nStage 3";
			statsMinStageText.text = "Clear\nStage 3";
			masteryMinStageText.text = "Clear\nStage 30";
			mapMinStageText.text = "Clear\nStage 30";
		}
	}

	private void ItemTutorialPanel() {
		// The flag is set the moment the panel shows, so the item tutorial never reappears once
		// seen.
		if (!DataManager.Instance.itemTutorialComplete) {
			if (SaveAndLoad.languageNum == 1) {
				itemTutorialText.text = "아이템\n\n골드로 아이템을 구매하고 능력치를 높일 수 있습니다. 아이템 아이콘을 누르면 상세 정보가 나타납니다.";
			} else {
				itemTutorialText.text = "Item\n\nSpend gold to buy items. Touch Item's Icon to show description.";
			}
			itemTutorialPanel.SetActive(true);
			DataManager.Instance.itemTutorialComplete = true;
		}
	}
	/// <summary>
	/// Completion flags are already stored when a panel opens, so each End method only plays the
	/// click and hides its own panel.
	/// </summary>
	public void ItemTutorialPanelEnd() {
		SoundManager.Instance.ClickSound();
		itemTutorialPanel.SetActive(false);
	}

	public void LanternLockImage() {
		// Locked only while the tutorial is unseen and the stage is 3 or lower; at stage 4 the
		// button unlocks even before LanternTutorialPanelOpen runs, and once the flag is set it
		// stays unlocked.
		if (!DataManager.Instance.lanternTutorialComplete && DataManager.Instance.currentStage <= 3) {
			lanternLockImage.SetActive(true);
			lanternButton.interactable = false;
		} else {
			lanternLockImage.SetActive(false);
			lanternButton.interactable = true;
		}
	}

	public void LanternTutorialPanelOpen() {
		// Opens only after stage 3 and only once; setting the flag first keeps a repeated call
		// from reopening the panel.
		if (DataManager.Instance.currentStage > 3 && !DataManager.Instance.lanternTutorialComplete) {
			DataManager.Instance.lanternTutorialComplete = true;
			lanternLockImage.SetActive(false);
			if (SaveAndLoad.languageNum == 1) {
				lanternTutorialText.text = "쓰레쉬의 랜턴\n챔피언의 영혼을 쓰레쉬에게 줍니다. 랜턴에 쌓인 영혼들이 골드를 생산합니다.";
			} else {
				lanternTutorialText.text = "Thresh's Lantern\nGive champion's soul to Thresh. Each souls kept in lantern will generate gold.";
			}
			lanternTutorialPanel.SetActive(true);
			DataManager.Instance.lanternTutorialComplete = true;
			lanternButton.interactable = true;
		}
	}
	public void LanternTutorialPanelEnd() {
		SoundManager.Instance.ClickSound();
		lanternTutorialPanel.SetActive(false);
	}

	public void StatsLockImage() {
		// Locks while the flag is unset, then unlocks in the same call once the stage passes 3: at
		// stage 2 the button stays locked, while at stage 4 it is locked, immediately unlocked and
		// the panel shown. With the flag already set neither block runs, so the image and button
		// are left untouched.
		if (!DataManager.Instance.statsTutorialComplete) {
			statsLockImage.SetActive(true);
			statsButton.interactable = false;
		}
		if (DataManager.Instance.currentStage > 3 && !DataManager.Instance.statsTutorialComplete) {
			DataManager.Instance.statsTutorialComplete = true;
			statsLockImage.SetActive(false);
			if (SaveAndLoad.languageNum == 1) {
				statsTutorialText.text = "스탯\n\n3스테이지마다 나오는 보스를 처치하여 스탯을 획득했습니다! 스탯을 분배하여 더욱 강해지세요!";
			} else {
				statsTutorialText.text = "Stat\n\nYou just gained stats by killing bosses! Improve your stats by spending point!";
			}
			statsTutorialPanel.SetActive(true);
			DataManager.Instance.statsTutorialComplete = true;
			statsButton.interactable = true;
		}
	}

	public void StatsTutorialPanelEnd() {
		SoundManager.Instance.ClickSound();
		statsTutorialPanel.SetActive(false);
	}

	public void MasteryLockImage() {
		if (!DataManager.Instance.masteryTutorialComplete) {
			masteryLockImage.SetActive(true);
			masteryButton.interactable = false;
		}
		// Same pattern as the stats check with a threshold of 30, so the mastery panel can first
		// appear at stage 31.
		if (DataManager.Instance.currentStage > 30 && !DataManager.Instance.masteryTutorialComplete) {
			DataManager.Instance.masteryTutorialComplete = true;
			masteryLockImage.SetActive(false);
			if (SaveAndLoad.languageNum == 1) {
				masteryTutorialText.text = "마스터리\n\n환생을 하고, 얻은 루비를 소모하여 마스터리를  선택 할 수 있습니다! 흉포는 공격력을, 책략은 주문력을, 결의는 체력을 높여줍니다.";
			} else {
				masteryTutorialText.text = "Mastery\n\nReborn to gain rubies and select mastery of your choice! Ferocity increases Damage, Cunning increases Ability, Resolve increases Health.";
			}
			masteryTutorialPanel.SetActive(true);
			DataManager.Instance.masteryTutorialComplete = true;
			masteryButton.interactable = true;
		}
	}

	public void MasteryTutorialPanelEnd() {
		SoundManager.Instance.ClickSound();
		masteryTutorialPanel.SetActive(false);
	}

    private void RubyTutorial() {
        // Shown once; the firstGetRubyTutorial flag is set as soon as it appears.
        if (!DataManager.Instance.firstGetRubyTutorial) {
            if (SaveAndLoad.languageNum == 1) {
                rubyTutorialText.text = "정제되지 않은 루비\n\n일부 적은 정제되지 않은 루비를 떨어뜨립니다. 환생을 통해 루비를 정화하고 사용할 수 있습니다.";
            } else {
                rubyTutorialText.text = "Unrefined Ruby\n\nSome enemies drop unrefined ruby. Reborn will refine ruby to make it usable.";
            }
            rubyTutorial.SetActive(true);
            DataManager.Instance.firstGetRubyTutorial = true;
        }
    }
    public void RubyTutorialPanelEnd() {
        SoundManager.Instance.ClickSound();
        rubyTutorial.SetActive(false);
    }

    public void RebornTutorial() {
        // Shown at most once, guarded by rebornTutorialComplete.
        if (!DataManager.Instance.rebornTutorialComplete) {
            if (SaveAndLoad.languageNum == 1) {
                rebornTutorialText.text = "환생\n\n지금까지 획득한 정제되지 않은 루비들을 정화할 수 있습니다. 환생을 하면 스테이지와 아이템이 초기화 되지만, 스탯, 룬, 마스터리, 스킨, 오브들은 영구적으로 보유합니다!";
            } else {
                rebornTutorialText.text = "Reborn\n\nYou can refine all rubies. Stages and Item will be reset, but Stats, Runes, Masteries, Skins, Orbs will be kept forever!";
            }
            rebornTutorial.SetActive(true);
            DataManager.Instance.rebornTutorialComplete = true;
        }
    }
    public void RebornTutorialPanelEnd() {
        SoundManager.Instance.ClickSound();
        rebornTutorial.SetActive(false);
    }

    private void RuneGetTutorialPanel() {
        // Like the ruby tutorial, shown once and flagged on first display.
        if (!DataManager.Instance.firstGetRuneTutorial) {
            if (SaveAndLoad.languageNum == 1) {
                runeGetTutotrialText.text = "룬\n\n룬스톤을 획득한것 같습니다. 메뉴에 있는 룬 버튼을 눌러 보세요.";
            } else {
                runeGetTutotrialText.text = "Rune\n\nYou just found a runestone. Touch rune button in the menu.";
            }
            runeGetTutorial.SetActive(true);
            DataManager.Instance.firstGetRuneTutorial = true;
        }
    }
    public void RuneGetTutorialPanelEnd() {
        SoundManager.Instance.ClickSound();
        runeGetTutorial.SetActive(false);
    }

    public void RuneMenuTutorialPanel() {
        if (!DataManager.Instance.runeMenuTutorial) {
            if (SaveAndLoad.languageNum == 1) {
                runeButtonTutorialText.text = "룬\n\n버튼을 눌러 보유한 룬스톤을 무작위 룬으로 바꾸어 보세요! 룬은 각각 다른 능력치를 제공합니다. 각각 다른 9개의 룬을 보유할 때마다 세트 효율이 증가합니다.";
            } else {
                runeButtonTutorialText.text = "Rune\n\nTouch the button to change runestone into a random rune! Each rune gives a special stats. When you collect 9 different runes, Efficency Increases.";
            }
            runeButtonTutorial.SetActive(true);
            DataManager.Instance.runeMenuTutorial = true;
        }
    }
    public void RuneMenuTutorialPanelEnd() {
        SoundManager.Instance.ClickSound();
        runeButtonTutorial.SetActive(false);
    }

	public void MapLockImage() {
		if (!DataManager.Instance.mapTutorialComplete) {
			mapLockImage.SetActive(true);
			mapButton.interactable = false;
		}
		// Either the current or the furthest stage passing 30 unlocks the map, e.g. current stage
		// 5 with furthest stage 45 still unlocks it; no tutorial panel is opened here.
		if (DataManager.Instance.currentStage > 30 || DataManager.Instance.furthestStage > 30) {
			if (!DataManager.Instance.mapTutorialComplete) {
				DataManager.Instance.mapTutorialComplete = true;
				mapLockImage.SetActive(false);
				mapButton.interactable = true;
			}
		}
	}
}
