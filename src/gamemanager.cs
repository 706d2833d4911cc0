/*
 * Judges the player's guess about the middle card against the two outer cards. Start finds the
 * three cards by object name and wires the High, Mids, Low and Tie buttons. Each High, Mids or Low
 * click first passes through IsActionAllowed, which can hide buttons, show a warning and cancel
 * the click. An allowed click compares ranks in a fixed order, writes the result text, reveals the
 * middle card with FlipShow and shows the game-over panel. restartGame reloads the scene for
 * another round.
 */
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;


public class gamemanager : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public TextMeshProUGUI warning;
    public Button HighButton;
    public Button MidsButton;
    public Button Tie;
    public Button LowButton;
    /// <summary>
    /// At this rank the middle card wins outright in every handler. Because ranks are list index
    /// plus one, this is the 15th sprite in the middle card's list.
    /// </summary>
    float wildCardRank = 15f;
    public cardsript cardscript;
    public LeftCard LeftCard;
    public RightCard RightCard;
    public GameObject gameOver;
    public GameObject starting;
    /// <summary>
    /// Static, so it outlives the scene reload: set by restartGame, it keeps the start panel hidden
    /// in the new scene.
    /// </summary>
    static bool restarted;
    void Start()
    {
        // These lookups by object name replace any Inspector assignment. Find returns null for a
        // missing name, so a renamed object makes these lines throw.
        cardscript = GameObject.Find("Middle Card").GetComponent<cardsript>();
        LeftCard = GameObject.Find("Left Card").GetComponent<LeftCard>();
        RightCard = GameObject.Find("Right Card").GetComponent<RightCard>();
        // Add button click listener
        HighButton.onClick.AddListener(HandleHighButton);
        MidsButton.onClick.AddListener(HandleMidButton);
        LowButton.onClick.AddListener(HandleLowButton);
        Tie.onClick.AddListener(tieing);
        // After a restart the start panel is hidden; on the first load it stays as the scene set
        // it.
        if (restarted)
        {
            starting.SetActive(false);
        }
    }


    void HandleHighButton()
    {
        if (!IsActionAllowed("High"))
        {
            // If not allowed, return without checking the outcome
            return;
        }
        Debug.Log("High button pressed");
        Debug.Log("Middle Card" + cardscript.cardRank);
        Debug.Log("Left Card" + LeftCard.LeftcardRank);
        Debug.Log("Right Card" + RightCard.RightCardRank);
        // Checks run top to bottom and the first match wins. Example: middle 9, left 9, right 4 is
        // not all equal and not higher than both, so it falls to the one-card tie.
        if (IsWildCard(cardscript.cardRank))
        {
            textMeshPro.text = "Wild Card! You won instantly.";
            cardscript.FlipShow();
            gameOver.SetActive(true);

        }
        else if (cardscript.cardRank == LeftCard.LeftcardRank &&
                 cardscript.cardRank == RightCard.RightCardRank)
        {
            textMeshPro.text = "It's a tie! All cards have the same rank.";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }
        else if (cardscript.cardRank > LeftCard.LeftcardRank &&
                 cardscript.cardRank > RightCard.RightCardRank)
        {
            textMeshPro.text = "You Won! Middle card is higher than both Left and Right.";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }
        else if (cardscript.cardRank == LeftCard.LeftcardRank ||
         cardscript.cardRank == RightCard.RightCardRank)
        {
            textMeshPro.text = "It's a tie with one of the cards.";
            cardscript.FlipShow();
            gameOver.SetActive(true);

        }
        else
        {
            textMeshPro.text = "You Lost :(";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }

    }

    void HandleMidButton()
    {
        if (!IsActionAllowed("Mids"))
        {
            // If not allowed, return without checking the outcome
            return;
        }
        Debug.Log("Mid button pressed");
        Debug.Log("Middle Card" + cardscript.cardRank);
        Debug.Log("Left Card" + LeftCard.LeftcardRank);
        Debug.Log("Right Card" + RightCard.RightCardRank);

        // Here three equal ranks count as a win, not a tie. The single-match tie is tested before
        // the between test, so a middle card equal to an outer card never counts as between.
        if (IsWildCard(cardscript.cardRank))
        {
            textMeshPro.text = "Wild Card! You won instantly.";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }
        else if (cardscript.cardRank == LeftCard.LeftcardRank &&
                 cardscript.cardRank == RightCard.RightCardRank)
        {
            textMeshPro.text = "You Won !!! You are so Lucky !!!.";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }
        else if (cardscript.cardRank == LeftCard.LeftcardRank ||
         cardscript.cardRank == RightCard.RightCardRank)
        {
            textMeshPro.text = "It's a tie with one of the cards.";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }
        else if ((cardscript.cardRank > LeftCard.LeftcardRank &&
                 cardscript.cardRank < RightCard.RightCardRank) ||
                 cardscript.cardRank > RightCard.RightCardRank &&
                 cardscript.cardRank < LeftCard.LeftcardRank)
        {
            // Strictly between, in either order: left 3, right 10, middle 7 wins. Middle 10 with
            // those outer cards ties at the earlier branch instead.
            textMeshPro.text = "You Won! Middle card is between Left and Right.";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }

        else
        {
            textMeshPro.text = "You Lost :(";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }

    }

    void HandleLowButton()
    {
        if (!IsActionAllowed("Low"))
        {
            // If not allowed, return without checking the outcome
            return;
        }
        Debug.Log("Low button pressed");
        Debug.Log("Middle Card" + cardscript.cardRank);
        Debug.Log("Left Card" + LeftCard.LeftcardRank);
        Debug.Log("Right Card" + RightCard.RightCardRank);

        // Mirror of the High rules with the comparison reversed. Middle 2 against 5 and 8 wins;
        // middle 5 against 5 and 8 ties with one card.
        if (IsWildCard(cardscript.cardRank))
        {
            textMeshPro.text = "Wild Card! You won instantly.";
            cardscript.FlipShow();
            gameOver.SetActive(true);

        }
        else if (cardscript.cardRank == LeftCard.LeftcardRank &&
                 cardscript.cardRank == RightCard.RightCardRank)
        {
            textMeshPro.text = "It's a tie! All cards have the same rank.";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }
        else if (cardscript.cardRank < LeftCard.LeftcardRank &&
                 cardscript.cardRank < RightCard.RightCardRank)
        {
            textMeshPro.text = "You Won! Middle card is lower than both Left and Right.";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }
        else if (cardscript.cardRank == LeftCard.LeftcardRank ||
         cardscript.cardRank == RightCard.RightCardRank)
        {
            textMeshPro.text = "It's a tie with one of the cards.";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }
        else
        {
            textMeshPro.text = "You Lost :(";
            cardscript.FlipShow();
            gameOver.SetActive(true);
        }
    }
    bool IsWildCard(float cardRank)
    {
        // Ranks are whole numbers stored as float, so exact equality holds.
        return cardRank == wildCardRank;
    }
    bool IsActionAllowed(string action)
    {
        // Rules run in order, and the first rejection returns. Outer ranks 1 and 14, in either
        // order, hide Low and High and allow only Mids. Every rule is skipped when the middle card
        // is wild.
        if ((LeftCard.LeftcardRank == 1 && RightCard.RightCardRank == 14 &&
            cardscript.cardRank != wildCardRank) ||
           (LeftCard.LeftcardRank == 14 && RightCard.RightCardRank == 1 &&
            cardscript.cardRank != wildCardRank))
        {
            // The hiding happens before the action test, so pressing Mids also removes Low and
            // High.
            LowButton.gameObject.SetActive(false);
            HighButton.gameObject.SetActive(false);
            if (action != "Mids")
            {
                warning.text = "You can only choose Mids when 1 and Ace are showing.";
                warning.gameObject.SetActive(true);
                return false;
            }
        }

        // Equal outer ranks, such as 7 and 7, hide Low and High and show the Tie button. High or
        // Low is rejected, while Mids falls through to the next rule.
        if (LeftCard.LeftcardRank == RightCard.RightCardRank &&
            cardscript.cardRank != wildCardRank)
        {
            LowButton.gameObject.SetActive(false);
            HighButton.gameObject.SetActive(false);
           
            if (action == "High" || action == "Low")
            {
                warning.text = "With two identical outer cards, Mids or a tie should be selected.";
                Tie.gameObject.SetActive(true);
                warning.gameObject.SetActive(true);
                return false;
            }
        }

        // Outer ranks one apart, such as 5 and 6, leave no rank strictly between them. So Mids is
        // hidden and rejected, while High and Low pass.
        if (Mathf.Abs(LeftCard.LeftcardRank - RightCard.RightCardRank) == 1 &&
            cardscript.cardRank != wildCardRank)
        {
            MidsButton.gameObject.SetActive(false);
            if (action == "Mids")
            {
                warning.text = "You can't choose Mids with consecutive outer cards.";
                warning.gameObject.SetActive(true);
                
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// Reloading the scene rebuilds every object, re-dealing all three cards; the new scene opens
    /// without the start panel.
    /// </summary>
    public void restartGame()
    {
        restarted = true;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void start()
    {
        // Dismisses the start panel and reveals the warning object, whose text IsActionAllowed
        // later replaces.
        starting.SetActive(false);
       warning.gameObject.SetActive(true);
    }
    public void tieing()
    {
        // The Tie button's result compares no ranks and skips IsActionAllowed; it reveals the
        // middle card and ends the game.
        textMeshPro.text = "It is a tie !!! ";
        cardscript.FlipShow();
        gameOver.SetActive(true);
    }
}
