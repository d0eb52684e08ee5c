using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// With OptIn only the [JsonProperty] fields are read from JSON. cardTexture is set only at
/// runtime.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class CardData
{
    [JsonProperty]
    public List<Card> cards = new List<Card>();
}

[JsonObject(MemberSerialization.OptIn)]
public class Card
{
    [JsonProperty]
    private string cardId;
    public string CardId { get { return cardId; } }

    [JsonProperty]
    private string cardTexturePath;
    public string CardTexturePath { get { return cardTexturePath; } }

    private Texture2D cardTexture;
    public Texture CardTexture { get { return cardTexture; } }

    /// <summary>
    /// Free my texture and reset to none.
    /// </summary>
    public void UnloadTexture()
    {
        // This only drops this card's reference and makes no unload call on the asset itself.
        cardTexture = null;
    }

    /// <summary>
    /// Load my texture.
    /// </summary>
    public void LoadTexture()
    {
        if (cardTexture != null)
            return;

        // The result is null if the path does not load a Texture2D. The null guard above then lets
        // the next call try again.
        cardTexture = Resources.Load(cardTexturePath) as Texture2D;
    }


}


public class CardTextureProvider : SingletonMonoBehaviour<CardTextureProvider>
{
    /// <summary>
    /// Prime me with my Json file.
    /// </summary>
    [SerializeField]
    private TextAsset cardFile;
    /// <summary>
    /// JSON'd card data.
    /// </summary>
    private CardData data;

    /// <summary>
    /// Grab the texture for the card.
    /// </summary>
    /// <returns>The texture.</returns>
    /// <param name="zCardId">Z card identifier.</param>
    public Texture GetTexture(string zCardId)
    {
        // An unknown id falls back to the first card. An empty card list throws.
        Card card = data.cards.Find(x => x.CardId == zCardId);

        if (card == null)
            card = data.cards[0];

        // Only the requested card keeps a texture, and every other card's reference is cleared.
        ManageCardTextures(card);
        return card.CardTexture;
    }

    public List<Card> GetAllTextures()
    {
        // This loads every card at once. The next GetTexture clears all of them except one.
        foreach(Card card in data.cards)
        {
            card.LoadTexture();
        }

        return data.cards;
    }

    public Card GetCardFromIndex(int zIndex)
    {
        return data.cards[zIndex];
    }
    
    /// <summary>
    /// data is only set here, so GetTexture, GetAllTextures and GetCardFromIndex called before
    /// Start find data null.
    /// </summary>
    void Start()
    {
        Setup();
    }

    private void Setup()
    {
        LoadFile();
    }

    private void LoadFile()
    {
        JsonSerializerSettings settings = new JsonSerializerSettings();
        // Objects take their $type from the JSON when it is present.
        settings.TypeNameHandling = TypeNameHandling.Objects;

        data = JsonConvert.DeserializeObject<CardData>(cardFile.text, settings);
    }

    /// <summary>
    /// Given a card - ensure all the other cards free their texture, and ensure that card has it's texture.
    /// </summary>
    /// <param name="zCard">Z card.</param>
    private void ManageCardTextures(Card zCard)
    {
        //Unload all other cards.
        foreach (Card card in data.cards)
        {
            if (card != zCard)
                card.UnloadTexture();
            else
                card.LoadTexture();
        }
    }
}
