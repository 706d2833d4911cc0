/*
 * Middle card. RandomizeSprite, reached through Flip, picks a hidden face sprite and cardRank.
 * FlipShow later reveals that face when gamemanager settles a guess.
 */
using UnityEngine;
using System.Collections.Generic;

public class cardsript : MonoBehaviour
{
    private bool isFaceUp = false;
    private SpriteRenderer spriteRenderer;
    private Sprite faceUpSprite;
    public List<Sprite> cardSprites = new List<Sprite>();
    public float cardRank;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void RandomizeSprite()
    {
        int randomIndex = Random.Range(0, cardSprites.Count);
        Debug.Log(cardSprites.Count);
        faceUpSprite = cardSprites[randomIndex];
        cardRank = randomIndex + 1;
    }

    public void Flip()
    {
        RandomizeSprite();
    }

    public void FlipShow()
    {
        // Each call toggles isFaceUp. The sprite changes only when the flag becomes true, so the
        // face appears on the first call and stays on the next.
        isFaceUp = !isFaceUp;
        spriteRenderer.sprite = isFaceUp ? faceUpSprite : spriteRenderer.sprite;
    }
}
