/*
 * Round-trips master data through the serializer from MasterDatabaseUtility and checks that the
 * written values read back. Save and Load wrap Serialize and Deserialize on in-memory streams. The
 * unknown-field test builds protocol buffer bytes by hand with Varint, Field and Join and only
 * loads them. The client test writes its bytes to a Resources folder so that
 * MasterDatabaseUtility.LoadDatabase reads them from disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FOX3api;
using Xunit;

namespace NorroLin.Tests
{
	// Part 003: the master data written and read back through MasterDatabaseSerializer, as the client's loads do.
	public class MasterDatabaseTests
	{
		/// <summary>
		/// Values differ field by field; two players and two formations make order and indexing
		/// visible, and the kits nest enum-keyed dictionaries.
		/// </summary>
		private static ServerMasterDatabase MakeServerDatabase()
		{
			return new ServerMasterDatabase
			{
				ConfigPlayers = new ConfigPlayers
				{
					configPlayer = new List<ConfigPlayer>
					{
						new ConfigPlayer { id = 101, name = "Keeper", param1 = ConfigPlayerPrimaryParameter.SHOOT, param1Max = 80, hasPicture = true, position1 = 1 },
						new ConfigPlayer { id = 102, name = "Striker", param1 = ConfigPlayerPrimaryParameter.PHYSICAL, param1Max = 95, nationalityId = 7 },
					},
				},
				ConfigItems = new ConfigItems
				{
					configPlayerItem = new List<ConfigPlayerItem> { new ConfigPlayerItem { id = 501, amount = 2, description = "card", level = 10, rarity = 4, typeId = 102 } },
					configPointItem = new List<ConfigPointItem> { new ConfigPointItem { id = 601, imageName = "pt", type = ConfigPoint.TRAINING } },
					configCurrencyItem = new List<ConfigCurrencyItem> { new ConfigCurrencyItem { id = 701, amount = 100 } },
				},
				ConfigFormation = new ConfigFormation
				{
					configFormationDefinition = new List<ConfigFormationDefinition>
					{
						new ConfigFormationDefinition { id = 1, name = "4-4-2", position1Id = 1, position11Id = 11 },
						new ConfigFormationDefinition { id = 2, name = "4-3-3", position1Id = 1, position11Id = 12 },
					},
				},
				ClientTeamKits = new Dictionary<int, ClientTeamKit>
				{
					// Dictionaries keyed by enums, down to the kit pieces.
					{ 3, new ClientTeamKit { ClientKits = new Dictionary<ConfigKitType, ClientKit> { { ConfigKitType.AWAY, new ClientKit { ClientKitPieces = { { ConfigKitHotspotsType.SHORTS, new ClientKitPiece() } } } } } } },
				},
			};
		}

		// The calls of RuntimeDatabase.SaveDatabase and LoadDatabase, on a stream in memory.
		private static byte[] Save(object database)
		{
			var stream = new MemoryStream();
			MasterDatabaseUtility.GetSerializer().Serialize(stream, database);
			return stream.ToArray();
		}

		private static T Load<T>(byte[] bytes) where T : class
		{
			// as T gives null rather than an exception when the result is of another type.
			return MasterDatabaseUtility.GetSerializer().Deserialize(new MemoryStream(bytes), null, typeof(T)) as T;
		}

		[Fact]
		public void ServerMasterDatabase_PlayersItemsAndFormationReadBack()
		{
			var db = Load<ServerMasterDatabase>(Save(MakeServerDatabase()));

			var players = db.ConfigPlayers.configPlayer;
			// ConvertAll keeps list order, so this also checks that the players come back in the
			// order they were written.
			Assert.Equal(new[] { 101, 102 }, players.ConvertAll(p => p.id));
			Assert.Equal("Keeper", players[0].name);
			Assert.Equal(ConfigPlayerPrimaryParameter.SHOOT, players[0].param1);
			Assert.Equal(80, players[0].param1Max);
			Assert.True(players[0].hasPicture);
			Assert.Equal(7, players[1].nationalityId);

			ConfigPlayerItem card = db.ConfigItems.configPlayerItem[0];
			// Boxed values compare by type as well as by value, so each field must read back with
			// its declared type.
			Assert.Equal(new object[] { 501, 2, "card", 10, 4, 102 }, new object[] { card.id, card.amount, card.description, card.level, card.rarity, card.typeId });
			Assert.Equal(ConfigPoint.TRAINING, db.ConfigItems.configPointItem[0].type);
			Assert.Equal("pt", db.ConfigItems.configPointItem[0].imageName);
			Assert.Equal(100, db.ConfigItems.configCurrencyItem[0].amount);

			var formation = db.ConfigFormation.configFormationDefinition[2 - 1];
			Assert.Equal("4-3-3", formation.name);
			Assert.Equal(12, formation.position11Id);

			// GetClientKit looks up team 3 and then its AWAY kit; the SHORTS key shows that the
			// innermost dictionary survived.
			Assert.True(db.GetClientKit(3, ConfigKitType.AWAY).ClientKitPieces.ContainsKey(ConfigKitHotspotsType.SHORTS));
		}

		// Protocol buffers wire format, enough to write fields that the serializer does not know.
		private static IEnumerable<byte> Varint(ulong v)
		{
			// Seven bits per byte, low bits first, with the top bit set on every byte but the
			// last: 300 gives 0xAC, then 300 >> 7 = 2 gives 0x02.
			for (; v >= 0x80; v >>= 7) yield return (byte)(v | 0x80);
			yield return (byte)v;
		}

		private static byte[] Field(int number, int wireType, IEnumerable<byte> payload)
		{
			// The tag is the field number shifted left three bits, with the wire type in the low
			// bits; field 25 with type 2 is 202, written as 0xCA 0x01.
			var bytes = new List<byte>(Varint((ulong)(number << 3 | wireType)));
			// Only wire type 2 (length-delimited) carries a length prefix, counted in payload
			// bytes; types 0, 1 and 5 hold their value directly.
			if (wireType == 2) bytes.AddRange(Varint((ulong)payload.Count()));
			bytes.AddRange(payload);
			return bytes.ToArray();
		}

		private static byte[] Join(params byte[][] fields)
		{
			return fields.SelectMany(f => f).ToArray();
		}

		[Fact]
		public void UnknownFieldNumbers_AreSkippedAtEveryLevel()
		{
			// One unknown field per wire type (varint, 32-bit, 64-bit and length-delimited), so
			// the reader must skip each kind.
			var unknown = Join(Field(900, 0, Varint(5)), Field(901, 5, new byte[4]), Field(902, 1, new byte[8]), Field(903, 2, Encoding.UTF8.GetBytes("later")));
			// ConfigPlayer inside ConfigBaseObject (subtype 137), inside ConfigPlayers (subtype 111 of ConfigBaseLocalization).
			var player = Join(Field(1, 0, Varint(101)), Field(137, 2, Join(unknown, Field(28, 2, Encoding.UTF8.GetBytes("Keeper")), Field(31, 0, Varint(7)))), unknown);
			// The unknown block sits before, inside and after each nested message, so skipping
			// must resume at the right byte at every depth.
			var players = Join(Field(111, 2, Join(unknown, Field(1, 2, player))), unknown);
			var bytes = Join(unknown, Field(25, 2, players), unknown);

			var db = Load<ServerMasterDatabase>(bytes);

			ConfigPlayer read = Assert.Single(db.ConfigPlayers.configPlayer);
			Assert.Equal(101, read.id);
			Assert.Equal("Keeper", read.name);
			Assert.Equal(7, read.nationalityId);
		}

		[Fact]
		public void ClientMasterDatabase_LoadedFromResourcesAndLookedUp()
		{
			var db = new MasterDatabase
			{
				BitmapFontDataSet = new Dictionary<string, BitmapFontData>
				{
					{ "Digits", new BitmapFontData { LineHeight = 24, Glyphs = { { 48, new BitmapGlyphData { X = 0.5f, Width = 0.125f, AdvancePixels = 10, OffsetPixels = new UnityVector2 { x = 1, y = -2 } } } } } },
				},
				StadiumDataSet = new Dictionary<string, global::StadiumData>
				{
					// The first lighting holds only defaults; it must still keep its index.
					{ "Main", new global::StadiumData { LightingDataList = { new StadiumLightingData(), new StadiumLightingData { FXLightIntensity = 0.75f, BackgroundColor = new UnityColor { r = 1, a = 1 } } } } },
				},
			};
			// The file goes under Resources beside the test binaries and is loaded by its path
			// relative to that folder, without the .bytes extension.
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "MasterDatabaseTests");
			Directory.CreateDirectory(dir);
			File.WriteAllBytes(Path.Combine(dir, "ProtoBufDatabase.bytes"), Save(db));
			try
			{
				db = MasterDatabaseUtility.LoadDatabase("MasterDatabaseTests/ProtoBufDatabase");
			}
			finally
			{
				// Deleted in finally so the folder does not stay behind when loading throws; the
				// loaded object is checked afterwards.
				Directory.Delete(dir, true);
			}

			Assert.Equal(24, db.GetBitmapFontData("Digits").LineHeight);
			BitmapGlyphData glyph = db.GetBitmapGlyphData("Digits", 48);
			// The offsets were set from integer literals but compare as 1f and -2f, which the
			// boxed comparison requires of float fields.
			Assert.Equal(new object[] { 0.5f, 0.125f, 10, 1f, -2f }, new object[] { glyph.X, glyph.Width, glyph.AdvancePixels, glyph.OffsetPixels.x, glyph.OffsetPixels.y });
			// Index 1 reaches the set values only if the all-default entry at index 0 was read
			// back rather than dropped.
			StadiumLightingData lighting = db.GetStadiumLightingData("Main", 1);
			Assert.Equal(0.75f, lighting.FXLightIntensity);
			Assert.Equal(new UnityColor { r = 1, a = 1 }, lighting.BackgroundColor);
		}
	}
}
