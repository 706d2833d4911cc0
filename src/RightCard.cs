/*
 * Right outer card, mirroring the left one. The first Update picks a random face sprite and
 * RightCardRank. The first Deal click reveals the card and enables the High, Mids and Low buttons
 * that gamemanager listens to.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RightCard : MonoBehaviour
{
    public Button HighButton;
    public Button MidsButton;
    public Button LowButton;
    public Button Deal;
    private bool isFaceUp = false;
    private SpriteRenderer spriteRenderer;
    private Sprite faceUpSprite;
    public List<Sprite> RightcardSprites = new List<Sprite>();
    public float RightCardRank;
    private bool RightRankInitialized = false;
    private bool outerCardsRevealed = false;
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
        // outerCardsRevealed limits Deal to a single flip. Without it, a repeated click would
        // toggle isFaceUp back off while the face stays showing.
        if (!outerCardsRevealed)
        {
            RightFlipOnClick();
            outerCardsRevealed = true;
            HighButton.interactable = true;
            LowButton.interactable = true;
            MidsButton.interactable = true;


        }

    }
    public void RightRandomizeSprite()
    {
        // The rank is the sprite's list position plus one, so index 0 gives rank 1 and index 13
        // gives rank 14. With an empty list, Range returns 0 and the lookup throws.
        int randomIndex = Random.Range(0, RightcardSprites.Count);
        faceUpSprite = RightcardSprites[randomIndex];
        RightCardRank = randomIndex + 1;
    }
    void Update()
    {
        // The flag lets the draw run only once, on the first frame, so the card keeps that sprite
        // and rank until the scene reloads.
        if (!RightRankInitialized)
        {
            RightRandomizeSprite();
            RightRankInitialized = true;
            
        }
    }

    public void RightFlipOnClick()
    {
    // Toggle between face up and back sprite
        isFaceUp = !isFaceUp;

    // Change the sprite on screen
    spriteRenderer.sprite = isFaceUp ? faceUpSprite : spriteRenderer.sprite;
    }
}
