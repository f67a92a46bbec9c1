/*
 * Holds match state shared across scenes through the static Instance, which Awake sets and keeps
 * past scene loads. resetValues clears the score, the chosen elements and the second-chance flag,
 * and leaves the other fields unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalControl : MonoBehaviour
{
    public static GlobalControl Instance;

    public int gameType;
    public int totalScore;
    public int actualElement;
    public int tableSelected;
    public int levelSelected;
    public int trophyAdquire;
    public string descTrophyAdquire = string.Empty;
    public int showAd;
    public bool usouMaisUmaChance;
    public bool verificouAntesSair;
    public Dictionary<string, string> mapElementsSelected = new Dictionary<string, string>();

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void resetValues()
    {
        totalScore = 0;
        mapElementsSelected.Clear();
        usouMaisUmaChance = false;
    }

    //Compra "sem anuncios" registrada pela loja
    public static bool DisableAds()
    {
        // Any stored value above zero counts as bought; a key never set reads as zero.
        if (PlayerPrefs.GetInt("NoAds") > 0)
        {
            return true;
        }
        return false;
    }
}
