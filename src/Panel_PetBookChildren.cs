/*
 * Shows one ability book's three attribute rows and sends its open, recast, ten-times recast,
 * choose and row-unlock requests. OpenAbilityBook stores the book and its shelf item and redraws.
 * Every reply that changes the book goes through OnChanged, which redraws this panel and refreshes
 * the shelf item. A ten-times reply instead builds toggle rows, and the picked index waits in
 * chosen until Choose sends it. The Lock1 to Lock3 toggles are read at click time, both for the
 * rows a recast keeps and for the ten-times cost.
 */
using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

/// <summary>
/// One ability book of the shelf: its three attribute rows, the open request when it is not held,
/// the recast (with locked rows), the ten-times recast whose results (ListItem_XiLian10Times, toggle
/// group 2) the player chooses one of, and the unlock of rows 2 and 3.
/// </summary>
public class Panel_PetBookChildren : IPanel
{
    private IAbiltyBook book;
    private ListItem_PetBookShelfItem shelfItem;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Transform tenGrid;
    /// <summary>
    /// -1 means no row is picked, and while it holds Choose sends nothing.
    /// </summary>
    private int chosen = -1;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetBookChildren>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = go => SetVisible(false);
        UIEventListener.Get(mSprites["Open"].gameObject).onClick = OnOpenClick;
        UIEventListener.Get(mSprites["Recast"].gameObject).onClick = OnRecastClick;
        // The 10 is the roll count; the locks are read when the button is clicked, not when the
        // panel opened.
        UIEventListener.Get(mSprites["Recast10"].gameObject).onClick = go => Book.Recast(IsLocked(1), IsLocked(2), IsLocked(3), 10, OnTenResults);
        UIEventListener.Get(mSprites["Choose"].gameObject).onClick = go => { if (chosen >= 0) Book.ChooseAbilityRecast(chosen, OnChanged); };
        tenGrid = transform.Find("Grid10");
        UIEventListener.Get(mSprites["Slot2"].gameObject).onClick = go => Book.OpenAbilityAttribute2(OnChanged);
        UIEventListener.Get(mSprites["Slot3"].gameObject).onClick = go => Book.OpenAbilityAttribute3(OnChanged);
        UIEventListener.Get(mSprites["Slot23"].gameObject).onClick = go => Book.OpenAbilityAttribute2And3(OnChanged);
    }

    /// <summary>
    /// Casts the stored interface with "as", so this is null when the book is not an AbiltyBook;
    /// the cost labels check for that.
    /// </summary>
    private AbiltyBook Book
    {
        get { return book as AbiltyBook; }
    }

    public void OpenAbilityBook(IAbiltyBook book, ListItem_PetBookShelfItem shelfItem)
    {
        this.book = book;
        // Kept so that OnChanged can refresh the same shelf entry after a reply.
        this.shelfItem = shelfItem;
        SetVisible(true);
        Invalidate();
    }

    protected override void OnInvalidate()
    {
        // Nothing is drawn until OpenAbilityBook has stored a book.
        if (book == null)
            return;
        // Open is only offered for a book that is not held, and the two recast buttons only for a
        // held one.
        mSprites["Open"].gameObject.SetActive(!book.IsHavaBook);
        mSprites["Recast"].gameObject.SetActive(book.IsHavaBook);
        mSprites["Recast10"].gameObject.SetActive(book.IsHavaBook);
        // Every redraw hides the ten-roll grid and Choose, so a reply that passes through
        // OnChanged clears shown results.
        tenGrid.gameObject.SetActive(false);
        mSprites["Choose"].gameObject.SetActive(false);
        AbiltyAttribute[] rows = { book.A1, book.A2, book.A3 };
        for (int i = 0; i < rows.Length; i++)
        {
            AbiltyAttribute a = rows[i];
            // An empty row gets an empty label; otherwise, for type 3 with Count 12, the text is
            // nColor, the Ability3 label, " +12" and the NGUI colour close "[-]".
            mLabels["A" + (i + 1)].text = a == null ? string.Empty : a.nColor + TEXT.LABEL("Ability" + a.Type) + " +" + a.Count + "[-]";
        }
        // The single-recast cost is always CostLock0, whatever the locks.
        mLabels["Cost"].text = Book == null ? string.Empty : Book.CostLock0.ToString();
        // Counts the checked lock toggles: rows 1 and 3 locked gives 2, which picks CostLock2X10,
        // and any count other than 0 or 1 picks CostLock2X10 too.
        int locks = (IsLocked(1) ? 1 : 0) + (IsLocked(2) ? 1 : 0) + (IsLocked(3) ? 1 : 0);
        mLabels["Cost10"].text = Book == null ? string.Empty : (locks == 0 ? Book.CostLock0X10 : locks == 1 ? Book.CostLock1X10 : Book.CostLock2X10).ToString();
    }

    private void OnOpenClick(GameObject go)
    {
        // A book that cannot be opened only gets a floating message, and no request is sent.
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

    /// <summary>A ten-roll's results, one row each, numbered from 0 as the choose request takes them.</summary>
    private void OnTenResults(PKS_ZC_RecastResult pks)
    {
        // A failed reply or one with fewer than two books shows nothing and leaves the previous
        // grid untouched.
        if (pks.result != PKS_ZC_RecastResult.RESULT.SUCCESS || pks.books.Count < 2)
            return;
        while (tenGrid.childCount > 0)
            DestroyImmediate(tenGrid.GetChild(0).gameObject);
        // Resetting chosen keeps a pick from an earlier roll from being sent against the new
        // results.
        chosen = -1;
        tenGrid.gameObject.SetActive(true);
        mSprites["Choose"].gameObject.SetActive(true);
        for (int i = 0; i < pks.books.Count; i++)
        {
            ListItem_XiLian10Times row = UI.CreateListItem<ListItem_XiLian10Times>(tenGrid, Vector3.zero);
            // The row's ID is its index in pks.books, the same number that chosen passes to
            // ChooseAbilityRecast.
            row.ID = i;
            // UIToggle.current is the toggle whose change is being reported; only a toggle turning
            // on sets chosen, so turning one off does not clear it.
            row.Init(pks.books[i], () => { if (UIToggle.current.value) chosen = UIToggle.current.GetComponent<ListItem_XiLian10Times>().ID; });
        }
        tenGrid.GetComponent<UIGrid>().Reposition();
    }

    private bool IsLocked(int row)
    {
        // A missing Lock transform or one without a UIToggle counts as unlocked.
        Transform lockTrans = transform.Find("Lock" + row);
        UIToggle tog = lockTrans == null ? null : lockTrans.GetComponent<UIToggle>();
        return tog != null && tog.value;
    }

    private void OnChanged(object msg)
    {
        Invalidate();
        // The shelf item is refreshed only for a held book, and only when one was given.
        if (shelfItem != null && book.IsHavaBook)
            shelfItem.Init(book);
    }
}
