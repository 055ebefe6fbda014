using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void A_new_user_goes_from_the_first_scene_through_login_and_creation_into_the_zone()
    {
        Client.InZone();

        var account = Client.Server.Accounts["tester"];
        Assert.Equal("Tester", account.Characters.Single().charName);
        Assert.Equal("Zone", Application.loadedLevelName);
        Assert.Equal(account.Characters.Single().uid, PLAYER.current_character_uid);
    }
}
