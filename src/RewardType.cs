/*
 * Declares two reward kinds as named values that other code can compare against.
 */
using UnityEngine;

public enum RewardType
{
    RentHarvester,
    FreeCoin
}
