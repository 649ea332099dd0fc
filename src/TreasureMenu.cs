/*
 * Shows a treasure. On enable it credits the gold, builds two card thumbnails from the library
 * entries named by treasure.cards[0] and [1], and places a selection frame on the first. Clicking
 * a thumbnail moves the frame and the selection. Confirm adds a copy of the chosen card, and both
 * Confirm and Skip close the menu after 0.25 seconds. Disabling destroys the thumbnails.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreasureMenu : MonoBehaviour
{
    public Treasure treasure;

    private GameObject card1;
    private GameObject card2;
    private BoxCollider2D card1Collider;
    private BoxCollider2D card2Collider;
    private BoxCollider2D canvasCollider;
    private GameObject frame;

    private int selectedCardIndex;

    private void OnEnable()
    {
        PlayerCharacterController.isMenuShowing = true;
        Text goldText = transform.GetChild(2).GetComponent<Text>();
        goldText.text = treasure.goldPieces + " gold pieces";

        Player.GetInstance().gold += treasure.goldPieces;

        card1 = DisplayUtils.BuildCardThumbnail(transform, Player.GetInstance().deck.library[treasure.cards[0]], Vector3.zero, false);
        // The second thumbnail sits 124 units lower: the 120 height plus a 4-unit gap.
        card2 = DisplayUtils.BuildCardThumbnail(transform, Player.GetInstance().deck.library[treasure.cards[1]], new Vector3(0, -124, 0), false);

        card1Collider = card1.GetComponent<BoxCollider2D>();
        card2Collider = card2.GetComponent<BoxCollider2D>();
        canvasCollider = transform.GetComponent<BoxCollider2D>();

        frame = transform.GetChild(6).gameObject;

        // Later UI siblings are drawn over earlier ones, so this index decides whether the frame
        // appears over the thumbnails just added as children.
        frame.transform.SetSiblingIndex(8);
        frame.transform.position = card1.transform.position;
        selectedCardIndex = 0;
    }

    private void OnDisable()
    {
        // The thumbnails are rebuilt on every enable, so destroying them here keeps them from
        // piling up.
        Destroy(card1);
        Destroy(card2);
    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Click(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
        else if (Input.touchCount > 0)
        {
            Click(Camera.main.ScreenToWorldPoint(Input.touches[0].position));
        }
    }

    private void Click(Vector3 position)
    {
        // The depth comes from card1 only; both thumbnails share a parent and sit at local z 0.
        position.z = card1Collider.bounds.center.z;
        if (card1Collider.bounds.Contains(position))
        {
            frame.transform.position = card1.transform.position;
            selectedCardIndex = 0;
            NoiseMaker.Instance.Play("Light Click");
        }
        else if (card2Collider.bounds.Contains(position))
        {
            frame.transform.position = card2.transform.position;
            selectedCardIndex = 1;
            NoiseMaker.Instance.Play("Light Click");
        }
    }

    public void ConfirmButtonPressed()
    {
        // Adds a copy of the chosen library card to the deck's original cards. Skip adds nothing.
        Player.GetInstance().deck.originalCards.Add(Player.GetInstance().deck.library[treasure.cards[selectedCardIndex]].Copy());
        // Switch is called by its name string after the delay.
        Invoke("Switch", 0.25f);
    }

    public void SkipButtonPressed()
    {
        Invoke("Switch", 0.25f);
    }

    private void Switch()
    {
        PlayerCharacterController.SwitchBack();
        gameObject.SetActive(false);
    }
}
