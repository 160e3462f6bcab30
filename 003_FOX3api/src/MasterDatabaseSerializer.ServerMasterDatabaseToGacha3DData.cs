/*
 * Decodes and encodes protobuf messages by hand for a partial protobuf-net TypeModel, using
 * overloaded static Read and Write methods chosen by value type. The master database reader sends
 * field numbers 1 to 25 either to map-entry readers that fill dictionaries or to nested-message
 * readers whose results replace properties. Each nested value is bracketed by a
 * StartSubItem/EndSubItem pair, and the token from the start call must be handed to the matching
 * end call. The matrix and key/value pair Read and Write methods use matching field numbers, so
 * changing a number on one side alone breaks the round trip.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using FOX3api;
using System;
using System.Collections;
using System.Collections.Generic;

public sealed partial class MasterDatabaseSerializer : TypeModel
{
	/// <summary>
	/// Builds a ServerMasterDatabase from the current message, merging into object_ when one is
	/// passed. When object_ is null, the instance is created lazily and registered with NoteObject
	/// before any property is touched. The final check means the result is never null, even for an
	/// empty message. Fields can arrive in any order, and a repeated field overwrites or appends to
	/// what an earlier one produced.
	/// </summary>
	private static ServerMasterDatabase Read(ServerMasterDatabase object_, ProtoReader reader_)
	{
		int num;
		// ReadFieldHeader yields the next field number, and 0 once the current message or sub-item
		// is exhausted, which ends the loop.
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				// Field 1 holds classHashValues as repeated map entries. The do/while reads one
				// entry per pass, and TryReadFieldHeader continues only while the next header
				// carries the same field number. A run of 3 consecutive entries is therefore read
				// in one visit to this case.
				case 1:
				{
					// Every case repeats the lazy creation, so whichever field arrives first
					// creates and notes the instance.
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					Dictionary<string, int> dictionary = object_.classHashValues;
					// The original reference is kept so the code can tell afterwards whether a new
					// dictionary had to be created.
					Dictionary<string, int> dictionary_ = dictionary;
					if (dictionary == null)
					{
						// An existing dictionary is filled in place, so entries decoded here are
						// added on top of whatever it already held.
						dictionary = new Dictionary<string, int>();
					}
					// FieldNumber is captured before the loop because TryReadFieldHeader compares
					// each later header against it.
					int fieldNumber = reader_.FieldNumber;
					do
					{
						Dictionary<string, int> dictionary_2 = dictionary;
						KeyValuePair<string, int> keyValuePair = default(KeyValuePair<string, int>);
						KeyValuePair<string, int> object_2 = keyValuePair;
						// The entry is a length-delimited sub-message; EndSubItem must receive
						// this token to return the reader to the parent message.
						SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
						KeyValuePair<string, int> keyValuePair2 = MasterDatabaseSerializer.Read(object_2, reader_);
						// The add goes through ICollection<KeyValuePair>.Add, which on a
						// Dictionary behaves like Add(key, value). A key that repeats an existing
						// one throws ArgumentException rather than overwriting, and a null key
						// throws ArgumentNullException.
						ProtoReader.EndSubItem(subItemToken_, reader_);
						((ICollection<KeyValuePair<string, int>>)dictionary_2).Add(keyValuePair2);
					}
					while (reader_.TryReadFieldHeader(fieldNumber));
					// When the dictionary was filled in place, the variable is cleared so no
					// reassignment happens; only a newly created dictionary is stored back.
					// Example: classHashValues is null on entry, a new dictionary is made, the two
					// references differ, and it is assigned.
					dictionary_ = ((dictionary_ == dictionary) ? null : dictionary);
					if (dictionary_ != null)
					{
						object_.classHashValues = dictionary_;
					}
					break;
				}
				// Fields 2, 4, 5 and 7 to 25 share one pattern. The current property value is
				// upcast to ConfigBaseLocalization, merged into or created by that overload, and
				// cast back to the property's type.
				case 2:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigInitialTeam configInitialTeam = object_.ConfigInitialTeam;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					// The cast back requires the returned object to be a ConfigInitialTeam; any
					// other runtime type throws InvalidCastException.
					ConfigInitialTeam configInitialTeam2 = (ConfigInitialTeam)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configInitialTeam, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigInitialTeam configInitialTeam3 = configInitialTeam2;
					// A null result leaves the existing property untouched instead of clearing it.
					if (configInitialTeam3 != null)
					{
						object_.ConfigInitialTeam = configInitialTeam3;
					}
					break;
				}
				// Field 3 fills ClientTeamKits with the same map-entry loop as field 1, but keyed
				// by int; a repeated key throws in the same way.
				case 3:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					Dictionary<int, ClientTeamKit> dictionary2 = object_.ClientTeamKits;
					Dictionary<int, ClientTeamKit> dictionary_2 = dictionary2;
					if (dictionary2 == null)
					{
						// Example: if ClientTeamKits already holds key 5 and the stream carries an
						// entry with key 5, Add throws instead of replacing the kit.
						dictionary2 = new Dictionary<int, ClientTeamKit>();
					}
					int fieldNumber = reader_.FieldNumber;
					do
					{
						Dictionary<int, ClientTeamKit> dictionary_3 = dictionary2;
						KeyValuePair<int, ClientTeamKit> keyValuePair = default(KeyValuePair<int, ClientTeamKit>);
						KeyValuePair<int, ClientTeamKit> object_3 = keyValuePair;
						SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
						KeyValuePair<int, ClientTeamKit> keyValuePair3 = MasterDatabaseSerializer.Read(object_3, reader_);
						ProtoReader.EndSubItem(subItemToken_, reader_);
						((ICollection<KeyValuePair<int, ClientTeamKit>>)dictionary_3).Add(keyValuePair3);
					}
					while (reader_.TryReadFieldHeader(fieldNumber));
					// This is the same reuse check as for field 1, so an in-place fill leaves the
					// property reference as it was.
					dictionary_2 = ((dictionary_2 == dictionary2) ? null : dictionary2);
					if (dictionary_2 != null)
					{
						object_.ClientTeamKits = dictionary_2;
					}
					break;
				}
				case 4:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigSkill configSkill = object_.ConfigSkill;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigSkill configSkill2 = (ConfigSkill)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configSkill, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigSkill configSkill3 = configSkill2;
					if (configSkill3 != null)
					{
						object_.ConfigSkill = configSkill3;
					}
					break;
				}
				case 5:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigTransfer configTransfer = object_.ConfigTransfer;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigTransfer configTransfer2 = (ConfigTransfer)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configTransfer, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigTransfer configTransfer3 = configTransfer2;
					if (configTransfer3 != null)
					{
						object_.ConfigTransfer = configTransfer3;
					}
					break;
				}
				// Field 6 is the only nested field read through a type-specific overload rather
				// than the ConfigBaseLocalization one, so no cast is involved.
				case 6:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ClientLocalizedStrings clientLocalizedStrings = object_.ClientLocalizedStrings;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					// The existing ClientLocalizedStrings, possibly null, is handed in so the
					// overload can merge into it.
					ClientLocalizedStrings clientLocalizedStrings2 = MasterDatabaseSerializer.Read(clientLocalizedStrings, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ClientLocalizedStrings clientLocalizedStrings3 = clientLocalizedStrings2;
					if (clientLocalizedStrings3 != null)
					{
						object_.ClientLocalizedStrings = clientLocalizedStrings3;
					}
					break;
				}
				case 7:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigLinks configLinks = object_.ConfigLinks;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigLinks configLinks2 = (ConfigLinks)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configLinks, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigLinks configLinks3 = configLinks2;
					if (configLinks3 != null)
					{
						object_.ConfigLinks = configLinks3;
					}
					break;
				}
				case 8:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigDefaultUserNames configDefaultUserNames = object_.ConfigDefaultUserNames;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigDefaultUserNames configDefaultUserNames2 = (ConfigDefaultUserNames)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configDefaultUserNames, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigDefaultUserNames configDefaultUserNames3 = configDefaultUserNames2;
					if (configDefaultUserNames3 != null)
					{
						object_.ConfigDefaultUserNames = configDefaultUserNames3;
					}
					break;
				}
				case 9:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigSound configSound = object_.ConfigSound;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigSound configSound2 = (ConfigSound)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configSound, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigSound configSound3 = configSound2;
					if (configSound3 != null)
					{
						object_.ConfigSound = configSound3;
					}
					break;
				}
				case 10:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigNavigators configNavigators = object_.ConfigNavigators;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigNavigators configNavigators2 = (ConfigNavigators)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configNavigators, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigNavigators configNavigators3 = configNavigators2;
					if (configNavigators3 != null)
					{
						object_.ConfigNavigators = configNavigators3;
					}
					break;
				}
				case 11:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigUser configUser = object_.ConfigUser;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigUser configUser2 = (ConfigUser)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configUser, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigUser configUser3 = configUser2;
					if (configUser3 != null)
					{
						object_.ConfigUser = configUser3;
					}
					break;
				}
				case 12:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigFormation configFormation = object_.ConfigFormation;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigFormation configFormation2 = (ConfigFormation)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configFormation, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigFormation configFormation3 = configFormation2;
					if (configFormation3 != null)
					{
						object_.ConfigFormation = configFormation3;
					}
					break;
				}
				case 13:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigGame configGame = object_.ConfigGame;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigGame configGame2 = (ConfigGame)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configGame, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigGame configGame3 = configGame2;
					if (configGame3 != null)
					{
						object_.ConfigGame = configGame3;
					}
					break;
				}
				case 14:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigItems configItems = object_.ConfigItems;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigItems configItems2 = (ConfigItems)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configItems, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigItems configItems3 = configItems2;
					if (configItems3 != null)
					{
						object_.ConfigItems = configItems3;
					}
					break;
				}
				case 15:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigHelp configHelp = object_.ConfigHelp;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigHelp configHelp2 = (ConfigHelp)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configHelp, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigHelp configHelp3 = configHelp2;
					if (configHelp3 != null)
					{
						object_.ConfigHelp = configHelp3;
					}
					break;
				}
				case 16:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigStore configStore = object_.ConfigStore;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigStore configStore2 = (ConfigStore)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configStore, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigStore configStore3 = configStore2;
					if (configStore3 != null)
					{
						object_.ConfigStore = configStore3;
					}
					break;
				}
				case 17:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigCardTable configCardTable = object_.ConfigCardTable;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigCardTable configCardTable2 = (ConfigCardTable)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configCardTable, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigCardTable configCardTable3 = configCardTable2;
					if (configCardTable3 != null)
					{
						object_.ConfigCardTable = configCardTable3;
					}
					break;
				}
				case 18:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigTeamStrategy configTeamStrategy = object_.ConfigTeamStrategy;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigTeamStrategy configTeamStrategy2 = (ConfigTeamStrategy)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configTeamStrategy, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigTeamStrategy configTeamStrategy3 = configTeamStrategy2;
					if (configTeamStrategy3 != null)
					{
						object_.ConfigTeamStrategy = configTeamStrategy3;
					}
					break;
				}
				case 19:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigPvp configPvp = object_.ConfigPvp;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigPvp configPvp2 = (ConfigPvp)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configPvp, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigPvp configPvp3 = configPvp2;
					if (configPvp3 != null)
					{
						object_.ConfigPvp = configPvp3;
					}
					break;
				}
				// Field 20 follows the same merge, then replace-if-non-null, pattern as the other
				// configuration fields.
				case 20:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigKadaiSystem configKadaiSystem = object_.ConfigKadaiSystem;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigKadaiSystem configKadaiSystem2 = (ConfigKadaiSystem)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configKadaiSystem, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigKadaiSystem configKadaiSystem3 = configKadaiSystem2;
					if (configKadaiSystem3 != null)
					{
						object_.ConfigKadaiSystem = configKadaiSystem3;
					}
					break;
				}
				case 21:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigMatchExperiences configMatchExperiences = object_.ConfigMatchExperiences;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigMatchExperiences configMatchExperiences2 = (ConfigMatchExperiences)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configMatchExperiences, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigMatchExperiences configMatchExperiences3 = configMatchExperiences2;
					if (configMatchExperiences3 != null)
					{
						object_.ConfigMatchExperiences = configMatchExperiences3;
					}
					break;
				}
				case 22:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigTraining configTraining = object_.ConfigTraining;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigTraining configTraining2 = (ConfigTraining)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configTraining, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigTraining configTraining3 = configTraining2;
					if (configTraining3 != null)
					{
						object_.ConfigTraining = configTraining3;
					}
					break;
				}
				case 23:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigShops configShops = object_.ConfigShops;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigShops configShops2 = (ConfigShops)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configShops, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigShops configShops3 = configShops2;
					if (configShops3 != null)
					{
						object_.ConfigShops = configShops3;
					}
					break;
				}
				case 24:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigScenarioFlow configScenarioFlow = object_.ConfigScenarioFlow;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigScenarioFlow configScenarioFlow2 = (ConfigScenarioFlow)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configScenarioFlow, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigScenarioFlow configScenarioFlow3 = configScenarioFlow2;
					if (configScenarioFlow3 != null)
					{
						object_.ConfigScenarioFlow = configScenarioFlow3;
					}
					break;
				}
				// Field 25 is the highest number handled here; any larger number falls into the
				// default case.
				case 25:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					ConfigPlayers configPlayers = object_.ConfigPlayers;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					ConfigPlayers configPlayers2 = (ConfigPlayers)MasterDatabaseSerializer.Read((ConfigBaseLocalization)configPlayers, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					ConfigPlayers configPlayers3 = configPlayers2;
					if (configPlayers3 != null)
					{
						object_.ConfigPlayers = configPlayers3;
					}
					break;
				}
				// Unknown field numbers are skipped, yet the instance is still created. A message
				// holding only unrecognised fields therefore yields an empty ServerMasterDatabase
				// rather than null.
				default:
				{
					if (object_ == null)
					{
						object_ = new ServerMasterDatabase();
						ProtoReader.NoteObject(object_, reader_);
					}
					// SkipField consumes the field's payload according to its wire type, so the
					// next header read starts at the right place.
					reader_.SkipField();
					break;
				}
			}
		}
		// This is reached with null only when the message contained no fields at all.
		if (object_ == null)
		{
			object_ = new ServerMasterDatabase();
			ProtoReader.NoteObject(object_, reader_);
		}
		return object_;
	}

	/// <summary>
	/// Writes no fields, so a Vector3 is encoded as an empty sub-message.
	/// </summary>
	private static void Write(Vector3 object_, ProtoWriter writer_)
	{
	}

	/// <summary>
	/// Skips every field and returns the argument unchanged, so a Vector3 read this way keeps the
	/// value the caller supplied.
	/// </summary>
	private static Vector3 Read(Vector3 object_, ProtoReader reader_)
	{
		int num;
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
			reader_.SkipField();
		}
		return object_;
	}

	/// <summary>
	/// Writes the 16 matrix elements in row-major order, m00 to m33, as fixed32 floats under field
	/// numbers 10, 20 and so on up to 160. Elements equal to 0f are omitted; because -0f != 0f is
	/// false, negative zero is dropped too, while NaN is written. Example: an identity matrix
	/// produces only fields 10, 60, 110 and 160, each carrying 1f.
	/// </summary>
	private static void Write(UnityMatrix4x4 object_, ProtoWriter writer_)
	{
		float m = object_.m00;
		if (m != 0f)
		{
			// Fixed32 is the wire type matching WriteSingle, which takes four bytes per value.
			ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m, writer_);
		}
		float m2 = object_.m01;
		if (m2 != 0f)
		{
			ProtoWriter.WriteFieldHeader(20, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m2, writer_);
		}
		float m3 = object_.m02;
		if (m3 != 0f)
		{
			ProtoWriter.WriteFieldHeader(30, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m3, writer_);
		}
		float m4 = object_.m03;
		if (m4 != 0f)
		{
			ProtoWriter.WriteFieldHeader(40, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m4, writer_);
		}
		float m5 = object_.m10;
		if (m5 != 0f)
		{
			ProtoWriter.WriteFieldHeader(50, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m5, writer_);
		}
		float m6 = object_.m11;
		if (m6 != 0f)
		{
			ProtoWriter.WriteFieldHeader(60, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m6, writer_);
		}
		float m7 = object_.m12;
		if (m7 != 0f)
		{
			ProtoWriter.WriteFieldHeader(70, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m7, writer_);
		}
		float m8 = object_.m13;
		if (m8 != 0f)
		{
			ProtoWriter.WriteFieldHeader(80, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m8, writer_);
		}
		float m9 = object_.m20;
		if (m9 != 0f)
		{
			ProtoWriter.WriteFieldHeader(90, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m9, writer_);
		}
		float m10 = object_.m21;
		if (m10 != 0f)
		{
			ProtoWriter.WriteFieldHeader(100, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m10, writer_);
		}
		float m11 = object_.m22;
		if (m11 != 0f)
		{
			ProtoWriter.WriteFieldHeader(110, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m11, writer_);
		}
		float m12 = object_.m23;
		if (m12 != 0f)
		{
			ProtoWriter.WriteFieldHeader(120, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m12, writer_);
		}
		float m13 = object_.m30;
		if (m13 != 0f)
		{
			ProtoWriter.WriteFieldHeader(130, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m13, writer_);
		}
		float m14 = object_.m31;
		if (m14 != 0f)
		{
			ProtoWriter.WriteFieldHeader(140, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m14, writer_);
		}
		float m15 = object_.m32;
		if (m15 != 0f)
		{
			ProtoWriter.WriteFieldHeader(150, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m15, writer_);
		}
		float m16 = object_.m33;
		if (m16 != 0f)
		{
			ProtoWriter.WriteFieldHeader(160, WireType.Fixed32, writer_);
			ProtoWriter.WriteSingle(m16, writer_);
		}
	}

	/// <summary>
	/// Assigns each element by its field number, using the same mapping as Write. Elements absent
	/// from the stream keep the value object_ had on entry. The zeros that Write omitted come back
	/// as zero only when the caller starts from a zeroed matrix. Example: a stream holding only
	/// field 60 with 1f sets m11 and nothing else.
	/// </summary>
	private static UnityMatrix4x4 Read(UnityMatrix4x4 object_, ProtoReader reader_)
	{
		int num;
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 10:
				{
					float num2 = reader_.ReadSingle();
					// The field number is (row*4 + column + 1) * 10. Example: m00 gives 10, m10
					// gives (4+1)*10 = 50, and m33 gives (15+1)*10 = 160.
					object_.m00 = num2;
					break;
				}
				case 20:
				{
					float num3 = reader_.ReadSingle();
					object_.m01 = num3;
					break;
				}
				case 30:
				{
					float num4 = reader_.ReadSingle();
					object_.m02 = num4;
					break;
				}
				case 40:
				{
					float num5 = reader_.ReadSingle();
					object_.m03 = num5;
					break;
				}
				case 50:
				{
					float num6 = reader_.ReadSingle();
					object_.m10 = num6;
					break;
				}
				case 60:
				{
					float num7 = reader_.ReadSingle();
					object_.m11 = num7;
					break;
				}
				case 70:
				{
					float num8 = reader_.ReadSingle();
					object_.m12 = num8;
					break;
				}
				case 80:
				{
					float num9 = reader_.ReadSingle();
					object_.m13 = num9;
					break;
				}
				case 90:
				{
					float num10 = reader_.ReadSingle();
					object_.m20 = num10;
					break;
				}
				case 100:
				{
					float num11 = reader_.ReadSingle();
					object_.m21 = num11;
					break;
				}
				case 110:
				{
					float num12 = reader_.ReadSingle();
					object_.m22 = num12;
					break;
				}
				case 120:
				{
					float num13 = reader_.ReadSingle();
					object_.m23 = num13;
					break;
				}
				case 130:
				{
					float num14 = reader_.ReadSingle();
					object_.m30 = num14;
					break;
				}
				case 140:
				{
					float num15 = reader_.ReadSingle();
					object_.m31 = num15;
					break;
				}
				case 150:
				{
					float num16 = reader_.ReadSingle();
					object_.m32 = num16;
					break;
				}
				case 160:
				{
					float num17 = reader_.ReadSingle();
					object_.m33 = num17;
					break;
				}
				// Unrecognised field numbers are skipped, so they are ignored rather than stopping
				// the read.
				default:
				{
					reader_.SkipField();
					break;
				}
			}
		}
		return object_;
	}

	/// <summary>
	/// Writes one map entry. The key goes to field 1 only when non-null. The value has no null
	/// check, so field 2 is always emitted.
	/// </summary>
	private static void Write(KeyValuePair<string, TransformData> kvp_, ProtoWriter writer_)
	{
		string key = kvp_.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer_);
			ProtoWriter.WriteString(key, writer_);
		}
		TransformData value = kvp_.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.String, writer_);
		// Unlike the StadiumData entry writer, StartSubItem is given null here instead of the
		// value.
		SubItemToken subItemToken_ = ProtoWriter.StartSubItem(null, writer_);
		MasterDatabaseSerializer.Write(value, writer_);
		ProtoWriter.EndSubItem(subItemToken_, writer_);
	}

	/// <summary>
	/// Starts from the incoming pair and overwrites the key or value as their fields arrive; when a
	/// field is repeated, the later one wins.
	/// </summary>
	private static KeyValuePair<string, TransformData> Read(KeyValuePair<string, TransformData> kvp_, ProtoReader reader_)
	{
		string key = kvp_.Key;
		TransformData value = kvp_.Value;
		int num;
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					// A null from ReadString does not replace the key already held.
					string text = reader_.ReadString();
					if (text != null)
					{
						key = text;
					}
					break;
				}
				case 2:
				{
					TransformData transformData = value;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					TransformData data = MasterDatabaseSerializer.Read(transformData, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					// The decoded value replaces the previous one without a null check, unlike the
					// StadiumData entry reader.
					value = data;
					break;
				}
				default:
				{
					reader_.SkipField();
					break;
				}
			}
		}
		// KeyValuePair has no setters, so a new pair is built from the locals.
		return new KeyValuePair<string, TransformData>(key, value);
	}

	/// <summary>
	/// Both parts are optional here. A null key omits field 1 and a null value omits field 2, so an
	/// entry with neither is written as an empty sub-message.
	/// </summary>
	private static void Write(KeyValuePair<string, StadiumData> kvp_, ProtoWriter writer_)
	{
		string key = kvp_.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer_);
			ProtoWriter.WriteString(key, writer_);
		}
		StadiumData value = kvp_.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer_);
			// The value itself is passed to StartSubItem, whereas the TransformData entry writer
			// passes null.
			SubItemToken subItemToken_ = ProtoWriter.StartSubItem(value, writer_);
			MasterDatabaseSerializer.Write(value, writer_);
			ProtoWriter.EndSubItem(subItemToken_, writer_);
		}
	}

	/// <summary>
	/// Has the same shape as the TransformData entry reader, but keeps the previous value when the
	/// nested read returns null.
	/// </summary>
	private static KeyValuePair<string, StadiumData> Read(KeyValuePair<string, StadiumData> kvp_, ProtoReader reader_)
	{
		string key = kvp_.Key;
		StadiumData value = kvp_.Value;
		int num;
		while ((num = reader_.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
				{
					string text = reader_.ReadString();
					if (text != null)
					{
						key = text;
					}
					break;
				}
				case 2:
				{
					StadiumData stadiumData = value;
					SubItemToken subItemToken_ = ProtoReader.StartSubItem(reader_);
					StadiumData stadiumData2 = MasterDatabaseSerializer.Read(stadiumData, reader_);
					ProtoReader.EndSubItem(subItemToken_, reader_);
					StadiumData stadiumData3 = stadiumData2;
					// Example: if the incoming pair already holds a StadiumData and the nested
					// read yields null, the original stays in the returned pair.
					if (stadiumData3 != null)
					{
						value = stadiumData3;
					}
					break;
				}
				default:
				{
					reader_.SkipField();
					break;
				}
			}
		}
		return new KeyValuePair<string, StadiumData>(key, value);
	}

	/// <summary>
	/// Writes a Gacha3DData. Each element of the lighting list becomes its own field 10
	/// sub-message, and the ambient lighting data becomes field 30.
	/// </summary>
	private static void Write(Gacha3DData data_, ProtoWriter writer_)
	{
		// An instance of any subclass is rejected with ThrowUnexpectedSubtype, since this writer
		// handles only Gacha3DData's own fields.
		if (data_.GetType() != typeof(Gacha3DData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Gacha3DData), data_.GetType());
		}
		List<Gacha3DLightingData> lightingDataList = data_.LightingDataList;
		// A null list and an empty list both write nothing for field 10. Elements repeat the
		// header one by one rather than being packed.
		if (lightingDataList != null)
		{
			// The struct enumerator is disposed in finally, as a foreach would do. Changing the
			// list during the loop makes MoveNext throw InvalidOperationException.
			List<Gacha3DLightingData>.Enumerator enumerator = lightingDataList.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Gacha3DLightingData gacha3DLightingData = enumerator.Current;
					ProtoWriter.WriteFieldHeader(10, WireType.String, writer_);
					// Each element gets its own sub-item token, which is closed before the next
					// header is written.
					SubItemToken subItemToken_ = ProtoWriter.StartSubItem(gacha3DLightingData, writer_);
					MasterDatabaseSerializer.Write(gacha3DLightingData, writer_);
					ProtoWriter.EndSubItem(subItemToken_, writer_);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		// Field 30 is written only when the ambient data is non-null. It comes after the list, so
		// the output puts all field 10 entries first.
		AmbientLightingData gachaAmbientLightingEventData = data_.GachaAmbientLightingEventData;
		if (gachaAmbientLightingEventData != null)
		{
			ProtoWriter.WriteFieldHeader(30, WireType.String, writer_);
			SubItemToken subItemToken_ = ProtoWriter.StartSubItem(gachaAmbientLightingEventData, writer_);
			MasterDatabaseSerializer.Write(gachaAmbientLightingEventData, writer_);
			ProtoWriter.EndSubItem(subItemToken_, writer_);
		}
	}
}
