/*
 * Builds a 400 by 120 card thumbnail under a UI parent and returns its root object, which the
 * caller then owns. The background comes from a fixed resource texture, the name and description
 * come from an instantiated text prefab, and the 50 by 50 icon is copied from the sprite in the
 * card's own prefab. The caller chooses the local position and whether the thumbnail keeps a click
 * collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayUtils : MonoBehaviour
{
    public static GameObject BuildCardThumbnail(Transform parent, PlayerCard playerCard, Vector3 position, bool destroyCollider)
    {
        GameObject card = new GameObject(playerCard.name);
        card.AddComponent<RectTransform>();
        card.transform.SetParent(parent);
        card.transform.localScale = Vector3.one;
        card.transform.localPosition = position;

        card.AddComponent<BoxCollider2D>();
        BoxCollider2D c2D = card.GetComponent<BoxCollider2D>();
        // The collider has the same 400 by 120 size as the background, so a click anywhere on the
        // thumbnail lands inside its bounds.
        c2D.size = new Vector2(400, 120);

        GameObject background = new GameObject("Background");
        background.AddComponent<RectTransform>();
        background.transform.SetParent(card.transform);
        background.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 120);
        background.transform.localScale = Vector3.one;
        background.transform.localPosition = Vector3.zero;

        background.AddComponent<Image>();
        Texture2D backgroundTexture = Resources.Load("Deck/Background") as Texture2D;
        // The sprite covers the whole texture, and its pivot is the bottom-left corner
        // (Vector2.zero).
        Sprite backgroundSprite = Sprite.Create(backgroundTexture, new Rect(Vector2.zero, new Vector2(backgroundTexture.width, backgroundTexture.height)), Vector2.zero);
        background.GetComponent<Image>().sprite = backgroundSprite;


        GameObject nameDescription = Instantiate(Resources.Load("Deck/NameDescription"), card.transform) as GameObject;

        // The prefab's first child must hold the name Text and its second child the description
        // Text, or these lookups fail.
        Text nameText = nameDescription.transform.GetChild(0).GetComponent<Text>();
        Text descriptionText = nameDescription.transform.GetChild(1).GetComponent<Text>();

        nameText.text = playerCard.name + "  " + playerCard.EnergyCostStr;
        descriptionText.text = playerCard.GetDescription();

        Transform maskShield = nameText.transform.GetChild(0);
        int TARGET_WIDTH = 167;
        int DEFAULT_WIDTH = -119;

        // The mask child sits at the name's preferred width minus 119, capped at 167. For example,
        // a width of 200 gives 81, and a width of 300 gives 181, which is capped to 167.
        int newMaskWidth = (int)Mathf.Min(TARGET_WIDTH, DEFAULT_WIDTH + nameText.preferredWidth);
        maskShield.localPosition = new Vector3(newMaskWidth, 0, 0);

        GameObject cardImage = new GameObject("Image");
        cardImage.AddComponent<RectTransform>();
        cardImage.transform.SetParent(card.transform);
        cardImage.GetComponent<RectTransform>().sizeDelta = new Vector2(50, 50);
        cardImage.transform.localScale = Vector3.one;
        cardImage.transform.localPosition = new Vector3(-160, 0, 0);

        cardImage.AddComponent<Image>();
        // The card prefab is instantiated only to read the sprite on its first child's
        // SpriteRenderer. That sprite is instantiated again so the Image holds its own copy once
        // temp is destroyed.
        GameObject temp = Instantiate(Resources.Load("Cards/" + playerCard.prefab), card.transform) as GameObject;
        cardImage.GetComponent<Image>().sprite = Instantiate(temp.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
        Destroy(temp);

        if (destroyCollider)
        {
            // Destroy takes effect at the end of the frame, so the collider is still present on
            // the returned object during the current frame.
            Destroy(card.GetComponent<BoxCollider2D>());
        }

        return card;
    }
}
