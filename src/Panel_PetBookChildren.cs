using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// One ability book of the shelf: its three attribute rows, the open request when it is not held,
/// the recast (with locked rows) and the unlock of rows 2 and 3.
/// </summary>
public class Panel_PetBookChildren : IPanel
{
    private IAbiltyBook book;
    private ListItem_PetBookShelfItem shelfItem;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetBookChildren>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(mSprites["Open"].gameObject).onClick = OnOpenClick;
        UIEventListener.Get(mSprites["Recast"].gameObject).onClick = OnRecastClick;
        UIEventListener.Get(mSprites["Slot2"].gameObject).onClick = go => Book.OpenAbilityAttribute2(OnChanged);
        UIEventListener.Get(mSprites["Slot3"].gameObject).onClick = go => Book.OpenAbilityAttribute3(OnChanged);
        UIEventListener.Get(mSprites["Slot23"].gameObject).onClick = go => Book.OpenAbilityAttribute2And3(OnChanged);
    }

    private AbiltyBook Book
    {
        get { return book as AbiltyBook; }
    }

    public void OpenAbilityBook(IAbiltyBook book, ListItem_PetBookShelfItem shelfItem)
    {
        this.book = book;
        this.shelfItem = shelfItem;
        SetVisible(true);
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        if (book == null)
            return;
        mSprites["Open"].gameObject.SetActive(!book.IsHavaBook);
        mSprites["Recast"].gameObject.SetActive(book.IsHavaBook);
        AbiltyAttribute[] rows = { book.A1, book.A2, book.A3 };
        for (int i = 0; i < rows.Length; i++)
        {
            AbiltyAttribute a = rows[i];
            mLabels["A" + (i + 1)].text = a == null ? string.Empty : a.nColor + TEXT.LABEL("Ability" + a.Type) + " +" + a.Count + "[-]";
        }
        mLabels["Cost"].text = Book == null ? string.Empty : Book.CostLock0.ToString();
    }

    private void OnOpenClick(GameObject go)
    {
        if (!book.CanOpen)
        {
            UI.FloatingBox(TEXT.MESSAGE("PetBookCannotOpen"));
            return;
        }
        book.Open(msg => OnChanged(msg));
    }

    private void OnRecastClick(GameObject go)
    {
        Book.Recast(IsLocked(1), IsLocked(2), IsLocked(3), 1, OnChanged);
    }

    private bool IsLocked(int row)
    {
        Transform lockTrans = transform.Find("Lock" + row);
        UIToggle tog = lockTrans == null ? null : lockTrans.GetComponent<UIToggle>();
        return tog != null && tog.value;
    }

    private void OnChanged(object msg)
    {
        Invalidate();
        if (shelfItem != null && book.IsHavaBook)
            shelfItem.Init(book);
    }
}
