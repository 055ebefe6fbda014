/*
 * Declares the protobuf-net contract of the lobby's zone-transfer reply. It carries a RESULT, the
 * zone address as an ip string and an int port, tempmima and currentlinenum. All five are
 * required, so zero values are still written.
 */
using System;
using System.Collections.Generic;
using global::ProtoBuf;

namespace Message.Server.Barrack.Protocol.Client
{
	/// <summary>
	/// Lobby reply with the zone server address and the temporary credential, or the queue position when FULL.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name="PKS_BC_TO_ZONE")]
	public class PKS_BC_TO_ZONE : global::ProtoBuf.IExtensible
	{
		private RESULT _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public RESULT result
		{
			get { return this._result; }
			set { this._result = value; }
		}
		/// <summary>
		/// The address arrives as text; nothing in this class parses or checks it.
		/// </summary>
		private string _ip;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="ip", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string ip
		{
			get { return this._ip; }
			set { this._ip = value; }
		}
		/// <summary>
		/// This is an int on the wire although ports only span 0 to 65535; no range check is made
		/// here.
		/// </summary>
		private int _port;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="port", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int port
		{
			get { return this._port; }
			set { this._port = value; }
		}
		/// <summary>
		/// This is a varint-encoded int, so a negative value takes ten bytes on the wire.
		/// </summary>
		private int _tempmima;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="tempmima", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int tempmima
		{
			get { return this._tempmima; }
			set { this._tempmima = value; }
		}
		private int _currentlinenum;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="currentlinenum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int currentlinenum
		{
			get { return this._currentlinenum; }
			set { this._currentlinenum = value; }
		}
		/// <summary>
		/// Values 0 to 4 are the wire numbers; adding a case needs the same number on both ends.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="RESULT")]
		public enum RESULT
		{
			[global::ProtoBuf.ProtoEnum(Name="OK", Value=0)]
			OK = 0,
			[global::ProtoBuf.ProtoEnum(Name="WAIT", Value=1)]
			WAIT = 1,
			[global::ProtoBuf.ProtoEnum(Name="ALREADY_LOGIN", Value=2)]
			ALREADY_LOGIN = 2,
			[global::ProtoBuf.ProtoEnum(Name="SERVER_CLOSE", Value=3)]
			SERVER_CLOSE = 3,
			[global::ProtoBuf.ProtoEnum(Name="FULL", Value=4)]
			FULL = 4
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
