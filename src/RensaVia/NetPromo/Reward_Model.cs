/*
 * Serializable record of a reward, holding its token, status and reply. Each bundle pairs a reward
 * type with a quantity.
 */
using RensaVia.Http;
using UnityEngine;

namespace RensaVia.NetPromo
{
    [System.Serializable]
    public class Reward
    {
        public string slug;
        public string game;
        public string token;
        public string status;
        public string created;
        public string reply;
        public RewardBundle[] bundles;
    }

    [System.Serializable]
    public class RewardBundle
    {
        public string reward_type;
        public int quantity;
    }
}
