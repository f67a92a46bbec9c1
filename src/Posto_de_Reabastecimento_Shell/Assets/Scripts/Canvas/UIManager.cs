/*
 * Runs the screens of a periodic-table quiz that also has a multiplication-table mode. On Start it
 * reads the session state in GlobalControl.Instance and sets a countdown. When a question label is
 * present, it builds one of four question types with six answer slots, one of which holds the
 * right answer at a random position. Clicks go through verifyChoice to StageClear, FinishGame or
 * GameOver. Those update the session score and persistent PlayerPrefs values (victories per game
 * type, lifetime points, user level, consecutive-day streak and the top three records) and then
 * load another scene. Trophy flags set along the way are announced by ShowTrophyConquer and
 * colored on trophy screens by EnableTrophiesScreen, and most UI writes are null-checked so one
 * component can serve scenes with different fields assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System;
using System.Text;

/// <summary>
/// One instance lives in each scene that uses it. Anything that must survive a scene change is kept
/// in GlobalControl.Instance or PlayerPrefs, because the fields here are only as long-lived as the
/// scene.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Source of displayed text: GetValue turns a key (a label name such as "points" or an element
    /// symbol) into a string, and GetCurrentLanguage selects the table sprite. Calls on it are not
    /// null-checked, so it must be assigned wherever a guarded text field is.
    /// </summary>
    public MenuManager menuManager;
    /// <summary>
    /// The image whose sprite Start swaps among the four language variants declared next.
    /// </summary>
    public Image table;
    public Sprite tablePortuguese, tableEnglish, tableFrench, tableSpanish; 
    /// <summary>
    /// Start sets this to 1 or 2, because Unity's integer Random.Range excludes its upper bound.
    /// verifyChoice(int,int) checks a sum when it is 1 and a difference otherwise.
    /// </summary>
    int operator_id;
    /// <summary>
    /// Drawn the same way as operator_id, but only when gameType is 4.
    /// </summary>
    int operator_id_1;
    /// <summary>
    /// Seconds remaining on the question. Start sets it to 30 for game types 1 and 2 and to 60 for
    /// types 3 and 4, and Update subtracts the frame time until the value drops below zero.
    /// </summary>
    float timeLeft;
    public Text TextTime;
    public Text TextQuestion;
    public Text TextPoints,TextTotalPoints;
    public Text TextOption1,TextOption2,TextOption3,TextOption4,TextOption5,TextOption6;
    public Text TextLevel,TextNextLevel,TextTrophy,TextSequenceDays;

    public Text TextTable1,TextTable2,TextTable3,TextTable4,TextTable5,TextTable6,TextTable7,TextTable8,TextTable9,TextTable10;
    /// <summary>
    /// Input labels read by VerifyTableValues: the Nth one must parse to tableSelected times N for
    /// the round to pass.
    /// </summary>
    public Text TextQuestionTable1,TextQuestionTable2,TextQuestionTable3,TextQuestionTable4,TextQuestionTable5,TextQuestionTable6,TextQuestionTable7,
         TextQuestionTable8,TextQuestionTable9,TextQuestionTable10;
    /// <summary>
    /// Receives the full ten-line listing of the selected multiplication table, built in Start.
    /// </summary>
    public Text TextTable;
    public Text TextTitle;
    /// <summary>
    /// Top-three record labels, filled from the PlayerPrefs keys firstRecord, secondRecord and
    /// thirdRecord.
    /// </summary>
    public Text TextPosition1,TextPosition2,TextPosition3;
    /// <summary>
    /// Operands drawn in Start. The upper bound grows with the session score: 1–10 up to 100
    /// points, 1–14 up to 1000, and 1–30 above that.
    /// </summary>
    int value1;
    int value2;
    int value3;
    int value4;
    int value5;
    int value6;
    /// <summary>
    /// Compared by verifyChoice(int,int) against value + value2 or value - value2, depending on
    /// operator_id.
    /// </summary>
    int answer;
    /// <summary>
    /// Snapshot of GlobalControl.Instance.totalScore, taken in Start and again in each prepare
    /// method to fill the points label.
    /// </summary>
    int points;
    int levelSelected;
    int hideOption;
    /// <summary>
    /// Victory trophy labels, turned blue by EnableTrophiesScreen when PlayerPrefs key
    /// "Trophy{N}VictoriesGame{g}" is positive, where N is the threshold in the field name and g is
    /// the game type 1–4.
    /// </summary>
    public Text Trophy5VictoriesGame1,Trophy5VictoriesGame2,Trophy5VictoriesGame3,Trophy5VictoriesGame4;
    public Text Trophy10VictoriesGame1,Trophy10VictoriesGame2,Trophy10VictoriesGame3,Trophy10VictoriesGame4;
    public Text Trophy50VictoriesGame1,Trophy50VictoriesGame2,Trophy50VictoriesGame3,Trophy50VictoriesGame4;
    public Text Trophy100VictoriesGame1,Trophy100VictoriesGame2,Trophy100VictoriesGame3,Trophy100VictoriesGame4;
    public Text Trophy500VictoriesGame1,Trophy500VictoriesGame2,Trophy500VictoriesGame3,Trophy500VictoriesGame4;
    public Text Trophy1000VictoriesGame1,Trophy1000VictoriesGame2,Trophy1000VictoriesGame3,Trophy1000VictoriesGame4;

    /// <summary>
    /// Day-streak trophy labels, colored by EnableTrophiesSequenceDays from the keys
    /// "Trophy{N}DaysSequence".
    /// </summary>
    public Text Trophy5DaysSequence,Trophy10DaysSequence,Trophy20DaysSequence,Trophy30DaysSequence;

    /// <summary>
    /// Level trophy labels, colored by EnableTrophiesLevel once the stored LevelUser reaches the
    /// number in the name.
    /// </summary>
    public Text TrophyLevel2,TrophyLevel3, TrophyLevel4, TrophyLevel5;
    /// <summary>
    /// Plays the trophy sound in ShowTrophyConquer. It is used there without a null check, so a
    /// scene that shows TextTrophy needs it assigned.
    /// </summary>
    public AudioManagerController audioController;
    /// <summary>
    /// Slot number 1–6 holding the right answer, drawn by each prepare method and matched in
    /// verifyChoice against the clicked slot.
    /// </summary>
    int correctOptionAnswer;
    /// <summary>
    /// Start shows this only while usouMaisUmaChance is false and DisableAds() returns false.
    /// </summary>
    public Button ButtonSecondChance;
    /// <summary>
    /// RemoveAds and TextNoAds are switched on by Awake when ads are active, and also by
    /// DisableButtonBuy.
    /// </summary>
    public Button RemoveAds;
    public Text TextNoAds;

    /// <summary>
    /// Symbol-to-Portuguese-name table with 114 entries. The position of a key in the dictionary's
    /// enumeration is the element index that GetKey resolves and that
    /// GlobalControl.Instance.actualElement stores, so adding or reordering entries changes which
    /// index means which element.
    /// </summary>
    private Dictionary<string, string> elements = new Dictionary<string, string>()
    {
        {"H","Hidrogênio"},
        {"He","Hélio"},
        {"Li","Lítio"},
        {"Be","Berílio"},
        {"B","Boro"},
        {"C","Carbono"},
        {"N","Nitrogênio"},
        {"O","Oxigênio"},
        {"F","Flúor"},
        {"Ne","Neônio"},
        {"Na","Sódio"},
        {"Mg","Magnésio"},
        {"Al","Alumínio"},
        {"Si","Silício"},
        {"P","Fósforo"},
        {"S","Enxofre"},
        {"Cl","Cloro"},
        {"Ar","Argônio"},
        {"K","Potássio"},
        {"Ca","Cálcio"},
        {"Sc","Escândio"},
        {"Ti","Titânio"},
        {"V","Vanádio"},
        {"Cr","Crômio"},
        {"Mn","Manganês"},
        {"Fe","Ferro"},
        {"Co","Cobalto"},
        {"Ni","Níquel"},
        {"Cu","Cobre"},
        {"Zn","Zinco"},
        {"Ga","Gálio"},
        {"Ge","Germânio"},
        {"As","Arsênio"},
        {"Se","Selênio"},
        {"Br","Bromo"},
        {"Kr","Criptônio"},
        {"Rb","Rubídio"},
        {"Sr","Estrôncio"},
        {"Y","Ítrio"},
        {"Zr","Zircônio"},
        {"Nb","Nióbio"},
        {"Mo","Molibdênio"},
        {"Tc","Tecnécio"},
        {"Ru","Rutênio"},
        {"Rh","Ródio"},
        {"Pd","Paládio"},
        {"Ag","Prata"},
        {"Cd","Cádmio"},
        {"In","Índio"},
        {"Sn","Estanho"},
        {"Sb","Antimónio"},
        {"Te","Telúrio"},
        {"I","Iodo"},
        {"Xe","Xenônio"},
        {"Cs","Césio"},
        {"Ba","Bário"},
        {"La","Lantânio"},
        {"Ce","Cério"},
        {"Pr","Praseodímio"},
        {"Nd","Neodímio"},
        {"Pm","Promécio"},
        {"Sm","Samário"},
        {"Eu","Európio"},
        {"Gd","Gadolínio"},
        {"Tb","Térbio"},
        {"Dy","Disprósio"},
        {"Ho","Hólmio"},
        {"Er","Érbio"},
        {"Tm","Túlio"},
        {"Yb","Itérbio"},
        {"Lu","Lutécio"},
        {"Hf","Háfnio"},
        {"Ta","Tântalo"},
        {"W","Tungsténio"},
        {"Re","Rênio"},
        {"Os","Ósmio"},
        {"Ir","Irídio"},
        {"Pt","Platina"},
        {"Au","Ouro"},
        {"Hg","Mercúrio"},
        {"Tl","Tálio"},
        {"Pb","Chumbo"},
        {"Bi","Bismuto"},
        {"Po","Polônio"},
        {"At","Astato/ástato"},
        {"Rn","Radônio"},
        {"Fr","Frâncio"},
        {"Ra","Rádio"},
        {"Ac","Actínio"},
        {"Th","Tório"},        
        {"Pa","Protactínio"},
        {"U","Urânio"},
        {"Np","Netúnio"},
        {"Pu","Plutônio"},
        {"Am","Amerício"},
        {"Cm","Cúrio"},
        {"Bk","Berquélio/berkélio"},
        {"Cf","Califórnio"},
        {"Es","Einstênio"},
        {"Fm","Férmio"},
        {"Md","Mendelévio"},
        {"No","Nobélio"},
        {"Lr","Laurêncio/lawrêncio"},
        {"Rf","Rutherfórdio"},
        {"Db","Dúbnio"},
        {"Sg","Seabórgio"},
        {"Bh","Bório"},
        {"Hs","Hássio"},
        {"Mt","Meitnério"},
        {"Ds","Darmstácio"},
        {"Rg","Roentgênio"},
        {"Cn","Copernício"},
        {"Fl","Fleróvio"},
        {"Lv","Livermório"}

    };

    /// <summary>
    /// Group number as a string for each symbol; lanthanides and actinides are all given "3".
    /// prepararJogo3 indexes it with a key taken from elements, so every key of elements must
    /// appear here or the lookup throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, string> groups = new Dictionary<string, string>()
    {        
        {"H","1"},
        {"He","18"},
        {"Li","1"},
        {"Be","2"},
        {"B","13"},
        {"C","14"},
        {"N","15"},
        {"O","16"},
        {"F","17"},
        {"Ne","18"},
        {"Na","1"},
        {"Mg","2"},
        {"Al","13"},
        {"Si","14"},
        {"P","15"},
        {"S","16"},
        {"Cl","17"},
        {"Ar","18"},
        {"K","1"},
        {"Ca","2"},
        {"Sc","3"},
        {"Ti","4"},
        {"V","5"},
        {"Cr","6"},
        {"Mn","7"},
        {"Fe","8"},
        {"Co","9"},
        {"Ni","10"},
        {"Cu","11"},
        {"Zn","12"},
        {"Ga","13"},
        {"Ge","14"},
        {"As","15"},
        {"Se","16"},        
        {"Br","17"},
        {"Kr","18"},
        {"Rb","1"},
        {"Sr","2"},
        {"Y","3"},
        {"Zr","4"},
        {"Nb","5"},
        {"Mo","6"},
        {"Tc","7"},
        {"Ru","8"},
        {"Rh","9"},
        {"Pd","10"},
        {"Ag","11"},
        {"Cd","12"},
        {"In","13"},
        {"Sn","14"},
        {"Sb","15"},
        {"Te","16"},
        {"I","17"},
        {"Xe","18"},
        {"Cs","1"},
        {"Ba","2"},
        {"La","3"},
        {"Ce","3"},
        {"Pr","3"},
        {"Nd","3"},
        {"Pm","3"},
        {"Sm","3"},
        {"Eu","3"},
        {"Gd","3"},
        {"Tb","3"},
        {"Dy","3"},
        {"Ho","3"},
        {"Er","3"},
        {"Tm","3"},
        {"Yb","3"},
        {"Lu","3"},
        {"Hf","4"},
        {"Ta","5"},
        {"W","6"},
        {"Re","7"},
        {"Os","8"},
        {"Ir","9"},
        {"Pt","10"},
        {"Au","11"},
        {"Hg","12"},
        {"Tl","13"},
        {"Pb","14"},
        {"Bi","15"},
        {"Po","16"},
        {"At","17"},
        {"Rn","18"},
        {"Fr","1"},
        {"Ra","2"},
        {"Ac","3"},
        {"Th","3"},
        {"Pa","3"},
        {"U","3"},
        {"Np","3"},
        {"Pu","3"},
        {"Am","3"},
        {"Cm","3"},
        {"Bk","3"},
        {"Cf","3"},
        {"Es","3"},
        {"Fm","3"},
        {"Md","3"},
        {"No","3"},
        {"Lr","3"},
        {"Rf","4"},
        {"Db","5"},
        {"Sg","6"},
        {"Bh","7"},
        {"Hs","8"},
        {"Mt","9"},
        {"Ds","10"},
        {"Rg","11"},
        {"Cn","12"},
        {"Fl","14"},
        {"Lv","16"}
    };

    /// <summary>
    /// Period number as a string for each symbol. It must cover every key of elements for the same
    /// reason as groups, since prepararJogo4 looks up the asked element here.
    /// </summary>
    private Dictionary<string, string> periods = new Dictionary<string, string>()
    {
        {"H","1"},
        {"He","1"},
        {"Li","2"},
        {"Be","2"},
        {"B","2"},
        {"C","2"},
        {"N","2"},
        {"O","2"},
        {"F","2"},
        {"Ne","2"},
        {"Na","3"},
        {"Mg","3"},
        {"Al","3"},
        {"Si","3"},
        {"P","3"},
        {"S","3"},
        {"Cl","3"},        
        {"Ar","3"},
        {"K","4"},
        {"Ca","4"},
        {"Sc","4"},
        {"Ti","4"},
        {"V","4"},
        {"Cr","4"},
        {"Mn","4"},
        {"Fe","4"},
        {"Co","4"},
        {"Ni","4"},
        {"Cu","4"},
        {"Zn","4"},
        {"Ga","4"},
        {"Ge","4"},
        {"As","4"},
        {"Se","4"},
        {"Br","4"},
        {"Kr","4"},
        {"Rb","5"},
        {"Sr","5"},
        {"Y","5"},
        {"Zr","5"},
        {"Nb","5"},
        {"Mo","5"},
        {"Tc","5"},
        {"Ru","5"},
        {"Rh","5"},
        {"Pd","5"},
        {"Ag","5"},
        {"Cd","5"},
        {"In","5"},
        {"Sn","5"},
        {"Sb","5"},
        {"Te","5"},
        {"I","5"},
        {"Xe","5"},
        {"Cs","6"},
        {"Ba","6"},
        {"La","6"},
        {"Ce","6"},
        {"Pr","6"},
        {"Nd","6"},
        {"Pm","6"},
        {"Sm","6"},
        {"Eu","6"},
        {"Gd","6"},
        {"Tb","6"},
        {"Dy","6"},
        {"Ho","6"},
        {"Er","6"},
        {"Tm","6"},
        {"Yb","6"},
        {"Lu","6"},
        {"Hf","6"},
        {"Ta","6"},
        {"W","6"},
        {"Re","6"},
        {"Os","6"},
        {"Ir","6"},
        {"Pt","6"},
        {"Au","6"},
        {"Hg","6"},
        {"Tl","6"},
        {"Pb","6"},
        {"Bi","6"},
        {"Po","6"},
        {"At","6"},
        {"Rn","6"},
        {"Fr","7"},
        {"Ra","7"},
        {"Ac","7"},
        {"Th","7"},
        {"Pa","7"},
        {"U","7"},
        {"Np","7"},
        {"Pu","7"},
        {"Am","7"},
        {"Cm","7"},
        {"Bk","7"},
        {"Cf","7"},
        {"Es","7"},
        {"Fm","7"},
        {"Md","7"},
        {"No","7"},
        {"Lr","7"},
        {"Rf","7"},
        {"Db","7"},
        {"Sg","7"},
        {"Bh","7"},
        {"Hs","7"},
        {"Mt","7"},
        {"Ds","7"},
        {"Rg","7"},
        {"Cn","7"},
        {"Fl","7"},
        {"Lv","7"}
    };

    /// <summary>
    /// Portuguese names of the five distractor elements picked by the prepare methods. They are
    /// reset to empty at the start of each pick and written to the debug log.
    /// </summary>
    private string incorrectOption1 = string.Empty, incorrectOption2 = string.Empty, incorrectOption3 = string.Empty, incorrectOption4 = string.Empty, incorrectOption5 = string.Empty;

    /// <summary>
    /// Symbols of the five distractors. prepararJogo1 shows them through menuManager.GetValue, and
    /// prepararJogo2 shows them directly as option texts.
    /// </summary>
    private string keyIncorrectOption1 = string.Empty, keyIncorrectOption2 = string.Empty, keyIncorrectOption3 = string.Empty, keyIncorrectOption4 = string.Empty, keyIncorrectOption5 = string.Empty;
    /// <summary>
    /// Walks the keys of elements and returns the one at the given position. Each call is a linear
    /// scan, so an index near the end costs about a hundred steps. The index-to-key mapping holds
    /// only while the dictionary is left unmodified.
    /// </summary>
    private string GetKey(int position)
    {
        int index = 0;
        foreach (string k in elements.Keys)
        {
            if (index == position)
                return k;
            index++;
        }
        // Reached when position is negative or at least elements.Count. Callers feed the result
        // into dictionary indexers, which is why every index comes from Random.Range(0,
        // elements.Count).
        return string.Empty;
    }

    /// <summary>
    /// Same positional lookup as GetKey, but over the keys of periods.
    /// </summary>
    private string GetKeyPeriod(int position)
    {
        int index = 0;
        foreach (string k in periods.Keys)
        {
            if (index == position)
                return k;
            index++;
        }
        return string.Empty;
    }

    /// <summary>
    /// Same positional lookup as GetKey, but over the keys of groups.
    /// </summary>
    private string GetKeyGroup(int position)
    {
        int index = 0;
        foreach (string k in groups.Keys)
        {
            if (index == position)
                return k;
            index++;
        }
        return string.Empty;
    }
    /// <summary>
    /// Runs once per scene load, after Awake. It sets the timer and random operands, builds the
    /// question when TextQuestion exists, then refreshes the record, trophy, level, second-chance
    /// and table widgets. Later steps overwrite some texts written by earlier ones, so the order
    /// decides what is displayed.
    /// </summary>
    private void Start()
    {
        // A gameType outside 1–4 leaves timeLeft at 0, so in a scene with TextTime the first
        // Update pushes it below zero and ends the game.
        if (GlobalControl.Instance.gameType == 1)
        {
            timeLeft = 30;
        }
        else if (GlobalControl.Instance.gameType == 2)
        {
            timeLeft = 30;
        }
        else if (GlobalControl.Instance.gameType == 3)
        {
            timeLeft = 60;
        }
        else if (GlobalControl.Instance.gameType == 4)
        {
            timeLeft = 60;
        }
        // Returns 1 or 2. Drawn on every start even in the element games, where it does not affect
        // the outcome.
        operator_id = UnityEngine.Random.Range(1, 3);
        // The three branches cover every integer score. For example, totalScore 500 falls in the
        // middle branch, so both values are drawn from 1–14.
        if (GlobalControl.Instance.totalScore <= 100)
        {
            value1 = UnityEngine.Random.Range(1, 11);
            value2 = UnityEngine.Random.Range(1, 11);
        }else if (GlobalControl.Instance.totalScore > 100 && GlobalControl.Instance.totalScore <= 1000)
        {
            value1 = UnityEngine.Random.Range(1, 15);
            value2 = UnityEngine.Random.Range(1, 15);
        }else if (GlobalControl.Instance.totalScore > 1000)
        {
            value1 = UnityEngine.Random.Range(1, 31);
            value2 = UnityEngine.Random.Range(1, 31);
        }

        // The second operand pair is drawn with the same score tiers, but only for game type 4.
        if (GlobalControl.Instance.gameType == 4)
        {
            operator_id_1 = UnityEngine.Random.Range(1, 3);
            if (GlobalControl.Instance.totalScore <= 100)
            {
                value3 = UnityEngine.Random.Range(1, 11);
                value4 = UnityEngine.Random.Range(1, 11);
            }else if (GlobalControl.Instance.totalScore > 100 && GlobalControl.Instance.totalScore <= 1000)
            {
                value3 = UnityEngine.Random.Range(1, 15);
                value4 = UnityEngine.Random.Range(1, 15);
            }else if (GlobalControl.Instance.totalScore > 1000)
            {
                value3 = UnityEngine.Random.Range(1, 31);
                value4 = UnityEngine.Random.Range(1, 31);
            }
            
        }
       
        if (TextPoints != null)
        {
            points = GlobalControl.Instance.totalScore;            
            // Zero and negative scores both print as 0. The prepare methods that run a few lines
            // later rewrite this label with a fixed "Points:" prefix, so on question screens that
            // later text is what stays visible.
            if(points > 0)
            {
                TextPoints.text = menuManager.GetValue("points")+ ": " + points.ToString();
            }else{
                TextPoints.text = menuManager.GetValue("points")+ ": 0";
            }
        }

        if (TextTotalPoints != null)
        {
            TextTotalPoints.text = menuManager.GetValue("score") + " " + GlobalControl.Instance.totalScore.ToString();
        }
      

        // This outer if has no braces and governs the whole else-if chain below, so no question is
        // built in scenes without a TextQuestion label.
        if (TextQuestion != null)
        if (GlobalControl.Instance.gameType == 1)
        {
            prepararJogo1();
        }else if(GlobalControl.Instance.gameType == 2)
        {
            prepararJogo2();
        }else if(GlobalControl.Instance.gameType == 3)
        {
            prepararJogo3();
        }else if (GlobalControl.Instance.gameType == 4)
        {
            prepararJogo4();
        }
        // Runs after the prepare method so that its localized record texts replace the ones the
        // prepare methods write with a fixed " points" suffix.
        validarRecordes();
        EnableTrophiesScreen();
        ShowLevelUser();

        
        // This visibility is overridden by the block near the end of Start, which also takes the
        // ads state into account.
        if (ButtonSecondChance != null)
        {            
            if (!GlobalControl.Instance.usouMaisUmaChance)
            {
                ButtonSecondChance.gameObject.SetActive(true);
            }
            else
            {
                ButtonSecondChance.gameObject.SetActive(false);
            }
        }

        // Must run after the game setup calls above so that a trophy flagged during the previous
        // StageClear is announced once and then cleared.
        ShowTrophyConquer();    

        if (TextTable != null)
        {
            StringBuilder builder = new StringBuilder();
            // Builds lines for multipliers 1 to 10. With tableSelected 7 the output starts "7 X 1
            // = 7" and ends "7 X 10 = 70", each line ending in a newline.
            for (int i = 1; i < 11; i++)
            {
                int result = GlobalControl.Instance.tableSelected *i;
                builder.Append(GlobalControl.Instance.tableSelected.ToString() +" X "+i.ToString()+" = "+result.ToString());
                builder.Append("\n");
            }
            TextTable.text =builder.ToString();                
        }
       
        if (table != null)
        {
            Debug.Log("Current Language - " + menuManager.GetCurrentLanguage());

            // Any language name other than French, Spanish or Portuguese falls back to the English
            // sprite.
            if (menuManager.GetCurrentLanguage().Equals("French"))
            {
                table.sprite = tableFrench;
            }
            else if (menuManager.GetCurrentLanguage().Equals("Spanish"))
            {
                table.sprite = tableSpanish;
            }
            else if (menuManager.GetCurrentLanguage().Equals("Portuguese"))
            {
                table.sprite = tablePortuguese;
            }
            else
            {
                table.sprite = tableEnglish;
            }
        }

        // Final decision on the second-chance button: it is hidden whenever ads are disabled, and
        // otherwise shown only until usouMaisUmaChance is set.
        if (ButtonSecondChance != null)
        {
            if (!GlobalControl.DisableAds()) {               
                if (!GlobalControl.Instance.usouMaisUmaChance)
                {
                    ButtonSecondChance.gameObject.SetActive(true);
                }
                else
                {
                    ButtonSecondChance.gameObject.SetActive(false);
                }
            }else
            {
                ButtonSecondChance.gameObject.SetActive(false);
            }
        }        
    }

           
    /// <summary>
    /// Returns true if any entry equals option by string comparison; the loop does not stop at the
    /// first match. The foreach casts each entry to string, so a non-string entry in the list would
    /// throw InvalidCastException.
    /// </summary>
    bool VerifyValueInArray(ArrayList options,string option)
    {
        bool retorno = false;
        foreach(string line in options)
        {
            if (line.Equals(option))
            {
                retorno = true;
            }
        }
        return retorno;
    }
    /// <summary>
    /// Returns a six-entry list: the correct group at index 0 and five distinct wrong group numbers
    /// after it, each drawn from 1–18. Distinctness comes from redrawing while the candidate's
    /// string is already in the list.
    /// </summary>
    ArrayList getIncorrectGroupsOptions(string correctGroup)
    {
        ArrayList options = new ArrayList();
        options.Add(correctGroup);
        // These locals have the same names as the class fields and shadow them, so the fields are
        // not touched here.
        string incorrectOption1 = string.Empty;
        string incorrectOption2 = string.Empty;
        string incorrectOption3 = string.Empty;
        string incorrectOption4 = string.Empty;
        string incorrectOption5 = string.Empty;
        // Range(1,19) yields 1–18. For a correct group of "14", any draw of 14 is rejected because
        // "14" is already at index 0.
        int value = UnityEngine.Random.Range(1,19);
        while (VerifyValueInArray(options,value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 19);
        } 

       incorrectOption1 = value.ToString();
        options.Add(incorrectOption1);
        value = UnityEngine.Random.Range(1, 19);
        while (VerifyValueInArray(options, value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 19);
        }
         
        incorrectOption2 = value.ToString();
        options.Add(incorrectOption2);
        value = UnityEngine.Random.Range(1, 19);
        while (VerifyValueInArray(options, value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 19);
        } 
        incorrectOption3 = value.ToString();
        options.Add(incorrectOption3);
        value = UnityEngine.Random.Range(1, 19);

        while (VerifyValueInArray(options, value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 19);
        }
       
        incorrectOption4 = value.ToString();
        options.Add(incorrectOption4);
        value = UnityEngine.Random.Range(1, 19);
        while (VerifyValueInArray(options, value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 19);
        }        
        incorrectOption5 = value.ToString();
        options.Add(incorrectOption5);

        return options;
    }

    /// <summary>
    /// Same scheme as getIncorrectGroupsOptions, but over periods 1–7. With seven possible values
    /// and six slots, the finished list holds six of the seven period numbers. For example, with a
    /// correct "4" exactly one of the other six periods is left out.
    /// </summary>
    ArrayList getIncorrectPeriodsOptions(string correctPeriod)
    {
        ArrayList options = new ArrayList();
        options.Add(correctPeriod);
        string incorrectOption1 = string.Empty;
        string incorrectOption2 = string.Empty;
        string incorrectOption3 = string.Empty;
        string incorrectOption4 = string.Empty;
        string incorrectOption5 = string.Empty;
        // Range(1,8) yields 1–7. The loops always terminate because at every step at least two
        // unused values remain.
        int value = UnityEngine.Random.Range(1, 8);
        while (VerifyValueInArray(options, value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 8);
        }
        incorrectOption1 = value.ToString();
        options.Add(incorrectOption1);
        value = UnityEngine.Random.Range(1, 8);
        while (VerifyValueInArray(options, value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 8);
        }
        incorrectOption2 = value.ToString();
        options.Add(incorrectOption2);
        value = UnityEngine.Random.Range(1, 8);
        while (VerifyValueInArray(options, value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 8);
        }
        incorrectOption3 = value.ToString();
        options.Add(incorrectOption3);
        value = UnityEngine.Random.Range(1, 8);
        while (VerifyValueInArray(options, value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 8);
        }
        incorrectOption4 = value.ToString();
        options.Add(incorrectOption4);
        value = UnityEngine.Random.Range(1, 8);
        while (VerifyValueInArray(options, value.ToString()))
        {
            value = UnityEngine.Random.Range(1, 8);
        }
        incorrectOption5 = value.ToString();
        options.Add(incorrectOption5);

        return options;
    }

    /// <summary>
    /// Builds a "which group" question. It picks an element not yet asked in this session, records
    /// it in mapElementsSelected, picks five distinct distractor elements, then fills the six slots
    /// with group numbers, one of them the right one. The distractor elements only fill the fields;
    /// the visible wrong options come from getIncorrectGroupsOptions.
    /// </summary>
    void prepararJogo3()
    {
        // Local set of the elements used in this round, so that no distractor repeats the asked
        // element or another distractor.
        Dictionary<string, string> periodic = new Dictionary<string, string>();
        points = GlobalControl.Instance.totalScore;        
        bool putValueInArray;
        putValueInArray = false;
        // Rejection loop that ends only once it finds an element missing from mapElementsSelected.
        // This depends on verifyChoice sending the player to FinishGame once every element has
        // been asked.
        while (!putValueInArray)
        {
            GlobalControl.Instance.actualElement = UnityEngine.Random.Range(0, elements.Count);
            string keyElement = GetKey(GlobalControl.Instance.actualElement);
            // Marking the element as used here is what makes it come up only once per session,
            // until whatever clears mapElementsSelected runs.
            if (!GlobalControl.Instance.mapElementsSelected.ContainsKey(keyElement))
            {
                GlobalControl.Instance.mapElementsSelected.Add(keyElement, elements[keyElement]);
                if (TextQuestion != null)
                {
                    TextQuestion.text = menuManager.GetValue("what_group") + " " + keyElement;
                }
                putValueInArray = true;
                periodic.Add(keyElement, elements[keyElement]);
            }
        }      
        

        incorrectOption1 = string.Empty;
        incorrectOption2 = string.Empty;
        incorrectOption3 = string.Empty;
        incorrectOption4 = string.Empty;
        incorrectOption5 = string.Empty;

        // Each distractor loop redraws until it hits an element not yet in periodic. Distractors
        // are not checked against mapElementsSelected, so already-asked elements can appear as
        // wrong options.
        bool isIncorrect1Ok = false;
        while (!isIncorrect1Ok)
        {
            int number1 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement1 = GetKey(number1);

            if (!periodic.ContainsKey(keyElement1) && number1 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement1, elements[keyElement1]);
                isIncorrect1Ok = true;
                incorrectOption1 = elements[keyElement1];
                keyIncorrectOption1 = keyElement1.Trim();
            }
        }

        bool isIncorrect2Ok = false;
        while (!isIncorrect2Ok)
        {
            int number2 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement2 = GetKey(number2);

            if (!periodic.ContainsKey(keyElement2) && number2 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement2, elements[keyElement2]);
                isIncorrect2Ok = true;
                incorrectOption2 = elements[keyElement2];
                keyIncorrectOption2 = keyElement2.Trim();
            }
        }

        bool isIncorrect3Ok = false;
        while (!isIncorrect3Ok)
        {
            int number3 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement3 = GetKey(number3);

            if (!periodic.ContainsKey(keyElement3) && number3 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement3, elements[keyElement3]);
                isIncorrect3Ok = true;
                incorrectOption3 = elements[keyElement3];
                keyIncorrectOption3 = keyElement3.Trim();
            }
        }

        bool isIncorrect4Ok = false;
        while (!isIncorrect4Ok)
        {
            int number4 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement4 = GetKey(number4);

            if (!periodic.ContainsKey(keyElement4) && number4 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement4, elements[keyElement4]);
                isIncorrect4Ok = true;
                incorrectOption4 = elements[keyElement4];
                keyIncorrectOption4 = keyElement4.Trim();
            }
        }

        bool isIncorrect5Ok = false;
        while (!isIncorrect5Ok)
        {
            int number5 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement5 = GetKey(number5);

            if (!periodic.ContainsKey(keyElement5) && number5 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement5, elements[keyElement5]);
                isIncorrect5Ok = true;
                incorrectOption5 = elements[keyElement5];
                keyIncorrectOption5 = keyElement5.Trim();
            }
        }

        if (TextPoints != null)
        {
            if (points > 0)
            {
                TextPoints.text = "Points: " + points.ToString();
            }
            else
            {
                TextPoints.text = "Points: 0";
            }
        }
        // Diagnostic output. correctOptionAnswer is logged before it is drawn below, so it shows
        // the value from the previous draw, or 0 on a fresh instance.
        Debug.Log("incorrectOption1 " + incorrectOption1.ToString());
        Debug.Log("incorrectOption2 " + incorrectOption2.ToString());
        Debug.Log("incorrectOption3 " + incorrectOption3.ToString());
        Debug.Log("incorrectOption4 " + incorrectOption4.ToString());
        Debug.Log("incorrectOption5 " + incorrectOption5.ToString());
        Debug.Log("correctOptionAnswer " + correctOptionAnswer.ToString());
        Debug.Log("GetKey(GlobalControl.Instance.actualElement) " + GetKey(GlobalControl.Instance.actualElement).ToString());

        // Only the first four option labels are checked, but slots 5 and 6 are written too, so all
        // six must be assigned in this scene.
        if (TextOption1 != null && TextOption2 != null && TextOption3 != null && TextOption4 != null)
        {
            // Draws a slot from 1–6. The wrong entries fill the other slots in list order; with
            // slot 3, for example, slots 1 and 2 get entries 1 and 2 and slots 4–6 get entries
            // 3–5.
            correctOptionAnswer = UnityEngine.Random.Range(1, 7);
            // The correct group is taken from groups, keyed by the symbol of actualElement, and
            // passed in so that the wrong values are drawn around it.
            ArrayList incorrectOptions = getIncorrectGroupsOptions(groups[GetKey(GlobalControl.Instance.actualElement)]);
            if(correctOptionAnswer == 1)
            {
                TextOption1.text = groups[GetKey(GlobalControl.Instance.actualElement)];
                TextOption2.text = (string)incorrectOptions[1];
                TextOption3.text = (string)incorrectOptions[2];
                TextOption4.text = (string)incorrectOptions[3];
                TextOption5.text = (string)incorrectOptions[4];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 2)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = groups[GetKey(GlobalControl.Instance.actualElement)];
                TextOption3.text = (string)incorrectOptions[2];
                TextOption4.text = (string)incorrectOptions[3];
                TextOption5.text = (string)incorrectOptions[4];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 3)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = (string)incorrectOptions[2];
                TextOption3.text = groups[GetKey(GlobalControl.Instance.actualElement)];
                TextOption4.text = (string)incorrectOptions[3];
                TextOption5.text = (string)incorrectOptions[4];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 4)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = (string)incorrectOptions[2];
                TextOption3.text = (string)incorrectOptions[3];
                TextOption4.text = groups[GetKey(GlobalControl.Instance.actualElement)];
                TextOption5.text = (string)incorrectOptions[4];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 5)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = (string)incorrectOptions[2];
                TextOption3.text = (string)incorrectOptions[3];
                TextOption4.text = (string)incorrectOptions[4];
                TextOption5.text = groups[GetKey(GlobalControl.Instance.actualElement)];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 6)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = (string)incorrectOptions[2];
                TextOption3.text = (string)incorrectOptions[3];
                TextOption4.text = (string)incorrectOptions[4];
                TextOption5.text = (string)incorrectOptions[5];
                TextOption6.text = groups[GetKey(GlobalControl.Instance.actualElement)];
            }
        }

        // This label uses a fixed "Total:" prefix, while Start writes it with the localized
        // "score" label. Because this runs later, this text is the one that stays.
        if (TextTotalPoints != null)
        {
            TextTotalPoints.text = "Total: " + GlobalControl.Instance.totalScore.ToString();
        }
        //Carregar Recordes da memoria
        int firstValue = PlayerPrefs.GetInt("firstRecord");
        // Reading a missing key returns 0, so positions without a stored record leave their label
        // unchanged because of the > 0 checks below.
        int secondValue = PlayerPrefs.GetInt("secondRecord");
        int thirdValue = PlayerPrefs.GetInt("thirdRecord");

        if (TextPosition1 != null && firstValue > 0)
        {
            TextPosition1.text = "1. " + firstValue.ToString() + " points";
        }

        if (TextPosition2 != null && secondValue > 0)
        {
            TextPosition2.text = "2. " + secondValue.ToString() + " points";
        }

        if (TextPosition3 != null && thirdValue > 0)
        {
            TextPosition3.text = "3. " + thirdValue.ToString() + " points";
        }
    }

    /// <summary>
    /// Builds a name-to-symbol question: the localized name of an unused element is shown, and the
    /// options are its symbol plus five distractor symbols. Element picking and distractor picking
    /// work exactly as in prepararJogo3.
    /// </summary>
    void prepararJogo2()
    {
        Dictionary<string, string> periodic = new Dictionary<string, string>();
        points = GlobalControl.Instance.totalScore;        
        bool putValueInArray;
        putValueInArray = false;
        while (!putValueInArray)
        {
            GlobalControl.Instance.actualElement = UnityEngine.Random.Range(0, elements.Count);
            string keyElement = GetKey(GlobalControl.Instance.actualElement);
            if (!GlobalControl.Instance.mapElementsSelected.ContainsKey(keyElement))
            {
                GlobalControl.Instance.mapElementsSelected.Add(keyElement, elements[keyElement]);
                if (TextQuestion != null)
                {
                    // The element name comes from menuManager, looked up by symbol, so every
                    // symbol needs an entry there in each language.
                    TextQuestion.text = menuManager.GetValue(GetKey(GlobalControl.Instance.actualElement));
                }
                putValueInArray = true;
                periodic.Add(keyElement, elements[keyElement]);
            }
        }          

        incorrectOption1 = string.Empty;
        incorrectOption2 = string.Empty;
        incorrectOption3 = string.Empty;
        incorrectOption4 = string.Empty;
        incorrectOption5 = string.Empty;

        bool isIncorrect1Ok = false;
        while (!isIncorrect1Ok)
        {
            int number1 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement1 = GetKey(number1);

            if (!periodic.ContainsKey(keyElement1) && number1 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement1, elements[keyElement1]);
                isIncorrect1Ok = true;
                incorrectOption1 = elements[keyElement1];
                keyIncorrectOption1 = keyElement1.Trim();
            }
        }

        bool isIncorrect2Ok = false;
        while (!isIncorrect2Ok)
        {
            int number2 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement2 = GetKey(number2);

            if (!periodic.ContainsKey(keyElement2) && number2 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement2, elements[keyElement2]);
                isIncorrect2Ok = true;
                incorrectOption2 = elements[keyElement2];
                keyIncorrectOption2 = keyElement2.Trim();
            }
        }

        bool isIncorrect3Ok = false;
        while (!isIncorrect3Ok)
        {
            int number3 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement3 = GetKey(number3);

            if (!periodic.ContainsKey(keyElement3) && number3 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement3, elements[keyElement3]);
                isIncorrect3Ok = true;
                incorrectOption3 = elements[keyElement3];
                keyIncorrectOption3 = keyElement3.Trim();
            }
        }

        bool isIncorrect4Ok = false;
        while (!isIncorrect4Ok)
        {
            int number4 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement4 = GetKey(number4);

            if (!periodic.ContainsKey(keyElement4) && number4 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement4, elements[keyElement4]);
                isIncorrect4Ok = true;
                incorrectOption4 = elements[keyElement4];
                keyIncorrectOption4 = keyElement4.Trim();
            }
        }

        bool isIncorrect5Ok = false;
        while (!isIncorrect5Ok)
        {
            int number5 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement5 = GetKey(number5);

            if (!periodic.ContainsKey(keyElement5) && number5 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement5, elements[keyElement5]);
                isIncorrect5Ok = true;
                incorrectOption5 = elements[keyElement5];
                keyIncorrectOption5 = keyElement5.Trim();
            }
        }

        if (TextPoints != null)
        {
            if (points > 0)
            {
                TextPoints.text = "Points: " + points.ToString();
            }
            else
            {
                TextPoints.text = "Points: 0";
            }
        }
        Debug.Log("incorrectOption1 " + incorrectOption1.ToString());
        Debug.Log("incorrectOption2 " + incorrectOption2.ToString());
        Debug.Log("incorrectOption3 " + incorrectOption3.ToString());
        Debug.Log("incorrectOption4 " + incorrectOption4.ToString());
        Debug.Log("incorrectOption5 " + incorrectOption5.ToString());
        Debug.Log("correctOptionAnswer " + correctOptionAnswer.ToString());
        Debug.Log("GetKey(GlobalControl.Instance.actualElement) " + GetKey(GlobalControl.Instance.actualElement).ToString());

        if (TextOption1 != null && TextOption2 != null && TextOption3 != null && TextOption4 != null)
        {
            // Unlike the group and period games, the wrong options here are the distractor symbols
            // themselves, placed in pick order around the correct slot.
            correctOptionAnswer = UnityEngine.Random.Range(1, 7);
            if (correctOptionAnswer == 1)
            {
                TextOption1.text = GetKey(GlobalControl.Instance.actualElement);
                TextOption2.text = keyIncorrectOption1;
                TextOption3.text = keyIncorrectOption2;
                TextOption4.text = keyIncorrectOption3;
                TextOption5.text = keyIncorrectOption4;
                TextOption6.text = keyIncorrectOption5;
            }
            if (correctOptionAnswer == 2)
            {
                TextOption1.text = keyIncorrectOption1;
                TextOption2.text = GetKey(GlobalControl.Instance.actualElement);
                TextOption3.text = keyIncorrectOption2;
                TextOption4.text = keyIncorrectOption3;
                TextOption5.text = keyIncorrectOption4;
                TextOption6.text = keyIncorrectOption5;
            }
            if (correctOptionAnswer == 3)
            {
                TextOption1.text = keyIncorrectOption1;
                TextOption2.text = keyIncorrectOption2;
                TextOption3.text = GetKey(GlobalControl.Instance.actualElement);
                TextOption4.text = keyIncorrectOption3;
                TextOption5.text = keyIncorrectOption4;
                TextOption6.text = keyIncorrectOption5;
            }
            if (correctOptionAnswer == 4)
            {
                TextOption1.text = keyIncorrectOption1;
                TextOption2.text = keyIncorrectOption2;
                TextOption3.text = keyIncorrectOption3;
                TextOption4.text = GetKey(GlobalControl.Instance.actualElement);
                TextOption5.text = keyIncorrectOption4;
                TextOption6.text = keyIncorrectOption5;
            }
            if (correctOptionAnswer == 5)
            {
                TextOption1.text = keyIncorrectOption1;
                TextOption2.text = keyIncorrectOption2;
                TextOption3.text = keyIncorrectOption3;
                TextOption4.text = keyIncorrectOption4;
                TextOption5.text = GetKey(GlobalControl.Instance.actualElement);
                TextOption6.text = keyIncorrectOption5;
            }
            if (correctOptionAnswer == 6)
            {
                TextOption1.text = keyIncorrectOption1;
                TextOption2.text = keyIncorrectOption2;
                TextOption3.text = keyIncorrectOption3;
                TextOption4.text = keyIncorrectOption4;
                TextOption5.text = keyIncorrectOption5;
                TextOption6.text = GetKey(GlobalControl.Instance.actualElement);
            }
        }

        if (TextTotalPoints != null)
        {
            TextTotalPoints.text = "Total: " + GlobalControl.Instance.totalScore.ToString();
        }
        //Carregar Recordes da memoria
        int firstValue = PlayerPrefs.GetInt("firstRecord");
        int secondValue = PlayerPrefs.GetInt("secondRecord");
        int thirdValue = PlayerPrefs.GetInt("thirdRecord");

        if (TextPosition1 != null && firstValue > 0)
        {
            TextPosition1.text = "1. " + firstValue.ToString() + " points";
        }

        if (TextPosition2 != null && secondValue > 0)
        {
            TextPosition2.text = "2. " + secondValue.ToString() + " points";
        }

        if (TextPosition3 != null && thirdValue > 0)
        {
            TextPosition3.text = "3. " + thirdValue.ToString() + " points";
        }
    }

    /// <summary>
    /// Builds a symbol-to-name question: the raw symbol is shown, and the six options are localized
    /// names, for the asked element and for five distractors. The flow matches the other prepare
    /// methods, with the translation applied when the option labels are filled.
    /// </summary>
    void prepararJogo1()
    {
        Dictionary<string, string> periodic = new Dictionary<string, string>();
        points = GlobalControl.Instance.totalScore;
        
        bool putValueInArray;
        putValueInArray = false;
        while (!putValueInArray)
        {
            GlobalControl.Instance.actualElement = UnityEngine.Random.Range(0, elements.Count);
            string keyElement = GetKey(GlobalControl.Instance.actualElement);
            if (!GlobalControl.Instance.mapElementsSelected.ContainsKey(keyElement))
            {
                GlobalControl.Instance.mapElementsSelected.Add(keyElement, elements[keyElement]);
                if (TextQuestion != null)
                { 
                    // The question text is the symbol taken straight from elements, with no
                    // localization lookup.
                    TextQuestion.text = keyElement;
                }
                putValueInArray = true;
                periodic.Add(keyElement, elements[keyElement]);
            }
        }
        
        incorrectOption1 = string.Empty;
        incorrectOption2 = string.Empty;
        incorrectOption3 = string.Empty;
        incorrectOption4 = string.Empty;
        incorrectOption5 = string.Empty;

        bool isIncorrect1Ok = false;
        while(!isIncorrect1Ok)
        {
            int number1 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement1 = GetKey(number1);

            if (!periodic.ContainsKey(keyElement1) && number1 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement1, elements[keyElement1]);
                isIncorrect1Ok = true;
                incorrectOption1 = elements[keyElement1];
                keyIncorrectOption1 = keyElement1.Trim();
            }
        }

        bool isIncorrect2Ok = false;
        while (!isIncorrect2Ok)
        {
            int number2 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement2 = GetKey(number2);

            if (!periodic.ContainsKey(keyElement2) && number2 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement2, elements[keyElement2]);
                isIncorrect2Ok = true;
                incorrectOption2 = elements[keyElement2];
                keyIncorrectOption2 = keyElement2.Trim();
            }
        }

        bool isIncorrect3Ok = false;
        while (!isIncorrect3Ok)
        {
            int number3 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement3 = GetKey(number3);

            if (!periodic.ContainsKey(keyElement3) && number3 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement3, elements[keyElement3]);
                isIncorrect3Ok = true;
                incorrectOption3 = elements[keyElement3];
                keyIncorrectOption3 = keyElement3.Trim();
            }
        }

        bool isIncorrect4Ok = false;
        while (!isIncorrect4Ok)
        {
            int number4 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement4 = GetKey(number4);

            if (!periodic.ContainsKey(keyElement4) && number4 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement4, elements[keyElement4]);
                isIncorrect4Ok = true;
                incorrectOption4 = elements[keyElement4];
                keyIncorrectOption4 = keyElement4.Trim();
            }
        }

        bool isIncorrect5Ok = false;
        while(!isIncorrect5Ok)
        {
            int number5 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement5 = GetKey(number5);

            if (!periodic.ContainsKey(keyElement5) && number5 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement5, elements[keyElement5]);
                isIncorrect5Ok = true;
                incorrectOption5 = elements[keyElement5];
                keyIncorrectOption5 = keyElement5.Trim();
            }
        }

        if (TextPoints != null)
        {
            if (points > 0)
            {
                TextPoints.text = "Points: " + points.ToString();
            }
            else
            {
                TextPoints.text = "Points: 0";
            }
        }
        Debug.Log("incorrectOption1 " + incorrectOption1.ToString());
        Debug.Log("incorrectOption2 " + incorrectOption2.ToString());
        Debug.Log("incorrectOption3 " + incorrectOption3.ToString());
        Debug.Log("incorrectOption4 " + incorrectOption4.ToString());
        Debug.Log("incorrectOption5 " + incorrectOption5.ToString());
        Debug.Log("correctOptionAnswer " + correctOptionAnswer.ToString());
        Debug.Log("GetKey(GlobalControl.Instance.actualElement) " + GetKey(GlobalControl.Instance.actualElement).ToString());

        if (TextOption1 != null && TextOption2 != null && TextOption3 != null && TextOption4 != null)
        {
            // Every option goes through menuManager.GetValue with a symbol key, so the correct
            // slot and the wrong slots are localized the same way and cannot be told apart by
            // language.
            correctOptionAnswer = UnityEngine.Random.Range(1, 7);
            if (correctOptionAnswer == 1)
            {
                TextOption1.text = menuManager.GetValue(GetKey(GlobalControl.Instance.actualElement));
                TextOption2.text = menuManager.GetValue(keyIncorrectOption1);
                TextOption3.text = menuManager.GetValue(keyIncorrectOption2);
                TextOption4.text = menuManager.GetValue(keyIncorrectOption3);
                TextOption5.text = menuManager.GetValue(keyIncorrectOption4);
                TextOption6.text = menuManager.GetValue(keyIncorrectOption5);
            }
            if (correctOptionAnswer == 2)
            {
                TextOption1.text = menuManager.GetValue(keyIncorrectOption1);
                TextOption2.text = menuManager.GetValue(GetKey(GlobalControl.Instance.actualElement));
                TextOption3.text = menuManager.GetValue(keyIncorrectOption2);
                TextOption4.text = menuManager.GetValue(keyIncorrectOption3);
                TextOption5.text = menuManager.GetValue(keyIncorrectOption4);
                TextOption6.text = menuManager.GetValue(keyIncorrectOption5);
            }
            if (correctOptionAnswer == 3)
            {
                TextOption1.text = menuManager.GetValue(keyIncorrectOption1);
                TextOption2.text = menuManager.GetValue(keyIncorrectOption2);
                TextOption3.text = menuManager.GetValue(GetKey(GlobalControl.Instance.actualElement));
                TextOption4.text = menuManager.GetValue(keyIncorrectOption3);
                TextOption5.text = menuManager.GetValue(keyIncorrectOption4);
                TextOption6.text = menuManager.GetValue(keyIncorrectOption5);
            }
            if (correctOptionAnswer == 4)
            {
                TextOption1.text = menuManager.GetValue(keyIncorrectOption1);
                TextOption2.text = menuManager.GetValue(keyIncorrectOption2);
                TextOption3.text = menuManager.GetValue(keyIncorrectOption3);
                TextOption4.text =  menuManager.GetValue(GetKey(GlobalControl.Instance.actualElement));
                TextOption5.text = menuManager.GetValue(keyIncorrectOption4);
                TextOption6.text = menuManager.GetValue(keyIncorrectOption5);
            }
            if (correctOptionAnswer == 5)
            {
                TextOption1.text = menuManager.GetValue(keyIncorrectOption1);
                TextOption2.text = menuManager.GetValue(keyIncorrectOption2);
                TextOption3.text = menuManager.GetValue(keyIncorrectOption3);
                TextOption4.text = menuManager.GetValue(keyIncorrectOption4);
                TextOption5.text =  menuManager.GetValue(GetKey(GlobalControl.Instance.actualElement));
                TextOption6.text = menuManager.GetValue(keyIncorrectOption5);
            }
            if (correctOptionAnswer == 6)
            {
                TextOption1.text = menuManager.GetValue(keyIncorrectOption1);
                TextOption2.text = menuManager.GetValue(keyIncorrectOption2);
                TextOption3.text = menuManager.GetValue(keyIncorrectOption3);
                TextOption4.text = menuManager.GetValue(keyIncorrectOption4);
                TextOption5.text = menuManager.GetValue(keyIncorrectOption5);
                TextOption6.text =  menuManager.GetValue(GetKey(GlobalControl.Instance.actualElement));
            }
        }

        if (TextTotalPoints != null)
        {
            TextTotalPoints.text = "Total: " + GlobalControl.Instance.totalScore.ToString();
        }
        //Carregar Recordes da memoria
        int firstValue = PlayerPrefs.GetInt("firstRecord");
        int secondValue = PlayerPrefs.GetInt("secondRecord");
        int thirdValue = PlayerPrefs.GetInt("thirdRecord");
       
        if(TextPosition1 != null && firstValue > 0)
        {
            TextPosition1.text = "1. " + firstValue.ToString()+" points";
        }

        if (TextPosition2 != null && secondValue > 0)
        {
            TextPosition2.text = "2. " + secondValue.ToString() + " points";
        }

        if (TextPosition3 != null && thirdValue > 0)
        {
            TextPosition3.text = "3. " + thirdValue.ToString() + " points";
        }
    }

    /// <summary>
    /// Builds a "which period" question. It follows prepararJogo3, but the right value comes from
    /// periods and the wrong ones from getIncorrectPeriodsOptions. Because only seven periods
    /// exist, the six options always cover all but one period.
    /// </summary>
    void prepararJogo4()
    {
        Dictionary<string, string> periodic = new Dictionary<string, string>();
        points = GlobalControl.Instance.totalScore;
        bool putValueInArray;
        putValueInArray = false;
        while (!putValueInArray)
        {
            GlobalControl.Instance.actualElement = UnityEngine.Random.Range(0, elements.Count);
            string keyElement = GetKey(GlobalControl.Instance.actualElement);
            if (!GlobalControl.Instance.mapElementsSelected.ContainsKey(keyElement))
            {
                GlobalControl.Instance.mapElementsSelected.Add(keyElement, elements[keyElement]);
                if (TextQuestion != null)
                {
                    // The prompt is the localized "what_period" text followed by the element
                    // symbol, for example "… Fe", whose correct answer is "4".
                    TextQuestion.text = menuManager.GetValue("what_period") + " " + keyElement;
                }
                putValueInArray = true;
                periodic.Add(keyElement, elements[keyElement]);
            }
        }
       

        incorrectOption1 = string.Empty;
        incorrectOption2 = string.Empty;
        incorrectOption3 = string.Empty;
        incorrectOption4 = string.Empty;
        incorrectOption5 = string.Empty;

        bool isIncorrect1Ok = false;
        while (!isIncorrect1Ok)
        {
            int number1 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement1 = GetKey(number1);

            if (!periodic.ContainsKey(keyElement1) && number1 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement1, elements[keyElement1]);
                isIncorrect1Ok = true;
                incorrectOption1 = elements[keyElement1];
                keyIncorrectOption1 = keyElement1.Trim();
            }
        }

        bool isIncorrect2Ok = false;
        while (!isIncorrect2Ok)
        {
            int number2 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement2 = GetKey(number2);

            if (!periodic.ContainsKey(keyElement2) && number2 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement2, elements[keyElement2]);
                isIncorrect2Ok = true;
                incorrectOption2 = elements[keyElement2];
                keyIncorrectOption2 = keyElement2.Trim();
            }
        }

        bool isIncorrect3Ok = false;
        while (!isIncorrect3Ok)
        {
            int number3 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement3 = GetKey(number3);

            if (!periodic.ContainsKey(keyElement3) && number3 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement3, elements[keyElement3]);
                isIncorrect3Ok = true;
                incorrectOption3 = elements[keyElement3];
                keyIncorrectOption3 = keyElement3.Trim();
            }
        }

        bool isIncorrect4Ok = false;
        while (!isIncorrect4Ok)
        {
            int number4 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement4 = GetKey(number4);

            if (!periodic.ContainsKey(keyElement4) && number4 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement4, elements[keyElement4]);
                isIncorrect4Ok = true;
                incorrectOption4 = elements[keyElement4];
                keyIncorrectOption4 = keyElement4.Trim();
            }
        }

        bool isIncorrect5Ok = false;
        while (!isIncorrect5Ok)
        {
            int number5 = UnityEngine.Random.Range(0, elements.Count);
            string keyElement5 = GetKey(number5);

            if (!periodic.ContainsKey(keyElement5) && number5 != GlobalControl.Instance.actualElement)
            {
                periodic.Add(keyElement5, elements[keyElement5]);
                isIncorrect5Ok = true;
                incorrectOption5 = elements[keyElement5];
                keyIncorrectOption5 = keyElement5.Trim();
            }
        }

        if (TextPoints != null)
        {
            if (points > 0)
            {
                TextPoints.text = "Points: " + points.ToString();
            }
            else
            {
                TextPoints.text = "Points: 0";
            }
        }
        Debug.Log("incorrectOption1 " + incorrectOption1.ToString());
        Debug.Log("incorrectOption2 " + incorrectOption2.ToString());
        Debug.Log("incorrectOption3 " + incorrectOption3.ToString());
        Debug.Log("incorrectOption4 " + incorrectOption4.ToString());
        Debug.Log("incorrectOption5 " + incorrectOption5.ToString());
        Debug.Log("correctOptionAnswer " + correctOptionAnswer.ToString());
        Debug.Log("GetKey(GlobalControl.Instance.actualElement) " + GetKey(GlobalControl.Instance.actualElement).ToString());

        if (TextOption1 != null && TextOption2 != null && TextOption3 != null && TextOption4 != null)
        {
            correctOptionAnswer = UnityEngine.Random.Range(1, 7);
            // Index 0 of the returned list is the correct period; entries 1–5 are spread around
            // the randomly chosen correct slot below.
            ArrayList incorrectOptions = getIncorrectPeriodsOptions(periods[GetKey(GlobalControl.Instance.actualElement)]);
            if (correctOptionAnswer == 1)
            {
                TextOption1.text = periods[GetKey(GlobalControl.Instance.actualElement)];
                TextOption2.text = (string)incorrectOptions[1];
                TextOption3.text = (string)incorrectOptions[2];
                TextOption4.text = (string)incorrectOptions[3];
                TextOption5.text = (string)incorrectOptions[4];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 2)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = periods[GetKey(GlobalControl.Instance.actualElement)];
                TextOption3.text = (string)incorrectOptions[2];
                TextOption4.text = (string)incorrectOptions[3];
                TextOption5.text = (string)incorrectOptions[4];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 3)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = (string)incorrectOptions[2];
                TextOption3.text = periods[GetKey(GlobalControl.Instance.actualElement)];
                TextOption4.text = (string)incorrectOptions[3];
                TextOption5.text = (string)incorrectOptions[4];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 4)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = (string)incorrectOptions[2];
                TextOption3.text = (string)incorrectOptions[3];
                TextOption4.text = periods[GetKey(GlobalControl.Instance.actualElement)];
                TextOption5.text = (string)incorrectOptions[4];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 5)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = (string)incorrectOptions[2];
                TextOption3.text = (string)incorrectOptions[3];
                TextOption4.text = (string)incorrectOptions[4];
                TextOption5.text = periods[GetKey(GlobalControl.Instance.actualElement)];
                TextOption6.text = (string)incorrectOptions[5];
            }
            if (correctOptionAnswer == 6)
            {
                TextOption1.text = (string)incorrectOptions[1];
                TextOption2.text = (string)incorrectOptions[2];
                TextOption3.text = (string)incorrectOptions[3];
                TextOption4.text = (string)incorrectOptions[4];
                TextOption5.text = (string)incorrectOptions[5];
                TextOption6.text = periods[GetKey(GlobalControl.Instance.actualElement)];
            }
        }

        if (TextTotalPoints != null)
        {
            TextTotalPoints.text = "Total: " + GlobalControl.Instance.totalScore.ToString();
        }
        //Carregar Recordes da memoria
        int firstValue = PlayerPrefs.GetInt("firstRecord");
        int secondValue = PlayerPrefs.GetInt("secondRecord");
        int thirdValue = PlayerPrefs.GetInt("thirdRecord");

        if (TextPosition1 != null && firstValue > 0)
        {
            TextPosition1.text = "1. " + firstValue.ToString() + " points";
        }

        if (TextPosition2 != null && secondValue > 0)
        {
            TextPosition2.text = "2. " + secondValue.ToString() + " points";
        }

        if (TextPosition3 != null && thirdValue > 0)
        {
            TextPosition3.text = "3. " + thirdValue.ToString() + " points";
        }
    }

    /// <summary>
    /// Despite its name, this makes the remove-ads button and its text visible; each is skipped if
    /// unassigned.
    /// </summary>
    public void DisableButtonBuy()
    {
        if (RemoveAds != null)
        {
            RemoveAds.gameObject.SetActive(true);
        }

        if (TextNoAds != null)
        {
            TextNoAds.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Unity calls this before Start. When DisableAds() returns false, the remove-ads widgets are
    /// shown; otherwise the ad controller is told to turn off all ads.
    /// </summary>
    void Awake()
    {
        if (!GlobalControl.DisableAds())
        {
            if (RemoveAds != null)
            {
                RemoveAds.gameObject.SetActive(true);
            }

            if (TextNoAds != null)
            {
                TextNoAds.gameObject.SetActive(true);
            }
        }
        else
        {          
            // AdsCtrl.instance is used without a null check, so the ad controller must already
            // exist when a scene with this component loads and ads are disabled.
            AdsCtrl.instance.DisableAllAds();
        }
    }

    /// <summary>
    /// Fills the record labels using the localized "points" word and sets the title to the
    /// localized "multiplication_table_of" text plus the selected table number, for example "… 7".
    /// </summary>
    void validarRecordes()
    {
        //Carregar Recordes da memoria
        int firstValue = PlayerPrefs.GetInt("firstRecord");
        int secondValue = PlayerPrefs.GetInt("secondRecord");
        int thirdValue = PlayerPrefs.GetInt("thirdRecord");

        if (TextPosition1 != null && firstValue > 0)
        {   
            TextPosition1.text = "1. " + firstValue.ToString() + " " + menuManager.GetValue("points");
        }

        if (TextPosition2 != null && secondValue > 0)
        {   
            TextPosition2.text = "2. " + secondValue.ToString() + " " + menuManager.GetValue("points");      
        }

        if (TextPosition3 != null && thirdValue > 0)
        {   
            TextPosition3.text = "3. " + thirdValue.ToString() + " " + menuManager.GetValue("points");
        }

        if (TextTitle != null)
        {           
            TextTitle.text = menuManager.GetValue("multiplication_table_of")+" "+GlobalControl.Instance.tableSelected.ToString();
        }
    }
    /// <summary>
    /// Each frame it runs the countdown when a timer label exists and refreshes the
    /// language-dependent texts. Because the texts are rebuilt every frame, a language change shows
    /// up without reloading the scene.
    /// </summary>
    void Update()
    {
        if (TextTime != null)
        {
            timeLeft -= Time.deltaTime;
            // Once the time drops below zero, GameOver is called. The scene change it requests
            // happens at the end of the frame, so this check can fire again before the new scene
            // takes over.
            if (timeLeft < 0)
            {                
                GameOver();
            }
            else
            {
                // The cast truncates toward zero, so 29.7 seconds shows as 29 and the last
                // fractional second shows as 0.
                int timeLeftShow = (int)timeLeft;
                TextTime.text = menuManager.GetValue("time") + ": " + timeLeftShow.ToString();
            }
        }

        updateLanguageTexts();
    }

    /// <summary>
    /// Rebuilds the streak and level labels from PlayerPrefs with the current language's strings;
    /// safe to call every frame because each label is null-checked.
    /// </summary>
    public void updateLanguageTexts()
    {
        if (TextSequenceDays != null)
        {
            TextSequenceDays.text = menuManager.GetValue("consecutive_days") + " " + GetSequenceDays().ToString();
        }
     
        ShowLevelUser();
    }

    /// <summary>
    /// Button handlers for the six answer slots; each passes its own slot number, which
    /// verifyChoice compares with correctOptionAnswer.
    /// </summary>
    public void clickOption1()
    {
        int value = 1;
        verifyChoice(value);
    }

    public void clickOption2()
    {
        int value = 2;
        verifyChoice(value);
    }
    public void clickOption3()
    {
        int value = 3;
        verifyChoice(value);
    }
    public void clickOption4()
    {
        int value = 4;
        verifyChoice(value);
    }
    public void clickOption5()
    {
        int value = 5;
        verifyChoice(value);
    }
    public void clickOption6()
    {
        int value = 6;
        verifyChoice(value);
    }

    /// <summary>
    /// Ends a run in which every element was asked. It adds levelSelected × 10 to the session
    /// score, so with levelSelected set to 1 by SelectGame the bonus is 10, and then loads the
    /// finish scene.
    /// </summary>
    public void FinishGame()
    {
        GlobalControl.Instance.totalScore = GlobalControl.Instance.totalScore +(GlobalControl.Instance.levelSelected * 10);
        SceneManager.LoadScene("FinishGame");
    }

    /// <summary>
    /// A correct click either finishes the run or clears the stage; a wrong click ends the game.
    /// </summary>
    void verifyChoice(int value)
    {
        if(value == correctOptionAnswer)
        {          
            // The asked element was already added to mapElementsSelected when the question was
            // built, so equal counts mean this was the last unused element.
            if(elements.Count == GlobalControl.Instance.mapElementsSelected.Count)
            {
                FinishGame();
            }
            else
            {
                StageClear();
            }          
        }
        else
        {
            GameOver();
        }
    }

    /// <summary>
    /// Arithmetic variant of the check. The result depends on operator_id and answer: with
    /// operator_id 1, value 3, value2 4 and answer 7, the stage clears; any other combination leads
    /// to GameOver.
    /// </summary>
    void verifyChoice(int value,int value2)
    {
        Debug.Log("Value: " + value.ToString());
        Debug.Log("Value2: " + value2.ToString());

        if (operator_id == 1)
        {
            if(value + value2 == answer)
            {
                StageClear();
            }
            else
            {
                GameOver();
            }
        }
        else
        {
            if (value - value2 == answer)
            {
                StageClear();
            }
            else
            {
                GameOver();
            }
        }
    }

    /// <summary>
    /// Inserts the session score into the persistent top three, shifting lower entries down. A
    /// score equal to an existing record does not displace it, because every comparison is strict.
    /// </summary>
    void VerifyScore()
    {   
        //Carregar Recordes da memoria
        int firstRecord = PlayerPrefs.GetInt("firstRecord");
        int secondRecord = PlayerPrefs.GetInt("secondRecord");
        int thirdRecord = PlayerPrefs.GetInt("thirdRecord");
        int valueToVerify = GlobalControl.Instance.totalScore;
        // Example: records 50, 30, 20 and score 40. The first test fails and the second passes, so
        // secondRecord becomes 40 and thirdRecord becomes 30, while 20 drops out.
        if(valueToVerify > firstRecord)
        {
            PlayerPrefs.SetInt("firstRecord", valueToVerify);
            PlayerPrefs.SetInt("secondRecord", firstRecord);
            PlayerPrefs.SetInt("thirdRecord", secondRecord);
        }else if (valueToVerify > secondRecord)
        {            
            PlayerPrefs.SetInt("secondRecord", valueToVerify);
            PlayerPrefs.SetInt("thirdRecord", secondRecord);
        }else if (valueToVerify > thirdRecord)
        {            
            thirdRecord = valueToVerify;
            PlayerPrefs.SetInt("thirdRecord", thirdRecord);
        }

    }

    public void Study()
    {
        SceneManager.LoadScene("Study");
    }

    /// <summary>
    /// Rewards a correct answer, then moves to the stage-clear scene. The order matters: the
    /// victory count is incremented before the trophy check, which compares against exact
    /// thresholds, and lifetime points are added before SetLevelUser reads them.
    /// </summary>
    public void StageClear()
    {
        // The reward scales with game type: type 1 adds 2 points and type 4 adds 8. The same
        // amount is added to the lifetime TotalPoints two lines below.
        GlobalControl.Instance.totalScore = GlobalControl.Instance.totalScore + (GlobalControl.Instance.gameType * 2);
        IncrementNumberVictoriesGame(GlobalControl.Instance.gameType);
        VerifyTrophyNumberVictoriesGame(GlobalControl.Instance.gameType);
        AddTotalPoints(GlobalControl.Instance.gameType * 2);
        // Any trophy message set here overwrites one from the victory check, and VerifySequenceDay
        // can overwrite it again. Only the last message reaches ShowTrophyConquer, although every
        // trophy flag is still stored.
        SetLevelUser(GetTotalPoints());
        VerifySequenceDay();
        SceneManager.LoadScene("StageClear");
    }

    public void Questions()
    {
        SceneManager.LoadScene("Questions");
    }

    public void NextQuestions()
    {
        Questions();
    }

    public void SelectGameOption()
    {
        SceneManager.LoadScene("SelectGame");
    }

    public void PeriodicTable()
    {
        SceneManager.LoadScene("PeriodicTable");
    }

    /// <summary>
    /// Records the score, sets GlobalControl's showAd flag and loads the game-over scene.
    /// SceneManager.LoadScene does not finish within this call, so the lines after it still run in
    /// this scene.
    /// </summary>
    public void GameOver()
    {        
        VerifyScore();      
        GlobalControl.Instance.showAd = 1;
        SceneManager.LoadScene("GameOver");
        // Draws 1–99; values 80 and up, 20 of the 99 outcomes, trigger an interstitial.
        int number = UnityEngine.Random.Range(1, 100);        
        if(number >= 80)
        {
            AdsCtrl.instance.ShowInterstitial();
        }
    }

    public void Menu()
    {
        LoadMenu();        
    }

    /// <summary>
    /// Saves the score, then shows a reward video for draws 50–99 (50 of 99 outcomes) or an
    /// interstitial otherwise, and returns to the menu.
    /// </summary>
    public void MenuFromStageClear()
    {        
        VerifyScore();        
        int number = UnityEngine.Random.Range(1, 100);
        if (number >= 50)
        {            
            AdsCtrl.instance.ShowRewardVideo();
        }
        else{
            AdsCtrl.instance.ShowInterstitial();
        }
        LoadMenu();  
    }
    /// <summary>
    /// Resets GlobalControl's session values before loading the menu, so the next run starts from
    /// that reset state.
    /// </summary>
    void LoadMenu()
    {       
        GlobalControl.Instance.resetValues();
        SceneManager.LoadScene("Menu");
    }
    public void BuyNoAdsScreen()
    {
        SceneManager.LoadScene("BuyNoAds");
    }

    public void Records()
    {        
        SceneManager.LoadScene("Records");
    }

    /// <summary>
    /// With ads active, the first call shows an interstitial and sets verificouAntesSair, and the
    /// next call quits. With ads disabled, it quits at once.
    /// </summary>
    public void Quit()
    {
        if (!GlobalControl.DisableAds()) {
            if (GlobalControl.Instance.verificouAntesSair)
            {
                Application.Quit();
            }
            else
            {
                GlobalControl.Instance.verificouAntesSair = true;                
                AdsCtrl.instance.ShowInterstitial();
            }    
        }else
          Application.Quit();
    }
    public void SelectLevel1()
    {
        GlobalControl.Instance.levelSelected = 1;        
        Questions();
    }
    /// <summary>
    /// Loads the scene named "Trophy" followed by the page number; page 2, for example, loads
    /// "Trophy2".
    /// </summary>
    public void LoadTrophy(int page)
    {        
        SceneManager.LoadScene("Trophy" + page.ToString());
    }

    public void LoadChallenge()
    {
        SceneManager.LoadScene("Challenge");
    }

    /// <summary>
    /// Checks the ten answer fields of the multiplication-table challenge. A field that is not
    /// assigned is skipped, while an assigned field with text that does not parse, or with a wrong
    /// product, fails the whole check. Passing leads to StageClear and failing leads to GameOver.
    /// </summary>
    public void VerifyTableValues()
    {
        
        bool retorno = true;        
        if (TextQuestionTable1 != null)
        {
            // int.TryParse rejects empty or non-numeric text. With tableSelected 7, field 1 must
            // read 7 and field 3 must read 21.
            if (!int.TryParse(TextQuestionTable1.text, out int x) || x != GlobalControl.Instance.tableSelected)
            {
                retorno = false;
            }
        }
        

        if (TextQuestionTable2 != null)
        {
            if (!int.TryParse(TextQuestionTable2.text, out int x) || x != (GlobalControl.Instance.tableSelected * 2))
            {
                retorno = false;
            }
        }

        if (TextQuestionTable3 != null)
        {
            if (!int.TryParse(TextQuestionTable3.text, out int x) || x != (GlobalControl.Instance.tableSelected * 3))
            {
                retorno = false;
            }
        }

        if (TextQuestionTable4 != null)
        {
            if (!int.TryParse(TextQuestionTable4.text, out int x) || x != (GlobalControl.Instance.tableSelected * 4))
            {
                retorno = false;
            }
        }

        if (TextQuestionTable5 != null)
        {
            if (!int.TryParse(TextQuestionTable5.text, out int x) || x != (GlobalControl.Instance.tableSelected * 5))
            {
                retorno = false;
            }
        }

        if (TextQuestionTable6 != null)
        {
            if (!int.TryParse(TextQuestionTable6.text, out int x) || x != (GlobalControl.Instance.tableSelected * 6))
            {
                retorno = false;
            }
        }

        if (TextQuestionTable7 != null)
        {
            if (!int.TryParse(TextQuestionTable7.text, out int x) || x != (GlobalControl.Instance.tableSelected * 7))
            {
                retorno = false;
            }
        }


        if (TextQuestionTable8 != null)
        {
            if (!int.TryParse(TextQuestionTable8.text, out int x) || x != (GlobalControl.Instance.tableSelected * 8))
            {
                retorno = false;
            }
        }

        if (TextQuestionTable9 != null)
        {
            if (!int.TryParse(TextQuestionTable9.text, out int x) || x != (GlobalControl.Instance.tableSelected * 9))
            {
                retorno = false;
            }
        }

        if (TextQuestionTable10 != null)
        {
            if (!int.TryParse(TextQuestionTable10.text, out int x) || x != (GlobalControl.Instance.tableSelected * 10))
            {
                retorno = false;
            }
        }
        if (retorno)
        {
            StageClear();
        }
        else
        {
            GameOver();
        }
    }

    /// <summary>
    /// Starts a game of the given type at level 1 by loading the question scene. The type is stored
    /// before the load so that the next scene's Start sees it.
    /// </summary>
    public void SelectGame(int gameType)
    {
        GlobalControl.Instance.levelSelected = 1;
        GlobalControl.Instance.gameType = gameType;        
        Questions();
    }

    /// <summary>
    /// The scene loads after this call returns, so tableSelected is already set when the new
    /// scene's Start builds the table text.
    /// </summary>
    public void LoadTable(int number)
    {
        SceneManager.LoadScene("Table");
        GlobalControl.Instance.tableSelected = number;
    }

    /// <summary>
    /// Colors each victory trophy label blue when its PlayerPrefs flag is set, then does the same
    /// for the day-streak and level trophies. Labels that are not assigned in this scene are
    /// skipped.
    /// </summary>
    void EnableTrophiesScreen()
    {
        if (Trophy5VictoriesGame1 != null && TrophyNumberVictories(5,1))
        {
            Trophy5VictoriesGame1.color = Color.blue;
        }

        if (Trophy5VictoriesGame2 != null && TrophyNumberVictories(5,2))
        {
            Trophy5VictoriesGame2.color = Color.blue;
        }

        if (Trophy5VictoriesGame3 != null && TrophyNumberVictories(5,3))
        {
            Trophy5VictoriesGame3.color = Color.blue;
        }

        if (Trophy5VictoriesGame4 != null && TrophyNumberVictories(5,4))
        {
            Trophy5VictoriesGame4.color = Color.blue;
        }

        if (Trophy10VictoriesGame1 != null && TrophyNumberVictories(10, 1))
        {
            Trophy10VictoriesGame1.color = Color.blue;
        }

        if (Trophy10VictoriesGame2 != null && TrophyNumberVictories(10, 2))
        {
            Trophy10VictoriesGame2.color = Color.blue;
        }

        if (Trophy10VictoriesGame3 != null && TrophyNumberVictories(10, 3))
        {
            Trophy10VictoriesGame3.color = Color.blue;
        }

        if (Trophy10VictoriesGame4 != null && TrophyNumberVictories(10, 4))
        {
            Trophy10VictoriesGame4.color = Color.blue;
        }

        if (Trophy50VictoriesGame1 != null && TrophyNumberVictories(50, 1))
        {
            Trophy50VictoriesGame1.color = Color.blue;
        }

        if (Trophy50VictoriesGame2 != null && TrophyNumberVictories(50, 2))
        {
            Trophy50VictoriesGame2.color = Color.blue;
        }

        if (Trophy50VictoriesGame3 != null && TrophyNumberVictories(50, 3))
        {
            Trophy50VictoriesGame3.color = Color.blue;
        }

        if (Trophy50VictoriesGame4 != null && TrophyNumberVictories(50, 4))
        {
            Trophy50VictoriesGame4.color = Color.blue;
        }

        if (Trophy100VictoriesGame1 != null && TrophyNumberVictories(100, 1))
        {
            Trophy100VictoriesGame1.color = Color.blue;
        }

        if (Trophy100VictoriesGame2 != null && TrophyNumberVictories(100, 2))
        {
            Trophy100VictoriesGame2.color = Color.blue;
        }

        if (Trophy100VictoriesGame3 != null && TrophyNumberVictories(100, 3))
        {
            Trophy100VictoriesGame3.color = Color.blue;
        }

        if (Trophy100VictoriesGame4 != null && TrophyNumberVictories(100, 4))
        {
            Trophy100VictoriesGame4.color = Color.blue;
        }

        if (Trophy500VictoriesGame1 != null && TrophyNumberVictories(500, 1))
        {
            Trophy500VictoriesGame1.color = Color.blue;
        }

        if (Trophy500VictoriesGame2 != null && TrophyNumberVictories(500, 2))
        {
            Trophy500VictoriesGame2.color = Color.blue;
        }

        if (Trophy500VictoriesGame3 != null && TrophyNumberVictories(500, 3))
        {
            Trophy500VictoriesGame3.color = Color.blue;
        }

        if (Trophy500VictoriesGame4 != null && TrophyNumberVictories(500, 4))
        {
            Trophy500VictoriesGame4.color = Color.blue;
        }

        if (Trophy1000VictoriesGame1 != null && TrophyNumberVictories(1000, 1))
        {
            Trophy1000VictoriesGame1.color = Color.blue;
        }

        if (Trophy1000VictoriesGame2 != null && TrophyNumberVictories(1000, 2))
        {
            Trophy1000VictoriesGame2.color = Color.blue;
        }

        if (Trophy1000VictoriesGame3 != null && TrophyNumberVictories(1000, 3))
        {
            Trophy1000VictoriesGame3.color = Color.blue;
        }

        if (Trophy1000VictoriesGame4 != null && TrophyNumberVictories(1000, 4))
        {
            Trophy1000VictoriesGame4.color = Color.blue;
        }
        EnableTrophiesSequenceDays();
        EnableTrophiesLevel();
    }

    /// <summary>
    /// Returns the stored victory count for a game type; PlayerPrefs gives 0 when the key has never
    /// been written.
    /// </summary>
    int NumberVictoriesGame(int gameType)
    {
        int retorno = 0;
        retorno = PlayerPrefs.GetInt("NumberVictoriesGame"+gameType.ToString());
        return retorno;
    }
    /// <summary>
    /// Reads the flag "Trophy{N}VictoriesGame{g}", so TrophyNumberVictories(50, 3) reads key
    /// "Trophy50VictoriesGame3". Any positive value counts as earned.
    /// </summary>
    public bool TrophyNumberVictories(int numberVictories,int gameType)
    {
        int value = PlayerPrefs.GetInt("Trophy"+numberVictories.ToString()+"VictoriesGame" + gameType.ToString());
        if(value > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Flags a victory trophy when the count exactly equals 5, 10, 50, 100, 500 or 1000, and sets
    /// GlobalControl's trophy message with the game type appended. Because the tests use equality,
    /// each trophy is flagged only on the win that reaches the threshold. The return value is false
    /// in every case.
    /// </summary>
    public bool VerifyTrophyNumberVictoriesGame(int gameType)
    {
        if(NumberVictoriesGame(gameType)== 5)
        {
            PlayerPrefs.SetInt("Trophy"+5.ToString()+"VictoriesGame" + gameType.ToString(), 1);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("hit_5_times") +" "+gameType.ToString()+ "!";
        }
        if (NumberVictoriesGame(gameType) == 10)
        {
            PlayerPrefs.SetInt("Trophy"+10.ToString()+"VictoriesGame" + gameType.ToString(), 1);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("hit_10_times") +" "+ gameType.ToString()+"!";
        }
        if (NumberVictoriesGame(gameType) == 50)
        {
            PlayerPrefs.SetInt("Trophy"+50.ToString()+"VictoriesGame" + gameType.ToString(), 1);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("hit_50_times") +" "+gameType.ToString()+"!";
        }
        if (NumberVictoriesGame(gameType) == 100)
        {
            PlayerPrefs.SetInt("Trophy"+100.ToString()+"VictoriesGame" + gameType.ToString(), 1);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("hit_100_times") +" "+gameType.ToString()+"!";
        }
        if (NumberVictoriesGame(gameType) == 500)
        {
            PlayerPrefs.SetInt("Trophy"+500.ToString()+"VictoriesGame" + gameType.ToString(), 1);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("hit_500_times") +" "+ gameType.ToString()+"!";
        }
        if (NumberVictoriesGame(gameType) == 1000)
        {
            PlayerPrefs.SetInt("Trophy"+1000.ToString()+"VictoriesGame" + gameType.ToString(), 1);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("hit_1000_times") +" "+ gameType.ToString()+"!";
        }
        
        return false;
    }

    /// <summary>
    /// Read-increment-write of the per-type victory counter; a missing key starts from 0, so the
    /// first win stores 1.
    /// </summary>
    public void IncrementNumberVictoriesGame(int gameType)
    {
        int value = 0;
        value = PlayerPrefs.GetInt("NumberVictoriesGame" + gameType.ToString());
        value++;
        PlayerPrefs.SetInt("NumberVictoriesGame" + gameType.ToString(),value);        
    }

    /// <summary>
    /// Sets every victory trophy flag, the victory counters, the three records, the day streak, the
    /// stored last-access date and TotalPoints to 0. LevelUser and the TrophyNDaysSequence flags
    /// keep their values.
    /// </summary>
    public void ResetPlayerPrefs()
    {
        PlayerPrefs.SetInt("Trophy"+5.ToString()+"VictoriesGame" + 1.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+5.ToString()+"VictoriesGame" + 2.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+5.ToString()+"VictoriesGame" + 3.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+5.ToString()+"VictoriesGame" + 4.ToString(), 0);

        PlayerPrefs.SetInt("Trophy"+10.ToString()+"VictoriesGame" + 1.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+10.ToString()+"VictoriesGame" + 2.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+10.ToString()+"VictoriesGame" + 3.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+10.ToString()+"VictoriesGame" + 4.ToString(), 0);

        PlayerPrefs.SetInt("Trophy"+50.ToString()+"VictoriesGame" + 1.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+50.ToString()+"VictoriesGame" + 2.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+50.ToString()+"VictoriesGame" + 3.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+50.ToString()+"VictoriesGame" + 4.ToString(), 0);

        PlayerPrefs.SetInt("Trophy"+100.ToString()+"VictoriesGame" + 1.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+100.ToString()+"VictoriesGame" + 2.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+100.ToString()+"VictoriesGame" + 3.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+100.ToString()+"VictoriesGame" + 4.ToString(), 0);

        PlayerPrefs.SetInt("Trophy"+500.ToString()+"VictoriesGame" + 1.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+500.ToString()+"VictoriesGame" + 2.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+500.ToString()+"VictoriesGame" + 3.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+500.ToString()+"VictoriesGame" + 4.ToString(), 0);

        PlayerPrefs.SetInt("Trophy"+1000.ToString()+"VictoriesGame" + 1.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+1000.ToString()+"VictoriesGame" + 2.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+1000.ToString()+"VictoriesGame" + 3.ToString(), 0);
        PlayerPrefs.SetInt("Trophy"+1000.ToString()+"VictoriesGame" + 4.ToString(), 0);

        PlayerPrefs.SetInt("NumberVictoriesGame1",0);
        PlayerPrefs.SetInt("NumberVictoriesGame2", 0);
        PlayerPrefs.SetInt("NumberVictoriesGame3", 0);
        PlayerPrefs.SetInt("NumberVictoriesGame4", 0);

        PlayerPrefs.SetInt("firstRecord",0);
        PlayerPrefs.SetInt("secondRecord", 0);
        PlayerPrefs.SetInt("thirdRecord", 0);

        PlayerPrefs.SetInt("SequenceDays", 0);
        // A stored year of 0 makes GetLastAccessDay fall back to today, so after a reset the next
        // streak check sees a gap of 0 days.
        PlayerPrefs.SetInt("Year", 0);
        PlayerPrefs.SetInt("Month", 0);
        PlayerPrefs.SetInt("Day", 0);
        PlayerPrefs.SetInt("TotalPoints", 0);
      
    }

  /// <summary>
  /// Writes every victory trophy flag to the debug log for inspection.
  /// </summary>
  public  void ShowTrohpies()
    {
        Debug.Log("Trophy5VictoriesGame1 " + PlayerPrefs.GetInt("Trophy5VictoriesGame1").ToString());
        Debug.Log("Trophy5VictoriesGame2 " + PlayerPrefs.GetInt("Trophy5VictoriesGame2").ToString());
        Debug.Log("Trophy5VictoriesGame3 Score " + PlayerPrefs.GetInt("Trophy5VictoriesGame3").ToString());
        Debug.Log("Trophy5VictoriesGame4 Score " + PlayerPrefs.GetInt("Trophy5VictoriesGame4").ToString());

        Debug.Log("Trophy10VictoriesGame1 Score " + PlayerPrefs.GetInt("Trophy10VictoriesGame1").ToString());
        Debug.Log("Trophy10VictoriesGame2 Score " + PlayerPrefs.GetInt("Trophy10VictoriesGame2").ToString());
        Debug.Log("Trophy10VictoriesGame3 Score " + PlayerPrefs.GetInt("Trophy10VictoriesGame3").ToString());
        Debug.Log("Trophy10VictoriesGame4 Score " + PlayerPrefs.GetInt("Trophy10VictoriesGame4").ToString());

        Debug.Log("Trophy50VictoriesGame1 Score " + PlayerPrefs.GetInt("Trophy50VictoriesGame1").ToString());
        Debug.Log("Trophy50VictoriesGame2 Score " + PlayerPrefs.GetInt("Trophy50VictoriesGame2").ToString());
        Debug.Log("Trophy50VictoriesGame3 Score " + PlayerPrefs.GetInt("Trophy50VictoriesGame3").ToString());
        Debug.Log("Trophy50VictoriesGame4 Score " + PlayerPrefs.GetInt("Trophy50VictoriesGame4").ToString());

        Debug.Log("Trophy100VictoriesGame1 Score " + PlayerPrefs.GetInt("Trophy100VictoriesGame1").ToString());
        Debug.Log("Trophy100VictoriesGame2 Score " + PlayerPrefs.GetInt("Trophy100VictoriesGame2").ToString());
        Debug.Log("Trophy100VictoriesGame3 Score " + PlayerPrefs.GetInt("Trophy100VictoriesGame3").ToString());
        Debug.Log("Trophy100VictoriesGame4 Score " + PlayerPrefs.GetInt("Trophy100VictoriesGame4").ToString());

        Debug.Log("Trophy500VictoriesGame1 Score " + PlayerPrefs.GetInt("Trophy500VictoriesGame1").ToString());
        Debug.Log("Trophy500VictoriesGame2 Score " + PlayerPrefs.GetInt("Trophy500VictoriesGame2").ToString());
        Debug.Log("Trophy500VictoriesGame3 Score " + PlayerPrefs.GetInt("Trophy500VictoriesGame3").ToString());
        Debug.Log("Trophy500VictoriesGame4 Score " + PlayerPrefs.GetInt("Trophy500VictoriesGame4").ToString());

        Debug.Log("Trophy1000VictoriesGame1 Score " + PlayerPrefs.GetInt("Trophy1000VictoriesGame1").ToString());
        Debug.Log("Trophy1000VictoriesGame2 Score " + PlayerPrefs.GetInt("Trophy1000VictoriesGame2").ToString());
        Debug.Log("Trophy1000VictoriesGame3 Score " + PlayerPrefs.GetInt("Trophy1000VictoriesGame3").ToString());
        Debug.Log("Trophy1000VictoriesGame4 Score " + PlayerPrefs.GetInt("Trophy1000VictoriesGame4").ToString());
    }

    /// <summary>
    /// Formats lifetime points for the level label; with 1200 points it yields "( 1200 " + the
    /// localized "points" word + ")".
    /// </summary>
    string TextCurrentPoints()
    {
        return "( " + GetTotalPoints() + " " + menuManager.GetValue("points") + ")";
    }
    /// <summary>
    /// Shows a pending trophy message once: it plays the sound, displays the text, then clears the
    /// flag and message in GlobalControl so the next scene does not repeat it.
    /// </summary>
    public void ShowTrophyConquer()
    {        
        if (TextTrophy != null)
        {
            TextTrophy.text = string.Empty;
            if (GlobalControl.Instance.trophyAdquire > 0)
            {
                audioController.playTrophySound();
                TextTrophy.text = GlobalControl.Instance.descTrophyAdquire;
                GlobalControl.Instance.trophyAdquire = 0;
                GlobalControl.Instance.descTrophyAdquire = string.Empty;
            }
        }
    }

    /// <summary>
    /// Starts with the beginner texts and replaces them for stored levels 2–5. A stored level of 0,
    /// 1 or above 5 keeps the beginner wording.
    /// </summary>
    public void ShowLevelUser()
    {        
        if (TextLevel != null && TextNextLevel != null)
        {
         
            TextLevel.text = menuManager.GetValue("current_level_beginner") + " "+ TextCurrentPoints();
            TextNextLevel.text = menuManager.GetValue("next_level_fundamental");
  

            if (GetLevelUser() == 2)
            {             
                TextLevel.text = menuManager.GetValue("current_level_fundamental") + " " + TextCurrentPoints();
                TextNextLevel.text = menuManager.GetValue("next_level_middle");
            }
            else if (GetLevelUser() == 3)
            {
               
                TextLevel.text = menuManager.GetValue("current_level_middle") + " " + TextCurrentPoints();
                TextNextLevel.text = menuManager.GetValue("next_level_higher");
            }
            else if (GetLevelUser() == 4)
            {
                TextLevel.text = menuManager.GetValue("current_level_higher") + " " + TextCurrentPoints();
                TextNextLevel.text = menuManager.GetValue("next_level_master");
            }else if (GetLevelUser() == 5)
            {
                TextLevel.text = menuManager.GetValue("current_level_master") + " " + TextCurrentPoints();
                TextNextLevel.text = menuManager.GetValue("congratulations_master");
            }
        }
     
    }

    /// <summary>
    /// Stored user level, from 0 when never set up to 5; only SetLevelUser raises it.
    /// </summary>
    public int GetLevelUser()
    {   
        return PlayerPrefs.GetInt("LevelUser");
    }

    /// <summary>
    /// Lifetime points kept across sessions, as opposed to GlobalControl.Instance.totalScore, which
    /// belongs to the current run.
    /// </summary>
    public int GetTotalPoints()
    {
        return PlayerPrefs.GetInt("TotalPoints");
    }

    /// <summary>
    /// Adds to lifetime points; a missing key counts as 0.
    /// </summary>
    public void AddTotalPoints(int points)
    {
        int value = PlayerPrefs.GetInt("TotalPoints");
        value += points;
        PlayerPrefs.SetInt("TotalPoints", value);
    }

    public int GetSequenceDays()
    {   
        return PlayerPrefs.GetInt("SequenceDays");
    }

    /// <summary>
    /// Read-increment-write of the consecutive-day counter.
    /// </summary>
    public void AddSequenceDays()
    {
        int value = GetSequenceDays();
        value++;
        PlayerPrefs.SetInt("SequenceDays",value);
    }

    /// <summary>
    /// Stores the earned flag under "Trophy{N}DaysSequence", for example "Trophy10DaysSequence".
    /// </summary>
    public void SetTrophySequenceDays(int numberDays)
    {        
        PlayerPrefs.SetInt("Trophy"+numberDays.ToString()+"DaysSequence", 1);
    }

    public bool GetTrophySequenceDays(int numberDays)
    {
        int value = PlayerPrefs.GetInt("Trophy" + numberDays.ToString() + "DaysSequence");
        if (value > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Colors each day-streak trophy label blue when its flag is set, skipping labels that are not
    /// assigned.
    /// </summary>
    public void EnableTrophiesSequenceDays()
    {   
        if (Trophy5DaysSequence != null && GetTrophySequenceDays(5))
        {
            Trophy5DaysSequence.color = Color.blue;
        }
        if (Trophy10DaysSequence != null && GetTrophySequenceDays(10))
        {
            Trophy10DaysSequence.color = Color.blue;
        }
        if (Trophy20DaysSequence != null && GetTrophySequenceDays(20))
        {
            Trophy20DaysSequence.color = Color.blue;
        }
        if (Trophy30DaysSequence != null && GetTrophySequenceDays(30))
        {
            Trophy30DaysSequence.color = Color.blue;
        }
    }

    /// <summary>
    /// Uses &gt;= so that reaching a higher level also colors every lower level trophy.
    /// </summary>
    public void EnableTrophiesLevel()
    {
         

        if (TrophyLevel2 != null && GetLevelUser() >= 2)
        {            
            TrophyLevel2.color = Color.blue;
        }
        if (TrophyLevel3 != null && GetLevelUser() >= 3)
        {
            TrophyLevel3.color = Color.blue;
        }
        if (TrophyLevel4 != null && GetLevelUser() >= 4)
        {
            TrophyLevel4.color = Color.blue;
        }
        if (TrophyLevel5 != null && GetLevelUser() >= 5)
        {
            TrophyLevel5.color = Color.blue;
        }
    }
    /// <summary>
    /// Stores today's day, month and year as three separate integers, which
    /// VerifyLastAccessDayAlreadyUpdate and GetLastAccessDay read back.
    /// </summary>
    public void SetLastAccessDay()
    {
        PlayerPrefs.SetInt("Day", CurrentDate().Day);
        PlayerPrefs.SetInt("Month",CurrentDate().Month);
        PlayerPrefs.SetInt("Year", CurrentDate().Year);
    }

    /// <summary>
    /// DateTime.Today has a midnight time of day, so differences between two such values are whole
    /// days.
    /// </summary>
    public DateTime CurrentDate()
    {
        return DateTime.Today;
    }

    /// <summary>
    /// Rebuilds the stored date, or returns today when no year has been stored.
    /// </summary>
    public DateTime GetLastAccessDay()
    {
        DateTime lastDateTime = CurrentDate();

        // The check on Year guards the DateTime constructor, which throws for a year, month or day
        // of 0.
        if (PlayerPrefs.GetInt("Year") > 0)
        {
            lastDateTime = new DateTime(PlayerPrefs.GetInt("Year"), PlayerPrefs.GetInt("Month"), PlayerPrefs.GetInt("Day"));
        }
        return lastDateTime;
    }

    /// <summary>
    /// Runs at most once per calendar day. If the last recorded day was yesterday, the streak grows
    /// and may earn a trophy at 5, 10, 20 or 30 days; any other gap resets it to 0. Today is then
    /// stored as the last access day.
    /// </summary>
    public void VerifySequenceDay()
    {
        if (!VerifyLastAccessDayAlreadyUpdate())
        {
            // Both dates are at midnight, so the difference is an exact day count: the 10th to the
            // 11th gives 1, and the 10th to the 12th gives 2 and resets the streak.
            int between = DaysBetween(GetLastAccessDay(), CurrentDate());
            if (between == 1)
            {
                AddSequenceDays();
                // Only exact values earn the trophy. A streak that goes from 4 to 5 flags
                // Trophy5DaysSequence, and the message is built from the localized texts around
                // the day count.
                if (GetSequenceDays() == 5 || GetSequenceDays() == 10 || GetSequenceDays() == 20 || GetSequenceDays() == 30)
                {
                    SetTrophySequenceDays(GetSequenceDays());
                    GlobalControl.Instance.trophyAdquire = 1;
                    GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("congratulations_sequence_days") + " " +GetSequenceDays().ToString()+ " " + menuManager.GetValue("consecutive_days_play");
                }
            }
            else
            {
                // This also covers the first ever check, where GetLastAccessDay returns today and
                // the gap is 0, so the streak starts from 0.
                PlayerPrefs.SetInt("SequenceDays",0);
            }            
            SetLastAccessDay();
        }
    }

    /// <summary>
    /// True only when all three stored date parts match today. Comparing the parts separately
    /// avoids building a DateTime from values that might be 0.
    /// </summary>
    public bool VerifyLastAccessDayAlreadyUpdate()
    {        
        if(PlayerPrefs.GetInt("Day") == CurrentDate().Day)
        {
            if(PlayerPrefs.GetInt("Month") == CurrentDate().Month)
            {
                if (PlayerPrefs.GetInt("Year") == CurrentDate().Year)
                {
                    return true;
                }
            }
        }
        return false;

    }

   /// <summary>
   /// TotalDays is truncated by the cast; with midnight inputs it is already a whole number, and it
   /// is negative if d1 is later than d2.
   /// </summary>
   int DaysBetween(DateTime d1, DateTime d2)
    {
        TimeSpan span = d2.Subtract(d1);
        return ((int)span.TotalDays);
    }

    /// <summary>
    /// Raises the stored level at 500, 1000, 2000 and 5000 lifetime points and never lowers it. The
    /// checks are independent ifs, so one call can pass several: going from level 1 to 1200 points
    /// sets level 2 and then level 3, leaving the "congratulations_middle" message.
    /// </summary>
    public void SetLevelUser(int points)
    {
        if (points >= 500 && GetLevelUser() < 2)
        {
            PlayerPrefs.SetInt("LevelUser",2);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("congratulations_fundamental");
        }
        if (points >= 1000 && GetLevelUser() < 3)
        {
            PlayerPrefs.SetInt("LevelUser", 3);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("congratulations_middle");

        }
        if (points >= 2000 && GetLevelUser() < 4)
        {
            PlayerPrefs.SetInt("LevelUser", 4);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("congratulations_higher");
        }
        if (points >= 5000 && GetLevelUser() < 5)
        {
            PlayerPrefs.SetInt("LevelUser", 5);
            GlobalControl.Instance.trophyAdquire = 1;
            GlobalControl.Instance.descTrophyAdquire = menuManager.GetValue("congratulations_master");
        }
    }
    /// <summary>
    /// Shows a reward video only while DisableAds() returns false.
    /// </summary>
    public void ShowRewardVideos()
    {   if (!GlobalControl.DisableAds())
        {
            AdsCtrl.instance.ShowRewardVideo();
        }
    } 
    /// <summary>
    /// Hands a fixed store-page address to the platform's URL opener.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.telnonia.periodictablequiz");
    }
}
