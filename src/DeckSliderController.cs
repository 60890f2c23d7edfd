/*
 * Lays out a horizontal strip of small card views for a deck's cards. SetDeck destroys the
 * previous views, keeps only Card-type items sorted by GradeID from highest to lowest, resizes
 * Content to fit, and places one CardInfoSmall prefab per card at even spacing. The prefab is
 * loaded in Awake, so SetDeck must run after Awake.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using UnityEngine;

public class DeckSliderController : MonoBehaviour
{
    public float width;
    public float margin;
    public float height;

    private GameObject _content;

    private GameObject Content
    {
        get
        {
            if (_content == null)
            {
                _content = transform.FindDeepChild("Content").gameObject;
            }
            return _content;
        }
    }

    private List<GameObject> _items = new List<GameObject>();

    private GameObject _cardInfoObj;

    private void SetWidth(float width)
    {
        var rect = Content.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
    }


    public void SetDeck(Deck deck)
    {
        if(_items!=null)
        {
           foreach (var item in _items)
            {
                Destroy(item);
            } 
        }
        _items = new List<GameObject>();
        var list = deck.items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Card).OrderByDescending(x=>x.GradeID).ToList();
        // With width 200, margin 10 and 10 cards, the width is 10 × 210 + 20 − 1400 = 720.
        var contentWidth = (list.Count * (this.width + margin)) + 20f - 1400f;
        SetWidth(contentWidth);

        for(int i =0; i < list.Count; i++)
        {
            var count = i + 1;
            var offset = this.width / 2 + margin;
            // Cards are centred one stride apart; with width 200 and margin 10, the second card
            // sits at 210 + 110 = 320, and yOffset puts each card's centre half a card height
            // below the content origin.
            var x = (count - 1) * (this.width + margin) + offset;
            var yOffset = this.height / 2 * -1;
            var p = new Vector2(x, yOffset);
            var go = Instantiate(_cardInfoObj, Content.transform);
            go.transform.localPosition = p;
            go.CardInfoController().Item = list[i];
            _items.Add(go);
        }
        
    }

    private void Awake()
    {
        _cardInfoObj = Resources.Load<GameObject>("CardInfoSmall");
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
