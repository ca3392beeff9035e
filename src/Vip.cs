/*
 * Describes VIP benefits per level: GetVip builds a fresh Vip whose perks accumulate with level,
 * and GetDescribe lists only the perks that are new or larger than at the level below. The current
 * VIP is derived on each access from the player level in StaticData.
 */
using UnityEngine;

public class Vip {
    public int vipLevel;
    public bool isIncreaseBonusAfterBattle;
    public float reduceTimeBuildTower;
    public float reducePriceUpgradePet;
    public float reduceTimeLoadHellFire;
    public float reduceTimeRevival;
    int maxVipBebefit = 3;
    public static Vip GetVip(int vipLevel) {
        Vip vip = new Vip();
        vip.vipLevel = vipLevel;
        // Thresholds stack: level 2 keeps level 1's bonus but raises the tower build reduction
        // from 50 to 100, and level 3 or higher adds the hell fire and revival values.
        if (vipLevel >= 1) {
            vip.isIncreaseBonusAfterBattle = true;
            vip.reduceTimeBuildTower = 50f;
        }
        if (vipLevel >= 2) {
            vip.reduceTimeBuildTower = 100f;
            vip.reducePriceUpgradePet = 10f;
        }
        if (vipLevel >= 3) {
            vip.reduceTimeLoadHellFire = 10f;
            vip.reduceTimeRevival = 5f;
        }
        return vip;
    }
    public static Vip vipCurrent {
        get {
            return GetVip(levelCurrent);
        }
    }
    public static int levelCurrent {
        get {
            return StaticData.GetLevelPlayer();
        }
    }

    public string GetName() {
        return "Vip" + vipLevel;
    }

    public string GetDescribe() {
        bool showNotBenefit = false;
        string text = "";
        // Compared against the level below so each description shows only what this level adds;
        // for level 2 the bonus and 50% lines from level 1 are skipped, and the 100% and 10% lines
        // appear.
        Vip vipLast = GetVip(vipLevel - 1);
        if (isIncreaseBonusAfterBattle) {
            if (!vipLast.isIncreaseBonusAfterBattle) {
                text += "* Increase your chances of receiving rewards after each battle\n\n";
            }
            showNotBenefit = true;
        }
        if (reduceTimeBuildTower > 0) {
            if (vipLast.reduceTimeBuildTower < reduceTimeBuildTower) {
                text += "* Reduce time to build towers " + reduceTimeBuildTower.ToString() + "%\n\n";
            }
            showNotBenefit = true;
        }
        if (reducePriceUpgradePet > 0) {
            if (vipLast.reducePriceUpgradePet < reducePriceUpgradePet) {
                text += "* Discount on pet upgrades " + reducePriceUpgradePet.ToString() + "%\n\n";
            }
            showNotBenefit = true;
        }
        if (reduceTimeLoadHellFire > 0) {
            if (vipLast.reduceTimeLoadHellFire < reduceTimeLoadHellFire) {
                text += "* Reduce time to load hell fire " + reduceTimeLoadHellFire.ToString() + "s\n\n";
            }
            showNotBenefit = true;
        }
        if (reduceTimeRevival > 0) {
            if (vipLast.reduceTimeRevival < reduceTimeRevival) {
                text += "* Reduce time to revive hero " + reduceTimeRevival.ToString() + "s\n\n";
            }
            showNotBenefit = true;
        }
        // Levels above 3 have no new perks, so they get only the coming-soon line plus the
        // include-all line.
        if (vipLevel > maxVipBebefit) {
            text += "* Coming soon\n\n";
        }
        // showNotBenefit is set by any held perk, new or not; level 0 and below hold none and get
        // the no-benefit line.
        if (!showNotBenefit) {
            text += "* You have no benefit";
        }
        else if (vipLevel > 1) {
            text += "* " + ("Include all benefits of previous VIPs").ForceColor("#FFE68D");
        }
        return text;
    }
}
