using System;
using item;

namespace reward
{
    /// <summary>
    /// What a won map gives: an item, an item for watching a video, and gems.
    /// </summary>
    [Serializable]
    public class RewardEndGame
    {
        public RewardItemEndGame itemReward;
        public RewardItemEndGame itemRewardVideo;
        public int countGems;
    }

    [Serializable]
    public class RewardItemEndGame
    {
        public TypeItem typeItem;
        public int countItem;
    }
}
