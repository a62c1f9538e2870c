/*
 * Carries a level's data and its index, and builds the level's spec array masked by the recorded
 * grade.
 */
using UnityEngine;
using PathologicalGames;

public struct ReadyPopupParams
{
    public Data.Level data;
    public int level;

    public ReadyPopupParams(Data.Level _data, int _level)
    {
        data = _data;
        level = _level;
    }

    public int[] GetSpec
    {
        get
        {
            // The mask comes from the record's Grade, while the spec is looked up for level + 1,
            // and SpecMul combines the two.
            int[] mask = AccessOption.GetMaskedSpec(0, data.record.Grade);

            int[] spec = AccessOption.GetSpecArray(level + 1);

            return AccessOption.SpecMul(spec, mask);
        }
    }
}
