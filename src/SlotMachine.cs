/*
 * Runs slot machine spins from a table loaded once from local data into a singleton. MakeSpin
 * picks the entry that fits the player's spin count and the spin kind, and rolls against it. It
 * then updates and saves progress, tells the server, grants the reward and logs analytics. The
 * chosen entry stays in _currentProbabilitySet, which GetRewardCountByType reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SlotMachine {
	private List<SlotMachineProbabilitySet> _config;
	private SlotMachineProbabilitySet _currentProbabilitySet = new SlotMachineProbabilitySet();

	static readonly SlotMachine _instance = new SlotMachine();

	private SlotMachine() {
		string data = LocalDataManager.LoadData("SlotMachine", false);
		_config = LocalDataManager.Deserialize<List<SlotMachineProbabilitySet>>(data);
    }

	public static SlotMachine Instance {
        get { return _instance; }
    }

	public SlotMachineChoises MakeSpin(bool isFree) {
		int spinCountLimit = -1, repeat = 1;
		// Keeps the passing entry with the highest spinsToUse not above free plus premium uses;
		// ties go to the later one. For example, entries at 0 and 10 with 12 uses select the 10
		// entry. Paid spins also need a repeat at least the current one and a premium count
		// divisible by it. If nothing passes, the previous set is reused.
		for (int i = 0; i < _config.Count; ++i) {
			if (_config[i].spinsToUse <= PlayerProgressManager.Instance.progress.slotMachineUses + PlayerProgressManager.Instance.progress.premiumSlotMachineUses && spinCountLimit <= _config[i].spinsToUse) {
				if ((isFree && _config[i].spinType != SpinType.coin) || (!isFree && (repeat <= _config[i].repeat && _config[i].spinType != SpinType.free) && PlayerProgressManager.Instance.progress.premiumSlotMachineUses % _config[i].repeat == 0)) {
					repeat = _config[i].repeat;
					spinCountLimit = _config[i].spinsToUse;
					_currentProbabilitySet = _config[i];
				}
			}
		}

		float random = UnityEngine.Random.Range(0.0f, 1.0f);
		SlotMachineChoises choise = SlotMachineChoises.Nothing;

		// The first value at or above the roll wins, so values act as cumulative thresholds in
		// enumeration order. A roll above all of them gives Nothing.
		foreach(KeyValuePair<SlotMachineChoises, float> entry in _currentProbabilitySet.probabilitySet) {
			if (random <= entry.Value) {
				choise = entry.Key;
				break;
			}
        }

		if (isFree) {
			PlayerProgressManager.Instance.progress.slotMachineUses++;
			PlayerProgressManager.Instance.progress.lastFreeSpin = DateTime.UtcNow;
		}
		else {
			PlayerProgressManager.Instance.progress.premiumSlotMachineUses++;
		}

		PlayerProgressManager.Instance.SaveProgress();
		ServerManager.Instance.GeneralRequests.SendSlotMachineSpin(isFree);

		ReciveReward(choise);
		AnalyticService.SlotMachineUsage(isFree, PurchasesController.Instance.ItemPrice(10), choise.ToString());
		return choise;
	}

	/// <summary>
	/// Nothing and unlisted values grant no reward.
	/// </summary>
	public void ReciveReward(SlotMachineChoises choise) {
		switch (choise) {
			case SlotMachineChoises.FiveMoves:
				PurchasesController.Instance.WinItem(GeneralItemCategory.steps, 1, false, true);
				Taxonomy.SendEvent(TaxonomyEventData.EconomyEvent("step5", true, 1, GeneralItemId.steps5.ToString(), 0), false);
				break;
			case SlotMachineChoises.Life:
				PurchasesController.Instance.WinItem(GeneralItemCategory.life, GetRewardCountByType(choise), true, true);
				break;
			case SlotMachineChoises.SmallCoinsPack:
			case SlotMachineChoises.MediumCoinsPack:
			case SlotMachineChoises.LargeCoinsPack:
				PurchasesController.Instance.AddCoins(GetRewardCountByType(choise), true);
				break;
        }
	}

	public int GetRewardCountByType(SlotMachineChoises type) {
		return _currentProbabilitySet.rewardSize[type];
	}

	public enum SpinType {
		free,
		coin,
		any
    }
}
