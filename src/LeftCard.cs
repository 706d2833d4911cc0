/*
 * Left outer card. On its first Update it draws a random face sprite and rank. The first Deal
 * click turns it face up and unlocks the High, Mids and Low buttons. gamemanager reads
 * LeftcardRank to judge the guess.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public class LeftCard : MonoBehaviour
{
    public Button HighButton;
    public Button MidsButton;
    public Button LowButton;
    public Button Deal;
    private bool isFaceUp = false;
    private SpriteRenderer spriteRenderer;
    private Sprite faceUpSprite;
    public List<Sprite> LeftcardSprites = new List<Sprite>();
    public float LeftcardRank;
    private bool LeftRankInitialized = false;
    private bool outerCardsRevealed = false;

    /// <summary>
    /// Guess buttons stay locked until Deal. The sprite renderer is cached here so the flip has
    /// something to draw on.
    /// </summary>
    void Start()
    {
        Deal.onClick.AddListener(DealButton);
        HighButton.interactable = false;
        LowButton.interactable = false;
        MidsButton.interactable = false;
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    public void DealButton()
    {
        // This guard makes Deal act once, so a second click cannot toggle isFaceUp again.
        if (!outerCardsRevealed)
        {
            LeftFlipOnClick();
            outerCardsRevealed = true;
            HighButton.interactable = true;
            LowButton.interactable = true;
            MidsButton.interactable = true;


        }


    }
    public void LeftRandomizeSprite()
    {
        // Range's upper bound is exclusive, so with 15 sprites the index is 0–14 and the rank
        // 1–15. An empty list gives index 0, and the lookup below then throws.
        int randomIndex = Random.Range(0, LeftcardSprites.Count);
        faceUpSprite = LeftcardSprites[randomIndex];
        LeftcardRank = randomIndex + 1;
    }
    void Update()
    {
        if (!LeftRankInitialized)
        {
            LeftRandomizeSprite();
            LeftRankInitialized = true;
        }
    }

    public void LeftFlipOnClick()
    {
        // Toggle between face up and back sprite
        isFaceUp = !isFaceUp;

        // Change the sprite on screen
        spriteRenderer.sprite = isFaceUp ? faceUpSprite : spriteRenderer.sprite;
    }
}
