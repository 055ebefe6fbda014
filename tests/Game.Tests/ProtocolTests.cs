/*
 * Checks that a message framed as the game's wire frame reads back as the right type with its
 * fields. The frame is a 2-byte body length, a 4-byte message id and the protobuf body. The static
 * constructor fills the three id tables before any test runs. Ids() then maps each message class
 * to its id, and the test looks up the type by the id it reads from the frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Engine.Foundation;
using Message.Server.Barrack.Protocol.Client;
using Xunit;

public class ProtocolTests
{
    /// <summary>
    /// Runs once before any test, so that Id&lt;T&gt;.Value is filled when Ids() reads it.
    /// </summary>
    static ProtocolTests()
    {
        Message.Server.Barrack.Protocol.Client.Api.GenerateId();
        Message.Server.Game.Protocol.CZ.Api.GenerateId();
        Message.Server.Game.Protocol.ZC.Api.GenerateId();
    }

    // Every message class of the three id tables, with the id that the table gave it.
    static Dictionary<Type, uint> Ids()
    {
        // Only top-level IExtensible classes count, which leaves out nested types such as
        // PKS_BC_USER_LOGIN.RESULT; the id comes from the static Value field of Id<T>.
        return typeof(Api).Assembly.GetTypes()
            .Where(t => t.IsClass && t.GetInterface("IExtensible") != null && !t.IsNested)
            .ToDictionary(t => t, t => (uint)typeof(Id<>).MakeGenericType(t).GetField("Value").GetValue(null));
    }

    [Fact]
    public void A_framed_message_reads_back_as_its_type_with_its_fields()
    {
        var sent = new PKS_BC_USER_LOGIN { result = PKS_BC_USER_LOGIN.RESULT.OK, account_uid = 7, account_id = "u1" };
        sent.character_list.Add(new PKS_BC_CHARACTER_INFO { uid = 3, charName = "a", level = 2 });
        var body = new MemoryStream();
        ProtoBuf.Serializer.Serialize(body, sent);
        var frame = new MemoryStream();
        // The cast to ushort keeps only the low 16 bits of a body longer than 65535 bytes.
        frame.Write(BitConverter.GetBytes((ushort)body.Length));
        frame.Write(BitConverter.GetBytes(Id<PKS_BC_USER_LOGIN>.Value));
        frame.Write(body.ToArray());

        byte[] bytes = frame.ToArray();
        int length = BitConverter.ToUInt16(bytes, 0);
        uint id = BitConverter.ToUInt32(bytes, 2);
        // Single throws if no type has this id or if two types share it, so this line also checks
        // that ids are unique.
        Type type = Ids().Single(p => p.Value == id).Key;
        // The stream covers only the body: it starts after the 6 header bytes and spans the length
        // read from them.
        var got = (PKS_BC_USER_LOGIN)ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(new MemoryStream(bytes, 6, length), null, type);

        Assert.Equal(0x200001u, id);
        Assert.Equal(7, got.account_uid);
        Assert.Equal("u1", got.account_id);
        Assert.Equal("a", got.character_list.Single().charName);
        Assert.Equal(2, got.character_list.Single().level);
    }
}
