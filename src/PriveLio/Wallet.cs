/*
 * Each count lives under the key "wallet_" plus the id, so an id never gained reads 0; Gain
 * changes the stored value and Save writes PlayerPrefs out.
 */
using UnityEngine;

namespace PriveLio
{
    /// <summary>
    /// Item counts, kept in PlayerPrefs.
    /// </summary>
    public static class Wallet
    {
        public static int GetItemCount(string id)
        {
            return PlayerPrefs.GetInt("wallet_" + id, 0);
        }

        public static void Gain(string id, int count)
        {
            // Read, then write: gaining 5 with 12 stored sets 17, and a negative count subtracts.
            PlayerPrefs.SetInt("wallet_" + id, GetItemCount(id) + count);
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    } // class
} // namespace PriveLio
