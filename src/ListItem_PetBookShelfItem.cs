using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One book of the pet book shelf: its icon, quality and the stars of its attributes.
/// </summary>
public class ListItem_PetBookShelfItem : MonoBehaviour
{
    public IAbiltyBook myBook;

    public void Init(IAbiltyBook book)
    {
        myBook = book;
        gameObject.SetActive(true);
        Dictionary<string, UILabel> mLabels = UI.GetUIElement<UILabel>(transform);
        Dictionary<string, UISprite> mSprites = UI.GetUIElement<UISprite>(transform);
        if (book.Book != null && book.Book.Material != null)
        {
            UI.UpdateItemIconSprite(mSprites["Icon"], book.Book.Material.AtlasName, book.Book.Material.IconName);
            mLabels["Name"].text = book.Book.Material.CNName;
        }
        mLabels["Stars"].text = book.Stars.Count.ToString();
        mLabels["Name"].color = COLOR_CARD.GetQualityColor(book.Quality);
    }
}
