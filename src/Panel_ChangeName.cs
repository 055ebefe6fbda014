/*
 * Drives a rename panel. On awake it looks up its labels, sprites and input field, wires the
 * close, confirm and dice buttons, shows the rename cost from config, and registers itself with
 * UI. Confirm checks the typed name and sends a rename request, while cancel clears the field and
 * hides the panel. The dice button fills the field with a random name built from word lists chosen
 * by the current actor's sex. It also starts two chained coroutines that step the dice sprite
 * through three frames.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_ChangeName : IPanel
{
    //名字随机数组
    private string[] o_o_Names = new string[] {" "};

    /// <summary>
    /// Given names used when the actor's sex is not "M". They are passed as GetName's second
    /// argument, so they end up last in the result; "Coral" is listed twice, so it is twice as
    /// likely to be picked.
    /// </summary>
    private string[] g_x_Names = new string[] {
        "Alice", "Amanda", "Amy", "Angela", "Annie", "Anna", "Alina", "Athena", "Audrey", "Aurora",
        "Barbara", "Belinda", "Beira", "Bernice", "Bertha", "Beryl", "Betsy", "Betty", "Beverly", "Blanche",
        "Bonnie", "Camilla", "Kara", "Carol", "Caroline", "Cathy", "Cherry", "Chloe", "Clair", "Claira",
        "Coral", "Coral", "Cynthia", "Daisy", "Dinah", "Daphne", "Darlene", "Danes", "Diana", "Donna",
        "Doreen", "Doris", "Dorothy", "Eartha", "Edith", "Eileen", "Elaine", "Eleanore", "Ella", "Elma",
        "Elsa", "Eich", "Elva", "Elvira", "Emily", "Emma", "Erica", "Erin", "Ethel", "Eudora",
        "Eunice", "Eve", "Evelyn", "Fanny", "Faye", "Gyer", "Georgia", "Grace", "Hannah", "Hedda",
        "Hedy", "Helen", "Hilda", "Hanne", "Huda", "Ada", "Ina", "Irene", "Elise", "Ivy",
        "Jane", "Jenny", "Gin", "Jennifer", "Jessica", "Joe", "Joanna", "Joseph", "Joy", "Judith",
        "Julia", "Julie", "Juliet", "Kama", "Kellen", "Kay", "Kmberley", "Laura", "Lila", "Lina",
        "Leona", "Lilith", "Lillian", "Linda", "Lindsay", "Lisa", "Liss", "Lucy", "Lucia", "Lin",
        "Mabel", "Marlene", "Mamie", "Mandy", "Marcia", "Maryan", "Marina", "Marjory", "Martha", "Martina",
        "Mullin", "Mavis", "Maxine", "May", "Megan", "Melissa", "Merry", "Michelle", "Miranda", "Miriam",
        "Moira", "Molly", "Mona", "Monica", "Mara", "Nancy", "Nally", "Nicole", "Nienna", "Nola",
        "Noma", "Olive", "Pandora", "Sierra", "Pearl", "Penny", "Phyllis", "Polly", "Poppy", "Quintina",
        "Rachel", "Rae", "Rebecca", "Renata", "Rainier", "Leda", "Ross", "Ruby", "Ruth", "Sally",
        "Sandra", "Sandy", "Sarah", "Selina", "Sharon", "Shelia", "Sherry", "Siebel", "Sophia", "Susan",
        "Susanna", "Susie", "Sylwia", "Tabitha", "Tammy", "Teresa", "Tess", "Silat", "Theresa", "Tiffany",
        "Tina", "Toby", "Tracy", "Yura", "Una", "Vanessa", "Venus", "Villa", "Vicky", "Vidar",
        "Winnie", "Xanthe", "Yvonne", "Zara", "Zona", "Zoe", "Mila", "Madelyn", "Afra"
    };

    /// <summary>
    /// Holds the same 89 entries as b_m_Names. It is passed as GetName's first argument, so one of
    /// these words always leads the random name.
    /// </summary>
    private string[] g_m_Names = new string[] {
        "Kind", "Noble", "Glorious", "Magician", "Healer", "Hunter", "Guardian", "Queen", "Princess", "Freezer",
        "Pirate", "Natural", "Poet", "Judge", "Conjurer", "Vagrant", "Greedy", "Cutie", "Tyrants", "Captain",
        "Sunny", "Aleck", "Youthful", "Knight", "Prophet", "Death", "Phantom", "Running", "Hurry", "Glazy",
        "Flying", "Super", "Powerful", "Evil", "Magical", "walker", "Gourmand", "Gloomy", "Glutton", "Clara",
        "Holy", "Wise", "Rocking", "Superior", "Wight", "Elf", "Crazy", "Pride", "Satanic", "Skate",
        "Hardcore", "Violet", "Pure", "Gentle", "Follower", "Mars", "Elegant", "Mary", "Nice", "Unique",
        "Victor", "Serious", "Helper", "Archer", "Generous", "Muse", "Fearless", "Smiling", "Girlish", "Slight",
        "Petite", "Seer", "Defendor", "Peaceful", "Grand", "Slience", "Sister", "Carmen", "Slim", "Pretty",
        "Lady", "Magician", "Witch", "Weaver", "Musician", "Dancer", "Composer", "Goddess", "Lovely"
    };

    private string[] b_x_Names = new string[] {
        "Austin", "Byron", "Carl", "Charles", "Charlie", "Clark", "Kohl", "Dean", "Dodge", "Edward",
        "Donald", "Evan", "Frank", "Gates", "Jorge", "Henry", "Hawker", "Jack", "Jackson", "James",
        "Johnson", "John", "Jimmy", "Joseph", "Kent", "Lyne", "Marin", "Mose", "Noah", "Norman",
        "Orlando", "Oscar", "Owen", "Philip", "Richard", "Reynolds", "Roger", "Sam", "Shawn", "Solomon",
        "Steve", "Steven", "Thomas", "Tommy", "Tony", "Victor", "Xavier", "Luca", "Lucas", "Benjamin",
        "Logan", "Sherlock", "Timothy", "Fan", "Vincent", "Wesley", "Spark", "Stanley", "Steven", "Terence",
        "Terry", "Rachael", "Oppa", "Aaron", "Abel", "Adam", "Albert", "Andrew", "Andy", "Angus",
        "Anthony", "Arthur", "Benson", "Brant", "Emerson", "Finch", "Rice", "Carter", "Carl", "Colin",
        "Dennis", "Daniel", "Donald", "Edward", "Eric", "Gabi", "Gino", "Iven", "Mycroft", "Charles",
        "Laura", "Harrison", "Hank", "Howard", "Ivan", "Jacoby", "James", "Jerry", "Jason", "Jerome",
        "Jeremy", "Jimmy", "Joe", "Joseph", "Joshua", "Keyes", "Kenny", "Kevin", "Reims", "Lawrent",
        "Lawrence", "Lari", "Lee", "Neo", "Lenard", "Lauren", "Larry", "Lorin", "Luke", "Max",
        "Mars", "Martin", "Mathew", "Neal", "Nicolay", "Oscar", "Paul", "Phoebe", "Randall", "Randy",
        "Rex", "Richard", "Ricci", "Robin", "Roy", "Rehau", "Julianus"
    };
    
    /// <summary>
    /// Leading words for male actors; "Magician" appears twice, doubling its odds.
    /// </summary>
    private string[] b_m_Names = new string[] {
        "Kind", "Noble", "Glorious", "Magician", "Healer", "Hunter", "Guardian", "Queen", "Princess", "Freezer",
        "Pirate", "Natural", "Poet", "Judge", "Conjurer", "Vagrant", "Greedy", "Cutie", "Tyrants", "Captain",
        "Sunny", "Aleck", "Youthful", "Knight", "Prophet", "Death", "Phantom", "Running", "Hurry", "Glazy",
        "Flying", "Super", "Powerful", "Evil", "Magical", "walker", "Gourmand", "Gloomy", "Glutton", "Clara",
        "Holy", "Wise", "Rocking", "Superior", "Wight", "Elf", "Crazy", "Pride", "Satanic", "Skate",
        "Hardcore", "Violet", "Pure", "Gentle", "Follower", "Mars", "Elegant", "Mary", "Nice", "Unique",
        "Victor", "Serious", "Helper", "Archer", "Generous", "Muse", "Fearless", "Smiling", "Girlish", "Slight",
        "Petite", "Seer", "Defendor", "Peaceful", "Grand", "Slience", "Sister", "Carmen", "Slim", "Pretty",
        "Lady", "Magician", "Witch", "Weaver", "Musician", "Dancer", "Composer", "Goddess", "Lovely"
    };

    /// <summary>
    /// Keyed by element name as returned by UI.GetUIElement. The keys "close", "Confirm", "ShaiZi"
    /// and "Cost" are indexed directly, so a missing child throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private UIInput mNameInput;
	protected override void OnAwake()
	{
		mLabels = UI.GetUIElement<UILabel>(transform);
		mSprites = UI.GetUIElement<UISprite>(transform);
        mNameInput = transform.Find("Input").GetComponent<UIInput>();
		// Plain assignment replaces any handler already on onClick rather than adding to it.
		UIEventListener.Get(mSprites["close"].gameObject).onClick = OnCancelClick;
        UIEventListener.Get(mSprites["Confirm"].gameObject).onClick = OnConfirmClick;
        UIEventListener.Get(mSprites["ShaiZi"].gameObject).onClick = OnRandomClick;
        // The cost is read once here, so the label does not follow later config changes.
        DataProperty.Data cCostData = DataProperty.DataListManager.inst.GetData("ConstConfig", 1);
        mLabels["Cost"].text = cCostData.GetInt("ChangeNameCost").ToString();
		UI.AddPanel(this);
	}

    private void OnConfirmClick(GameObject obj)
    {
        int wordLen =  Calc.GetWordLen(mNameInput.value);
        // Empty input is rejected too; a whitespace-only name passes the empty check and is left
        // to the length check.
        if (wordLen > 16 || mNameInput.value == string.Empty)
        {
            //产品要求限制输入长度16个字节
            UI.FloatingBox(TEXT.MESSAGE("NameLenLimit"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            // Clearing on rejection makes the user retype from scratch.
            mNameInput.value = string.Empty;
            return;
        }
        // Nothing here hides the panel or ends the wait state.
        NET.GAME_REQ.Request_ChangeName(mNameInput.value);
        UI.Wait(true);
    }

    private void OnCancelClick(GameObject obj)
    {
        // Clearing before hiding means the field starts empty when the panel is shown again.
        mNameInput.value = string.Empty;
        SetVisible(false);
    }

    private void OnRandomClick(GameObject go)
    {
        // First dice frame. Do swaps to the second frame after 0.1 s, and Do2 restores the idle
        // frame 0.13 s later, about 0.23 s in all. Each click starts its own chain.
        go.GetComponent<UISprite>().spriteName = "shazi1";
        StartCoroutine(Do());
        // Any other value, including null, takes the female lists.
        if (PLAYER.CurrentActorInfo.sex == "M")
        {
            // Titles go in as x_Names and given names as m_Names, so the result reads title,
            // space, name, e.g. "Kind Austin".
            string tempRandomName = GetName(b_m_Names, b_x_Names, o_o_Names);
            mNameInput.value = tempRandomName;
        }
        else
        {
            string tempRandomName = GetName(g_m_Names, g_x_Names, o_o_Names);
            mNameInput.value = tempRandomName;
        }
    }

    /// <summary>
    /// Splits 0 to 1 into Length equal slots per array and takes the entry whose slot holds a fresh
    /// random value. The three parts are joined in the order x, o, m.
    /// </summary>
    public string GetName(string[] x_Names, string[] m_Names, string[] o_Names)
    {
        string m_Name = null;
        string x_Name = null;
        string o_Name = null;

        // Computed before the length checks; a zero length gives float infinity instead of
        // throwing, and the loop below is then skipped, leaving that part null.
        float m_length = 1F / m_Names.Length;
        float x_length = 1F / x_Names.Length;
        float o_length = 1F / o_Names.Length;

        float x_randNum = Random.value;
        float m_randNum = Random.value;
        float o_randNum = Random.value;

        if (m_Names.Length != 0)
        {
            for (int i = 0; i < m_Names.Length; i++)
            {
                // This amounts to index floor(rand × Length). With 89 entries and rand 0.5, 44/89
                // ≈ 0.494 ≤ 0.5 < 45/89 ≈ 0.506, so index 44 is chosen.
                if (m_randNum >= i * m_length && m_randNum < (i + 1) * m_length)
                {
                    m_Name = m_Names[i];
                    break;
                }
            }
        }

        if (x_Names.Length != 0)
        {
            for (int i = 0; i < x_Names.Length; i++)
            {
                if (x_randNum >= i * x_length && x_randNum < (i + 1) * x_length)
                {
                    x_Name = x_Names[i];
                    break;
                }
            }
        }

        if (o_Names.Length != 0)
        {
            for (int i = 0; i < o_Names.Length; i++)
            {
                if (o_randNum >= i * o_length && o_randNum < (i + 1) * o_length)
                {
                    o_Name = o_Names[i];
                    break;
                }
            }
        }

        // A part that matched no slot is still null, and concatenation treats it as empty.
        // Random.value can return exactly 1, which falls outside every slot.
        return x_Name + o_Name + m_Name;
    }

    private System.Collections.IEnumerator Do()
    {
        // Holds the first frame briefly before switching.
        yield return new WaitForSeconds(0.1f);
        mSprites["ShaiZi"].spriteName = "shazi2";
        // Chained rather than waited inline, so each frame change runs as its own coroutine on
        // this panel.
        StartCoroutine(Do2());
    }

    private System.Collections.IEnumerator Do2()
    {
        yield return new WaitForSeconds(0.13f);
        // Returns the button to its idle sprite.
        mSprites["ShaiZi"].spriteName = "shazi";
    }
}
